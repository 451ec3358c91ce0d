// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only what the game's scripts and the host call. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object is false and equal to null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool x = a, y = b;
            return x && y ? ReferenceEquals(a, b) : x == y;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            // Copies only names, active flags, component types and children. Component fields and
            // transform values keep their defaults, unlike Unity, which clones serialized fields
            // and the transform.
            GameObject copy = GameObject.Copy(original as GameObject, null);
            copy.name += "(Clone)";
            copy.Awaken();
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once, while Unity destroys objects at the end of the frame.
            if (!obj)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform)
                    Destroy(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b && b.awoken)
                        b.SendMessage("OnDestroy");
                    c.destroyed = true;
                }
                GameObject.scene.Remove(go);
            }
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.scene.ToArray())
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            scene.Add(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Sends no OnEnable or OnDisable, unlike Unity.
            activeSelf = value;
            Awaken();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type, bool awaken = true)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (awaken)
                Awaken();
            return c;
        }

        /// <summary>Finds an active object by its path of names from a root, as "HBDrops/Pos1".</summary>
        public static GameObject Find(string path)
        {
            Transform at = null;
            foreach (string part in path.Split('/'))
            {
                // The first name is looked up only among roots, unlike Unity, where a name without
                // a slash matches an active object at any depth.
                IEnumerable level = at != null ? at : scene.FindAll(go => go.transform.parent == null).ConvertAll(go => go.transform);
                at = null;
                foreach (Transform t in level)
                    if (at == null && t.gameObject.name == part && t.gameObject.activeInHierarchy)
                        at = t;
                if (at == null)
                    return null;
            }
            return at.gameObject;
        }

        // Awake runs once, when an object is first active in the hierarchy.
        internal void Awaken()
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.awoken)
                {
                    b.awoken = true;
                    b.SendMessage("Awake");
                }
            foreach (Transform child in transform)
                child.gameObject.Awaken();
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject go = new GameObject(source.name);
            go.activeSelf = source.activeSelf;
            go.transform.SetParent(parent);
            foreach (Component c in source.components)
                if (!(c is Transform))
                    go.AddComponent(c.GetType(), false);
            foreach (Transform child in source.transform)
                Copy(child.gameObject, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        // Unity's messages are found by name on the class or its bases, private or not.
        internal void SendMessage(string message)
        {
            if (!messages.TryGetValue((GetType(), message), out MethodInfo method))
            {
                for (Type t = GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[(GetType(), message)] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Adds the parent's position without applying its rotation or scale, unlike Unity.
            get => parent != null ? parent.position + localPosition : localPosition;
            set => localPosition = parent != null ? value - parent.position : value;
        }

        public Vector3 eulerAngles
        {
            get => parent != null ? parent.eulerAngles + localEulerAngles : localEulerAngles;
            set => localEulerAngles = parent != null ? value - parent.eulerAngles : value;
        }

        /// <summary>Keeps the world position and angles, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position, e = eulerAngles;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = p;
            eulerAngles = e;
            gameObject.Awaken();
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
