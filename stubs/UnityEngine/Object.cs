// A stand-in for the Unity engine, written for this project's scripts; not Unity's code.
// Objects, components and the transform tree.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// The object goes at the end of the frame. Only game objects are destroyed by the scripts.
        /// </summary>
        public static void Destroy(Object obj)
        {
            EngineHost.toDestroy.Add(obj);
        }

        /// <summary>
        /// Copies a game object's tree with its components under parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject works as the original here: a component fails this cast. Unity
            // instead clones the component's whole object and returns the copied component.
            return ((GameObject)(object)original).Copy(parent) as T;
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed;
            bool yNull = y is null || y.destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelfValue = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        /// <summary>
        /// The new object belongs to the scene being played.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Only the flag changes. Unlike Unity, OnEnable and OnDisable are never called, and a
        /// newly active object's Awake waits for the next Step.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelfValue = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, Awake does not run inside AddComponent; it waits for the next frame's
            // Step.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                    found.Add(match);
            }
            return found.ToArray();
        }

        /// <summary>
        /// Depth first, on active objects only, this one first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = activeInHierarchy ? GetComponent<T>() : default(T);
            foreach (Transform child in transform.children)
            {
                if (found != null)
                    break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            // This compares whole names only, whereas Unity reads a name containing '/' as a
            // hierarchy path.
            return EngineHost.objects.Find(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost.objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.activeSelfValue = activeSelfValue;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (component is Transform)
                    continue;
                Component clone = (Component)component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        /// <summary>
        /// Calls the method of that name, whatever its access, on every component of the object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in gameObject.components.ToArray())
                EngineHost.Call(component, methodName);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            EngineHost.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Invoked(methodName, time));
        }

        private IEnumerator Invoked(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            EngineHost.Call(this, methodName);
        }
    }

    /// <summary>
    /// Position is the parent's position plus localPosition; rotation and scale do not move children.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentValue; }
            // localPosition is kept, so the world position moves with the new parent; Unity's
            // parent setter keeps the world position instead.
            set
            {
                parentValue?.children.Remove(this);
                parentValue = value;
                parentValue?.children.Add(this);
            }
        }

        public Transform root
        {
            get { return parentValue is null ? this : parentValue.root; }
        }

        public Vector3 position
        {
            get { return parentValue is null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue is null ? value : value - parentValue.position; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }
}
