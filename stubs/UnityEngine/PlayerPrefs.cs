// Stand-in for Unity's UnityEngine.PlayerPrefs: a key/value store kept as JSON in Host.DataDir/playerprefs.json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath => Path.Combine(Host.DataDir, "playerprefs.json");

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        // Unlike Unity's platform store, types are recovered from the JSON tokens:
                        // whole numbers load as int, decimals as float, and anything else as
                        // string.
                        foreach (KeyValuePair<string, JToken> p in JObject.Parse(File.ReadAllText(FilePath)))
                        {
                            if (p.Value.Type == JTokenType.Integer) prefs[p.Key] = (int)p.Value;
                            else if (p.Value.Type == JTokenType.Float) prefs[p.Key] = (float)p.Value;
                            else prefs[p.Key] = (string)p.Value;
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value;

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) => Prefs.Remove(key);
        public static void DeleteAll() => Prefs.Clear();

        /// <summary>Writes the keys to the file; the host also calls it at quit.</summary>
        public static void Save()
        {
            if (prefs == null) return;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(prefs, Formatting.Indented));
        }

        /// <summary>Forgets the in-memory keys; the next use reads the file again (tests switch data dirs).</summary>
        public static void Reload() => prefs = null;
    }
}
