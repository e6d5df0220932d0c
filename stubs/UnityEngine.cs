// Stand-in for the Unity engine (not rebuilt): only the members that the game's scripts call, a
// frame step of its own, and logging in place of what the engine would play or show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity puts off destruction until the end of the frame and removes the whole object. This
        /// stub acts at once: it only sends OnDisable and drops the object's behaviours from live,
        /// never sends OnDestroy, and throws on anything that is not a GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            foreach (MonoBehaviour behaviour in ((GameObject)obj).components.OfType<MonoBehaviour>())
            {
                MonoBehaviour.Send(behaviour, "OnDisable");
                MonoBehaviour.live.Remove(behaviour);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // No scene is loaded after the first here, so every object already stays.
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        /// <summary>
        /// The optional set-up fills the fields that a scene file would, before Awake and OnEnable run.
        /// </summary>
        public T AddComponent<T>(Action<T> setUp = null) where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            setUp?.Invoke(component);
            if (component is MonoBehaviour behaviour)
            {
                MonoBehaviour.live.Add(behaviour);
                MonoBehaviour.Send(behaviour, "Awake");
                MonoBehaviour.Send(behaviour, "OnEnable");
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        public static List<MonoBehaviour> live = new List<MonoBehaviour>();

        bool started;

        internal static void Send(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }

        /// <summary>
        /// The engine's frame step: Start once for each behaviour that has not started, then Update on each live one.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started).ToArray())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.ToArray())
            {
                Send(behaviour, "Update");
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public Vector3 eulerAngles
        {
            get
            {
                N.Quaternion q = rotation.value;
                float x = MathF.Asin(Math.Clamp(-2 * (q.Y * q.Z - q.W * q.X), -1, 1));
                float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            return (radians * 180 / MathF.PI + 360) % 360;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = new Quaternion(rotation.value * Quaternion.Euler(xAngle, yAngle, zAngle).value);
        }
    }

    public class RectTransform : Transform
    {
        Vector2 anchored;

        public Vector2 anchoredPosition
        {
            get { return anchored; }
            set
            {
                if (!value.Equals(anchored))
                {
                    Debug.Log(gameObject.name + " at " + value);
                }
                anchored = value;
            }
        }
    }

    public class Camera : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource plays " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("AudioSource stops");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("One-shot " + clip.name + " at " + position);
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

        public float magnitude
        {
            get { return MathF.Sqrt(x * x + y * y); }
        }

        public static Vector2 ClampMagnitude(Vector2 vector, float maxLength)
        {
            return vector.magnitude > maxLength ? vector / (vector.magnitude / maxLength) : vector;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        internal N.Quaternion value;

        internal Quaternion(N.Quaternion value)
        {
            this.value = value;
        }

        /// <summary>
        /// Degrees, applied z first, then x, then y, as in Unity.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float toRadians = MathF.PI / 180;
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(N.Quaternion.Lerp(a.value, b.value, Math.Clamp(t, 0, 1)));
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Atan2(float y, float x)
        {
            return MathF.Atan2(y, x);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a settable field here, filled in by Frame. In Unity, Time.deltaTime is read-only
        /// and measured by the engine.
        /// </summary>
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// This is a settable field, and it stays 0 until Build sets it. Unity's Screen.width is
        /// read-only and reports the real display.
        /// </summary>
        public static int width;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Saved choices, kept in a small file beside the program so that they outlive the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> Load()
        {
            return File.Exists(file)
                ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Load().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Load();
            values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            File.Delete(file);
        }
    }
}
