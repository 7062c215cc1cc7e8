// Stand-in for Unity's player loop and static services (Time, Input, Application, Screen,
// AudioListener, GUI, PlayerPrefs, Debug, coroutines). Engine is the host's side: the scene
// registry, the loaded level's objects and one frame of 0.02 s at a time.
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
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Exception> errors = new List<Exception>();
        // The host's clicks, as uGUI's event system delivers them: in the next frame, after Start.
        public static readonly List<Action> clicks = new List<Action>();
        internal static bool building;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static string pendingLevel;
        static int frame;

        internal class Call { public MonoBehaviour owner; public string method; public double at; }

        public static void Load(string name)
        {
            Each("OnDestroy");
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroying.Clear(); clicks.Clear();
            Time.levelStart = Time.now;
            Debug.Log("Loaded level " + name);
            building = true;
            scenes[name]();
            building = false;
            foreach (var o in objects.Where(o => !o.transform.parent).ToList()) Wake(o);
        }

        public static void Step()
        {
            frame++;
            Time.now += Time.deltaTime;
            for (bool again = true; again; )
            {
                again = false;
                foreach (var b in Scripts().Where(b => Runs(b, false))) { b.started = again = true; Send(b, "Start"); }
            }
            foreach (var click in clicks.ToList()) click();
            clicks.Clear();
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                // Unlike Unity, which runs FixedUpdate as many times as whole fixed steps fit into
                // the scaled time elapsed, this stub runs it exactly once a frame whenever
                // timeScale is above zero.
                foreach (var r in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r).ToList()) r.Step(0.02f);
            }
            Each("Update");
            foreach (var c in coroutines.ToList())
                if (!c.done && c.frame < frame && Time.now >= c.wakeAt - 1e-6 && (c.waitFor == null || c.waitFor.done)) Resume(c);
            foreach (var call in invokes.Where(i => Time.now >= i.at - 1e-6).ToList()) { invokes.Remove(call); if (call.owner) Send(call.owner, call.method); }
            Each("LateUpdate");
            GUI.drawn.Clear();
            // Unity calls OnGUI several times a frame, for layout, repaint and input events; here
            // each started script gets one call, in which a pressed button also returns true.
            foreach (var b in Scripts().Where(b => Runs(b, true))) { GUI.color = Color.white; Send(b, "OnGUI"); }
            GUI.pressed = null;
            Input.keys.Clear();
            foreach (var o in destroying.ToList()) Remove(o);
            destroying.Clear();
            coroutines.RemoveAll(c => c.done || !c.owner);
            if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
        }

        // The live objects' scripts as they stand now; callers check each one as they reach it.
        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour b, bool started) { return b.enabled && b.gameObject.activeInHierarchy && b.started == started; }

        static void Each(string message) { foreach (var b in Scripts().Where(b => Runs(b, true))) Send(b, message); }

        // OnEnable for the enabled scripts of an object that has become live, and of its children.
        internal static void Wake(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            // Only OnEnable is sent; unlike Unity, no Awake message ever reaches a script.
            foreach (var b in o.components.OfType<Behaviour>().Where(b => b.enabled).ToList()) Send(b, "OnEnable");
            foreach (var child in o.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>
        /// Unlike Unity, removal sends no OnDisable or OnDestroy to the removed scripts.
        /// </summary>
        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (!(o is GameObject go)) { var c = (Component)o; c.gameObject.components.Remove(c); c.destroyed = true; return; }
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            objects.Remove(go);
        }

        // Messages are found by name, public or not; one that returns IEnumerator runs as a coroutine.
        public static object Send(Component c, string message, params object[] args)
        {
            var b = c as MonoBehaviour;
            if (b == null) return null;
            MethodInfo m = null;
            for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(b, args);
                return result is IEnumerator routine ? b.StartCoroutine(routine) : result;
            }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e)
        {
            errors.Add(e);
            Debug.Log("Exception: " + e);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            c.frame = frame;
            c.waitFor = null;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more)
            {
                c.done = true;
                // As in Unity, a coroutine that waits for this one goes on in the same frame.
                foreach (var waiting in coroutines.Where(w => w.waitFor == c && !w.done).ToList()) Resume(waiting);
                return;
            }
            var wait = c.routine.Current as WaitForSeconds;
            c.wakeAt = wait != null ? Time.now + wait.seconds : 0;
            c.waitFor = c.routine.Current as Coroutine;
        }

        // An active copy of the original's object, its components copied field by field; fields
        // that point at the original's object or components point at the copy's.
        internal static T Copy<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<object, object> { { source, copy }, { source.transform, copy.transform } };
            // Only the object's own components are copied; Unity's Instantiate also clones the
            // child objects, which this stub leaves out.
            foreach (var c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, v != null && map.ContainsKey(v) ? map[v] : v);
                    }
                if (pair.Value is MonoBehaviour b) b.started = false;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return (T)(original is GameObject ? copy : (Object)copy.GetComponent(original.GetType()));
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal double wakeAt;
        internal Coroutine waitFor;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    // Scaled time: a frame is 0.02 s times timeScale.
    public static class Time
    {
        internal static double now, levelStart;
        public static float timeScale = 1;
        /// <summary>
        /// Unlike Unity, where deltaTime is the measured length of the last frame, here it is a
        /// fixed 0.02 s scaled by timeScale.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
        public static float time { get { return (float)now; } }
        public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
    }

    // Set by the host: a key in keys goes down and up in the next frame.
    public static class Input
    {
        public static Vector3 acceleration = new Vector3(0, 0, -1);
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
        public static bool GetKey(string name) { return keys.Contains(name); }
        /// <summary>
        /// True whenever the key is held in keys, just as GetKey; in Unity, GetKeyUp is true only
        /// in the frame in which the key is released.
        /// </summary>
        public static bool GetKeyUp(string name) { return keys.Contains(name); }
    }

    public static class Application
    {
        public static bool isEditor, quitting;
        // The level loads at the end of the frame; the last call wins.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void Quit() { quitting = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Records what each frame draws; a button is clicked when the host pressed its label.
    public static class GUI
    {
        public class Drawn
        {
            public string name; public Rect rect; public float alpha;
            public override string ToString() { return name + " " + rect + " alpha " + alpha.ToString("F2"); }
        }
        public static Color color = Color.white;
        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static string pressed;

        public static void DrawTexture(Rect position, Texture image) { drawn.Add(new Drawn { name = image.name, rect = position, alpha = color.a }); }

        public static bool Button(Rect position, string text)
        {
            drawn.Add(new Drawn { name = "button \"" + text + "\"", rect = position, alpha = color.a });
            return text == pressed;
        }
    }

    // Ints kept in PlayerPrefs.txt in the working directory, one "key=value" a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints
        {
            get
            {
                if (ints == null)
                {
                    ints = new Dictionary<string, int>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int i = line.LastIndexOf('=');
                            ints[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
                        }
                }
                return ints;
            }
        }

        public static int GetInt(string key, int defaultValue) { int v; return Ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Ints[key] = value; Save(); }
        public static void DeleteAll() { Ints.Clear(); Save(); }
        static void Save() { File.WriteAllLines(file, Ints.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
