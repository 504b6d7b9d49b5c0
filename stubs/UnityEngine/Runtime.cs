// Stand-in for Unity's engine (UnityEngine), so that the game's scripts run without Unity.
// This file: time, screen, input, logging, the application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        /// <summary>Game time in seconds since the start.</summary>
        public static float time => (float)now;
        /// <summary>
        /// Unity measures deltaTime from each frame and scales it by timeScale; here it starts at a
        /// fixed thirtieth of a second and is set only from inside this assembly.
        /// </summary>
        public static float deltaTime { get; internal set; } = 1f / 30;
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>The screen size; the host sets it (1280x720 at start).</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        internal Vector2 guiPoint;

        /// <summary>In screen space: pixels from the bottom left.</summary>
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    /// <summary>Unity's key codes: the one the game reads.</summary>
    public enum KeyCode
    {
        C = 99
    }

    /// <summary>The player's input, as the host gave it through Engine for this frame.</summary>
    public static class Input
    {
        internal static Vector2? nextClick, click;
        internal static string nextText, text;
        internal static readonly List<KeyCode> nextKeys = new List<KeyCode>(), keys = new List<KeyCode>();
        static Touch[] held = new Touch[0];

        public static Vector3 acceleration { get; set; }
        public static Touch[] touches => (Touch[])held.Clone();

        /// <summary>
        /// Only button 0 can be down here; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click.HasValue;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void BeginFrame()
        {
            click = nextClick;
            nextClick = null;
            text = nextText;
            nextText = null;
            keys.AddRange(nextKeys);
            nextKeys.Clear();

            // A touch held since the last frame keeps its finger and is Stationary; a new one Began.
            List<Touch> before = new List<Touch>(held);
            Touch[] now = new Touch[Engine.Touches.Count];
            HashSet<int> used = new HashSet<int>();
            for (int i = 0; i < now.Length; i++)
            {
                // Touches match only on an exactly equal point, so a moved finger returns as a new
                // Began touch and a lifted one simply vanishes; unlike Unity, no touch is ever
                // Moved, Ended or Canceled.
                int j = before.FindIndex(t => t.guiPoint.Equals(Engine.Touches[i]));
                if (j >= 0)
                {
                    now[i] = before[j];
                    now[i].phase = TouchPhase.Stationary;
                    before.RemoveAt(j);
                    used.Add(now[i].fingerId);
                }
                else
                {
                    now[i].fingerId = -1;
                }
            }
            for (int i = 0; i < now.Length; i++)
            {
                if (now[i].fingerId < 0)
                {
                    int id = 0;
                    while (!used.Add(id))
                    {
                        id++;
                    }
                    now[i] = new Touch { guiPoint = Engine.Touches[i], fingerId = id, phase = TouchPhase.Began };
                }
                now[i].position = new Vector2(now[i].guiPoint.x, Screen.height - now[i].guiPoint.y);
            }
            held = now;
        }

        internal static void EndFrame()
        {
            click = null;
            text = null;
            keys.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            nextClick = null;
            nextText = null;
            nextKeys.Clear();
            held = new Touch[0];
            acceleration = Vector3.zero;
        }
    }

    /// <summary>Log lines go to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;

        /// <summary>The page's address in a browser build; the host sets it ("" at start).</summary>
        public static string absoluteURL { get; set; } = "";

        /// <summary>The platform the game runs on; the host sets it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        /// <summary>
        /// Always false here, whatever platform is set to; Unity gives true in the Editor.
        /// </summary>
        public static bool isEditor => false;
        public static string dataPath => AppContext.BaseDirectory;

        public static void LoadLevel(string name) => Engine.Load(name);

        /// <summary>Nothing streams here: every level is fully there.</summary>
        public static float GetStreamProgressForLevel(string levelName) => 1f;
        public static float GetStreamProgressForLevel(int levelIndex) => 1f;

        /// <summary>
        /// Only prints the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit()
        {
            // Unlike Unity's player, the process does not exit here; the host only sees
            // QuitRequested.
            Console.WriteLine("Quit");
            Engine.QuitRequested = true;
            PlayerPrefs.Save();
        }
    }

    /// <summary>Saved settings: in memory, and in Engine.PrefsFile (JSON) when the host gives one.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static bool unread;

        static Dictionary<string, object> Values
        {
            get
            {
                if (unread)
                {
                    unread = false;
                    if (File.Exists(Engine.PrefsFile))
                    {
                        var saved = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(Engine.PrefsFile));
                        foreach (KeyValuePair<string, string[]> pair in saved)
                        {
                            values[pair.Key] = pair.Value[0] == "int" ? int.Parse(pair.Value[1], CultureInfo.InvariantCulture) : (object)pair.Value[1];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);

        /// <summary>Writes the prefs to Engine.PrefsFile, if there is one.</summary>
        public static void Save()
        {
            if (Engine.PrefsFile == null)
            {
                return;
            }
            var saved = new SortedDictionary<string, string[]>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "int" : "string";
                saved[pair.Key] = new[] { type, Convert.ToString(pair.Value, CultureInfo.InvariantCulture) };
            }
            File.WriteAllText(Engine.PrefsFile, JsonSerializer.Serialize(saved, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
