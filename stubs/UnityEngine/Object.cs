// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour). The engine can't run here: this keeps a scene in memory and calls the scripts'
// messages (Awake, OnEnable, Start, Update, OnGUI, OnDisable) by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _Unloaded;

        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>
        /// The first component of that type on an object active in the hierarchy.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            return Engine.Components().FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Inactive objects included; the array's element type is the one asked for.
        /// </summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            Object[] found = Engine.Components().Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }

        /// <summary>
        /// Unloads the object at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj._Unloaded = true;
        }

        /// <summary>
        /// As in the engine, an unloaded object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a._Unloaded;
            bool bNull = (object)b == null || b._Unloaded;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _Components = new List<Component>();
        private bool _ActiveSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform._GameObject = this;
            _Components.Add(transform);
            Engine._GameObjects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return _ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _ActiveSelf && !_Unloaded && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component._GameObject = this;
            _Components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
                Engine.Activate(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return _Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Activating runs Awake (once) and OnEnable on every behaviour below that becomes active;
        /// deactivating runs OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            _ActiveSelf = value;
            if (was == activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in Engine.Behaviours(this).ToList())
                Engine.Switch(behaviour, value);
        }
    }

    public class Component : Object
    {
        internal GameObject _GameObject;

        public GameObject gameObject
        {
            get { return _GameObject; }
        }

        public Transform transform
        {
            get { return _GameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return _GameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool _Enabled = true;

        /// <summary>
        /// A change on an awake behaviour of an active object runs OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                if (this is MonoBehaviour behaviour && behaviour._Awoken)
                    Engine.Switch(behaviour, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _Awoken;
        internal bool _Live;
        internal bool _Started;

        /// <summary>
        /// Runs to the first yield now, then one step a frame, whatever was yielded.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine._Routines.Add(new Engine.Routine { Owner = this, Body = routine, Frame = Engine._FrameCount });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine._Invokes.Add(new Engine.Invoke { Owner = this, Method = Engine.Find(GetType(), methodName), Next = Time.time + time, Rate = repeatRate });
        }
    }

    /// <summary>
    /// Yielded by a coroutine: it goes on at the next step, as with any other value.
    /// </summary>
    public sealed class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// Not an engine call: the host's side of the engine, which steps frames and unloads the scene.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
        }

        internal class Invoke
        {
            public MonoBehaviour Owner;
            public MethodInfo Method;
            public float Next;
            public float Rate;
        }

        internal static readonly List<GameObject> _GameObjects = new List<GameObject>();
        internal static readonly List<Routine> _Routines = new List<Routine>();
        internal static readonly List<Invoke> _Invokes = new List<Invoke>();
        internal static int _FrameCount;
        private static readonly Dictionary<(Type, string), MethodInfo> _Methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly System.Diagnostics.Stopwatch _Clock = System.Diagnostics.Stopwatch.StartNew();
        private static double _LastFrame;

        internal static IEnumerable<Component> Components()
        {
            return _GameObjects.ToList().SelectMany(o => o._Components);
        }

        /// <summary>
        /// The behaviours of an object and of everything below it, parents first.
        /// </summary>
        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
        {
            foreach (MonoBehaviour behaviour in root._Components.OfType<MonoBehaviour>())
                yield return behaviour;
            foreach (Transform child in root.transform)
                foreach (MonoBehaviour behaviour in Behaviours(child.gameObject))
                    yield return behaviour;
        }

        internal static void Switch(MonoBehaviour behaviour, bool on)
        {
            if (on)
                Activate(behaviour);
            else
                Deactivate(behaviour);
        }

        internal static void Activate(MonoBehaviour behaviour)
        {
            if (!behaviour.gameObject.activeInHierarchy)
                return;
            if (!behaviour._Awoken)
            {
                behaviour._Awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour._Live)
            {
                behaviour._Live = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Deactivate(MonoBehaviour behaviour)
        {
            if (behaviour._Live)
            {
                behaviour._Live = false;
                Send(behaviour, "OnDisable");
            }
        }

        /// <summary>
        /// The most derived declaration of a parameterless method, private ones of base classes too.
        /// </summary>
        internal static MethodInfo Find(Type type, string name)
        {
            if (!_Methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                _Methods[(type, name)] = method;
            }
            return method;
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            Call(behaviour, Find(behaviour.GetType(), message));
        }

        /// <summary>
        /// As in the engine, an exception in a script is logged and the frame goes on.
        /// </summary>
        private static void Call(MonoBehaviour behaviour, MethodInfo method)
        {
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + method.Name + ": " + e.InnerException.Message);
            }
        }

        /// <summary>
        /// One frame: waits to keep to Application.targetFrameRate, advances Time, then runs Start,
        /// Update, one step of each coroutine, the invokes that are due and OnGUI.
        /// </summary>
        public static void RunFrame()
        {
            if (Application.targetFrameRate > 0)
            {
                double next = _LastFrame + 1.0 / Application.targetFrameRate;
                // The clock is read once per pass: a deadline passed between two reads could give a
                // wait of -1 ms, which Thread.Sleep takes as forever.
                double wait;
                while ((wait = next - _Clock.Elapsed.TotalSeconds) > 0)
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            double now = _Clock.Elapsed.TotalSeconds;
            Time.deltaTime = (float)(now - _LastFrame);
            Time.time += Time.deltaTime;
            _LastFrame = now;
            _FrameCount++;

            List<MonoBehaviour> live = Components().OfType<MonoBehaviour>().Where(b => b._Live).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b._Started))
            {
                behaviour._Started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b._Live))
                Send(behaviour, "Update");

            foreach (Routine routine in _Routines.ToList())
            {
                if (routine.Owner == null)
                    _Routines.Remove(routine);
                else if (routine.Frame < _FrameCount)
                {
                    routine.Frame = _FrameCount;
                    if (!Step(routine))
                        _Routines.Remove(routine);
                }
            }

            foreach (Invoke invoke in _Invokes.Where(i => i.Owner != null && Time.time >= i.Next).ToList())
            {
                invoke.Next += invoke.Rate;
                Call(invoke.Owner, invoke.Method);
            }

            GUI._Labels.Clear();
            foreach (MonoBehaviour behaviour in live.Where(b => b._Live))
                Send(behaviour, "OnGUI");
        }

        private static bool Step(Routine routine)
        {
            try
            {
                return routine.Body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + " in a coroutine of " + routine.Owner.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Unloads the whole scene: OnDisable runs, then every object compares equal to null.
        /// PlayerPrefs and the wallpaper preferences stay.
        /// </summary>
        public static void UnloadScene()
        {
            foreach (MonoBehaviour behaviour in Components().OfType<MonoBehaviour>())
                Deactivate(behaviour);
            foreach (GameObject gameObject in _GameObjects)
            {
                gameObject._Unloaded = true;
                gameObject._Components.ForEach(c => c._Unloaded = true);
            }
            _GameObjects.Clear();
            _Routines.Clear();
            _Invokes.Clear();
            _LastFrame = _Clock.Elapsed.TotalSeconds;
        }
    }
}
