// Stand-in for the Unity engine, not the engine itself: game objects, components, the scripts'
// life cycle (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy), Invoke,
// coroutines and scene loading, run one fixed frame at a time by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Destroys the game object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only game objects can be destroyed here: passing a component throws
            // InvalidCastException, whereas Unity's Destroy also removes a single component.
            Engine.doomed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>Active game objects, or the components of type T on them.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (go is T self)
                    found.Add(self);
                found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !Engine.loading)
                Engine.Switch(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script && !Engine.loading && activeInHierarchy)
                script.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message with no receiver is silently ignored here, whereas Unity's default options
            // log an error.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Call(methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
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
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Reparenting keeps localPosition here, whereas Unity's parent setter keeps the
                // world position.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // World position is the sum of local positions only, ignoring the rotation and scale
            // that Unity applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public struct Rect
    {
        public float width;
        public float height;
    }

    public class MonoBehaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        bool isEnabled = true;
        internal bool awake;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy)
                    Call(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool running
        {
            get { return isEnabled && awake && !gameObject.destroyed && gameObject.activeInHierarchy; }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
            if (r.Advance())
                Engine.routines.Add(r);
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (isEnabled)
                Call("OnEnable");
        }

        internal void Sleep()
        {
            if (awake && isEnabled)
                Call("OnDisable");
        }

        /// <summary>Runs the script's method of that name, as the engine sends its messages.</summary>
        internal object Call(string method, params object[] args)
        {
            (Type, string) key = (GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo info))
                methods[key] = info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(this, info.GetParameters().Length == args.Length ? args : new object[0]);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // deltaTime is always the fixed 0.02 here, while Unity's varies per frame in Update.
            get { return Engine.Step; }
        }
    }

    /// <summary>The frame loop, which the host drives.</summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static bool loading;
        static long frames;

        internal static double time
        {
            get { return frames * (double)Step; }
        }

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            double until;

            internal bool Ready
            {
                get { return steps.Current is AsyncOperation op ? op.isDone : time + 1e-6 >= until; }
            }

            internal bool Advance()
            {
                if (!steps.MoveNext())
                    return false;
                until = steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
                return true;
            }
        }

        /// <summary>One frame: Start, FixedUpdate, physics, Update, Invoke, coroutines, then
        /// the scene load and the destructions that the frame asked for.</summary>
        public static void Frame()
        {
            Each(script =>
            {
                if (script.started)
                    return;
                script.started = true;
                if (script.Call("Start") is IEnumerator routine)
                    script.StartCoroutine(routine);
            });
            Each(script => script.Call("FixedUpdate"));
            Physics2D.Step();
            Each(script => script.Call("Update"));
            frames++;
            foreach (var call in invokes.ToArray())
            {
                if (call.due > time + 1e-6)
                    continue;
                invokes.Remove(call);
                if (!call.owner.gameObject.destroyed)
                    call.owner.Call(call.method);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.running || (r.Ready && !r.Advance()))
                    routines.Remove(r);
            }
            Input.Clear();
            SceneManager.Apply();
            foreach (GameObject go in doomed.ToArray())
                Remove(go);
            doomed.Clear();
        }

        static void Each(Action<MonoBehaviour> message)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                    if (script.running)
                        message(script);
        }

        /// <summary>Wakes or disables the scripts of an object whose activity changed, and of its
        /// children that follow it.</summary>
        internal static void Switch(GameObject go, bool on)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on)
                    script.Wake();
                else
                    script.Sleep();
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Switch(child.gameObject, on);
        }

        internal static void Remove(GameObject go)
        {
            if (go.destroyed)
                return;
            MonoBehaviour[] scripts = go.components.OfType<MonoBehaviour>().ToArray();
            if (go.activeInHierarchy)
                foreach (MonoBehaviour script in scripts)
                    script.Sleep();
            foreach (MonoBehaviour script in scripts)
                if (script.awake)
                    script.Call("OnDestroy");
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray())
                Remove(child.gameObject);
        }

        static bool Kept(GameObject go)
        {
            return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then
        /// wakes its active objects.</summary>
        internal static void Load(Action build)
        {
            foreach (GameObject go in objects.ToArray())
                if (!Kept(go))
                    Remove(go);
            int first = objects.Count;
            loading = true;
            build();
            loading = false;
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                        script.Wake();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string activeScene;
        static string pending;
        static AsyncOperation pendingLoad;

        /// <summary>Stand-in only: the host registers how each scene is built.</summary>
        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded");
                return null;
            }
            pending = sceneName;
            pendingLoad = new AsyncOperation();
            return pendingLoad;
        }

        public static Scene GetActiveScene()
        {
            // Before any scene has loaded, the name is null.
            return new Scene { name = activeScene };
        }

        internal static void Apply()
        {
            if (pending == null)
                return;
            activeScene = pending;
            pending = null;
            Engine.Load(builders[activeScene]);
            pendingLoad.isDone = true;
        }
    }
}
