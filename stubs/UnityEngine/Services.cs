// Stand-in for the Unity engine (not Unity itself): scenes, resources, saved settings, logging and
// the application's environment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect on the next frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate;
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
    }

    public enum SystemLanguage { English, Chinese, ChineseSimplified, ChineseTraditional, French, German, Japanese, Korean, Spanish, Unknown }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here, whatever the window; Unity reports the current screen's
        /// size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Input { public static bool multiTouchEnabled = true; }

    public static class SystemInfo
    {
        /// <summary>
        /// Gives the machine name in this stub; Unity gives an identifier derived from the device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "LiuBian", "ReadyBox" };
        public static int NameToLayer(string layerName)
        {
            int i = Array.IndexOf(layers, layerName);
            // Only three names are known here: Default gives 0, LiuBian 8, ReadyBox 9, and any
            // other name -1 as in Unity, which reads the names from the project's layer settings.
            return i <= 0 ? i : i + 7;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message + ""); }
        public static void LogError(object message) { Engine.Print("ERROR " + message); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class ResourceRequest
    {
        internal int frame;
        internal Object loaded;
        /// <summary>Done from the frame after the request.</summary>
        public bool isDone { get { return Engine.frameCount > frame; } }
        public Object asset { get { return isDone ? loaded : null; } }
    }

    /// <summary>Prefabs the host registers, and the files of the game's Resources folder beside the program.</summary>
    public static class Resources
    {
        static Dictionary<string, Object> files = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = Engine.LoadPrefab(path) ?? LoadFile(path);
            return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            return new ResourceRequest { frame = Engine.frameCount, loaded = Load(path, type) };
        }

        static Object LoadFile(string path)
        {
            Object o;
            if (files.TryGetValue(path, out o)) return o;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string stem = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (var file in Directory.GetFiles(dir, stem + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) != stem) continue;
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".png": o = new Sprite { name = stem, resourcePath = path }; break;
                    case ".wav": o = AudioClip.FromWav(stem, File.ReadAllBytes(file)); break;
                    default: o = new TextAsset { name = stem, text = File.ReadAllText(file) }; break;
                }
                return files[path] = o;
            }
            return null;
        }
    }

    /// <summary>Saved settings, kept in a file that the host names; Save writes it.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> values = new Dictionary<string, string[]>();
        static string file;

        /// <summary>Host: keep the settings in this file (null keeps them in memory), loading what it holds.</summary>
        public static void Use(string path)
        {
            file = path;
            values = path != null && File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
                : new Dictionary<string, string[]>();
        }

        static string Get(string key, string type)
        {
            string[] v;
            return values.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
        }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { var s = Get(key, "int"); return s == null ? defaultValue : int.Parse(s); }
        public static float GetFloat(string key, float defaultValue = 0) { var s = Get(key, "float"); return s == null ? defaultValue : float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "string") ?? defaultValue; }
        public static void SetInt(string key, int value) { values[key] = new[] { "int", value.ToString() }; }
        public static void SetFloat(string key, float value) { values[key] = new[] { "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture) }; }
        public static void SetString(string key, string value) { values[key] = new[] { "string", value }; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    /// <summary>
    /// The constructors drop their arguments, so these three attributes only mark code here; in
    /// Unity, Header and AddComponentMenu shape what the editor shows, and RequireComponent makes
    /// the editor add the named component along with this one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The namespace the skin script imports; nothing in it is called.</summary>
    public interface ISocialPlatform { }
}
