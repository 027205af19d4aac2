/*
 * String keys whose values equal their constant names, shared so that every reader and writer of a
 * property uses one spelling.
 */
namespace Mivador {
    public static class NetworkPropertiesDefinitionV2 {
        public const string ClosedSlotMask = "ClosedSlotMask";
        public const string Creator = "Creator";
        public const string RoomID = "RoomID";
        public const string SceneID = "SceneID";
        public const string PswMD5 = "PswMD5";
        public const string GameVersion = "GameVersion";
        public const string Ping = "Ping";

        /// <summary>
        /// Observer settings: whether observers are allowed, plus maximum and current counts.
        /// </summary>
        public const string AllowObserver = "AllowObserver";
        public const string MaxOBCount = "MaxOBCount";
        public const string CurOBCount = "CurOBCount";

        /// <summary>
        /// Maximum and current playing counts.
        /// </summary>
        public const string MaxPlayingCount = "MaxPlayingCount";
        public const string CurPlayingCount = "CurPlayingCount";
    }
}
