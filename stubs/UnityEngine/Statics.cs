// Stand-in for the Unity engine: time, sound, saved settings, the application and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    /// <summary>Kept in memory for the host's run; a missing key reads as 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("application: open " + url); }

        public static void Quit()
        {
            Console.WriteLine("application: quit");
            EngineHost.HasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
