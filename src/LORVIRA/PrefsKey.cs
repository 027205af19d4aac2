/*
 * Constant key strings for saved preferences: settings and interaction modes, map, level progress
 * and tutorial data, and a Photon server index.
 */
namespace LORVIRA
{
    public static class PrefsKey
    {
        public const string GameSettings = "GameSettings";
        public const string BulletTimeMode = "BulletTimeMode";
        public const string UserInteractMode = "UserInteractionMode";

        public const string MapData = "TEST_MAP_EDITOR_SAVE_DATA";
        public const string LevelProgress = "LEVEL_COMPLETE_SAVE_DATA";
        public const string TutorialStatus = "UI_TUTORIAL_STATUS";

        public const string PhotonServerIndex = "PhotonServerIndex";
    }
}
