// Stand-in for Unity's UnityEngine: values, time, input, logging, sound and saved settings as the
// scripts use them. Not Unity's code. There is no sound device, store app or window here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color red
        {
            get { return new Color { r = 1, a = 1 }; }
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return MathF.Floor(f);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// A whole number from min up to max, without max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Game time in seconds: each frame adds its length times timeScale.
        /// </summary>
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode key;

        public static bool GetKeyDown(KeyCode k)
        {
            return key == k;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
        }
    }

    /// <summary>
    /// Saved settings, kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            return saved.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            saved[key] = value;
        }
    }

    /// <summary>
    /// Records that it plays; nothing is heard.
    /// </summary>
    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider2D : Component
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
