// Plain stand-in of the Unity engine's object model (UnityEngine): only the members that the game's
// scripts call, following the rules of Unity that they rely on. It renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once here, so the object equals null right away, unlike
        /// Unity, which delays it until after the current update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (var child in Host.objects.Where(o => o.IsUnder(gameObject)).ToList())
                {
                    Host.objects.Remove(child);
                    child.components.ForEach(c => c.destroyed = true);
                    child.destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        public static void Destroy(Object obj, float t) => Host.destroys.Add((Host.time + t, obj));

        /// <summary>
        /// A component passed here throws on the cast in this stub, unlike Unity, which keeps the
        /// component's root object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (!(transform.parent is Transform parent) || parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Host.building)
            {
                foreach (var o in Host.objects.Where(o => o.IsUnder(this) && o.activeInHierarchy).ToList())
                {
                    o.Wake();
                }
            }
        }

        // host side: what Unity's scene loader does
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && !Host.building)
            {
                Wake();
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            Host.objects.Where(o => o.IsUnder(this) && o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

        // Calls the method, private ones too, on every script of this object.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= behaviour.Call(methodName);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal bool IsUnder(GameObject root) =>
            ReferenceEquals(this, root) || (transform.parent is Transform parent && parent.gameObject.IsUnder(root));

        internal void Wake()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
            {
                behaviour.awake = true;
                behaviour.Call("Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            var component = GetComponent<T>();
            return component != null || transform.parent is null ? component : transform.parent.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(gameObject, routine);

        internal bool Call(string method)
        {
            var info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(this, null);
            return info != null;
        }
    }

    // No rotation or scale: the world position is the parent's plus the local one.
    public class Transform : Component
    {
        /// <summary>
        /// Setting this field keeps the local position, so the world position moves with the new
        /// parent, unlike Unity's parent setter, which keeps the world position.
        /// </summary>
        public Transform parent; // host side: set by the scene builder
        public Vector3 localPosition;
        public Vector3 up = Vector2.up;

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class HideInInspector : System.Attribute
    {
    }
}
