/*
 * Stand-in for the Unity engine, not the engine itself: keyboard, touch, mouse and screen as the
 * host sets them, and PlayerPrefs kept in a plain text file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, A, D, R, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, (bool held, int frame)> keys = new Dictionary<KeyCode, (bool, int)>();
        public static bool multiTouchEnabled;

        /// <summary>The touches on the screen, set by the host.</summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.TryGetValue(key, out var k) && k.held;
        public static bool GetKeyDown(KeyCode key) => keys.TryGetValue(key, out var k) && k.held && k.frame == Engine.frame;
        public static bool GetKeyUp(KeyCode key) => keys.TryGetValue(key, out var k) && !k.held && k.frame == Engine.frame;
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>The host presses or releases a key (KeyCode.Mouse0 is the mouse button); the next frame sees it go down or up.</summary>
        public static void SetKey(KeyCode key, bool down) => keys[key] = (down, Engine.frame + 1);
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields set to 1280 by 720, and the host may overwrite them. Unity's
        /// Screen.width and Screen.height are read-only and report the real window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// The name is relative, so the file is placed in the process's working directory. Unity
        /// keeps PlayerPrefs in platform storage, such as the registry or a plist, instead.
        /// </summary>
        const string FileName = "playerprefs.txt";
        static Dictionary<string, object> prefs;

        // Read at first use: one "key<TAB>type<TAB>value" line a key.
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    foreach (var p in File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('\t')) : new string[0][])
                        prefs[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                }
                return prefs;
            }
        }

        public static void Save() => File.WriteAllLines(FileName, Prefs.Select(p =>
            p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static string GetString(string key) => Prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteKey(string key) => Prefs.Remove(key);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }
}
