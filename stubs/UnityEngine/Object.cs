// Stands in for the Unity engine: objects, components and their hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        /// <summary>
        /// Destroys at once, after sending OnDisable. Unity delays destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(GameObject obj) => Engine.kept.Add(obj);

        public static T FindObjectOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.Active).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        /// <summary>Copies the object, at the root, with its components and their field values.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            // Only this object's components are copied, not its children, and the copy's scripts
            // wake at the next frame. Unity's Instantiate copies the whole hierarchy and wakes
            // active scripts at once.
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour m) m.awake = m.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        internal bool Active => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Active);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => Engine.SetActive(this, value);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m && m.awake && gameObject.Active) Engine.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    /// <summary>Position follows the parent; rotation is the object's own.</summary>
    public class Transform : Component
    {
        Vector3 local;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            // A child's position ignores the parent's rotation, and there is no scale, unlike
            // Unity.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            parent = newParent;
            if (worldPositionStays) position = world;
        }
    }
}
