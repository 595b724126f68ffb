// Stand-in for the Unity engine: a plain replacement with only the members this project calls, and
// the engine's frame loop (Engine.Frame) that the example and the tests drive. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        private bool active = true;
        private readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// In this stub only the flag changes, while Unity also sends OnEnable or OnDisable to the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // In this stub a new behaviour only joins the engine's list, and its Awake waits for
            // Engine.Awake; Unity calls Awake during AddComponent on an active object.
            if (component is MonoBehaviour)
                Engine.behaviours.Add(component as MonoBehaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Transform parentT;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentT; }
            set
            {
                if (parentT != null)
                    parentT.children.Remove(this);
                parentT = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The child of that name, or the descendant at a path such as "Map3/Map1Mode2"; null when
        /// there is none.
        /// </summary>
        public Transform FindChild(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// In this stub StartCoroutine returns nothing, while Unity's returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Engine.time + time });
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
        internal string sceneName;
    }

    /// <summary>
    /// The part of the engine that runs the scene: coroutines, Invoke, Update and OnGUI, and the
    /// scene load. One Frame is one tenth of a second of game time.
    /// </summary>
    public static class Engine
    {
        private const float frameTime = 0.1f;
        internal static double time;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Call> invokes = new List<Call>();
        private static readonly List<Call> coroutines = new List<Call>();
        private static AsyncOperation loading;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double at;
        }

        public static bool Pending { get { return coroutines.Count > 0 || invokes.Count > 0 || loading != null; } }

        /// <summary>Unloads the scene: its behaviours get no more calls.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading = null;
        }

        /// <summary>Calls Awake on each behaviour of the scene, as Unity does when it loads.</summary>
        public static void Awake()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToList())
                Send(behaviour, "Awake");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Call coroutine = new Call { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
        }

        internal static void LoadLevel(AsyncOperation operation)
        {
            loading = operation;
        }

        public static void Frame()
        {
            time += frameTime;
            foreach (Call call in invokes.Where(c => c.at <= time).ToList())
            {
                invokes.Remove(call);
                if (behaviours.Contains(call.owner))
                    Send(call.owner, call.method);
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy).ToList())
                Send(behaviour, "Update");
            foreach (Call coroutine in coroutines.Where(c => c.at <= time).ToList())
                if (coroutines.Contains(coroutine) && (!(coroutine.routine.Current is AsyncOperation) || ((AsyncOperation)coroutine.routine.Current).isDone))
                    Resume(coroutine);
            if (loading != null)
                Load(loading);
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy).ToList())
                Send(behaviour, "OnGUI");
        }

        private static void Load(AsyncOperation operation)
        {
            if (operation.progress < 0.9f)
            {
                operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
            }
            else if (operation.allowSceneActivation)
            {
                operation.progress = 1;
                operation.isDone = true;
                Reset();
                Application.loadedLevelName = operation.sceneName;
                Console.WriteLine("Scene loaded: " + operation.sceneName);
            }
        }

        private static void Resume(Call coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.at = time + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>Calls the behaviour's method of that name, public or not, as Unity does.</summary>
        internal static void Send(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
                info.Invoke(behaviour, null);
        }
    }

    public enum RuntimePlatform
    {
        Android,
        WindowsEditor
    }

    public static class Application
    {
        /// <summary>
        /// In this stub the platform is a fixed, writable field set to Android, while Unity reports
        /// the platform actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName;

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = name };
            Engine.LoadLevel(operation);
            return operation;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// This stub writes the message to standard output rather than Unity's log.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }

        public override string ToString()
        {
            // In this stub green, white and yellow print as names, while Unity always prints the
            // RGBA values.
            return Equals(green) ? "green" : Equals(white) ? "white" : Equals(yellow) ? "yellow" : string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            // This stub prints the clip's name instead of playing it.
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    /// <summary>
    /// Saved settings and progress, kept as "key=value" lines in a plain text file at path.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string file = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            // This stub rewrites the whole file on every Set, while Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
