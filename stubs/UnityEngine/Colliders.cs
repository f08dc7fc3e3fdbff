// Stand-ins for Unity's colliders, kept as axis-aligned bounds from the transform.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    /// <summary>A curve that NGUI's tweens read; this stand-in is linear.</summary>
    public class AnimationCurve
    {
        public float Evaluate(float t) { return t; }
    }
}
