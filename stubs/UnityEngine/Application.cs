// Part of the stand-in for the Unity engine: Application, Time, Screen, platform info, PlayerPrefs, Input and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Values Unity reads from the running player are fixed or drawn from Host here: the platform
    /// is always WindowsPlayer and the screen is always 1280x720. Time advances by Host.FrameTime
    /// per frame rather than by the real clock, so Time.time is frameCount times the frame time.
    /// </summary>
    public class Application
    {
        public static string dataPath { get { return Path.Combine(Environment.CurrentDirectory, "Data"); } }
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        public static void LoadLevel(string name) { Runtime.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Runtime.RequestLoad(name); }
        public static void Quit() { Runtime.RequestQuit(); }
        public static void CancelQuit() { Runtime.CancelQuit(); }

        public static void OpenURL(string url)
        {
            lock (Host.OpenedUrls) Host.OpenedUrls.Add(url);
            Debug.Log("OpenURL: " + url);
        }

        // A 1x1 PNG, so callers that read the screenshot back find an image file.
        static readonly byte[] placeholderPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        public static void CaptureScreenshot(string filename)
        {
            string full = Path.GetFullPath(filename);
            string dir = Path.GetDirectoryName(full);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(full, placeholderPng);
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Time
    {
        public static float time { get { return (float)(Host.FrameCount * (double)Host.FrameTime); } }
        public static float deltaTime { get { return Host.FrameTime; } }
        public static int frameCount { get { return Host.FrameCount; } }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        /// <summary>
        /// Unlike Unity, the resolution is not changed: width and height stay 1280x720, and only
        /// the fullscreen flag is kept.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { fullScreen = fullscreen; }
    }

    public static class SystemInfo
    {
        public static float batteryLevel { get { return Host.BatteryLevel; } }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    /// <summary>
    /// Values live only in memory for the process, so Save writes nothing and nothing persists
    /// between runs, unlike Unity.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static object Get(string key) { lock (values) return values.TryGetValue(key, out object v) ? v : null; }
        static void Set(string key, object v) { lock (values) values[key] = v; }

        public static bool HasKey(string key) { lock (values) return values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (values) values.Remove(key); }
        public static void DeleteAll() { lock (values) values.Clear(); }
        public static void Save() { }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key) is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key) is float f ? f : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key) is string s ? s : defaultValue; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouseUp = new HashSet<int>();

        internal static void EndFrame() { keysDown.Clear(); mouseUp.Clear(); }
        internal static void Clear() { EndFrame(); keysHeld.Clear(); }

        public static Vector3 mousePosition { get { return Host.MousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key) || keysDown.Contains(key); }
        public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Host.AddLog(Text(message)); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Host.AddLog("[Warning] " + Text(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Host.AddLog("[Error] " + Text(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
    }
}
