// Stand-in for Unity's engine (UnityEngine), written for this project: objects, game objects and
// components, with Unity's rules for Instantiate, Destroy, activation and Awake.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool alive => !destroyed;

        /// <summary>
        /// A copy of the whole hierarchy at the original's place; Awake runs on the copy when it is
        /// active.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Copy();
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            copy.Wake();
            return copy;
        }

        /// <summary>
        /// The game object and its children leave the scene at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g && g.alive) {
                g.transform.SetParent(null);
                foreach (Transform t in g.transform.GetComponentsInChildren<Transform>(true)) {
                    t.gameObject.destroyed = true;
                    GameObject.all.Remove(t.gameObject);
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => obj != null;

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Every live game object, prefabs held by Resources included.
        /// </summary>
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// A prefab: held by Resources and out of the scene, with its children.
        /// </summary>
        internal bool isAsset;

        public int layer;

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// A RectTransform among the types makes it a UI object; the others are added.
        /// </summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            all.Add(this);
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) {
                Attach((Component)Activator.CreateInstance(t));
            }
        }

        internal bool inScene => alive && !transform.root.gameObject.isAsset;

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.inScene && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();

        public T GetComponentInParent<T>() => transform.GetComponentInParent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        /// <summary>
        /// Calls the method of that name, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) {
                m.Call(methodName);
            }
        }

        /// <summary>
        /// Runs Awake on the components not yet awake, here and in the active children, once the
        /// object is active in the scene.
        /// </summary>
        internal void Wake()
        {
            if (!inScene || !activeInHierarchy) {
                return;
            }
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList()) {
                m.awoken = true;
                m.Call("Awake");
            }
            foreach (Transform child in transform.children.ToList()) {
                child.gameObject.Wake();
            }
        }

        /// <summary>
        /// Names, layers, active state, local placement and components (a new instance of each
        /// type with the original's public fields) of the whole hierarchy; nothing wakes yet.
        /// </summary>
        internal GameObject Copy()
        {
            var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { layer = layer, activeSelf = false };
            transform.CopyTo(copy.transform);
            foreach (Component c in components.Where(c => c != transform)) {
                var n = (Component)Activator.CreateInstance(c.GetType());
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    f.SetValue(n, f.GetValue(c));
                }
                copy.Attach(n);
            }
            foreach (Transform child in transform.children) {
                GameObject childCopy = child.gameObject.Copy();
                childCopy.transform.parentAt(copy.transform);
                child.CopyTo(childCopy.transform);
            }
            copy.activeSelf = activeSelf;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool alive => gameObject is not null && gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// Depth first from this object; inactive objects only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            void Visit(Transform t)
            {
                if (includeInactive || t.gameObject.activeInHierarchy) {
                    found.AddRange(t.gameObject.components.OfType<T>());
                    t.children.ForEach(Visit);
                }
            }
            Visit(transform);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) {
                T c = t.GetComponent<T>();
                if (c != null) {
                    return c;
                }
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Runs to the routine's first yield at once; the host's loop resumes it.
        /// </summary>
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Host.Advance(c);
            return c;
        }

        /// <summary>
        /// Unity's messages are found by name, private or public, on the class or a base class.
        /// </summary>
        internal void Call(string message)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m)) {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                messages[(type, message)] = m;
            }
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
