// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// scripts and transforms, with only the members this game's scripts and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return id; }

        public static T Instantiate<T>(T original) where T : Object { return (T)World.Clone(original, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)World.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f) { World.Destroy(obj, t); }

        public static void DestroyObject(Object obj, float t = 0f) { World.Destroy(obj, t); }

        /// <summary>
        /// The root of whatever object is passed gets kept, where Unity keeps only root objects (or
        /// components on them) and warns about a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return World.Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template;
        internal bool kept;
        internal bool active = true;
        internal int bornFrame;

        /// <summary>
        /// Every object made here gets a RectTransform, where Unity gives a new GameObject a plain
        /// Transform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Attach(new RectTransform());
            World.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform parent = transform.parent;
                return parent == null ? !template : parent.gameObject.activeInHierarchy;
            }
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = (T)Attach(new T());
            if (activeInHierarchy && !World.building) World.Wake(this, c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Inactive objects in the subtree are searched too, where Unity's default call skips
        /// inactive children unless includeInactive is passed.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Subtree())
            {
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.children) list.AddRange(child.gameObject.Subtree());
            return list;
        }

        /// <summary>
        /// Any string is compared as it is, where Unity reports an error for a tag the project does
        /// not define.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> tree = Subtree();
            bool[] before = tree.Select(go => go.activeInHierarchy).ToArray();
            active = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == before[i]) continue;
                if (before[i]) World.Sleep(tree[i]);
                else if (!World.building) World.Wake(tree[i], null);
            }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= World.Call(script, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                World.Error("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        /// <summary>
        /// The name is matched only as a whole, where Unity's Find treats slashes as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return World.Live().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.Live().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        // Engine components (animators and the like) hear here when their object turns on.
        internal virtual void OnEngineEnable() { }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!gameObject.activeInHierarchy || World.building) return;
                if (this is MonoBehaviour script && script.awoken)
                {
                    World.Call(script, value ? "OnEnable" : "OnDisable", null);
                }
                else if (value)
                {
                    OnEngineEnable();
                }
            }
        }
    }

    public class Coroutine
    {
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal int awokenFrame;

        public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void StopAllCoroutines() { World.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { World.After(time, false, this, () => World.Call(this, methodName, null)); }

        public void CancelInvoke() { World.CancelInvokes(this); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// This quaternion holds no components, so identity is just the default value, where
        /// Unity's identity is (0,0,0,1) and differs from default(Quaternion).
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        // Parents move their children; their rotation and scale are left out.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent { get { return parentTransform; } }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            position = world;
        }

        public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

        public void Translate(Vector3 translation) { position += translation; }

        // Nothing is drawn, so a rotation is not kept.
        public void Rotate(Vector3 eulers) { }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Reads and writes localPosition directly, where Unity measures it from the anchors;
        /// sizeDelta below is stored but sizes nothing.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        public Vector2 sizeDelta { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
