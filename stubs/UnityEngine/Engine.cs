// Stand-in for the Unity engine (UnityEngine.dll): the player loop, scenes, copies of prefabs, messages,
// coroutines and triggers, with Time, Input, Camera, Debug, Application and SceneManager. Engine is
// the part that the host drives: it registers and loads scenes and plays frames.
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
        public const float step = 0.02f;
        /// <summary>The current scene's objects, in the order they were made.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static bool building;
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static AsyncOperation loading;
        static int loadingIndex, frame;
        static float loadStart;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float wake; }

        public static void Register(int index, Action build) => builders[index] = build;

        /// <summary>Takes an object and its children out of the scene: a prefab is not found and gets no messages.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var t in root.transform.Walk())
            {
                t.gameObject.inScene = false;
                scene.Remove(t.gameObject);
            }
            return root;
        }

        /// <summary>Game time back to 0 and the scene registered under index built, as at a start.</summary>
        public static void Start(int index)
        {
            frame = 0;
            Time.time = 0;
            Load(index);
        }

        static void Load(int index)
        {
            foreach (var g in scene) g.destroyed = true;
            scene.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            loading = null;
            building = true;
            try { builders[index](); }
            finally { building = false; }
            foreach (var g in scene.ToList()) AwakeOne(g);
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            loadingIndex = index;
            loadStart = Time.time;
            return loading = new AsyncOperation();
        }

        internal static void Add(GameObject g)
        {
            g.inScene = true;
            scene.Add(g);
        }

        internal static void Awaken(GameObject root)
        {
            foreach (var t in root.transform.Walk()) AwakeOne(t.gameObject);
        }

        static void AwakeOne(GameObject g)
        {
            foreach (var c in g.components.ToList())
                if (g.activeInHierarchy && !c.awoken)
                {
                    c.awoken = true;
                    c.EngineAwake();
                }
        }

        /// <summary>Copies the whole hierarchy with every component's field values; references into it lead to the copy.</summary>
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion rotation, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = CopyTree(root, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            copy.name = root.name + "(Clone)";
            copy.transform.SetParent(parent);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            Awaken(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject from, Dictionary<object, object> map)
        {
            var to = new GameObject(from.name) { tag = from.tag };
            if (!from.activeSelf) to.SetActive(false);
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.position = from.transform.position;
            to.transform.rotation = from.transform.rotation;
            to.transform.localScale = from.transform.localScale;
            foreach (var c in from.components)
                if (!(c is Transform)) map[c] = to.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in from.transform.children) CopyTree(child.gameObject, map).transform.SetParent(to.transform);
            return to;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Map(f.GetValue(from), map));
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var counterpart) ? counterpart : o;
                case Delegate d: return d.Target != null && map.TryGetValue(d.Target, out var target) ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) array.SetValue(Map(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Map(item, map));
                    return newList;
                case IDictionary dictionary:
                    var newDictionary = (IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (DictionaryEntry e in dictionary) newDictionary[e.Key] = Map(e.Value, map);
                    return newDictionary;
                default:
                    if (value.GetType().IsValueType || value.GetType().Assembly != typeof(Engine).Assembly) return value;
                    var copy = Activator.CreateInstance(value.GetType());
                    CopyFields(value, copy, map);
                    return copy;
            }
        }

        /// <summary>Calls a message by name, whatever its access; a script's exception is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string message, object argument = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Try(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument }));
        }

        static void Send(GameObject g, string message, object argument = null)
        {
            if (g.Dead || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled && b.started) Call(b, message, argument);
        }

        public static bool Try(Action action) => Try(() => { action(); return true; });

        static bool Try(Func<bool> action)
        {
            try { return action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0].Trim());
                return false;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!Try(() => r.body.MoveNext())) return;
            r.frame = frame + 1;
            r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            routines.Add(r);
        }

        static List<MonoBehaviour> Behaviours() =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message, bool started)
        {
            foreach (var b in Behaviours())
                if (b.enabled && b.started == started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, message);
                }
        }

        static List<Collider2D> Colliders() =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        /// <summary>One frame, with a mouse click at a world point if one is given.</summary>
        public static void Frame(Vector2? click = null)
        {
            if (loading != null)
            {
                loading.progress = Math.Min(0.9f, (Time.time - loadStart) / 0.5f * 0.9f);
                if (Time.time - loadStart >= 0.5f)
                {
                    var done = loading;
                    Load(loadingIndex);
                    done.progress = 1;
                    done.isDone = true;
                }
            }
            Input.down = click.HasValue;
            if (click.HasValue)
            {
                Input.mousePosition = click.Value;
                var hit = Colliders().Where(c => Vector2.Distance(c.transform.position, click.Value) <= c.Radius).OrderBy(c => c.Radius).FirstOrDefault();
                if (hit != null) Send(hit.gameObject, "OnMouseDown");
            }
            Each("Start", false);
            Triggers();
            Each("Update", true);
            foreach (var r in routines.ToList())
                if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame >= r.frame && Time.time + 0.0001f >= r.wake) Resume(r);
            Each("LateUpdate", true);
            foreach (var a in scene.SelectMany(g => g.components.OfType<AudioSource>()).ToList()) a.Tick();
            foreach (var o in doomed.ToList())
                if (o is GameObject g)
                {
                    foreach (var t in g.transform.Walk()) { t.gameObject.destroyed = true; scene.Remove(t.gameObject); }
                    g.transform.SetParent(null);
                }
            doomed.Clear();
            frame++;
            Time.time = frame * step;
        }

        /// <summary>Enter, Stay and Exit between overlapping circles, to the behaviours of both objects.</summary>
        static void Triggers()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Vector2.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].Radius + colliders[j].Radius)
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.ToList())
            {
                var message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)))
                {
                    Send(a.gameObject, "OnTriggerExit2D", b);
                    Send(b.gameObject, "OnTriggerExit2D", a);
                }
            touching = now;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// deltaTime is fixed at 0.02 and time is the frame count times 0.02, while Unity measures
        /// the real time between frames.
        /// </summary>
        public static float deltaTime => Engine.step;
    }

    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can report a press here; Unity reports every button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
    }

    /// <summary>Screen and world are the same plane here.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// This is always the same camera and never null, unlike Unity, which looks for the camera
        /// tagged MainCamera and gives null when there is none.
        /// </summary>
        public static Camera main { get; } = new Camera();
        /// <summary>
        /// The point comes back unchanged, while Unity converts screen pixels to world space
        /// through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output, so they mix with the host's command output.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WaveDefence");
        public static string dataPath = AppContext.BaseDirectory;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Progress rises to 0.9 over half a second of game time, then the scene is replaced.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.LoadAsync(sceneBuildIndex);
    }
}
