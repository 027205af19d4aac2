// Stand-in for the Unity engine: UnityEngine.SceneManagement; scenes are made by builders the player registers by name.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    internal sealed class SceneData
    {
        public int Handle;
        public string Name;
        public int BuildIndex = -1;
        public bool IsLoaded;
        public bool IsPreload;
    }

    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData m_Data;

        internal Scene(SceneData data) { m_Data = data; }

        public int handle => m_Data?.Handle ?? 0;
        public string name => m_Data?.Name;
        public bool isLoaded => m_Data != null && m_Data.IsLoaded;

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (m_Data != null) rootGameObjects.AddRange(EngineLoop.Roots(m_Data));
        }

        public static bool operator ==(Scene lhs, Scene rhs) => lhs.m_Data == rhs.m_Data;
        public static bool operator !=(Scene lhs, Scene rhs) => lhs.m_Data != rhs.m_Data;
        public bool Equals(Scene other) => m_Data == other.m_Data;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        sealed class Pending
        {
            public int Index;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
            public bool Loaded;
        }

        static readonly List<KeyValuePair<string, Action>> s_Builders = new List<KeyValuePair<string, Action>>();
        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<Pending> s_Pending = new List<Pending>();
        static SceneData s_Active;
        static SceneData s_Building;
        static SceneData s_DontDestroyOnLoad;
        static int s_NextHandle;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() => new Scene(s_Active);

        static SceneData Find(Predicate<SceneData> match)
        {
            foreach (var s in s_Loaded) if (match(s)) return s;
            return null;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Queue(IndexOf(sceneName), mode, null);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(IndexOf(sceneName), mode, new AsyncOperation());

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            SceneData data = Find(s => new Scene(s) == scene);
            if (go == null || data == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogError("Gameobject is not a root in a scene");
                return;
            }
            go.m_Scene = data;
        }

        // ---- used by the engine stand-in and EngineHost ----

        internal static SceneData DontDestroyOnLoadScene =>
            s_DontDestroyOnLoad ?? (s_DontDestroyOnLoad = new SceneData { Handle = ++s_NextHandle, Name = "DontDestroyOnLoad", IsLoaded = true });

        internal static SceneData SceneForNewObjects()
        {
            if (s_Building != null) return s_Building;
            if (s_Active == null)
            {
                // Objects made before any scene is loaded go to this nameless placeholder scene,
                // whose roots join the first scene loaded in Single mode; in Unity a scene from
                // the build settings is always loaded at startup.
                s_Active = new SceneData { Handle = ++s_NextHandle, Name = "", IsLoaded = true, IsPreload = true };
                s_Loaded.Add(s_Active);
            }
            return s_Active;
        }

        internal static void Register(string name, Action build)
        {
            for (int i = 0; i < s_Builders.Count; i++)
                if (s_Builders[i].Key == name) { s_Builders[i] = new KeyValuePair<string, Action>(name, build); return; }
            s_Builders.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static List<GameObject> AllRoots()
        {
            var roots = new List<GameObject>();
            foreach (var s in s_Loaded) roots.AddRange(EngineLoop.Roots(s));
            if (s_DontDestroyOnLoad != null) roots.AddRange(EngineLoop.Roots(s_DontDestroyOnLoad));
            return roots;
        }

        static int IndexOf(string sceneName)
        {
            string name = sceneName ?? "";
            int slash = name.LastIndexOf('/');
            if (slash >= 0) name = name.Substring(slash + 1);
            if (name.EndsWith(".unity")) name = name.Substring(0, name.Length - 6);
            for (int i = 0; i < s_Builders.Count; i++)
                if (string.Equals(s_Builders[i].Key, name, StringComparison.OrdinalIgnoreCase)) return i;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return -1;
        }

        static AsyncOperation Queue(int index, LoadSceneMode mode, AsyncOperation op)
        {
            if (index < 0) return null;
            s_Pending.Add(new Pending { Index = index, Mode = mode, Operation = op });
            return op;
        }

        // Loads the scenes asked for since the last frame (Unity loads them at the start of the next frame);
        // one loaded in the background takes a frame to load before it is activated.
        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                Pending p = s_Pending[0];
                if (p.Operation != null && !p.Loaded)
                {
                    p.Loaded = true;
                    p.Operation.m_Progress = 0.9f;
                    return;
                }
                s_Pending.RemoveAt(0);
                LoadNow(p.Index, p.Mode);
                p.Operation?.Complete();
            }
        }

        static void Unload(SceneData data)
        {
            EngineLoop.DestroyScene(data);
            data.IsLoaded = false;
            s_Loaded.Remove(data);
            sceneUnloaded?.Invoke(new Scene(data));
        }

        static void LoadNow(int index, LoadSceneMode mode)
        {
            var entry = s_Builders[index];
            var data = new SceneData { Handle = ++s_NextHandle, Name = entry.Key, BuildIndex = index };
            SceneData old = s_Active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (var scene in s_Loaded.ToArray())
                {
                    foreach (var root in EngineLoop.Roots(scene))
                        if (scene.IsPreload) root.m_Scene = data;
                        else if ((root.hideFlags & HideFlags.DontSave) == HideFlags.DontSave) root.m_Scene = DontDestroyOnLoadScene;
                    if (scene.IsPreload) s_Loaded.Remove(scene);
                    else Unload(scene);
                }
                s_Active = data;
                Time.s_LevelLoadTime = Time.s_Time;
            }
            s_Loaded.Add(data);
            SceneData outer = s_Building;
            s_Building = data;
            try { EngineLoop.Deferred(entry.Value); }
            finally { s_Building = outer; }
            data.IsLoaded = true;
            if (mode == LoadSceneMode.Single && old != data) activeSceneChanged?.Invoke(new Scene(old), new Scene(data));
            sceneLoaded?.Invoke(new Scene(data), mode);
        }
    }
}
