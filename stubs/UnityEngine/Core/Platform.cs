// Stand-in for the Unity engine: PlayerPrefs (in memory), Input (state set by tests), Screen, Application, SystemInfo, Debug, WWW (reads a file at once).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Values live only in this process's memory and are never written to disk, unlike Unity's
    /// PlayerPrefs, which keeps them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public enum TouchPhase { Began, Moved, Ended }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touchList = new Touch[0];
        public static Vector3 mousePosition { get; set; }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            else if (!pressed && held.Remove(key)) up.Add(key);
        }
        public static void SetTouches(params Touch[] touches) => touchList = touches ?? new Touch[0];
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        internal static void EndFrame() { down.Clear(); up.Clear(); touchList = new Touch[0]; axes.Remove("Mouse X"); axes.Remove("Mouse Y"); }
        internal static void Clear() { held.Clear(); EndFrame(); axes.Clear(); mousePosition = Vector3.zero; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
        public static bool anyKeyDown => down.Count > 0 || touchList.Any(t => t.phase == TouchPhase.Began);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];
    }

    public enum KeyCode { Escape = 27, Home = 278, Mouse0 = 323 }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static string dataPath => EngineLoop.DataPath;
        public static string streamingAssetsPath => EngineLoop.DataPath + "/StreamingAssets";
        /// <summary>
        /// Only logs a line and keeps running, unlike Unity's Application.Quit, which shuts down a
        /// built player.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = Guid.NewGuid().ToString("N");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public class WWW
    {
        public WWW(string url) => text = System.IO.File.ReadAllText(url.StartsWith("file://") ? url.Substring(7) : url);
        public bool isDone => true;
        public string text { get; }
    }
}
