// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SocialPlatforms), holding
// only what the game's scripts call. It keeps one scene of GameObjects and gives their scripts
// Unity's messages, coroutines and invokes; Engine.Run lets game time pass. There is no renderer,
// physics or sound: sprites, bodies and audio sources only keep their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Acts at once, not at the end of the frame as in Unity, and no OnDestroy is ever sent: a
        /// component is only flagged and removed from its object, while a GameObject is
        /// deactivated, so its scripts get OnDisable, then unparented and taken off the roots.
        /// </summary>
        public static void Destroy(Object o)
        {
            var c = o as Component;
            if (c != null)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)o;
            go.SetActive(false);
            go.transform.SetParent(null);
            Engine.roots.Remove(go);
            Engine.MarkDestroyed(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There is only ever one scene, so nothing is unloaded.
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // While loading, only the flag changes and Engine.Run wakes the scene later, whereas
            // Unity sends Awake and OnEnable at once.
            if (Engine.loading || destroyed)
                return;
            if (!was && activeInHierarchy)
                Engine.Enable(this);
            else if (was && !activeInHierarchy)
                Engine.Disable(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Adds the script without waking it, unlike Unity, which calls Awake and OnEnable inside
        /// AddComponent on an active object; here they come only from Engine.Enable, so a script
        /// added to an object that is already awake gets no Start or Update until the object is
        /// turned off and on.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Calls the method on every script of this object, private ones too; a text value is turned
        // into the parameter's type.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var s in components.OfType<MonoBehaviour>().ToList())
            {
                var m = Engine.Find(s.GetType(), methodName, value == null ? 0 : 1) ?? Engine.Find(s.GetType(), methodName, 0);
                if (m == null)
                    continue;
                received = true;
                var args = new object[m.GetParameters().Length];
                if (args.Length == 1)
                {
                    var type = m.GetParameters()[0].ParameterType;
                    args[0] = value is string && type != typeof(string) ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : value;
                }
                Engine.Invoke(m, s, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform p)
        {
            var world = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
            else
                Engine.roots.Add(gameObject);
            position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            // Only parent positions are added up; unlike Unity, parent rotation and scale play no
            // part.
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        // Nothing is rotated here.
        public Vector3 right { get { return new Vector3(1, 0, 0); } }
        public Vector3 up { get { return new Vector3(0, 1, 0); } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: turning it off neither sends OnDisable nor stops Update, as it would
        /// in Unity; Engine.Enable reads it only when an object becomes active.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, on, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            var routine = Engine.Invoke(Engine.Find(GetType(), methodName, 0), this, new object[0]) as IEnumerator;
            if (routine != null)
                Engine.StartRoutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, time = Time.now + time, rate = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, time = Time.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(c => c.owner == this && c.method == methodName);
        }
    }

    // Stand-in only: the host's part, the scene and its frames.
    public static class Engine
    {
        // One frame is this much game time at timeScale 1.
        public const float Step = 0.02f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool loading = true;
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Call> invokes = new List<Call>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double time;
            public int frame;
        }

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float rate;
        }

        // Destroys every object and starts a new scene: what is made until the next Run is loaded
        // with it, woken only when Run starts.
        public static void Clear()
        {
            foreach (var go in roots)
                MarkDestroyed(go);
            roots.Clear();
            routines.Clear();
            invokes.Clear();
            Time.timeScale = 1;
            Time.now = 0;
            Time.frameCount = 0;
            loading = true;
        }

        // Every object of the scene, in hierarchy order.
        public static List<GameObject> Objects()
        {
            var all = new List<GameObject>();
            foreach (var go in roots.ToList())
                AddTree(all, go.transform);
            return all;
        }

        static void AddTree(List<GameObject> all, Transform t)
        {
            all.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++)
                AddTree(all, t.GetChild(i));
        }

        // Runs frames for the given span at Step each. A scene still loading is woken first, and
        // scripts that have become active start, as they would before the next frame's input.
        public static void Run(float seconds)
        {
            if (loading)
            {
                loading = false;
                foreach (var go in roots.ToList())
                    Enable(go);
            }
            StartScripts();
            for (int n = (int)Math.Round(seconds / Step); n > 0; n--)
            {
                Time.frameCount++;
                Time.deltaTime = Step * Time.timeScale;
                Time.now += Time.deltaTime;
                StartScripts();
                foreach (var s in Scripts())
                    if (s.started && s.on)
                        Send(s, "Update");
                foreach (var c in invokes.ToList())
                {
                    if (!invokes.Contains(c) || Time.now + 1e-4 < c.time)
                        continue;
                    if (c.rate < 0)
                        invokes.Remove(c);
                    else
                        c.time += c.rate;
                    Send(c.owner, c.method);
                }
                foreach (var r in routines.ToList())
                    if (routines.Contains(r) && Time.frameCount >= r.frame && Time.now + 1e-4 >= r.time && !Resume(r))
                        routines.Remove(r);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return Objects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static void StartScripts()
        {
            foreach (var s in Scripts())
                if (s.on && !s.started)
                {
                    s.started = true;
                    Send(s, "Start");
                }
        }

        // Awake (the first time) and OnEnable for an object that has become active, and its children.
        internal static void Enable(GameObject go)
        {
            foreach (var s in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy)
                    return;
                if (!s.awoken)
                {
                    s.awoken = true;
                    Send(s, "Awake");
                }
                if (s.enabled && !s.on && go.activeInHierarchy)
                {
                    s.on = true;
                    Send(s, "OnEnable");
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.activeInHierarchy && go.transform.GetChild(i).gameObject.activeSelf)
                    Enable(go.transform.GetChild(i).gameObject);
        }

        // OnDisable for an object that is no longer active, and its children; their coroutines stop.
        internal static void Disable(GameObject go)
        {
            foreach (var s in go.components.OfType<MonoBehaviour>())
                if (s.on)
                {
                    s.on = false;
                    routines.RemoveAll(r => r.owner == s);
                    Send(s, "OnDisable");
                }
            for (int i = 0; i < go.transform.childCount; i++)
                Disable(go.transform.GetChild(i).gameObject);
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
                c.destroyed = true;
            for (int i = 0; i < go.transform.childCount; i++)
                MarkDestroyed(go.transform.GetChild(i).gameObject);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Resume(r))
                routines.Add(r);
        }

        // Runs a coroutine to its next yield and notes when it goes on; false once it has ended.
        static bool Resume(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.frame = r.body.Current is WaitForEndOfFrame ? Time.frameCount : Time.frameCount + 1;
            r.time = wait == null ? 0 : Time.now + wait.seconds;
            return true;
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            return type.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
        }

        static void Send(MonoBehaviour s, string message)
        {
            var m = Find(s.GetType(), message, 0);
            if (m != null)
                Invoke(m, s, new object[0]);
        }

        // What a script throws is printed and the game goes on, as Unity logs it.
        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
                return null;
            }
        }

        static void Log(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double now;
        /// <summary>
        /// Each frame of Engine.Run sets it to Step times timeScale, 0.02 at scale 1 and 0 while
        /// paused, whereas Unity measures the real frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)now; } }
        public static int frameCount { get; internal set; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    // Fetches an http(s) or file:// address when made; a failure of any kind is kept in error.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string text = "";
        public readonly string error;

        /// <summary>
        /// Blocks until the text is read or the ten-second timeout passes, whereas Unity's WWW
        /// downloads in the background and is read once done.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                text = uri.IsFile ? File.ReadAllText(uri.LocalPath) : client.GetStringAsync(uri).Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }

    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        // Stand-in only: the file the preferences are kept in, one key=value a line.
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        /// <summary>
        /// Only this call writes the file; Unity also writes preferences when the application
        /// quits, so values set without Save are lost here when the program ends.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        // The game is built for Android; stand-in only: a test may set another platform.
        public static RuntimePlatform platform = RuntimePlatform.Android;

        // There is no renderer: the shot is a blank 1x1 PNG.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// NextDouble never gives 1, while Unity's Random.value may.
        /// </summary>
        public static float value { get { return (float)random.NextDouble(); } }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        /// <summary>
        /// Prints three components, with z as 0, where Unity's Vector2 prints two.
        /// </summary>
        public override string ToString() { return ((Vector3)this).ToString(); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
    }

    public class Camera : Behaviour
    {
        // The camera whose object is tagged MainCamera.
        public static Camera main
        {
            // Does not check the camera's enabled flag, which Unity's Camera.main requires.
            get { return Engine.Objects().Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Animator : Behaviour
    {
        // Stand-in only: there are no animations; the last trigger is kept.
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class Rigidbody2D : Component
    {
        // Kept, not simulated.
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    // Not signed in: there is no Game Center account here.
    public static class Social
    {
        class LocalUser : SocialPlatforms.ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                callback(false);
            }
        }

        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(false);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Social: not signed in, no leaderboard to show");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
