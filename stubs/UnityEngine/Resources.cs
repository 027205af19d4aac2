// Stand-in for the Unity engine: Resources and TextAsset. Text assets and ScriptableObjects (JSON) come from
// data/Resources/; sprites, textures, audio clips, materials and animator controllers are blank objects where the file exists;
// prefabs are built by builders the player registers by path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_Bytes = new byte[0];

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> s_ImageExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif", ".exr", ".tif", ".tiff" };
        static readonly HashSet<string> s_AudioExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };

        static string Root => Application.dataPath + "/Resources";

        static string Normalize(string path) => (path ?? "").Replace('\\', '/').Trim('/');

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            return Find(path, systemTypeInstance);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            foreach (var o in LoadAll(path, typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            var names = new SortedSet<string>(StringComparer.Ordinal);
            string dir = path.Length == 0 ? Root : Root + "/" + path;
            if (Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    if (file.EndsWith(".meta")) continue;
                    string rel = Path.GetRelativePath(Root, file).Replace('\\', '/');
                    string ext = Path.GetExtension(rel);
                    names.Add(ext.Length > 0 ? rel.Substring(0, rel.Length - ext.Length) : rel);
                }
            else if (FileFor(path, systemTypeInstance) != null) names.Add(path);
            foreach (var key in s_PrefabBuilders.Keys)
                if (path.Length == 0 || key.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase) || key.Equals(path, StringComparison.OrdinalIgnoreCase))
                    names.Add(key);
            var result = new List<Object>();
            foreach (var name in names)
            {
                Object o = Find(name, systemTypeInstance);
                if (o != null && !result.Contains(o)) result.Add(o);
            }
            return result.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // The operation is finished at once and nothing is unloaded in this stub, unlike
            // Unity, which frees assets that nothing references over the frames that follow.
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        /// <summary>
        /// Here this only drops the asset from the cache, so the next Load for its path makes a new
        /// object; Unity frees the asset's memory and reloads it from disk on the next access.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var pair in new List<KeyValuePair<string, Object>>(s_Assets))
                if (pair.Value == (object)assetToUnload) s_Assets.Remove(pair.Key);
        }

        // ---- finding ----

        static Object Find(string path, Type type)
        {
            if (s_PrefabBuilders.ContainsKey(path) && (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type) || type.IsInterface))
            {
                GameObject prefab = Prefab(path);
                if (prefab == null || type.IsAssignableFrom(typeof(GameObject))) return prefab;
                return prefab.GetComponent(type);
            }
            string file = FileFor(path, type);
            if (file == null) return null;
            string key = path + "|" + type.FullName + "|" + Path.GetExtension(file);
            if (s_Assets.TryGetValue(key, out var cached) && cached != null) return cached;
            Object asset = Make(file, type);
            if (asset == null) return null;
            asset.m_Name = Path.GetFileName(path);
            s_Assets[key] = asset;
            return asset;
        }

        static GameObject Prefab(string path)
        {
            if (s_Prefabs.TryGetValue(path, out var prefab) && prefab != null) return prefab;
            prefab = EngineLoop.BuildAsset(s_PrefabBuilders[path]);
            s_Prefabs[path] = prefab;
            return prefab;
        }

        enum Kind { Text, Json, Image, Audio, Other }

        static Kind KindOf(string file)
        {
            string ext = Path.GetExtension(file);
            if (ext.Equals(".json", StringComparison.OrdinalIgnoreCase) || ext.Equals(".asset", StringComparison.OrdinalIgnoreCase)) return Kind.Json;
            if (s_ImageExtensions.Contains(ext)) return Kind.Image;
            if (s_AudioExtensions.Contains(ext)) return Kind.Audio;
            if (ext.Equals(".mat", StringComparison.OrdinalIgnoreCase) || ext.Equals(".controller", StringComparison.OrdinalIgnoreCase) || ext.Equals(".prefab", StringComparison.OrdinalIgnoreCase)) return Kind.Other;
            return Kind.Text;
        }

        // The file for a Resources path (Unity paths have no extension) that can give the type asked for.
        static string FileFor(string path, Type type)
        {
            string full = Root + "/" + path;
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (dir == null || !Directory.Exists(dir)) return null;
            var candidates = new List<string>();
            foreach (var file in Directory.GetFiles(dir))
            {
                string fileName = Path.GetFileName(file);
                if (fileName.EndsWith(".meta")) continue;
                if (fileName == name || Path.GetFileNameWithoutExtension(fileName) == name) candidates.Add(file);
            }
            candidates.Sort(StringComparer.Ordinal);
            foreach (var file in candidates)
                if (Fits(file, type)) return file;
            return null;
        }

        static bool Fits(string file, Type type)
        {
            Kind kind = KindOf(file);
            if (type == typeof(TextAsset)) return kind == Kind.Text || kind == Kind.Json;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return kind == Kind.Json && ScriptableType(file, type) != null;
            if (type == typeof(Object)) return kind != Kind.Other || EngineType(file) != null;
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return false;
            return typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && kind != Kind.Text && kind != Kind.Json;
        }

        // An engine type for an untyped Load of a non-text file (images as Texture2D, audio as AudioClip, .mat as Material, .controller as RuntimeAnimatorController).
        static Type EngineType(string file)
        {
            string name;
            switch (KindOf(file))
            {
                case Kind.Image: name = "UnityEngine.Texture2D"; break;
                case Kind.Audio: name = "UnityEngine.AudioClip"; break;
                default: name = Path.GetExtension(file).Equals(".mat", StringComparison.OrdinalIgnoreCase) ? "UnityEngine.Material"
                    : Path.GetExtension(file).Equals(".controller", StringComparison.OrdinalIgnoreCase) ? "UnityEngine.RuntimeAnimatorController" : null; break;
            }
            return name == null ? null : typeof(Object).Assembly.GetType(name);
        }

        // A ScriptableObject JSON file may name its class in "$type" (short or full name); else it is the type asked for.
        static Type ScriptableType(string file, Type asked)
        {
            string typeName = null;
            try { typeName = (string)JObject.Parse(File.ReadAllText(file))["$type"]; }
            catch (Exception) { return null; }
            if (typeName == null) return asked.IsAbstract ? null : asked;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in SafeTypes(assembly))
                    if ((t.FullName == typeName || t.Name == typeName) && asked.IsAssignableFrom(t) && !t.IsAbstract) return t;
            return null;
        }

        static Type[] SafeTypes(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { return Array.FindAll(e.Types, t => t != null); }
        }

        static Object Make(string file, Type type)
        {
            Kind kind = KindOf(file);
            if (type == typeof(TextAsset) || (type == typeof(Object) && (kind == Kind.Text || (kind == Kind.Json && ScriptableType(file, typeof(ScriptableObject)) == null))))
                return new TextAsset(File.ReadAllBytes(file));
            if (kind == Kind.Json)
            {
                Type soType = ScriptableType(file, type == typeof(Object) ? typeof(ScriptableObject) : type);
                var so = (ScriptableObject)Activator.CreateInstance(soType, true);
                JsonUtility.PopulateAsset(File.ReadAllText(file), so);
                FieldRules.FillDefaults(so);
                ScriptableObject.Created(so);
                return so;
            }
            Type made = type == typeof(Object) ? EngineType(file) : type;
            if (made == null) return null;
            return (Object)FieldRules.New(made);
        }

        // ---- EngineHost ----

        internal static void RegisterPrefab(string path, Func<GameObject> build)
        {
            path = Normalize(path);
            s_PrefabBuilders[path] = build;
            s_Prefabs.Remove(path);
        }
    }
}
