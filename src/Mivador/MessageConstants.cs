/*
 * Collects the string ids that map-editor code posts and listens for through MessageCenter, so
 * senders and listeners refer to one shared constant instead of retyping the literal.
 */
namespace Mivador {
    /// <summary>
    /// MessageCenter ids of the map editor. Each value is the literal the editor's other senders
    /// and listeners use.
    /// </summary>
    public static class MessageConstants {
        /// <summary>
        /// Each string equals its constant's name. Because these are const, callers compile the
        /// literal into their own code, so a changed value reaches another assembly only once that
        /// assembly is rebuilt.
        /// </summary>
        public const string WM_MAP_EDITOR_MODE_CHANGE = "WM_MAP_EDITOR_MODE_CHANGE";
        public const string WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE = "WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE";
        public const string WM_MAP_EDITOR_CURSOR_UPDATE = "WM_MAP_EDITOR_CURSOR_UPDATE";
        public const string WM_MAP_EDITOR_CANCEL_SELECT = "WM_MAP_EDITOR_CANCEL_SELECT";
        public const string WM_MAP_EDITOR_SELECT_POS = "WM_MAP_EDITOR_SELECT_POS";
        public const string WM_MAP_EDITOR_UPDATE_CURSOR_MODE = "WM_MAP_EDITOR_UPDATE_CURSOR_MODE";
        public const string WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS = "WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS";
        public const string WM_MAP_EDITOR_SELECT_ROUTE = "WM_MAP_EDITOR_SELECT_ROUTE";
        public const string WM_MAP_EDITOR_SELECT_OBJ = "WM_MAP_EDITOR_SELECT_OBJ";
        public const string WM_MAP_EDITOR_UPDATE_OCCUPIED = "WM_MAP_EDITOR_UPDATE_OCCUPIED";
        public const string WM_MAP_EDITOR_RELOAD = "WM_MAP_EDITOR_RELOAD";
    }
}
