/*
 * Stand-in of the Unity engine's API, not the engine: vectors, time, input, saved settings and the
 * statics that the scripts call. Where the engine would set a value, the host sets it here:
 * Input.touches and EventSystem.current.overButton.
 */
using System;
using System.Collections.Generic;
using System.IO;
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

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
        internal static float time;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// This frame's touches, set by the host.
        /// </summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // This stub never returns max, while Unity's float Range can return max.
            return min + (float)random.NextDouble() * (max - min);
        }

        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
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
        public static int targetFrameRate = -1;
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount = 1, antiAliasing = 2, shadowCascades = 4;
        public static float shadowDistance = 150;

        public static int GetQualityLevel()
        {
            return level;
        }

        /// <summary>
        /// This stub only stores the index; Unity also applies that level's settings, such as
        /// vSyncCount, antiAliasing and shadowDistance.
        /// </summary>
        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    /// <summary>
    /// The device: here it only tells that it vibrated.
    /// </summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("the device vibrates");
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Kept in playerprefs.txt in the working folder, so saved values outlive the program.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> All => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return All.TryGetValue(key, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// The value stays in memory until Save; Unity also writes preferences when the application
        /// quits, which Application.Quit here does not.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            All[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            All.Clear();
            Save();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>
        /// Set by the host while the touch is on a button.
        /// </summary>
        public bool overButton;

        /// <summary>
        /// This stub ignores pointerId and answers for the host's one touch; Unity checks the
        /// pointer with that id.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return overButton;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
