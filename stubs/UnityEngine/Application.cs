// Stand-in for the Unity engine: Application (the data folder found from GAME_DATA_PATH or by walking up to data/,
// persistentDataPath from GAME_PERSISTENT_DATA_PATH, platform and language of this machine, Quit).
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// Application computes dataPath and persistentDataPath once, then caches them, both with
    /// forward slashes and no trailing slash. The persistent folder is created on first read.
    /// Platform and language come from the running machine, and Quit only raises
    /// EngineHost.QuitRequested.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        LinuxPlayer = 13,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        French = 14,
        German = 15,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
    }

    public static class Application
    {
        static string s_DataPath;
        static string s_PersistentDataPath;

        public static string dataPath => s_DataPath ?? (s_DataPath = FindDataPath());
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";

        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath != null) return s_PersistentDataPath;
                string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "game");
                path = Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/');
                Directory.CreateDirectory(path);
                return s_PersistentDataPath = path;
            }
        }

        // GAME_DATA_PATH, else the first data/ folder found walking up from the working directory, then from the program's folder.
        static string FindDataPath()
        {
            string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
            if (string.IsNullOrEmpty(path))
            {
                foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                {
                    for (var dir = new DirectoryInfo(start); dir != null && path == null; dir = dir.Parent)
                        if (Directory.Exists(Path.Combine(dir.FullName, "data"))) path = Path.Combine(dir.FullName, "data");
                    if (path != null) break;
                }
                if (path == null) path = Path.Combine(Directory.GetCurrentDirectory(), "data");
            }
            return Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/');
        }

        public static RuntimePlatform platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isFocused => true;
        public static int targetFrameRate { get; set; } = -1;

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "zh": return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    // Any language not listed above, Dutch for one, gives English here, whereas
                    // Unity has values for many more languages and for Unknown.
                    default: return SystemLanguage.English;
                }
            }
        }

        // The player sees EngineHost.QuitRequested and ends (calling EngineHost.Quit).
        public static void Quit() { EngineHost.QuitRequested = true; }
    }
}
