// Stand-in for the Unity engine's player loop, scenes, time, input and application (the host
// part: it is not the engine, only what the game scripts rely on). Time is simulated: each frame
// is a fixed step times Time.timeScale, physics steps every 0.02 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 1f / 60f;
        public const float PhysicsStep = 0.02f;
        public const int ScreenWidth = 1280;
        public const int ScreenHeight = 720;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> building;
        static int pendingLevel = -1;
        static float physicsTime;
        static int frame;
        internal static List<Vector2> touches = new List<Vector2>();
        static List<Vector2> nextTouches = new List<Vector2>();
        internal static float levelLoadTime;
        internal static int loadedLevel;

        // Exceptions thrown by the scripts' messages: logged and kept, as the engine goes on.
        public static readonly List<Exception> Errors = new List<Exception>();

        public static bool Running { get; internal set; }

        public static string PersistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");

        // For the host: the components of that type on every live object, inactive ones too.
        public static T[] Objects<T>() where T : class =>
            objects.SelectMany(o => o.components).OfType<T>().ToArray();

        // Registers a scene in build order: its index is the order of registration.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static string SceneName(int index) => scenes[index].name;

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        // Forgets every object, scene and timer, for a fresh run in the same process.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                Remove(go);
            }
            objects.Clear();
            scenes.Clear();
            toDestroy.Clear();
            Errors.Clear();
            touches = new List<Vector2>();
            nextTouches = new List<Vector2>();
            pendingLevel = -1;
            physicsTime = 0f;
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            levelLoadTime = 0f;
            RenderSettings.fog = false;
            Physics.overlapping.Clear();
            PathologicalGames.PoolManager.Pools.Clear();
            Advertisements.Advertisement.Reset();
            Running = true;
        }

        // Builds the first scene; as in the engine it gets no OnLevelWasLoaded.
        public static void Start(string sceneName)
        {
            Running = true;
            Build(SceneIndex(sceneName));
        }

        // A touch at this screen position during the next frame.
        public static void Touch(Vector2 position) => nextTouches.Add(position);

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
            for (int i = 0; i < frames && Running; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly 1/60 s times timeScale, while Unity's frame time follows
            // the real clock.
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            touches = nextTouches;
            nextTouches = new List<Vector2>();

            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started).ToList())
            {
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    object result = Send(behaviour, "Start");
                    if (result is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }

            float frameDelta = Time.deltaTime;
            while (physicsTime + PhysicsStep <= Time.time + 1e-5f)
            {
                physicsTime += PhysicsStep;
                Time.deltaTime = PhysicsStep;
                Call("FixedUpdate");
                Physics.Simulate(PhysicsStep);
            }
            Time.deltaTime = frameDelta;

            Call("Update");
            foreach (MonoBehaviour behaviour in Live().ToList())
            {
                foreach (var invoke in behaviour.invokes.Where(i => i.at <= Time.time).ToList())
                {
                    behaviour.invokes.Remove(invoke);
                    if (Live(behaviour))
                    {
                        Send(behaviour, invoke.method);
                    }
                }
                foreach (Coroutine routine in behaviour.routines.ToList())
                {
                    if (Live(behaviour) && behaviour.routines.Contains(routine)
                        && routine.lastStep < frame && routine.resumeAt <= Time.time && !Step(behaviour, routine))
                    {
                        behaviour.routines.Remove(routine);
                    }
                }
            }
            Call("LateUpdate");
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            DestroyPending();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                {
                    Remove(go);
                }
                Build(level);
                foreach (MonoBehaviour behaviour in Live().ToList())
                {
                    if (Live(behaviour))
                    {
                        Send(behaviour, "OnLevelWasLoaded", level);
                    }
                }
                // What the new scene destroyed as it woke goes before its first frame.
                DestroyPending();
            }
        }

        static void DestroyPending()
        {
            foreach (Object obj in toDestroy.ToList())
            {
                if (obj is GameObject go)
                {
                    Remove(go);
                }
                else if (obj is Component component && !obj.destroyed)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
            toDestroy.Clear();
        }

        static void Build(int index)
        {
            loadedLevel = index;
            levelLoadTime = Time.time;
            Console.WriteLine("Loaded scene " + scenes[index].name);
            building = new List<GameObject>();
            scenes[index].build();
            List<GameObject> built = building;
            building = null;
            foreach (GameObject go in built)
            {
                Awake(go);
            }
        }

        internal static void LoadLevel(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.Log("Level " + index + " is not in the build");
                return;
            }
            pendingLevel = index;
        }

        internal static void Quit()
        {
            foreach (GameObject go in objects.ToList())
            {
                go.SendMessage("OnApplicationQuit");
            }
            Running = false;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            building?.Add(go);
        }

        internal static void ObjectCreated(GameObject root)
        {
            if (building == null)
            {
                foreach (GameObject go in Tree(root))
                {
                    Awake(go);
                }
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (building == null && component is MonoBehaviour behaviour && component.gameObject.activeInHierarchy)
            {
                Wake(behaviour);
            }
        }

        internal static void ActivationChanged(GameObject root, bool before)
        {
            bool now = root.activeInHierarchy;
            if (before == now || building != null)
            {
                return;
            }
            foreach (GameObject go in Tree(root))
            {
                if (now)
                {
                    Awake(go);
                }
                else
                {
                    // No OnDisable is sent when an object goes inactive, unlike Unity, which calls
                    // it on each enabled behaviour; only coroutines and pending invokes are
                    // dropped.
                    foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>())
                    {
                        behaviour.routines.Clear();
                        behaviour.invokes.Clear();
                    }
                }
            }
        }

        static void Awake(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                Wake(behaviour);
            }
        }

        static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                Send(behaviour, "OnEnable");
            }
        }

        internal static void ScheduleDestroy(Object obj) => toDestroy.Add(obj);

        static void Remove(GameObject root)
        {
            if (root.destroyed)
            {
                return;
            }
            List<GameObject> tree = Tree(root).ToList();
            foreach (GameObject go in tree)
            {
                // Only OnDestroy is sent; Unity first calls OnDisable on each enabled behaviour,
                // which never happens here.
                go.SendMessage("OnDestroy");
            }
            root.transform.Detach();
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviour.routines.Clear();
                        behaviour.invokes.Clear();
                    }
                }
                objects.Remove(go);
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
            {
                foreach (GameObject go in Tree(child.gameObject))
                {
                    yield return go;
                }
            }
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        static bool Live(MonoBehaviour behaviour) =>
            !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static void Call(string message)
        {
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started).ToList())
            {
                if (Live(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }

        // Advances a coroutine to its next yield; false once it has ended.
        internal static bool Step(MonoBehaviour behaviour, Coroutine routine)
        {
            routine.lastStep = frame;
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(behaviour, e);
                return false;
            }
            // Only WaitForSeconds delays the coroutine; any other yielded value, a nested
            // coroutine included, resumes it on the next frame, while Unity waits for a yielded
            // coroutine to finish.
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            return more;
        }

        // Calls a message by name on one behaviour, with its argument where the method takes one.
        internal static object Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == message).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                }
                methods[(type, message)] = method;
            }
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(behaviour, method.GetParameters().Length == args.Length ? args : null);
            }
            catch (TargetInvocationException e)
            {
                Report(behaviour, e.InnerException);
                return null;
            }
        }

        static void Report(MonoBehaviour behaviour, Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(behaviour.GetType().Name + " on " + behaviour.name + ": " + e);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float timeSinceLevelLoad => time - Engine.levelLoadTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public enum SystemLanguage
    {
        Arabic,
        ChineseSimplified,
        English,
        German,
        Italian,
        Japanese,
        Russian,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;

        public static string loadedLevelName => Engine.SceneName(Engine.loadedLevel);

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Engine.LoadLevel(index);

        public static void LoadLevel(string name)
        {
            int index = Engine.SceneIndex(name);
            if (index < 0)
            {
                Debug.Log("Level '" + name + "' is not in the build");
                return;
            }
            Engine.LoadLevel(index);
        }

        // Sends OnApplicationQuit to every object and ends the loop.
        public static void Quit() => Engine.Quit();

        /// <summary>
        /// The folder is made on first read and sits under a fixed name, not Unity's per-company
        /// and per-product path.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Engine.PersistentDataPath);
                return Engine.PersistentDataPath;
            }
        }

        // From the machine's UI language (LANG).
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                // Only the first two letters count, so any zh locale maps to ChineseSimplified and
                // an unset or empty LANG gives Unknown, where Unity asks the operating system.
                switch (lang.Length >= 2 ? lang.Substring(0, 2) : lang)
                {
                    case "en": return SystemLanguage.English;
                    case "ru": return SystemLanguage.Russian;
                    case "it": return SystemLanguage.Italian;
                    case "es": return SystemLanguage.Spanish;
                    case "de": return SystemLanguage.German;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "ja": return SystemLanguage.Japanese;
                    case "ar": return SystemLanguage.Arabic;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;

        /// <summary>
        /// A touch has only its position and lasts the one frame it was given to Engine.Touch, with
        /// no phase or finger id as in Unity, so a held finger must be fed again each frame.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { position = Engine.touches[index] };
    }
}
