// Stand-in for the Unity engine, not Unity itself: objects, game objects, components and the
// transform hierarchy, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Copies a prefab or a scene object into the scene, active, at the given pose.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Scene.CloneTree(source, null);
            copy.name = source.name + "(Clone)";
            // Unlike Unity, where the clone keeps the original's active state, every copy made
            // here starts active, even one made from an inactive prefab.
            copy.activeSelf = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Scene.AwakeTree(copy);
            if (original is GameObject) return copy;
            return copy.components[source.components.IndexOf((Component)original)];
        }

        /// <summary>Removes the object at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj == null) return;
            Scene.pendingDestroy.Add((obj, Time.time + t));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool isAsset;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Scene.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeSelf; set => SetActive(value); }
        public Renderer renderer => GetComponent<Renderer>();

        internal bool inScene
        {
            get
            {
                Transform t = transform;
                while (t.parent != null) t = t.parent;
                return !t.gameObject.isAsset && !destroyed;
            }
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (!Scene.building && c is MonoBehaviour b && activeInHierarchy) Scene.Awake(b);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public bool CompareTag(string t) => tag == t;

        /// <summary>How often this object and its parents were switched on again: each time its colliders start anew.</summary>
        internal int Generation => activations + (transform.parent?.gameObject.Generation ?? 0);
        int activations;

        void SetActive(bool state)
        {
            if (state && !activeSelf) activations++;
            activeSelf = state;
        }

        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Scene.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            for (Transform t = transform; t != null; t = t.parent) found |= Scene.Deliver(t.gameObject, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Broadcast(string methodName, object value)
        {
            bool found = Scene.Deliver(this, methodName, value);
            foreach (Transform child in transform.children.ToArray()) found |= child.gameObject.Broadcast(methodName, value);
            return found;
        }

        /// <summary>Finds an active scene object by name, or by a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Scene.objects.ToArray())
            {
                if (!go.inScene || !go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i > 0 && t.parent != null && t.parent.name == path[i - 1]) { t = t.parent; i--; }
                if (i == 0 && (path.Length == 1 || t.parent == null)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) =>
            Scene.objects.FirstOrDefault(go => go.tag == tag && go.inScene && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Animation animation => gameObject.GetComponent<Animation>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Light light => gameObject.GetComponent<Light>();
        public Camera camera => gameObject.GetComponent<Camera>();
        public ParticleEmitter particleEmitter => gameObject.GetComponent<ParticleEmitter>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessageUpwards(methodName, value, options);
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.BroadcastMessage(methodName, value, options);

        /// <summary>Copies the settings of the same component on an object being instantiated.</summary>
        internal virtual void CopyFrom(Component source)
        {
            // Only public instance fields are copied, and as they are. A field that points at an
            // object inside the source hierarchy still points at the source afterwards. Unity
            // instead redirects such references to the matching parts of the clone, and it also
            // copies private fields marked SerializeField.
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                f.SetValue(this, f.GetValue(source));
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In this stub enabled is a plain field, so switching it calls neither OnEnable nor
        /// OnDisable. Unity's property does call them on a MonoBehaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine);

        /// <summary>Calls the named method, and runs it as a coroutine if it returns one.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            Scene.Deliver(this, methodName, value, out Coroutine started);
            if (started != null) started.name = methodName;
            return started;
        }

        /// <summary>Stops this behaviour's coroutines that were started by that method name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Scene.coroutines) if (c.owner == this && c.name == methodName) c.done = true;
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get
            {
                Vector3 p = localPosition;
                // Parents apply only their rotation and offset here, because this stub has no
                // scale. Unity also multiplies in each parent's localScale.
                for (Transform t = parent; t != null; t = t.parent) p = t.localPosition + t.localRotation * p;
                return p;
            }
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get
            {
                Quaternion r = localRotation;
                for (Transform t = parent; t != null; t = t.parent) r = t.localRotation * r;
                return r;
            }
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir);
        }

        /// <summary>The child at a path of names under this transform, active or not, or null.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string name in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == name)) == null) return null;
            return t;
        }

        internal override void CopyFrom(Component source) { }
    }
}
