// Stand-in for the Unity engine, not Unity itself: the scene, the frame loop, messages, coroutines
// and the few calls a host program makes (register scene builders, mark prefabs, run frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double wakeAt;
        internal int lastFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static int frame;
        static readonly Dictionary<(Type, string), (MethodInfo method, Type parameter)> methods = new Dictionary<(Type, string), (MethodInfo, Type)>();

        internal static List<MonoBehaviour> Behaviours() => Components<MonoBehaviour>(go => go.inScene);

        internal static List<T> Components<T>(Func<GameObject, bool> where) where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in objects)
                if (where(go))
                    foreach (Component c in go.components)
                        if (c is T t && !c.destroyed) found.Add(t);
            return found;
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.inScene;

        /// <summary>The instance method of that name with at most one parameter, and that parameter's type.</summary>
        static (MethodInfo method, Type parameter) Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = (found, found?.GetParameters().FirstOrDefault()?.ParameterType);
        }

        /// <summary>Calls a method by name on one behaviour; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Deliver(MonoBehaviour b, string name, object value, out Coroutine started)
        {
            started = null;
            (MethodInfo m, Type pt) = Find(b.GetType(), name);
            if (m == null) return false;
            object[] args = pt == null ? Array.Empty<object>() : new object[1];
            if (pt != null)
            {
                if (value == null) args[0] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
                else if (pt.IsInstanceOfType(value)) args[0] = value;
                else if (pt.IsPrimitive && value is IConvertible) args[0] = Convert.ChangeType(value, pt);
                else { Debug.LogError(name + " takes a " + pt.Name + ", not a " + value.GetType().Name); return true; }
            }
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) started = StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static bool Deliver(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool found = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed) found |= Deliver(b, name, value, out _);
            return found;
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Deliver(b, "Awake", null, out _);
        }

        internal static void AwakeTree(GameObject root)
        {
            foreach (GameObject go in objects.ToArray())
                for (Transform t = go.transform; t != null; t = t.parent)
                    if (t == root.transform && go.activeInHierarchy)
                        foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                            if (!b.awoken) Awake(b);
        }

        static bool Ready(MonoBehaviour b)
        {
            if (!Live(b)) return false;
            if (!b.awoken) Awake(b);
            if (!b.started && b.enabled && Live(b))
            {
                b.started = true;
                Deliver(b, "Start", null, out _);
            }
            return b.enabled && Live(b);
        }

        internal static GameObject CloneTree(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            bool wasBuilding = building;
            building = true;
            foreach (Component c in source.components.Skip(1)) copy.AddComponent(c.GetType()).CopyFrom(c);
            building = wasBuilding;
            foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, copy.transform);
            return copy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                try
                {
                    if (!top.MoveNext()) { c.stack.Pop(); continue; }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wakeAt = Time.time + (top.Current is WaitForSeconds w ? w.seconds : 0);
                c.lastFrame = frame;
                return;
            }
            c.done = true;
        }

        internal static void Frame()
        {
            frame++;
            Time.deltaTime = Host.FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.BeginFrame();
            foreach (MonoBehaviour b in Behaviours()) Ready(b);
            if (Time.timeScale > 0)
            {
                // Each frame is a fixed 0.02 seconds times the time scale. Every ready behaviour
                // gets FixedUpdate once per frame, only while the time scale is above zero,
                // followed by one physics step. Unity instead runs FixedUpdate and physics on
                // their own fixed timestep, which can be zero or several times in one rendered
                // frame.
                foreach (MonoBehaviour b in Behaviours()) if (Ready(b)) Deliver(b, "FixedUpdate", null, out _);
                Physics.Step();
            }
            foreach (MonoBehaviour b in Behaviours()) if (Ready(b)) Deliver(b, "Update", null, out _);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !Live(c.owner)) c.done = true;
                else if (frame > c.lastFrame && Time.now + 1e-5 >= c.wakeAt) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            GUI.BeginFrame();
            foreach (MonoBehaviour b in Behaviours()) if (Ready(b)) Deliver(b, "OnGUI", null, out _);
            GUI.EndFrame();
            DestroyDue(false);
            Application.LoadPending();
        }

        internal static void DestroyDue(bool all)
        {
            var due = pendingDestroy.Where(p => all || p.at <= Time.now + 1e-5).ToList();
            pendingDestroy.RemoveAll(due.Contains);
            foreach ((Object obj, double _) in due)
            {
                if (obj.destroyed) continue;
                // A Transform queued for destruction is dropped here without a message and stays
                // on its object, where Unity refuses to destroy a Transform and logs an error.
                if (obj is GameObject go) DestroyTree(go);
                else if (obj is Component c && !(c is Transform))
                {
                    if (c is MonoBehaviour b && b.awoken) Deliver(b, "OnDestroy", null, out _);
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (b.awoken && !b.destroyed) Deliver(b, "OnDestroy", null, out _);
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Destroys every scene object, builds the named scene and wakes it.</summary>
        internal static void Load(string level, Action builder)
        {
            foreach (GameObject go in objects.Where(g => g.inScene && g.transform.parent == null).ToArray()) pendingDestroy.Add((go, 0));
            DestroyDue(true);
            objects.Clear();
            coroutines.Clear();
            Physics.Reset();
            Application.loadedLevelName = level;
            Host.Loads++;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (MonoBehaviour b in Behaviours()) if (!b.awoken && Live(b)) Awake(b);
        }
    }

    /// <summary>
    /// The host program's side of the stand-in: scene builders, prefabs, frames and a reset.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.02f;
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>How many scenes have been loaded so far.</summary>
        public static int Loads { get; internal set; }

        public static void RegisterScene(string name, Action builder) => builders[name] = builder;

        /// <summary>Takes an object and its children out of the scene: it is an asset to copy.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isAsset = true;
            return go;
        }

        public static void Frame() => Scene.Frame();

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Scene.Frame();
        }

        /// <summary>Clears the scene, time, input, prefs and logs, then loads the named scene.</summary>
        public static void Start(string scene)
        {
            Scene.objects.Clear();
            Scene.pendingDestroy.Clear();
            Scene.coroutines.Clear();
            Time.now = 0;
            Time.timeScale = 1;
            Input.Reset();
            GUI.Reset();
            AudioSource.played.Clear();
            Load(scene);
        }

        /// <summary>Loads a scene at once, as the editor does.</summary>
        public static void Load(string scene)
        {
            Application.LoadLevel(scene);
            Application.LoadPending();
        }

        /// <summary>The first scene object of that name, active or not.</summary>
        public static GameObject Named(string name) => Scene.objects.FirstOrDefault(go => go.name == name && go.inScene);

        public static IEnumerable<T> FindAll<T>() where T : Component => Scene.Components<T>(go => go.inScene && go.activeInHierarchy);
    }
}
