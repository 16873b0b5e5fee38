// Stand-in for the Unity player loop and its static services (Time, PlayerPrefs, Application,
// QualitySettings, AudioListener, Debug, WaitForSeconds). Engine is not a Unity type: it is the
// host's part, which the example drives (register and load scene 0, run frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity measures deltaTime from real elapsed time. Here every frame adds the fixed Step scaled
    /// by timeScale, so a timeScale of 0 stops Time.time, and with it every timer and
    /// WaitForSeconds, while frames keep running.
    /// </summary>
    public static class Engine
    {
        class Timer
        {
            public float due;
            public int frame;
            public Component owner;
            public bool needsActive;
            public Action action;
        }

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<(float due, Object obj)> destroys = new List<(float, Object)>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static bool loading;
        internal static int? levelToLoad;
        public static int frameCount;
        public static bool quit;

        /// <summary>The fixed frame step: 1/targetFrameRate when set, else 1/60.</summary>
        public static float Step => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

        public static void Register(int level, Action build) => levels[level] = build;

        /// <summary>Takes a built object and its children out of the scene, as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.prefab = true;
            all.Remove(root);
            foreach (Transform child in root.transform.children)
                Prefab(child.gameObject);
            return root;
        }

        /// <summary>Replaces the scene with a fresh build of the level, then wakes its active objects.</summary>
        public static void Load(int level)
        {
            foreach (GameObject g in all) g.destroyed = true;
            all.Clear();
            timers.Clear();
            destroys.Clear();
            touching.Clear();
            levelToLoad = null;
            loading = true;
            try { levels[level](); }
            finally { loading = false; }
            foreach (GameObject g in all.ToList())
                if (g.transform.parent is null) Awaken(g);
        }

        /// <summary>Runs as many frames as fit in the given seconds of frame time.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0 && !quit; n--) Frame();
        }

        /// <summary>One frame; input, such as a tap on a button, is taken after Start and before Update, as the event system does.</summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0;)
                foreach (MonoBehaviour b in fresh)
                    if (!b.started && Runs(b))
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
            try { input?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Runs(b)) Send(b, "Update");
            timers.RemoveAll(t => t.owner is not null && (t.owner == null || t.needsActive && !t.owner.gameObject.activeInHierarchy));
            foreach (Timer t in timers.Where(t => t.due <= Time.time && t.frame < frameCount).ToList())
            {
                timers.Remove(t);
                t.action();
            }
            Triggers();
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (levelToLoad is int level) Load(level);
        }

        internal static IEnumerable<GameObject> Active() => all.Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(Runs).ToList();

        static bool Runs(MonoBehaviour b) => b.enabled && b.awoken && !b.Gone && b.gameObject.activeInHierarchy;

        /// <summary>Calls Awake once on each behaviour of an object that is now active in the scene, and of its active children.</summary>
        internal static void Awaken(GameObject go)
        {
            if (loading || !go.InScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (Transform child in go.transform.children.ToList())
                Awaken(child.gameObject);
        }

        internal static void Later(float delay, Component owner, bool needsActive, Action action) =>
            timers.Add(new Timer { due = Time.time + delay, frame = frameCount, owner = owner, needsActive = needsActive, action = action });

        /// <summary>Runs a coroutine to its next yield and queues the rest.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            Later(wait, owner, true, () => Resume(owner, routine));
        }

        /// <summary>Calls a message method by name, as Unity does, printing what it throws.</summary>
        internal static void Send(Component target, string method, object arg = null)
        {
            if (!methods.TryGetValue((target.GetType(), method), out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                methods[(target.GetType(), method)] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Message(GameObject go, string method, object arg = null)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Send(b, method, arg);
        }

        static void Triggers()
        {
            List<BoxCollider> boxes = Active().SelectMany(g => g.components).OfType<BoxCollider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // Unity sends trigger messages only when one collider of the pair also has a
                    // Rigidbody, and it sends OnTriggerExit when they part. Here any two enabled
                    // boxes, one of them a trigger, get Enter and then Stay while they overlap,
                    // and nothing when they separate.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    Message(a.gameObject, message, b);
                    Message(b.gameObject, message, a);
                }
            touching = now;
        }

        internal static void Remove(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                Drop(g);
            }
            else
            {
                var c = (Component)obj;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void Drop(GameObject g)
        {
            g.destroyed = true;
            all.Remove(g);
            foreach (Transform child in g.transform.children) Drop(child.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Integer preferences kept in a file: PLAYERPREFS, else playerprefs.txt in the current folder.</summary>
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (string.IsNullOrEmpty(path)) path = "playerprefs.txt";
                if (path != loadedPath)
                {
                    loadedPath = path;
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        /// <summary>
        /// Unity keeps PlayerPrefs in memory and writes them on PlayerPrefs.Save or at quit. This
        /// stub rewrites its whole file on every SetInt and holds ints only.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// Unity closes the player here. This stub only sets a flag that makes Run stop looping,
        /// and Frame still runs when called directly.
        /// </summary>
        public static void Quit() => Engine.quit = true;

        /// <summary>
        /// Prints the address to standard output instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);

        /// <summary>Replaces the scene with a fresh build of the level at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.levelToLoad = index;
    }

    public static class QualitySettings
    {
        static int level = 5;

        public static int GetQualityLevel() => level;

        /// <summary>
        /// Unity clamps to the project's own list of quality levels. Here the list is fixed at six
        /// levels, 0 to 5, and applyExpensiveChanges is ignored, in IncreaseLevel too.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Math.Clamp(index, 0, 5);

        public static void IncreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level + 1);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        public static void LogException(Exception e) =>
            Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + "  " + e.StackTrace?.Split('\n')[0].Trim());
    }
}
