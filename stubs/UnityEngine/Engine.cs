// The stand-in engine's heart: the live objects, the lifecycle messages (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy), fixed frames of 1/30 s, coroutines, Invoke, delayed
// destruction and scene loading. The player and the tests drive it through Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by exactly 1/30 s, while Unity's frame time varies with the
        /// real time each frame takes.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        /// <summary>Builds the named scene's root objects; set by the player.</summary>
        public static Action<string> SceneBuilder;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> destroys = new List<Pending>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static AsyncOperation pendingOp;
        static int pendingDelay;

        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float waitUntil; public Coroutine handle; public AsyncOperation op; public Coroutine inner; }
        class Pending { public Object target; public string method; public float at; public float repeat; }

        /// <summary>Forgets every object and timer, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Roots())
            {
                try { DestroyNow(go); } catch (Exception) { }
            }
            objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); Errors.Clear();
            pendingScene = null; pendingOp = null;
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            Application.Reset();
            AndroidJavaObject.AnswerPaid = false;
            AndroidJavaObject.Calls.Clear();
            Handheld.Movies.Clear();
        }

        internal static void Register(GameObject go)
        {
            if (!objects.Contains(go)) objects.Add(go);
            foreach (Transform c in go.transform.children) Register(c.gameObject);
        }

        public static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
        }
        internal static IEnumerable<Component> LiveComponents()
        {
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components.ToArray()) if (!c.destroyed) yield return c;
        }
        /// <summary>The root objects of the scene and those kept across loads.</summary>
        public static List<GameObject> Roots()
        {
            List<GameObject> l = new List<GameObject>();
            foreach (GameObject go in LiveObjects()) if (go.transform.parent == null) l.Add(go);
            return l;
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (!c.destroyed) Wake(c);
            foreach (Transform ch in new List<Transform>(go.transform.children))
                if (ch.gameObject.activeSelfField) Activate(ch.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform ch in new List<Transform>(go.transform.children))
                if (ch.gameObject.activeSelfField) Deactivate(ch.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || m.destroyed) continue;
                StopCoroutines(m);
                if (m.awoken && m.enabled) Call(m, "OnDisable", null);
            }
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null || !c.gameObject.activeInHierarchy) return;
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake", null);
            }
            if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, "OnEnable", null);
        }

        internal static void Enable(MonoBehaviour m)
        {
            if (!m.awoken) Wake(m); else Call(m, "OnEnable", null);
        }

        /// <summary>Calls a message method by name, private ones and those of base classes too.</summary>
        internal static bool Call(Component target, string name, object arg)
        {
            MethodInfo mi = Find(target.GetType(), name, arg);
            if (mi == null) return false;
            object[] args = mi.GetParameters().Length == 0 ? null : new object[] { arg };
            try { mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
            return true;
        }

        static MethodInfo Find(Type type, string name, object arg)
        {
            string key = type.FullName + "." + name + (arg == null ? "" : "1");
            MethodInfo mi;
            if (methods.TryGetValue(key, out mi)) return mi;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && mi == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (n == 1 && arg != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) { mi = m; break; }
                }
            }
            methods[key] = mi;
            return mi;
        }

        /// <summary>The exceptions scripts threw; as in Unity, each is logged and the frame goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static void Fail(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        /// <summary>Runs one frame of 1/30 s.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            foreach (Component c in LiveComponents())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && !m.started && m.awoken && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
                {
                    m.started = true;
                    Call(m, "Start", null);
                }
            }
            foreach (Component c in LiveComponents())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.started && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) Call(m, "Update", null);
            }
            // The physics step runs after Update here, while in Unity the physics step and
            // FixedUpdate run before Update in each frame.
            Physics.Step();
            RunInvokes();
            RunRoutines(false);
            foreach (Component c in LiveComponents())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.started && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) Call(m, "LateUpdate", null);
            }
            RunRoutines(true);
            RunDestroys();
            Input.EndFrame();
            LoadPendingScene();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n && !Application.quitRequested; i++) Frame();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            Routine r = new Routine();
            r.owner = owner;
            r.handle = new Coroutine();
            r.stack.Push(e);
            Step(r);
            if (!r.handle.done) routines.Add(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines) if (r.owner == (object)owner) r.handle.done = true;
            routines.RemoveAll(delegate(Routine r) { return r.owner == (object)owner; });
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.handle.done) continue;
                object cur = r.stack.Peek().Current;
                if ((cur is WaitForEndOfFrame) != endOfFrame) continue;
                if (r.waitUntil > Time.time) continue;
                if (r.op != null && !r.op.isDone) continue;
                if (r.inner != null && !r.inner.done) continue;
                Step(r);
            }
            routines.RemoveAll(delegate(Routine r) { return r.handle.done; });
        }

        static void Step(Routine r)
        {
            r.waitUntil = 0; r.op = null; r.inner = null;
            while (r.stack.Count > 0)
            {
                IEnumerator e = r.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Fail(ex); r.stack.Clear(); break; }
                if (!more) { r.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) r.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is AsyncOperation) r.op = (AsyncOperation)y;
                else if (y is Coroutine) r.inner = (Coroutine)y;
                return;
            }
            r.handle.done = true;
        }

        internal static void AddInvoke(MonoBehaviour m, string method, float time, float repeat)
        {
            Pending p = new Pending();
            p.target = m; p.method = method; p.at = Time.time + time; p.repeat = repeat;
            invokes.Add(p);
        }
        internal static void CancelInvoke(MonoBehaviour m, string method)
        {
            invokes.RemoveAll(delegate(Pending p) { return p.target == (object)m && p.method == method; });
        }
        static void RunInvokes()
        {
            foreach (Pending p in invokes.ToArray())
            {
                if (p.at > Time.time || !invokes.Contains(p)) continue;
                if (p.repeat > 0) p.at += p.repeat; else invokes.Remove(p);
                if (p.target) Call((Component)p.target, p.method, null);
            }
        }

        internal static void ScheduleDestroy(Object o, float t)
        {
            Pending p = new Pending();
            p.target = o; p.at = Time.time + t;
            destroys.Add(p);
        }
        static void RunDestroys()
        {
            foreach (Pending p in destroys.ToArray())
            {
                if (p.at > Time.time) continue;
                destroys.Remove(p);
                if (p.target) DestroyNow(p.target);
            }
        }

        internal static void DestroyNow(Object o)
        {
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = o as Component;
                if (c == null) { o.destroyed = true; return; }
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null)
                {
                    StopCoroutines(m);
                    if (m.awoken && m.enabled && c.gameObject.activeInHierarchy) Call(m, "OnDisable", null);
                    if (m.awoken) Call(m, "OnDestroy", null);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            if (go.activeInHierarchy) Deactivate(go);
            DestroyTree(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }
        static void DestroyTree(GameObject go)
        {
            foreach (Transform ch in new List<Transform>(go.transform.children)) DestroyTree(ch.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.awoken && !m.destroyed) { StopCoroutines(m); Call(m, "OnDestroy", null); }
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static AsyncOperation RequestScene(string name, bool async)
        {
            pendingScene = name;
            pendingOp = new AsyncOperation();
            // An async load finishes after one extra frame, always, while in Unity the time an
            // async load takes depends on the load itself.
            pendingDelay = async ? 1 : 0;
            return pendingOp;
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            if (pendingDelay > 0) { pendingDelay--; return; }
            string name = pendingScene;
            AsyncOperation op = pendingOp;
            pendingScene = null;
            foreach (GameObject go in Roots()) if (!go.keepOnLoad) DestroyNow(go);
            Application.loadedLevelName = name;
            if (SceneBuilder != null) SceneBuilder(name);
            op.isDone = true;
        }

        /// <summary>Builds the first scene without a frame in between.</summary>
        public static void LoadFirstScene(string name)
        {
            Application.loadedLevelName = name;
            if (SceneBuilder != null) SceneBuilder(name);
        }
    }
}
