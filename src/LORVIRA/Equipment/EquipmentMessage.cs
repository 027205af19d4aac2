/*
 * String identifiers for equipment UI messages, grouped by concern: hero, spawn and inventory
 * redirects; panel switching; slot selection, equipping, removal, preview, save and load;
 * inventory save, add, remove, refresh and selection; attribute and skill display; and model,
 * appearance and portrait refresh. Each value is "WM_UI_EQUIPMENT_" followed by the constant's own
 * name, except SPAWN_CONFIG_REDIRECT, whose value ends in SPAWN_DATA_REDIRECT.
 */
namespace LORVIRA.Equipment
{
    public class EquipmentMessage
    {
        /// <summary>
        /// Because these are const, their values are copied into every assembly that references
        /// them, so changing one requires rebuilding those assemblies.
        /// </summary>
        public const string HERO_REDIRECT = "WM_UI_EQUIPMENT_HERO_REDIRECT";
        /// <summary>
        /// Senders and listeners must use this constant and not a string built from its name,
        /// because the two differ.
        /// </summary>
        public const string SPAWN_CONFIG_REDIRECT = "WM_UI_EQUIPMENT_SPAWN_DATA_REDIRECT";

        public const string SWITCH_PANEL = "WM_UI_EQUIPMENT_SWITCH_PANEL";

        public const string SLOT_SELECT = "WM_UI_EQUIPMENT_SLOT_SELECT";
        public const string SLOT_DESELECT = "WM_UI_EQUIPMENT_SLOT_DESELECT";

        public const string SLOT_TAKE_ON = "WM_UI_EQUIPMENT_SLOT_TAKE_ON";
        public const string SLOT_TAKE_OFF = "WM_UI_EQUIPMENT_SLOT_TAKE_OFF";

        public const string SLOT_PREVIEW = "WM_UI_EQUIPMENT_SLOT_PREVIEW";

        public const string SLOT_SAVE = "WM_UI_EQUIPMENT_SLOT_SAVE";
        public const string SLOT_LOAD = "WM_UI_EQUIPMENT_SLOT_LOAD";

        public const string INVENTORY_REDIRECT = "WM_UI_EQUIPMENT_INVENTORY_REDIRECT";

        public const string INVENTORY_SAVE = "WM_UI_EQUIPMENT_INVENTORY_SAVE";
        public const string INVENTORY_ADD = "WM_UI_EQUIPMENT_INVENTORY_ADD";
        public const string INVENTORY_REMOVE = "WM_UI_EQUIPMENT_INVENTORY_REMOVE";

        public const string ITEMID_ADD_TO_INVENTORY = "WM_UI_EQUIPMENT_ITEMID_ADD_TO_INVENTORY";
        public const string ITEMID_REMOVE_FROM_INVENTORY = "WM_UI_EQUIPMENT_ITEMID_REMOVE_FROM_INVENTORY";


        public const string INVENTORY_UI_SWITCH = "WM_UI_EQUIPMENT_INVENTORY_UI_SWITCH";

        public const string INVENTORY_ALL_ITEM_REFRESH = "WM_UI_EQUIPMENT_INVENTORY_ALL_ITEM_REFRESH";
        public const string INVENTORY_ITEM_REFRESH = "WM_UI_EQUIPMENT_INVENTORY_ITEM_REFRESH";

        public const string INVENTORY_ITEM_SELECT = "WM_UI_EQUIPMENT_INVENTORY_ITEM_SELECT";
        public const string INVENTORY_ITEM_DESELECT = "WM_UI_EQUIPMENT_INVENTORY_ITEM_DESELECT";

        public const string ATTRIBUTE_ORIGINAL = "WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL";
        public const string ATTRIBUTE_COMPARE = "WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE";

        public const string SKILL_ORIGINAL = "WM_UI_EQUIPMENT_SKILL_ORIGINAL";

        public const string VISUALIZE_MODEL_REFRESH = "WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH";
        public const string VISUALIZE_APPEARANCE_REFRESH = "WM_UI_EQUIPMENT_VISUALIZE_APPEARANCE_REFRESH";
        public const string VISUALIZE_PORTRAIT_REFRESH = "WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH";
    }
}
