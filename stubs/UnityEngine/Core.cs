// Stand-in for the Unity engine (not Unity's code): time, input, logging, the application's folder,
// PlayerPrefs kept in a file, Resources served from what the host registered, and screen capture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - SceneManagement.SceneManager.load_time; } }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Mouse0 = 323, Mouse1, Mouse2 }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool[] buttons = new bool[3], previous = new bool[3];
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Vector2 scroll;
        public static Vector3 mousePosition { get { return mouse; } }
        public static Vector2 mouseScrollDelta { get { return scroll; } }
        public static bool GetMouseButton(int b) { return buttons[b]; }
        public static bool GetMouseButtonDown(int b) { return buttons[b] && !previous[b]; }
        public static bool GetMouseButtonUp(int b) { return !buttons[b] && previous[b]; }
        /// <summary>
        /// GetKey reads the same set as GetKeyDown, and end_frame empties that set every frame, so
        /// a key counts only in a frame where the host put it there; in Unity GetKey stays true for
        /// as long as the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode k) { return keys.Contains(k); }
        public static bool GetKey(KeyCode k) { return keys.Contains(k); }
        public static bool anyKeyDown { get { return keys.Count > 0 || GetMouseButtonDown(0) || GetMouseButtonDown(1) || GetMouseButtonDown(2); } }
        public static bool anyKey { get { return keys.Count > 0 || buttons[0] || buttons[1] || buttons[2]; } }
        /// <summary>
        /// Always 0 here; on a touch screen Unity gives the number of fingers down.
        /// </summary>
        public static int touchCount { get { return 0; } }
        internal static void end_frame() { Array.Copy(buttons, previous, 3); keys.Clear(); scroll = Vector2.zero; }
        internal static void reset() { mouse = Vector3.zero; buttons = new bool[3]; previous = new bool[3]; keys.Clear(); scroll = Vector2.zero; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.log.Add("" + message); if (Host.echo_log) Console.WriteLine(message); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Host.errors.Add("" + message); if (Host.echo_log) Console.Error.WriteLine(message); }
        public static void LogException(Exception e) { Host.report(e); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, OSXPlayer = 1, LinuxPlayer = 13, Android = 11, IPhonePlayer = 8, WindowsEditor = 7 }

    public static class Application
    {
        internal static string data_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "game");
        public static string persistentDataPath { get { Directory.CreateDirectory(data_path); return data_path; } }
        /// <summary>
        /// These values are fixed here: always playing, never the editor, always Android and always
        /// version "1.0". Unity reports the real state, the platform it runs on and the build's
        /// version.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate = -1;
        public static string version { get { return "1.0"; } }
        public static void Quit() { Host.Quit(); }
        /// <summary>
        /// Only logs the address; Unity opens it in the browser or in the app that handles it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    // kept in a plain text file under persistentDataPath, one "type key value" line each
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> loaded;
        static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
        static Dictionary<string, object> prefs
        {
            get
            {
                if (loaded != null) return loaded;
                loaded = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split(new[] { ' ' }, 3);
                        if (p.Length < 3) continue;
                        string key = Uri.UnescapeDataString(p[1]);
                        if (p[0] == "i") loaded[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
                        else if (p[0] == "f") loaded[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
                        else loaded[key] = Uri.UnescapeDataString(p[2]);
                    }
                return loaded;
            }
        }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in prefs)
            {
                string k = Uri.EscapeDataString(kv.Key);
                if (kv.Value is int) lines.Add("i " + k + " " + ((int)kv.Value).ToString(CultureInfo.InvariantCulture));
                else if (kv.Value is float) lines.Add("f " + k + " " + ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture));
                else lines.Add("s " + k + " " + Uri.EscapeDataString((string)kv.Value));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { Object o; return Host.resources.TryGetValue(path, out o) ? o : null; }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            // The asset is looked up at once, before the request is returned; in Unity the load
            // goes on over later frames.
            ResourceRequest r = new ResourceRequest { loaded = Load<T>(path) };
            Host.operations.Add(r);
            return r;
        }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync<Object>(path); }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> l = new List<T>();
            foreach (KeyValuePair<string, Object> kv in Host.resources)
                if ((kv.Key == path || kv.Key.StartsWith(path + "/")) && kv.Value is T) l.Add((T)kv.Value);
            return l.ToArray();
        }
    }

    // Unity writes the capture under persistentDataPath on mobile, whatever the name starts with; here it is a blank placeholder picture
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(Application.persistentDataPath, filename.TrimStart('/'));
            // The picture is an eighth of the screen's width and height, for example 135 by 240
            // for a 1080 by 1920 screen; Unity captures at full size.
            File.WriteAllBytes(path, Texture2D.blank_png(Screen.width / 8, Screen.height / 8));
        }
    }
}
