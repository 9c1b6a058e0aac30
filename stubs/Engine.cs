// Stand-in for Unity's player loop, scene loading, input and time. The host (example/) registers a
// builder for each build index, sets the input for one frame and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int yieldedIn;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int sceneToLoad = -1;
        internal static int activeScene = -1;
        internal static int frameCount;
        internal static bool quitAsked;

        public static bool quit { get; private set; }

        // The last text drawn by GUI.Label.
        public static string label { get; internal set; }

        public static IReadOnlyList<GameObject> sceneObjects => objects;

        public static void Register(int buildIndex, Action builder) => builders[buildIndex] = builder;

        // Drops the scene and the frame state; PlayerPrefs and the scripts' statics stay.
        public static void Reset()
        {
            DropScene();
            toDestroy.Clear();
            sceneToLoad = activeScene = -1;
            frameCount = 0;
            quitAsked = quit = false;
            Input.Clear();
        }

        // The scene's objects go, with their coroutines and the last GUI label.
        static void DropScene()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            label = null;
        }

        internal static void LoadScene(int buildIndex) => sceneToLoad = buildIndex;

        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        public static void Click(Vector2 screenPoint)
        {
            Input.mouse = screenPoint;
            Input.mouseDown = true;
        }

        public static void SetTouches(params Touch[] touches) => Input.touches.AddRange(touches);

        public static void Frame()
        {
            frameCount++;
            List<MonoBehaviour> behaviours = Behaviours();
            // Awake waits for the next Frame here and runs for every live behaviour not yet woken,
            // unlike Unity, which calls it as the object is loaded or created.
            List<MonoBehaviour> waking = behaviours.FindAll(b => !b.awoken && Live(b));
            foreach (MonoBehaviour b in waking)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.IsGone) routines.Remove(r);
                else if (r.yieldedIn < frameCount && Time.time + 1e-6 >= r.resumeAt) Step(r);
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Send(b, "OnGUI");
            foreach (GameObject o in toDestroy) Remove(o);
            toDestroy.Clear();
            if (quitAsked && !quit)
            {
                foreach (MonoBehaviour b in Behaviours())
                    if (b.awoken) Send(b, "OnApplicationQuit");
                PlayerPrefs.Save();
                quit = true;
            }
            else if (sceneToLoad >= 0)
            {
                DropScene();
                activeScene = sceneToLoad;
                sceneToLoad = -1;
                builders[activeScene]();
            }
            Input.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log("Exception: " + e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.resumeAt = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.yieldedIn = frameCount;
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Remove(child.gameObject);
        }

        internal static List<T> Active<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects)
                if (o.activeInHierarchy && o.GetComponent<T>() is T component) found.Add(component);
            return found;
        }

        static bool Live(MonoBehaviour b) => !b.IsGone && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
                foreach (Component c in o.components)
                    if (c is MonoBehaviour b) found.Add(b);
            return found;
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Messages are found by name, public or private, as Unity does.
        static void Send(MonoBehaviour target, string message)
        {
            if (target.IsGone) return;
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception: " + e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 second, unlike Unity, where it follows the real length of each frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        /// <summary>
        /// Advances exactly 1/60 second per Frame call and restarts at zero on Reset, unlike
        /// Unity's time, which runs from the start of the game.
        /// </summary>
        public static float time => (float)(Engine.frameCount / 60.0);
    }

    public enum KeyCode
    {
        C,
        Escape,
        Menu,
        F10
    }

    public enum TouchPhase
    {
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // The host sets the input for one frame.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static Vector3 mouse;
        internal static bool mouseDown;

        internal static void Clear()
        {
            keys.Clear();
            touches.Clear();
            mouseDown = false;
        }

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Same as GetKey here, unlike Unity, where it holds only in the frame the key goes down;
        /// since keys clear at the end of each frame, both last one frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static Vector3 mousePosition => mouse;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static string version { get; set; } = string.Empty;

        /// <summary>
        /// Read from the UNITY_PLATFORM environment variable here; in Unity it is fixed by the
        /// build.
        /// </summary>
        public static RuntimePlatform platform =>
            Environment.GetEnvironmentVariable("UNITY_PLATFORM") == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Prints the link instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        // OnApplicationQuit runs at the end of the frame, then the loop ends.
        public static void Quit() => Engine.quitAsked = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The old scene goes at the end of the frame and the host's builder makes the new one.
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
