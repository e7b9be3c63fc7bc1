// Stand-in for the Unity engine (UnityEngine): Resources (files under the Resources folder, or objects
// registered by the host), TextAsset, and PlayerPrefs kept in one JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        [SerializeField] byte[] m_Bytes = new byte[0];
        public TextAsset() { }
        internal TextAsset(string name, byte[] data) { this.name = name; m_Bytes = data; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                using (var reader = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true)) return reader.ReadToEnd();
            }
        }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, TextAsset> loadedFiles = new Dictionary<string, TextAsset>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Only these three extensions are looked for in this stub, unlike Unity, which also
        /// imports .html, .htm, .xml, .csv, .yaml and .fnt files as text assets.
        /// </summary>
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes" };

        static string Normalize(string path) { return (path ?? "").Replace('\\', '/').Trim('/'); }

        internal static void Register(string path, Object asset)
        {
            registered[Normalize(path)] = asset;
            GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.isAsset = true;
                foreach (Coroutine co in Engine.coroutines)
                    if (co.owner != null && co.owner.transform.root == go.transform.root) co.done = true;
            }
        }

        internal static void Clear() { registered.Clear(); loadedFiles.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            if (registered.TryGetValue(path, out Object asset) && Object.Alive(asset))
            {
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
                GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
                if (go != null && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
                if (go != null && systemTypeInstance == typeof(GameObject)) return go;
                return null;
            }
            // Files on disk come back only as TextAsset here, so any other type asked for by a
            // path that was not registered gives null, unlike Unity, which also loads textures,
            // audio, prefabs and other assets from a Resources folder.
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
            if (loadedFiles.TryGetValue(path, out TextAsset cached)) return cached;
            string file = FindFile(path);
            if (file == null) return null;
            var text = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
            loadedFiles[path] = text;
            return text;
        }

        // <ResourcesFolder>/<path>.txt|.json|.bytes; names are matched ignoring case, as on the devices.
        static string FindFile(string path)
        {
            string dir = Engine.ResourcesFolder;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (dir == null || !Directory.Exists(dir)) return null;
                if (i < parts.Length - 1)
                {
                    dir = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                    continue;
                }
                foreach (string ext in textExtensions)
                {
                    string exact = Path.Combine(dir, parts[i] + ext);
                    if (File.Exists(exact)) return exact;
                    string match = Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileName(f), parts[i] + ext, StringComparison.OrdinalIgnoreCase));
                    if (match != null) return match;
                }
            }
            return null;
        }

        /// <summary>
        /// No asset is unloaded in this stub, unlike Unity, which frees the loaded assets that
        /// nothing references any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(null); }
    }

    // Values in memory, read lazily from Engine.PlayerPrefsFile and written back at the end of each
    // frame that changed them, and on Save().
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
        static Store store;
        static bool dirty;

        static Store Values
        {
            get
            {
                if (store != null) return store;
                store = new Store();
                try
                {
                    if (File.Exists(Engine.PlayerPrefsFile))
                        store = JsonSerializer.Deserialize<Store>(File.ReadAllText(Engine.PlayerPrefsFile), options) ?? new Store();
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + Engine.PlayerPrefsFile + ": " + e.Message); }
                return store;
            }
        }

        static void Changed() { dirty = true; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { Remove(key); Values.ints[key] = value; Changed(); }
        public static void SetFloat(string key, float value) { Remove(key); Values.floats[key] = value; Changed(); }
        public static void SetString(string key, string value) { Remove(key); Values.strings[key] = value ?? ""; Changed(); }

        public static bool HasKey(string key) { return Values.ints.ContainsKey(key) || Values.floats.ContainsKey(key) || Values.strings.ContainsKey(key); }
        public static void DeleteKey(string key) { Remove(key); Changed(); }
        public static void DeleteAll() { store = new Store(); Changed(); }
        public static void Save() { dirty = true; Flush(); }

        static void Remove(string key) { Values.ints.Remove(key); Values.floats.Remove(key); Values.strings.Remove(key); }

        internal static void Flush()
        {
            if (!dirty || store == null) return;
            dirty = false;
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(Engine.PlayerPrefsFile));
                Directory.CreateDirectory(dir);
                File.WriteAllText(Engine.PlayerPrefsFile, JsonSerializer.Serialize(store, options));
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not write " + Engine.PlayerPrefsFile + ": " + e.Message); }
        }

        // Called when the host points PlayerPrefs at another file: the next use reads that file.
        internal static void Unload()
        {
            Flush();
            store = null;
        }
    }
}
