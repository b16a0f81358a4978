// Stand-in for UnityEngine.Resources, ScriptableObject and TextAsset: prefabs built in code by the player,
// data assets read from Resources/<path>.json, text assets from .txt/.csv, blank placeholders for art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
            return so;
        }
    }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; }
        public string text { get { return content; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(content); } }
        public override string ToString() { return content; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            path = path.Replace('\\', '/');
            var prefab = Host.PrefabLookup?.Invoke(path);
            if (prefab != null)
            {
                if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
                if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            }
            string key = path + "|" + type.FullName;
            if (cache.TryGetValue(key, out var hit) && hit) return hit;
            Object asset = LoadFile(path, type);
            if (asset != null) { asset.name = Path.GetFileName(path); cache[key] = asset; }
            return asset;
        }

        static Object LoadFile(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            if (File.Exists(file + ".json") && (type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)))
            {
                string json = File.ReadAllText(file + ".json");
                var script = JObject.Parse(json)["m_Script"];
                Type t = script != null ? FindType((string)script) : type;
                if (t == null || !type.IsAssignableFrom(t)) return null;
                var so = ScriptableObject.CreateInstance(t);
                JsonUtility.FromJsonOverwrite(json, so);
                return so;
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (var ext in new[] { ".txt", ".csv", ".bytes", ".json" })
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext));
            if (type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset) && typeof(Object).IsAssignableFrom(type)
                && !typeof(Component).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                return (Object)Activator.CreateInstance(type, true);
            return null;
        }

        internal static Type FindType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(name, false);
                if (t != null) return t;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path.Replace('\\', '/'));
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct()
                .Select(n => Load<T>(path.TrimEnd('/', '\\') + "/" + n)).Where(a => a != null).ToArray();
        }

        /// <summary>
        /// Does nothing and returns void, whereas Unity unloads assets no longer referenced and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }
}
