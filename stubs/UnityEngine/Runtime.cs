// Stand-in for Unity's static services: Time, Input, Screen, Application, SceneManager, PlayerPrefs
// (kept in memory, saved to the file named by PLAYERPREFS_PATH), Debug, QualitySettings, batching.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
        public static float time { get { return (float)Engine.now; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelStart); } }
        /// <summary>
        /// Fixed at 0.02 with no setter, whereas Unity's value defaults to 0.02 but can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public enum KeyCode { None, Escape, Return, Space, Backspace, Tab, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        /// <summary>
        /// Any button other than 0 always reads as released here, while Unity also reports the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 1280 by 720, not the real screen size as in Unity.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.sceneName; } }
        public static int loadedLevel { get { return Engine.sceneIndex; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        /// <summary>
        /// Only prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("[url] " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var parts in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        prefs[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)parts[2];
                return prefs;
            }
        }

        public static IEnumerable<KeyValuePair<string, object>> All { get { return Prefs.OrderBy(p => p.Key, StringComparer.Ordinal); } }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(FilePath, All.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }

        /// <summary>Host: forgets the keys in memory without reading the file again.</summary>
        internal static void Clear() { prefs = new Dictionary<string, object>(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("[log] " + message); }
        public static void LogWarning(object message) { Engine.Print("[warning] " + message); }
        public static void LogError(object message) { Engine.Print("[error] " + message); }
    }

    public static class QualitySettings
    {
        internal const int StartLevel = 3;
        internal static int level = StartLevel;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// Only prints the root's name and its direct children's names; no meshes are combined,
        /// unlike Unity.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot)
        {
            var parts = staticBatchRoot.transform.children.Select(c => c.gameObject.name);
            Engine.Print("[batch] " + staticBatchRoot.name + ": " + string.Join(", ", parts));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}
