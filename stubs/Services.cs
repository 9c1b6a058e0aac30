// Stand-in for Unity's settings, sound, screen, GUI and inspector attributes: plain values that
// the scripts set and the host reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // Typed values in memory, loaded from the file named by PLAYERPREFS at first use and written
    // by Save.
    public static class PlayerPrefs
    {
        sealed class Stored
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Dictionary<string, object> loaded;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
                return string.IsNullOrEmpty(path) ? "PlayerPrefs.json" : path;
            }
        }

        static Dictionary<string, object> values
        {
            get
            {
                if (loaded != null) return loaded;
                loaded = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return loaded;
                Stored stored = JsonSerializer.Deserialize<Stored>(File.ReadAllText(FilePath));
                foreach (KeyValuePair<string, int> pair in stored.ints) loaded[pair.Key] = pair.Value;
                foreach (KeyValuePair<string, float> pair in stored.floats) loaded[pair.Key] = pair.Value;
                foreach (KeyValuePair<string, string> pair in stored.strings) loaded[pair.Key] = pair.Value;
                return loaded;
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object value) && value is float f ? f : 0f;
        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string s ? s : string.Empty;
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            Stored stored = new Stored();
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (pair.Value is int i) stored.ints[pair.Key] = i;
                else if (pair.Value is float f) stored.floats[pair.Key] = f;
                else stored.strings[pair.Key] = (string)pair.Value;
            }
            File.WriteAllText(FilePath, JsonSerializer.Serialize(stored));
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public int playCount { get; private set; }

        /// <summary>
        /// Plays nothing: it only counts calls in playCount, a member Unity's AudioSource does not
        /// have.
        /// </summary>
        public void Play() => playCount++;
    }

    public enum ScreenOrientation
    {
        Portrait,
        LandscapeLeft
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 pixels in this stub, while Unity reports the size of the current
        /// display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static ScreenOrientation orientation { get; set; }
    }

    // There is no renderer: the screenshot is an empty file.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize) => File.WriteAllBytes(filename, new byte[0]);
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing. It only stores the text in Engine.label, so each call replaces the last
        /// one.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Engine.label = text;
    }

    public class MeshFilter : Component
    {
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
