// Stand-in for the Unity engine (UnityEngine): a plain stand-in, not a rebuild, with only the members
// that the game's scripts, the example and the other stand-ins call. It does no physics and no
// rendering: it keeps objects, calls the lifecycle and message methods by name, keeps time and
// loads text assets. Host, at the end, is not Unity's: it plays the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            // Only null is false here; Unity's test is also false for a destroyed object.
            return !ReferenceEquals(o, null);
        }

        // A copy of the original's GameObject, carrying a copy of that component.
        public static T Instantiate<T>(T original) where T : Component
        {
            var source = original.gameObject;
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            // Only this one component is copied, shallowly, and no Awake runs; Unity clones the
            // whole object with all its components and children and names the copy with (Clone).
            var component = (T)original.MemberwiseClone();
            component.gameObject = copy;
            copy.components.Add(component);
            return component;
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs here even on an inactive object, and OnEnable never runs; Unity waits for
            // activation and then calls both.
            Host.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList())
            {
                // A missing receiver is no error here; Unity's default reports one.
                Host.Call(component, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float k)
        {
            return new Vector3(a.x * k, a.y * k, a.z * k);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    // Kept as Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public override string ToString()
        {
            return eulerAngles.ToString();
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(gameObject.name + " plays at " + transform.position);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;

        public Collision2D(GameObject gameObject, params ContactPoint2D[] contacts)
        {
            this.gameObject = gameObject;
            this.contacts = contacts;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;

        public ContactPoint2D(Vector2 point)
        {
            this.point = point;
        }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return Host.objects.FirstOrDefault(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>(); }
        }
    }

    // A device stand-in: it logs what it plays.
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(gameObject.name + " plays " + clip.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        Unknown
    }

    public static class Application
    {
        // From the machine's UI culture, which follows LANG.
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh": return SystemLanguage.Chinese;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.txt beside the program; null where there is none.
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }
    }

    // Not Unity's: plays the engine's part, the scene's objects and its frame loop.
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        // One frame: Start once on every behaviour of an active object that has not started, then
        // Update and FixedUpdate.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // Update then FixedUpdate run once each per step; Unity runs FixedUpdate first, on its
            // own fixed step, zero or more times a frame.
            behaviours.ForEach(b => Call(b, "Update"));
            behaviours.ForEach(b => Call(b, "FixedUpdate"));
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (var frame = 0; frame < Math.Round(seconds / deltaTime); frame++)
            {
                Step(deltaTime);
            }
        }

        // Drops every object, as loading a new scene does.
        public static void Clear()
        {
            objects.Clear();
        }

        // Calls a method by name, private ones too, as the engine does; nothing where there is none.
        internal static void Call(object target, string methodName, params object[] args)
        {
            var method = target.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length)
            {
                method.Invoke(target, args);
            }
        }
    }
}
