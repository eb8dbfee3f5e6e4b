// A plain stand-in for the Unity engine's objects, not the engine: only what src/ and the host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        // Destroys a GameObject now, with its components and children.
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be passed here, and a component throws InvalidCastException,
            // while Unity's Destroy can also remove a single component.
            GameObject gameObject = (GameObject)obj;
            foreach (GameObject child in Host.objects.Where(o => o.transform.parent == gameObject.transform).ToList())
            {
                Destroy(child);
            }
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.destroyed = true;
            Host.objects.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Host.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; }

        /// <summary>
        /// Only this object's flag changes here: children keep their own flag and still update, and
        /// no OnEnable or OnDisable is sent; in Unity deactivating a parent also deactivates its
        /// children and sends those messages.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the script's Reset, as the editor does when a script is added, then Awake.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            Host.Send(component, "Reset");
            Host.Send(component, "Awake");
            return component;
        }

        public void SendMessage(string methodName) => components.ToList().ForEach(c => Host.Send(c, methodName));

        // The stand-in also finds inactive objects, so that the host can name them.
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (GameObject child in Host.objects.Where(o => o.transform.parent == transform))
            {
                found = found != null ? found : child.transform.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent;

        // World values go through the parent.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
    }
}
