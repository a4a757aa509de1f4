// Stand-in for the Unity engine (objects, components, messages, Invoke, coroutines, prefabs):
// only the members the game's scripts call, plus Engine, the host's part that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Acts at once and never sends OnDestroy, whereas Unity destroys at the end of the frame
        /// and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.SetActive(false);
                go.transform.SetParent(null);
                go.MarkDestroyed();
            }
            else if (obj is Component c && c.gameObject != null)
            {
                (c as MonoBehaviour)?.Disable();
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>A prefab from Resources.Load is loaded again, under parent, active.</summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            // Builds a fresh blank object from the path instead of cloning, so changes made to the
            // original are not copied and the copy is always active. Unity clones the original's
            // current state, activeSelf included.
            GameObject copy = (GameObject)Resources.Load(((GameObject)original).prefabPath);
            copy.transform.SetParent(parent);
            copy.SetActive(true);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal string prefabPath;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                Propagate(!was);
        }

        /// <summary>Awake/OnEnable or OnDisable down the hierarchy; stops where a message changed the state.</summary>
        void Propagate(bool on)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (activeInHierarchy != on)
                    return;
                if (on) b.Enable(); else b.Disable();
            }
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf && activeInHierarchy == on)
                    child.gameObject.Propagate(on);
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Transform child in transform)
                child.gameObject.MarkDestroyed();
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                b.Enable();
            return c;
        }

        /// <summary>Calls the named method, private ones too, on every behaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            // Does nothing when no behaviour has the method, while Unity by default logs an error
            // for a missing receiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                b.Send(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition;

        internal void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
        }

        /// <summary>Walks a copy, so a loop may Destroy the children it visits.</summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        bool awoken, enabledNow;
        internal bool started;

        internal bool isActive => enabledNow && !destroyed;

        internal void Enable()
        {
            if (enabledNow)
                return;
            enabledNow = true;
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        internal void Disable()
        {
            if (!enabledNow)
                return;
            enabledNow = false;
            Send("OnDisable");
        }

        internal void Send(string methodName)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null)
                    continue;
                try
                {
                    object result = m.Invoke(this, null);
                    if (result is IEnumerator routine)
                        StartCoroutine(routine);
                }
                catch (TargetInvocationException e)
                {
                    // The exception reaches the caller and stops the rest of the frame or
                    // activation; Unity logs exceptions thrown from its messages and carries on.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.target == this && i.method == methodName);

        /// <summary>Runs to the first yield now; each yield then waits one frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Any yielded value waits exactly one frame here, a WaitForSeconds or a nested routine
            // included; Unity waits the given time or until the inner routine finishes.
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }

    /// <summary>The host's part, not Unity API: runs frames and resets the world.</summary>
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>One frame: pending Start, every Update, due invokes (repeats catch up), coroutines.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> live = objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => b.isActive && !b.started).ToList())
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in live)
                if (b.isActive && b.started)
                    b.Send("Update");
            foreach (Invocation i in invokes.ToList())
            {
                while (invokes.Contains(i) && i.due <= Time.time)
                {
                    if (i.target.destroyed || i.rate < 0)
                        invokes.Remove(i);
                    else
                        i.due += Math.Max(i.rate, 0.001f);
                    if (!i.target.destroyed)
                        i.target.Send(i.method);
                }
            }
            foreach (var c in coroutines.ToList())
                if (!c.owner.isActive || !c.routine.MoveNext())
                    coroutines.Remove(c);
        }

        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        internal static Type FindType(Func<Type, bool> match) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(match);
    }

    public static class Resources
    {
        /// <summary>
        /// A blank prefab, inactive: the behaviour named path, what it requires, and one blank child
        /// for each null Component/GameObject field or array slot; null [Serializable] fields get a new instance.
        /// </summary>
        public static Object Load(string path)
        {
            // Unity returns an asset that must still be instantiated, but here each call creates a
            // new scene object. That object is registered with Engine and stays inactive until
            // SetActive(true).
            Type type = Engine.FindType(t => t.Name == path && typeof(MonoBehaviour).IsAssignableFrom(t));
            if (type == null)
                return null;
            GameObject go = new GameObject(path) { prefabPath = path };
            go.SetActive(false);
            Component main = go.AddComponent(type);
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
                if (!go.components.Any(c => r.requiredComponent.IsInstanceOfType(c)))
                    go.AddComponent(r.requiredComponent);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = f.GetValue(main);
                Type ft = f.FieldType;
                if (value is Array slots && IsPart(ft.GetElementType()))
                {
                    for (int i = 0; i < slots.Length; i++)
                        if (slots.GetValue(i) == null)
                            slots.SetValue(Part(go, f.Name + i, ft.GetElementType()), i);
                }
                else if (value == null && IsPart(ft))
                    f.SetValue(main, Part(go, f.Name, ft));
                else if (value == null && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(main, Activator.CreateInstance(ft));
            }
            return go;
        }

        static bool IsPart(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

        static object Part(GameObject parent, string name, Type type)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            if (type == typeof(GameObject))
                return child;
            return type == typeof(Transform) ? child.transform : child.AddComponent(type);
        }
    }
}
