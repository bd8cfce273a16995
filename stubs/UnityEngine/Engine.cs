// Stand-in for the Unity engine (a host program, not rebuilt here): Time, AudioListener, Application,
// Mathf and PlayerPrefs, with only the members that are called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        // Set by Quit: the stand-in ends nothing itself.
        public static bool isQuitRequested { get; internal set; }

        public static void Quit() => isQuitRequested = true;

        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("address opened: " + url);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    // Saved values, as key=value lines in the file that the environment variable PLAYERPREFS names,
    // read at first use and written at each change; without the variable they live in memory only.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FileName => Environment.GetEnvironmentVariable("PLAYERPREFS");

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (FileName != null && File.Exists(FileName))
                        foreach (string[] pair in File.ReadAllLines(FileName).Where(l => l.Contains('=')).Select(l => l.Split('=')))
                            values[pair[0].Trim()] = int.Parse(pair[1]);
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            if (FileName != null)
                File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
