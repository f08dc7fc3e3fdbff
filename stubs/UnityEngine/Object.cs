// Stand-in for UnityEngine.Object: names, destruction (at the end of the frame), cloning, and
// the null/bool overloads that treat a destroyed object as null. Beside it: the coroutine and
// yield types, the assets (TextAsset, Texture, Texture2D, AudioClip, Shader, Material) and
// HideInInspector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null && obj is Component) go = ((Component)obj).gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Clone(original, null);
            Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
            t.position = position;
            t.rotation = rotation;
            return o;
        }

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (object o in new List<object>(map.Values))
                if (o is Component) Remap((Component)o, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            Engine.Register(copy);
            Engine.Activate(copy);
            if (original is GameObject) return copy;
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, false);
            map[src] = go;
            map[src.transform] = go.transform;
            go.activeSelfField = src.activeSelfField;
            go.layer = src.layer;
            go.tag = src.tag;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = c.CloneComponent();
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "gameObject" || f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    object m;
                    if (map.TryGetValue(v, out m)) f.SetValue(c, m);
                    else if (v is Array)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out m)) a.SetValue(m, i);
                        f.SetValue(c, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType)
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (IList)v) l.Add(e != null && map.TryGetValue(e, out m) ? m : CopyPlain(e, map));
                        f.SetValue(c, l);
                    }
                }
            }
        }

        /// <summary>A plain object in a list (an NGUI EventDelegate, say) is copied, its references into the tree pointed at the copies.</summary>
        static object CopyPlain(object e, Dictionary<object, object> map)
        {
            if (e == null || e is Object || e is string || e.GetType().IsValueType || e is Delegate) return e;
            object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(e, null);
            foreach (FieldInfo f in e.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object v = f.GetValue(copy), m;
                if (v != null && map.TryGetValue(v, out m)) f.SetValue(copy, m);
            }
            return copy;
        }

        /// <summary>
        /// This stub gives the bare name; Unity appends the type in brackets.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class Coroutine { internal bool done; }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }
    public class TextAsset : Object { public string text { get; internal set; } }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    /// <summary>
    /// Any name gives a new Shader carrying that name in this stub; Unity returns null for a shader
    /// it cannot find.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; } }
    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; mainTextureScale = source.mainTextureScale; }
        Material() { }
    }
    public sealed class HideInInspector : Attribute { }
}
