// Stand-in for Unity's UnityEngine: the objects, components and hierarchy that the scripts use.
// Not Unity's code; written from what the scripts call. There is no renderer and no layout engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of all scene objects. Null or a destroyed object converts to false.
    /// </summary>
    public class Object
    {
        public static implicit operator bool(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            return go != null && !go.destroyed;
        }

        /// <summary>
        /// A live copy of the original, with a copy of each of its components, at position.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b)
                    b.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Takes the object and its children out of the scene for good.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.transform.SetParent(null);
            obj.Remove();
        }

        /// <summary>
        /// Keeps a root object alive when the next scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;

        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A new object is live in the scene at once.
        /// </summary>
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            live.Add(this);
        }

        /// <summary>
        /// False while this object or any of its parents is switched off.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// The first live, active object with the tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.Find(go => go.tag == tag && go.activeInHierarchy);
        }

        internal void Remove()
        {
            destroyed = true;
            live.Remove(this);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Calls the named method, of any access, on each component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            Host.Send(gameObject, methodName, value);
        }

        /// <summary>
        /// Looks on this object first, then depth first through its active children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                if (transform.GetChild(i).gameObject.activeInHierarchy)
                    found = transform.GetChild(i).GetComponentInChildren<T>();
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Parent, children in order, and position and angles as they were set.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 position;
        public Vector3 eulerAngles;

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// Moves this under p, as its last child; null makes it a root.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parent == null ? 0 : parent.children.IndexOf(this);
        }

        /// <summary>
        /// Clamped to the children there are. A root keeps its place.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if (parent == null)
                return;
            parent.children.Remove(this);
            parent.children.Insert(Math.Clamp(index, 0, parent.children.Count), this);
        }
    }
}
