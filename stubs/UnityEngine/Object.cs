// Stand-in for the Unity engine: objects, components and transforms.
// Not Unity's code; written from what the scripts call. Messages go through Host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Alive() { return true; }

        //False once destroyed, as in Unity
        public static implicit operator bool(Object o)
        {
            return o != null && o.Alive();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject is cloned here; a component passed in reaches the host as null,
            // whereas Unity clones the component's object and returns the copied component.
            return (T)(Object)Host.Instantiate(original as GameObject);
        }

        public static void Destroy(Object o)
        {
            // A component passed in is ignored here, whereas Unity removes it from its object.
            if (o is GameObject go && go)
                Host.dying.Add(go);
        }

        //Keeps the root object of o across scene loads
        public static void DontDestroyOnLoad(Object o)
        {
            Transform t = o is Component c ? c.transform : ((GameObject)o).transform;
            // Here a child marks its root as kept; Unity applies DontDestroyOnLoad only to root
            // objects and ignores a child with a warning.
            while (t.parent)
                t = t.parent;
            t.gameObject.kept = true;
        }

        //Components of type T on the active objects of the loaded scenes
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.Live().SelectMany(o => o.GetComponents<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        internal bool inScene, kept, destroyed;

        //Made while the host builds a scene, it belongs to that scene; made at any
        //other time, it is a prefab the host holds: no messages, not found
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            if (Host.building)
                Host.Join(this);
        }

        internal override bool Alive() { return !destroyed; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Host.Sync(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        //Depth first, skipping inactive objects
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeSelf)
                return new T[0];
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            if (c is Transform t)
            {
                t.Take(transform);
                components[0] = transform = t;
            }
            else
                components.Add(c);
            if (c is MonoBehaviour m)
                Host.Sync(m);
            return c;
        }

        //Calls the named method on every script of this object, enabled or not
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
                Host.Call(m, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Host.Live().FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, whereas Unity throws.
            return Host.Live().Where(o => o.tag == tag).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        internal override bool Alive() { return gameObject; }

        //The copy an instantiated object gets
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentsInChildren<T>().FirstOrDefault(); }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                on = value;
                if (this is MonoBehaviour m)
                    Host.Sync(m);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        //A new instance, so field initialisers run, with the public fields copied
        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)System.Activator.CreateInstance(GetType());
            foreach (var f in GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                // Values are copied by reference, list fields one level deep; Unity instead copies
                // serializable plain objects deeply and points references to parts of the cloned
                // object at the clone's own parts.
                object value = f.GetValue(this);
                if (value is System.Collections.IList && f.FieldType.IsGenericType)
                    value = System.Activator.CreateInstance(f.FieldType, value);
                f.SetValue(copy, value);
            }
            copy.on = on;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Quaternion localRotation = Quaternion.identity;
        Transform up;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return up; } set { SetParent(value); } }

        public Vector3 position
        {
            // The parent's localScale is not applied here; in Unity a scaled parent also scales
            // its children's positions.
            get { return up ? up.position + up.rotation * localPosition : localPosition; }
            set { localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value; }
        }

        public Quaternion rotation
        {
            get { return up ? up.rotation * localRotation : localRotation; }
            set { localRotation = up ? Quaternion.Inverse(up.rotation) * value : value; }
        }

        //Keeps the world position and rotation
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            up?.children.Remove(this);
            up = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        //Takes the place of another transform on its object
        internal void Take(Transform old)
        {
            localPosition = old.localPosition;
            localScale = old.localScale;
            localRotation = old.localRotation;
            foreach (Transform c in old.children)
                c.up = this;
            children = old.children;
            up = old.up;
            if (up)
                up.children[up.children.IndexOf(old)] = this;
        }

        internal override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.up = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMax;
        public Vector2 offsetMin;
    }
}
