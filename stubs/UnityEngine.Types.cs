// Stand-in for the Unity engine's value types and services (UnityEngine): vectors and colours, random
// numbers, frame time, input, the platform and URLs, resources, PlayerPrefs, the screen, audio and the
// iOS store review. Not Unity's code: written from what the game's files call. What is asked of the
// device (a URL, a review, a sound) is printed and kept, so a test can read it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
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

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>max is inclusive.</summary>
        public static float Range(float min, float max) => min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
    }

    public static class Application
    {
        /// <summary>This is the iOS build; a test may set another platform.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.IPhonePlayer;

        public static string lastOpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Console.WriteLine("[device] open URL " + url);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>A TextAsset read from the Resources folder beside the assemblies; an AudioClip is a blank placeholder.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(AudioClip))
            {
                return new AudioClip { name = path } as T;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0])) as T;
        }
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? (string)v : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        /// <summary>The values already live in memory; there is no disk to write.</summary>
        public static void Save()
        {
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class AudioSource : MonoBehaviour
    {
        public static AudioClip lastPlayed { get; private set; }

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;

        public void Play()
        {
            lastPlayed = clip;
            Console.WriteLine("[audio] play {0} at volume {1}", clip.name, volume);
        }
    }
}

namespace UnityEngine.iOS
{
    public static class Device
    {
        public static int reviewRequests { get; private set; }

        public static bool RequestStoreReview()
        {
            reviewRequests++;
            Console.WriteLine("[device] store review requested");
            return true;
        }
    }
}
