// Stand-in for the Unity engine: application, scenes, time, saved preferences, resources and the
// console. There is no screen, speaker, browser or store here, so these print one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name) { Engine.LoadScene(name); }

        public static void LoadLevel(int index) { Engine.LoadScene(index); }

        public static int loadedLevel { get { return Engine.sceneIndex; } }

        public static string loadedLevelName { get { return Engine.SceneName; } }

        public static void Quit() { Engine.Quit(); }

        public static void OpenURL(string url) { Engine.Print("url", url); }

        /// <summary>A folder under Engine.Root, made on first use.</summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Engine.Root, "SaveData")).FullName; }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each frame adds a fixed 1/30 s here, unlike Unity, where each frame adds the real time
        /// that frame took.
        /// </summary>
        public static float time { get { return (float)Engine.Time; } }

        public static float timeSinceLevelLoad { get { return (float)(Engine.Time - Engine.levelStart); } }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log", message == null ? "Null" : message.ToString()); }
    }

    /// <summary>Kept in memory and written to a file beside, never inside, persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath { get { return Path.Combine(Engine.Root, "PlayerPrefs.txt"); } }

        internal static void Reload() { values = null; }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    if (parts[0] == "int") values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    else values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
                return values;
            }
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add((pair.Value is int ? "int\t" : "float\t") + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            // Each set rewrites the whole file at once, whereas Unity writes preferences to disk
            // only on quit or PlayerPrefs.Save.
            Directory.CreateDirectory(Engine.Root);
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) { Set(key, value); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>A TextAsset from Resources/&lt;path&gt;.txt beside the program, or null.</summary>
        public static Object Load(string path)
        {
            // Only a .txt file is looked for, whereas Unity's Resources.Load finds any kind of
            // asset under a Resources folder and takes text assets with several extensions.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) return null;
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
    }
}
