// Stand-in for the game engine's static services: time, console, screen, application, player
// preferences, maths and random numbers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        WindowsEditor,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor;
        public static string version = "3.2.0";
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

        /// <summary>
        /// The last URL opened; a device would hand it to its browser or store.
        /// </summary>
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("Open URL: " + url);
        }

        /// <summary>
        /// This only sets a flag; in a built player, Unity closes the application.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// Keeps the values in memory and writes them to a file in persistentDataPath on Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _ints;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        private static Dictionary<string, int> Ints
        {
            get
            {
                if (_ints == null)
                {
                    _ints = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath))
                            _ints[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
                }
                return _ints;
            }
        }

        public static bool HasKey(string key)
        {
            return Ints.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
        }

        public static void DeleteAll()
        {
            Ints.Clear();
        }

        /// <summary>
        /// Values set since the last Save are lost if Save is not called, whereas Unity also writes
        /// preferences to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = new List<string>();
            foreach (var pair in Ints)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
                return target;
            return current + Math.Sign(target - current) * maxDelta;
        }

        public static int RoundToInt(float f)
        {
            return (int) Math.Round(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float) Generator.NextDouble() * (max - min);
        }

        /// <summary>
        /// max is exclusive for ints, as in the engine.
        /// </summary>
        public static int Range(int min, int max)
        {
            return Generator.Next(min, max);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The device's facts.
    /// </summary>
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier = System.Environment.MachineName;
        /// <summary>
        /// This is the memory the .NET runtime reports as available to its collector, in megabytes;
        /// Unity reports the device's system memory.
        /// </summary>
        public static int systemMemorySize = (int) (System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    /// <summary>
    /// The pointer: the host sets its position and whether it is down.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;

        /// <summary>
        /// Any button number gives the one shared flag, whereas Unity tracks each button
        /// separately.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return mouseButtonDown;
        }
    }
}
