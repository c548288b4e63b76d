// A plain stand-in for the Unity engine, which cannot run here: the objects, messages, time,
// coroutines, scenes, saved settings, input and triggers that the game's scripts call, with the
// runtime behaviour they rely on. It is not Unity. Its host-facing side is the class Host: the
// example and the tests register the scenes, run frames, press keys, move colliders into
// triggers, print the screen and reset it through that class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Destruction happens at once in this stub, within the same call, unlike Unity, which
        /// delays Destroy until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) Host.DestroyObject(g);
            else if (obj is Component c && c) Host.DestroyComponent(c);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // This stub keeps the root of whatever object it is given, unlike Unity, which keeps
            // only root objects and warns otherwise.
            GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
            if (g) g.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Host.objects.ToList())
            {
                if (!g.activeInHierarchy) continue;
                T found = g.GetComponent<T>();
                if (found) return found;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
            if (Host.building) Host.built.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Activate(this);
            else if (was && !activeInHierarchy) Host.Deactivate(this);
        }

        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (!activeInHierarchy) return found.ToArray();
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && !Host.building && activeInHierarchy) Host.Wake(b);
            return c;
        }

        /// <summary>
        /// The name must equal the object's own name exactly, unlike Unity, which also resolves
        /// slash-separated paths.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // What this component adds to its object's line on the text screen, or null.
        internal virtual string Describe() => null;
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.AddTimer(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddTimer(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        // A value passed to a method that takes no parameter is ignored, as in Unity.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            if (Host.Method(GetType(), methodName) == null)
            {
                Host.Error("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
                return null;
            }
            return StartCoroutine(Host.Send(this, methodName, value) as IEnumerator);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waiting;
        internal float resumeAt;
        internal int steppedFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Only Escape exists in this stub, unlike Unity's full key set, so the console's key command
    /// accepts only that name.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>
        /// Both calls are true for the whole frame after Host.Press here, unlike Unity, where
        /// GetKeyDown is true only on the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
    }

    // Saved settings, kept in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Host.QueueLoad(index);
        public static void LoadLevel(string name) => Host.QueueLoad(Host.SceneIndex(name));

        /// <summary>
        /// Here the load finishes all at once at the end of the first frame in which
        /// allowSceneActivation is true, with no progress reported, unlike Unity's gradual load.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = Host.SceneIndex(name) };
            Host.asyncLoads.Add(op);
            return op;
        }

        /// <summary>
        /// This stub only prints the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Host.Print("open URL: " + url);

        public static void Quit()
        {
            // Instead of ending the process as Unity does, this stub sets HasQuit, which stops
            // Host.Run and the console loop.
            Host.Print("quit");
            Host.HasQuit = true;
        }
    }

    /// <summary>
    /// The host-facing side of the stand-in: the example and the tests play the engine through it.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> built = new List<GameObject>();
        internal static bool building;
        internal static readonly List<(MonoBehaviour owner, string method, float due, float repeat)> timers = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static readonly List<(GameObject trigger, Collider other)> contacts = new List<(GameObject, Collider)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pendingLoad = -1;
        static int frame;

        /// <summary>
        /// Every frame here lasts exactly 1/60 s before timeScale, unlike Unity, where frame time
        /// varies.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        /// <summary>Every line the engine printed, in order.</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>The errors a script raised or the engine logged; the engine carries on, as Unity does.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static Action<string> Output = Console.WriteLine;
        public static bool HasQuit { get; internal set; }
        public static string CurrentScene { get; private set; }

        public static void Print(string line)
        {
            Lines.Add(line);
            Output?.Invoke(line);
        }

        internal static void Error(string message)
        {
            Errors.Add(message);
            Print("error: " + message);
        }

        /// <summary>Adds a scene in build order: its index is the number of scenes registered before it.</summary>
        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) Error("Scene '" + name + "' couldn't be loaded: it is not in the build");
            return index;
        }

        internal static void QueueLoad(int index)
        {
            if (index >= 0 && index < scenes.Count) pendingLoad = index;
            else if (index >= 0) Error("Scene " + index + " couldn't be loaded: it is not in the build");
        }

        /// <summary>Loads a scene now: what DontDestroyOnLoad kept stays, the rest is destroyed, then the scene is built and awoken.</summary>
        public static void LoadScene(int index)
        {
            pendingLoad = -1;
            asyncLoads.Clear();
            foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyObject(g);
            CurrentScene = scenes[index].name;
            Print("-- scene " + CurrentScene + " --");
            building = true;
            built.Clear();
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject g in built.ToList())
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                    if (!b.awoken && g.activeInHierarchy) Wake(b);
        }

        /// <summary>Runs one frame of 1/60 s of real time.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Live())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var (trigger, other) in contacts.ToList())
                if (Touching(trigger, other)) SendAll(trigger, "OnTriggerStay", other);
            foreach (Behaviour b in Live())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            RunTimers();
            foreach (Coroutine c in routines.ToList())
                if (!c.done && c.steppedFrame != frame && Ready(c)) Step(c);
            routines.RemoveAll(c => c.done);
            keys.Clear();
            AsyncOperation op = asyncLoads.FirstOrDefault(a => a.allowSceneActivation);
            if (op != null)
            {
                LoadScene(op.scene);
                op.isDone = true;
            }
            else if (pendingLoad >= 0) LoadScene(pendingLoad);
        }

        /// <summary>Runs frames for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !HasQuit; i++) Frame();
        }

        /// <summary>Holds a key down for the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>Puts other's collider into trigger's: every script on trigger's object gets OnTriggerEnter, then OnTriggerStay each frame.</summary>
        public static void Enter(GameObject trigger, GameObject other)
        {
            // No positions are checked in this stub: any enabled, active collider counts as
            // inside, unlike Unity's physics overlap.
            Collider collider = other.GetComponent<Collider>();
            if (!Touching(trigger, collider)) return;
            contacts.Add((trigger, collider));
            // Only scripts on the trigger's object get the message in this stub, unlike Unity,
            // which also notifies the other collider's object.
            SendAll(trigger, "OnTriggerEnter", collider);
        }

        /// <summary>Takes other's collider out of trigger's: OnTriggerExit.</summary>
        public static void Exit(GameObject trigger, GameObject other)
        {
            Collider collider = other.GetComponent<Collider>();
            if (contacts.RemoveAll(c => c.trigger == trigger && c.other == collider) > 0 && Touching(trigger, collider))
                SendAll(trigger, "OnTriggerExit", collider);
        }

        /// <summary>The text screen: every active object, indented by depth, with what its components show.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (GameObject g in objects.Where(o => o.transform.parent == null && o.activeSelf)) Render(g, 0, sb);
            return sb.ToString();
        }

        static void Render(GameObject g, int depth, StringBuilder sb)
        {
            sb.Append(new string(' ', depth * 2)).Append(g.name);
            foreach (Component c in g.components)
            {
                string shown = c.Describe();
                if (shown != null) sb.Append("  ").Append(shown);
            }
            sb.AppendLine();
            foreach (Transform child in g.transform.children)
                if (child.gameObject.activeSelf) Render(child.gameObject, depth + 1, sb);
        }

        /// <summary>Destroys every object and forgets the scenes, time, keys and saved settings.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) DestroyObject(g);
            objects.Clear();
            timers.Clear();
            routines.Clear();
            keys.Clear();
            asyncLoads.Clear();
            contacts.Clear();
            scenes.Clear();
            PlayerPrefs.DeleteAll();
            Lines.Clear();
            Errors.Clear();
            pendingLoad = -1;
            Time.timeScale = 1f;
            Time.time = 0f;
            HasQuit = false;
            CurrentScene = null;
        }

        static List<Behaviour> Live() => objects.ToList().SelectMany(g => g.components.OfType<Behaviour>().ToList()).ToList();

        static bool Touching(GameObject trigger, Collider other)
        {
            Collider own = trigger.GetComponent<Collider>();
            return own && own.enabled && trigger.activeInHierarchy && other && other.enabled && other.gameObject.activeInHierarchy;
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                if (b.awoken && b) Send(b, message, arg);
        }

        internal static void Wake(Behaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject g)
        {
            if (building) return;
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
            {
                if (!g.activeInHierarchy || !b) continue;
                if (!b.awoken) Wake(b);
                else if (b.enabled) Send(b, "OnEnable");
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        // OnDisable for each awoken, enabled script; the coroutines of the object and its children stop.
        internal static void Deactivate(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                if (b.awoken && b.enabled) Send(b, "OnDisable");
            foreach (Coroutine c in routines) if (c.owner.gameObject == g) c.done = true;
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.active) Deactivate(child.gameObject);
        }

        internal static void DestroyObject(GameObject g)
        {
            if (g.destroyed) return;
            if (g.activeInHierarchy) Deactivate(g);
            foreach (Transform child in g.transform.children.ToList()) DestroyObject(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            timers.RemoveAll(t => t.owner.destroyed);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // Unity finds a message by name on the script's class or its bases, private ones too.
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static object Send(Behaviour b, string message, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message);
                return null;
            }
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat)
        {
            if (Method(owner.GetType(), method) == null)
            {
                Error("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            timers.Add((owner, method, Time.time + delay, repeat));
        }

        static void RunTimers()
        {
            foreach (var timer in timers.OrderBy(t => t.due).ToList())
            {
                if (timer.due > Time.time + 1e-5f || !timers.Remove(timer) || !timer.owner) continue;
                if (timer.repeat >= 0) timers.Add((timer.owner, timer.method, timer.due + timer.repeat, timer.repeat));
                Send(timer.owner, timer.method);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Error("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waiting)
            {
                case WaitForSeconds _: return Time.time + 1e-5f >= c.resumeAt;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            try
            {
                if (!c.owner || !c.routine.MoveNext()) c.done = true;
            }
            catch (Exception e)
            {
                Error(e.GetType().Name + " in coroutine of " + c.owner.GetType().Name + ": " + e.Message);
                c.done = true;
            }
            c.waiting = c.routine.Current;
            if (c.waiting is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.QueueLoad(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Host.QueueLoad(Host.SceneIndex(sceneName));
    }
}
