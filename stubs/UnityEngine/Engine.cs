// Stand-in for the Unity player: its frame loop, scene loading, time, input, logging, the
// Application and SceneManager calls, and PlayerPrefs kept in a file. The launcher (play/)
// registers the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop: Start, physics, the launcher's tap, Update, Invoke and coroutines,
    /// LateUpdate, then delayed destroys and scene loads at the end of the frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame adds this fixed step, times timeScale, to Time.time. So deltaTime is
        /// constant here, unlike Unity, where it follows the real length of each frame.
        /// </summary>
        public const float Step = 1f / 30f;
        public static readonly List<(string name, Func<Action> build)> scenes = new List<(string, Func<Action>)>();
        public static bool quit;
        internal static int loadedLevel, pending = -1, frameCount;
        internal static AsyncOperation async;
        internal static bool building;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public AsyncOperation operation;
            public float until;
            public int frame;
        }

        /// <summary>
        /// Calls a message or invoked method by name, public or private; an exception is logged
        /// and the game goes on, as in Unity.
        /// </summary>
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                m = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                return m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.isActiveAndEnabled)
                {
                    Call(b, message);
                }
            }
        }

        /// <summary>
        /// Awake once, then OnEnable, for a script whose object is active in the hierarchy.
        /// </summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (building || b.live || !b.isActiveAndEnabled)
            {
                return;
            }
            b.live = true;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            Call(b, "OnEnable");
        }

        internal static void Awaken(GameObject g)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Wake(b);
            }
            foreach (Transform child in g.transform.children.ToList())
            {
                Awaken(child.gameObject);
            }
        }

        internal static void Sleep(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
            {
                b.live = false;
            }
            foreach (Transform child in g.transform.children)
            {
                Sleep(child.gameObject);
            }
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Steps a coroutine to its next yield; false once it has ended.
        /// </summary>
        internal static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
            r.operation = r.body.Current as AsyncOperation;
            r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
            r.frame = frameCount;
            return true;
        }

        static void Kill(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList())
                {
                    Kill(child.gameObject);
                }
                g.transform.parent = null;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
            timers.RemoveAll(t => t.owner.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>
        /// Replaces every object with the scene's, built with messages held back, then wakes them.
        /// </summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            timers.Clear();
            routines.Clear();
            destroys.Clear();
            if (async != null)
            {
                async.isDone = true;
                async = null;
            }
            pending = -1;
            loadedLevel = index;
            building = true;
            Action loaded = scenes[index].build();
            building = false;
            foreach (GameObject g in objects.ToList())
            {
                Awaken(g);
            }
            loaded?.Invoke();
        }

        internal static int IndexOf(string name)
        {
            return scenes.FindIndex(s => s.name == name);
        }

        public static void Frame(Action tap = null)
        {
            frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Physics.Simulate();
            tap?.Invoke();
            Send("Update");
            foreach (Timer t in timers.ToList())
            {
                if (Time.time >= t.at && timers.Contains(t))
                {
                    if (t.repeat < 0)
                    {
                        timers.Remove(t);
                    }
                    else
                    {
                        t.at += t.repeat;
                    }
                    Call(t.owner, t.method);
                }
            }
            foreach (Routine r in routines.ToList())
            {
                bool ready = r.operation != null ? r.operation.isDone : Time.time >= r.until;
                if (ready && r.frame < frameCount && routines.Contains(r) && !Advance(r))
                {
                    routines.Remove(r);
                }
            }
            Send("LateUpdate");
            Input.down.Clear();
            foreach ((Object obj, float at) d in destroys.ToList())
            {
                if (Time.time >= d.at)
                {
                    destroys.Remove(d);
                    Kill(d.obj);
                }
            }
            if (pending < 0 && async != null && async.allowSceneActivation)
            {
                pending = async.scene;
            }
            if (pending >= 0)
            {
                LoadScene(pending);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public enum KeyCode
    {
        Escape,
    }

    /// <summary>
    /// Keys that the launcher reports hold for the next frame; axes hold what the launcher sets.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // An axis the launcher never set reads 0 in this stub, whereas Unity throws an
            // ArgumentException for an axis name that is not set up.
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing here; Unity draws the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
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
        internal int scene;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    /// <summary>
    /// Pages opened and quitting are one line each on standard output.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        /// <summary>
        /// Prints the address instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("url " + url);
        }

        public static void Quit()
        {
            // Ends the launcher's command loop and prints a line, where Unity closes the player.
            Engine.quit = true;
            Console.WriteLine("quit");
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Engine.async = new AsyncOperation { scene = Engine.IndexOf(levelName) };
        }
    }

    /// <summary>
    /// Ints, floats and strings kept in a text file (key, type, value a line), written on each set.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, object> data;

        static Dictionary<string, object> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, object>();
                    foreach (string[] p in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][])
                    {
                        data[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                    }
                }
                return data;
            }
        }

        static void Set(string key, object value)
        {
            Data[key] = value;
            // The whole file is rewritten on every set, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save is called or the application quits.
            File.WriteAllLines(path, data.Select(e => e.Key + "\t" + (e.Value is int ? "i" : e.Value is float ? "f" : "s") + "\t" + Convert.ToString(e.Value, CultureInfo.InvariantCulture)));
        }

        public static bool HasKey(string key)
        {
            return Data.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.pending = Engine.IndexOf(sceneName);
        }
    }
}
