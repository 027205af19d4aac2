namespace Mivador {
    /// <summary>
    /// Tab keys of UI_ConfigTabToggle, shown and hidden through
    /// WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE.
    /// </summary>
    public static class EditorVisualizerClass {
        public const string TOOLBAR_WAYPOINT = "TOOLBAR_WAYPOINT";
        public const string DETAIL_INFO = "DETAIL_INFO";
    }
}
