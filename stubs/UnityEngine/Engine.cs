// Stand-in for the Unity engine's static services: the log, math, time, PlayerPrefs (kept in
// memory), the application's language and data folder, and the Social sign-in service (which
// only logs and answers false). The host program sets the time and the language.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("ERROR: " + message);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time
    {
        public static float timeScale = 1.0f;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _prefs = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return _prefs.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            object value;
            return _prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            _prefs[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return _prefs.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            _prefs[key] = value;
        }

        public static void DeleteAll()
        {
            _prefs.Clear();
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        Japanese,
        Korean,
        Spanish,
        Thai,
        ChineseSimplified,
        ChineseTraditional,
        Unknown,
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        static string _persistent_data_path = Path.Combine(AppContext.BaseDirectory, "persistent");

        /// <summary>
        /// A folder that exists by the time it is read.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(_persistent_data_path); return _persistent_data_path; }
            set { _persistent_data_path = value; }
        }
    }

    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
            if (callback != null)
                callback(false);
        }
    }
}
