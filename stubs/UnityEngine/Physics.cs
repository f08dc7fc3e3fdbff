// Stand-ins for Unity's physics: colliders (box, sphere, capsule) as axis-aligned bounds from the
// transform, raycasts and sphere overlaps with layer masks, a CharacterController that stops at
// colliders, a Rigidbody moved by velocity and gravity, and OnCollisionEnter when two colliders
// start to touch; and for the Camera, LayerMask, Renderer, Animator, ParticleSystem and Gizmos
// that the game's objects carry (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
        public Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 a = min, b = max;
            return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collision { }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds(transform.TransformPoint(LocalCenter), size);
            }
        }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }
    }

    /// <summary>Moves as asked and stops at the solid colliders of other objects; isGrounded after a blocked fall.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public bool isGrounded { get; private set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }

        public void Move(Vector3 motion)
        {
            isGrounded = false;
            for (int axis = 0; axis < 3; axis++)
            {
                float d = motion[axis];
                if (d == 0) continue;
                Vector3 step = Vector3.zero;
                step[axis] = d;
                transform.position += step;
                if (!Physics.Blocked(this)) continue;
                transform.position -= step;
                float lo = 0, hi = 1;
                for (int i = 0; i < 8; i++)
                {
                    float mid = (lo + hi) / 2;
                    transform.position += step * mid;
                    bool blocked = Physics.Blocked(this);
                    transform.position -= step * mid;
                    if (blocked) hi = mid; else lo = mid;
                }
                transform.position += step * lo;
                if (axis == 1 && d < 0) isGrounded = true;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<string> touching = new HashSet<string>();


        internal static IEnumerable<Collider> All()
        {
            foreach (Component c in Engine.LiveComponents())
            {
                Collider col = c as Collider;
                if (col != null && col.Live) yield return col;
            }
        }

        internal static bool Blocked(CharacterController cc)
        {
            Bounds b = cc.bounds;
            foreach (Collider c in All())
            {
                if (SameBody(c, cc) || c is CharacterController) continue;
                if (Overlaps(c.bounds, b)) return true;
            }
            return false;
        }

        static bool SameBody(Collider a, Collider b) { return a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform); }

        /// <summary>Bounds that share more than their faces.</summary>
        static bool Overlaps(Bounds a, Bounds b)
        {
            const float e = 1e-3f;
            return a.min.x < b.max.x - e && a.max.x > b.min.x + e && a.min.y < b.max.y - e && a.max.y > b.min.y + e && a.min.z < b.max.z - e && a.max.z > b.min.z + e;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hit = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        }

        /// <summary>Every collider on the ray within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 dir = direction.normalized;
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in All())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t;
                if (!Slab(c.bounds, origin, dir, out t) || t > maxDistance) continue;
                RaycastHit h = new RaycastHit();
                h.collider = c; h.distance = t; h.point = origin + dir * t;
                hits.Add(h);
            }
            hits.Sort(delegate(RaycastHit a, RaycastHit b) { return a.distance.CompareTo(b.distance); });
            return hits.ToArray();
        }

        /// <summary>
        /// An origin inside the bounds counts as a hit at distance 0 here; Unity's raycasts do not
        /// report colliders the ray starts inside.
        /// </summary>
        static bool Slab(Bounds b, Vector3 o, Vector3 d, out float t)
        {
            float tmin = 0, tmax = float.PositiveInfinity;
            Vector3 mn = b.min, mx = b.max;
            t = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) return false;
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            t = tmin;
            return true;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> l = new List<Collider>();
            foreach (Collider c in All())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.bounds.ClosestPoint(position), position) <= radius) l.Add(c);
            return l.ToArray();
        }

        /// <summary>One physics step: bodies move, then new contacts send their messages.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Collider> all = new List<Collider>(All());
            foreach (Component c in Engine.LiveComponents())
            {
                Rigidbody rb = c as Rigidbody;
                if (rb == null || !rb.gameObject.activeInHierarchy) continue;
                if (rb.useGravity) rb.velocity += gravity * dt;
                // Velocity and gravity alone move bodies in this stub, so they pass through
                // colliders with no contact response such as Unity's solver gives.
                rb.transform.position += rb.velocity * dt;
            }
            HashSet<string> now = new HashSet<string>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (SameBody(a, b)) continue;
                    bool moving = a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null || a is CharacterController || b is CharacterController;
                    if (!moving || !a.bounds.Intersects(b.bounds)) continue;
                    string key = a.GetHashCode() + ":" + b.GetHashCode();
                    now.Add(key);
                    if (touching.Contains(key)) continue;
                    // The Collision carries no contacts and no other collider in this stub, unlike
                    // Unity's.
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision());
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision());
                }
            touching.Clear();
            touching.UnionWith(now);
        }
        internal static void Reset() { touching.Clear(); }
    }

    public struct LayerMask
    {
        /// <summary>Layer names as the project's settings give them (Unity's own first, then the game's).</summary>
        public static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "Military", "DefensMilitary", "Missile", "Ground", "Defens", "RoomCore", "RoomWall", "Obstacle", "Ceiling" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(Names, layerName); }
    }

    /// <summary>A perspective camera on the player's screen (Screen.width x Screen.height), looking along its forward axis.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.LiveComponents())
                {
                    Camera cam = c as Camera;
                    if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy && cam.tag == "MainCamera") return cam;
                }
                return null;
            }
        }
        float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }
        Vector3 LocalDirection(Vector3 screen)
        {
            float nx = screen.x / Screen.width * 2 - 1, ny = screen.y / Screen.height * 2 - 1;
            return new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (LocalDirection(position) * position.z); }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * LocalDirection(position)); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// This stub only stores the value; no state machine or animation runs on it, as Unity's
        /// Animator would.
        /// </summary>
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>
        /// The getter returns the shared material itself in this stub, so a change reaches every
        /// renderer sharing it; Unity's material getter gives this renderer its own copy.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials
        {
            get { return sharedMaterial == null ? new Material[0] : new Material[] { sharedMaterial }; }
            set { sharedMaterial = value.Length > 0 ? value[0] : null; }
        }
    }

    public class MeshRenderer : Renderer { }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
