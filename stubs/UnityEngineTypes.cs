// Stand-in for the Unity engine's value types and services (math, time, log, saved prefs, audio,
// application, network state and the Android bridge): only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Both stay at whatever the host sets, unlike Unity, which advances them every frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredComponent;
        public RequireComponent(Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }

    /// <summary>Saved values, kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        /// <summary>
        /// Save does nothing and values lives only in memory, whereas Unity's PlayerPrefs writes to
        /// persistent storage, so saved counts here last only as long as the process.
        /// </summary>
        public static void Save() { }
    }

    public class AudioClip : Object { }

    /// <summary>Logs the clip it plays.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip?.name);
        public void Play() => Debug.Log("Music: " + clip?.name + (loop ? " (loop)" : ""));
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the host; starts reachable.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Records that the game asked to quit.</summary>
        public static bool quitRequested;

        /// <summary>
        /// Only records and logs the request, whereas Unity closes the running player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit");
        }
    }

    /// <summary>Reaches the C# class of the same full name as the Java class, by reflection.</summary>
    public class AndroidJavaClass : IDisposable
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = Engine.FindType(t => t.FullName == className);
        }

        public T CallStatic<T>(string methodName, params object[] args) => (T)CallStatic(type, methodName, args);
        public void CallStatic(string methodName, params object[] args) => CallStatic(type, methodName, args);

        static object CallStatic(Type type, string methodName, object[] args) =>
            type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);

        public void Dispose() { }
    }
}
