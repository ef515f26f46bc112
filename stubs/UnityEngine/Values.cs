// Stand-in for the Unity engine: saved settings, the log and its plain value types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only integers are kept, and only in memory. Unity's PlayerPrefs also stores floats and
    /// strings and keeps them on disk between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null)
        {
            Console.WriteLine(message);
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

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public class Texture2D : Object
    {
    }
}
