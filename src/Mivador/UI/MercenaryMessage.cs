/*
 * Defines constant string keys for UI messages: mercenary level loading and generation, troop
 * spawner switching, the mercenary panels, a blur effect and the tavern hero draft. Each value is
 * the constant's name with a WM_UI_ prefix, and some also carry MERCENARY_. Any code that matches
 * on these strings must change together with a changed value.
 */
namespace Mivador.UI
{
    public class MercenaryMessage
    {
        public const string MERCENARY_LEVEL_LOAD = "WM_UI_MERCENARY_LEVEL_LOAD";
        public const string MERCENARY_LEVEL_GENERATE = "WM_UI_MERCENARY_LEVEL_GENERATE";

        public const string SWITCH_TROOP_SPAWNER = "WM_UI_SWITCH_TROOP_SPAWNER";
        public const string REQUEST_TROOP_SPAWNER = "WM_UI_REQUEST_TROOP_SPAWNER";
        public const string SWITCH_MERCENARY_UI = "WM_UI_SWITCH_MERCENARY_UI";
        public const string MERCENARY_PANEL_CLOSE_ALL = "WM_UI_MERCENARY_PANEL_CLOSE_ALL";
        public const string SWITCH_BLUR_EFFECT = "WM_UI_SWITCH_BLUR_EFFECT";

        // Mercenary Panel | Tavern Draft
        public const string TAVERN_HERO_SELECT = "WM_UI_MERCENARY_TAVERN_HERO_SELECT";
        public const string TAVERN_HERO_DESELECT = "WM_UI_MERCENARY_TAVERN_HERO_DESELECT";
        public const string REFRESH_TAVERN_LIST = "WM_UI_REFRESH_TAVERN_LIST";

        public const string HERO_SELECTION_CHANGE_FROM_TAVERN = "WM_UI_HERO_SELECTION_CHANGE_FROM_TAVERN";

        public const string HERO_BACK_TO_TAVERN = "WM_UI_HERO_BACK_TO_TAVERN";
    }
}
