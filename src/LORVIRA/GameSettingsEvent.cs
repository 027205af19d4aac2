/*
 * Message-name constants for game settings: five per-option changes (music and effect volume,
 * resolution, fullscreen, language) plus save and discard. Because they are const, their values
 * are compiled into each referencing assembly.
 */
namespace LORVIRA
{
    public static class GameSettingsEvent
    {
        public const string ChangeBgmVolume = "WM_GAMESETTING_CHANGE_BACKGROUND_MUSIC_VOLUME";
        public const string ChangeSfxVolume = "WM_GAMESETTING_CHANGE_SOUND_EFFECT_VOLUME";
        public const string ChangeScreenRes = "WM_GAMESETTING_CHANGE_SCREEN_RESOLUTION";
        public const string ChangeFullScreen = "WM_GAMESETTING_CHANGE_FULLSCREEN_SETTINGS";
        public const string ChangeLanguage = "WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS";
        public const string SaveSettings = "WM_GAMESETTING_SAVE_SETTINGS";
        public const string DiscardSettings = "WM_GAMESETTING_DISCARD_SETTINGS";
    }
}
