// Stand-in for the Unity engine's object model and frame loop (UnityEngine.Object, Component,
// MonoBehaviour, GameObject, Transform). It stores values and runs the frame loop: Start, FixedUpdate,
// Update, invokes, coroutines and destroys. No physics, rendering or sound.
using System;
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

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        internal virtual void DestroyNow() => destroyed = true;

        /// <summary>
        /// Clones a GameObject with its components' fields and its children. The clone stands at the
        /// root, with the original's own active flag.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here: the cast throws for a Component, which Unity's
            // Instantiate accepts, returning a clone of that component.
            GameObject clone = ((GameObject)original).Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake();
            return clone;
        }

        /// <summary>
        /// Destruction waits for the timer pass of a later Frame call, even with t = 0, and no
        /// OnDestroy is called. Unity destroys the object after the current Update loop and calls
        /// OnDestroy.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Schedule(null, t, obj.DestroyNow);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal bool awoken, started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.InTree<T>().ToArray();

        internal virtual Component Copy(GameObject to)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = to;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;

        /// <summary>World position; children move with their parent.</summary>
        public Vector3 position
        {
            // Only the parent's position is added here; Unity also applies the parent's rotation
            // and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.Schedule(this, time, () => Call(methodName));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Schedule(this, time, () => { Call(methodName); InvokeRepeating(methodName, repeatRate, repeatRate); });

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));

        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal void Call(string methodName, params object[] args)
        {
            MethodInfo m = Method(methodName);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string can be set as a tag here; Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        /// <summary>An object runs only while it and all its parents are active.</summary>
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only Awake is called here; OnEnable and OnDisable, which Unity calls when activation
        /// changes, never run.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponentInChildren<T>() => InTree<T>().FirstOrDefault();
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped silently; Unity's SendMessage by default
            // logs an error when no component has the method.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
        internal IEnumerable<T> InTree<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        internal IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>();

        /// <summary>Awake runs once, when a behaviour's object is first active.</summary>
        internal void Wake()
        {
            foreach (var b in InTree<MonoBehaviour>().Where(b => !b.awoken).ToList()) { b.awoken = true; b.Call("Awake"); }
        }

        internal GameObject Clone(Transform parent)
        {
            var clone = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            clone.transform.parent = parent;
            foreach (var c in components) clone.components.Add(c.Copy(clone));
            foreach (var child in transform.children) child.gameObject.Clone(clone.transform);
            return clone;
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            foreach (var c in components) c.destroyed = true;
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyNow();
            transform.parent = null;
            all.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The frame loop that Unity runs.</summary>
    public static class Engine
    {
        class Timer { public float at; public int frame; public MonoBehaviour owner; public bool routine; public Action act; }

        static readonly List<Timer> timers = new List<Timer>();
        static int frameCount;

        internal static void Schedule(MonoBehaviour owner, float delay, Action act, bool routine = false) =>
            timers.Add(new Timer { at = Time.time + delay, frame = frameCount, owner = owner, routine = routine, act = act });

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                Schedule(owner, routine.Current is WaitForSeconds w ? w.seconds : 0f, () => Step(owner, routine), true);
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        public static void Frame(float seconds = 0.02f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = GameObject.all.SelectMany(g => g.Behaviours()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && Runs(b))) { b.started = true; b.Call("Start"); }
            // FixedUpdate runs once per Frame with the frame's deltaTime; Unity runs it at a fixed
            // timestep, zero or more times a frame.
            if (Time.timeScale != 0)
                foreach (var b in behaviours.Where(Runs)) b.Call("FixedUpdate");
            foreach (var b in behaviours.Where(Runs)) b.Call("Update");
            foreach (var t in timers.Where(t => t.frame < frameCount && t.at <= Time.time).ToList())
            {
                timers.Remove(t);
                if (t.owner is { } o && (o.destroyed || t.routine && !o.gameObject.activeInHierarchy)) continue;
                t.act();
            }
        }
    }
}
