// Stand-in for the Unity engine, not the engine: time, input, saved preferences, the application and
// the other static services the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        // The fixed step inside FixedUpdate, the frame's time x timeScale elsewhere.
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Return,
        Space,
        F12,
    }

    // A table of names (virtual buttons, axes, key names) to values, set by the player (Engine.Hold, Engine.Press).
    public static class Input
    {
        internal static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        internal static Dictionary<string, float> lastFrame = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => values.GetValueOrDefault(axisName);

        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;

        // True in the frame the value went from 0 to non-zero.
        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && lastFrame.GetValueOrDefault(buttonName) == 0;

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    // Kept in memory; Save writes them to a file in the working folder, read back at the next start.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> saved;

        internal static Dictionary<string, object> All
        {
            get
            {
                if (saved != null) return saved;
                saved = new Dictionary<string, object>();
                if (File.Exists(FileName))
                {
                    foreach (var fields in File.ReadAllLines(FileName).Select(line => line.Split('\t')))
                        saved[fields[0]] = fields[1] == "int" ? int.Parse(fields[2]) : fields[1] == "float" ? float.Parse(fields[2], CultureInfo.InvariantCulture) : fields[2];
                }
                return saved;
            }
            set => saved = value;
        }

        public static int GetInt(string key) => All.GetValueOrDefault(key) is int value ? value : 0;

        public static float GetFloat(string key) => All.GetValueOrDefault(key) is float value ? value : 0f;

        public static string GetString(string key) => All.GetValueOrDefault(key) as string ?? "";

        public static void SetInt(string key, int value) => All[key] = value;

        public static void SetFloat(string key, float value) => All[key] = value;

        public static void SetString(string key, string value) => All[key] = value;

        public static bool HasKey(string key) => All.ContainsKey(key);

        public static void Save() => File.WriteAllLines(FileName, All.Select(pair => string.Join("\t", pair.Key,
            pair.Value is int ? "int" : pair.Value is float ? "float" : "string", Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // Takes effect at the end of the frame: every object goes, and the level's builder makes the new ones.
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    public static class Screen
    {
        public static bool lockCursor;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    // The prefabs the player registered (Engine.RegisterPrefab), as a GameObject or as the component asked for.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!Engine.prefabs.TryGetValue(path, out var prefab)) return null;
            if (systemTypeInstance == typeof(GameObject)) return prefab;
            return prefab.components.FirstOrDefault(systemTypeInstance.IsInstanceOfType);
        }
    }
}
