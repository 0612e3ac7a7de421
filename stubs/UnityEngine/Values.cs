// Stand-in for the Unity engine (namespace UnityEngine): its value types, its static services (time, input, log,
// preferences, layers, GUI labels, vibration, quitting), the components that only hold values (Rigidbody, Collider,
// ParticleSystem, MeshRenderer, Material) and the Android bridge (AndroidJavaClass, AndroidJavaObject), with only
// the members that src/ and example/ call. Nothing is simulated, drawn or felt: the log says what happens.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);

        private static Quaternion Axis(float degrees, float x, float y, float z)
        {
            var half = degrees * Mathf.Deg2Rad / 2;
            var sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame here lasts a fixed 1/60 s, so deltaTime is 1/60 times timeScale; in Unity it
        /// is the measured length of the last frame.
        /// </summary>
        public static float unscaledDeltaTime => 1 / 60f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
        public static float time => Engine.time;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1080 by 1920, while Unity reports the size of the actual
        /// display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run and are never written to storage, unlike
        /// Unity, which keeps them between sessions.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Application
    {
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    public static class LayerMask
    {
        private static readonly List<string> layers = new List<string> { "Default" };

        /// <summary>
        /// A name that is not yet known is added as a new layer and gets the next index, where
        /// Unity returns -1 for an undefined layer.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static KeyCode? keyDown;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// The label is not drawn: only its text is recorded, and position and style are ignored.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Engine.drawing.Add(text);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Only the URL is kept; unlike Unity, no request is ever sent.
    /// </summary>
    public class WWW
    {
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public float mass = 1;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly Vector3 relativeVelocity;

        public Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public Transform transform => gameObject.transform;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public void Clear()
        {
            // no particle is emitted here, so none is left to clear
        }
    }

    public class Material
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    /// <summary>A Java object; here the C# object that stands for it, reached by reflection.</summary>
    public class AndroidJavaObject
    {
        private readonly object target;
        private readonly Type type;

        internal AndroidJavaObject(object target, Type type)
        {
            this.target = target;
            this.type = type;
        }

        public T GetStatic<T>(string fieldName)
        {
            var value = type.GetField(fieldName).GetValue(null);
            return (T)(object)new AndroidJavaObject(value, value.GetType());
        }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(target, args);
    }

    /// <summary>A Java class; here the C# class of that full name.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null,
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null))
        {
        }
    }
}
