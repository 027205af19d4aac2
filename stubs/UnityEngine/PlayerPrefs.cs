// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static JObject s_Values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static JObject Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
                return s_Values;
            }
        }

        /// <summary>
        /// Unity also has SetInt and SetFloat, but this stub stores only strings, so GetInt and
        /// GetFloat give the default unless the loaded file already held a number.
        /// </summary>
        public static void SetString(string key, string value) => Values[key] = new JValue(value ?? "");

        public static int GetInt(string key, int defaultValue) =>
            Values[key] is JValue v && v.Type == JTokenType.Integer ? (int)v : defaultValue;

        public static float GetFloat(string key, float defaultValue) =>
            Values[key] is JValue v && v.Type == JTokenType.Float ? (float)v : defaultValue;

        public static string GetString(string key, string defaultValue) =>
            Values[key] is JValue v && v.Type == JTokenType.String ? (string)v : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);

        public static void Save()
        {
            if (s_Values == null) return;
            File.WriteAllText(FilePath, s_Values.ToString(Formatting.Indented));
        }
    }
}
