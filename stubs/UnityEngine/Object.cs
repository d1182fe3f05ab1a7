// Plain stand-in of the Unity engine (UnityEngine) for this project, not the engine itself: Object, GameObject,
// Component, Transform and MonoBehaviour, with only the members that src/, example/ and iTween call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of what the scene holds; compares equal to null once destroyed.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = string.Empty;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Clones a GameObject with copies of its components, placed at position; Awake runs on the copies.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.SetActive(source.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour) behaviour.Restart();
                clone.components.Add(copy);
                Engine.Call(copy, "Awake");
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            gameObject.components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(gameObject);
            Engine.objects.FindAll(o => ReferenceEquals(o.transform.parent, gameObject.transform)).ForEach(Destroy);
        }

        /// <summary>
        /// The first component of that type on an active object, or null.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject o in Engine.objects.ToArray())
            {
                if (!o.activeInHierarchy) continue;
                Component found = o.components.Find(type.IsInstanceOfType);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// No scene is ever loaded here, so nothing is kept apart.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds the component and runs its Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        /// <summary>
        /// Calls the method of that name, with no arguments, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray()) Engine.Call(component, methodName);
        }

        /// <summary>
        /// The active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public Transform transform => gameObject.transform;

        public Renderer renderer => GetComponent<Renderer>();

        public Camera camera => GetComponent<Camera>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// Position and rotation in the world; a child's local position is its offset from the parent's position.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Vector3 localPosition
        {
            get => parent == null ? position : position - parent.position;
            set => position = parent == null ? value : parent.position + value;
        }

        public Vector3 localEulerAngles => rotation.eulerAngles;

        public void Rotate(Vector3 eulerAngles)
        {
            rotation = rotation * Quaternion.Euler(eulerAngles);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    /// <summary>
    /// A script: the engine calls Start, Update, LateUpdate and OnGUI by name, and runs its coroutines.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Runs the routine up to its first yield now, the rest after the frames' Updates.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine running = new Routine { body = routine };
            if (running.Advance()) routines.Add(running);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Restart()
        {
            started = false;
            routines = new List<Routine>();
        }
    }

    /// <summary>
    /// A running coroutine and what it waits for: a frame, a time in scaled seconds, or a download.
    /// </summary>
    internal class Routine
    {
        public IEnumerator body;
        int frame;
        float until;
        WWW download;

        public bool Ready => Engine.frameCount > frame && Time.time >= until && (download == null || download.isDone);

        /// <summary>
        /// Runs to the next yield; false once the routine has ended.
        /// </summary>
        public bool Advance()
        {
            if (!body.MoveNext()) return false;
            frame = Engine.frameCount;
            until = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            download = body.Current as WWW;
            return true;
        }
    }
}
