namespace Mivador {
    /// <summary>
    /// Editing modes sent with WM_MAP_EDITOR_MODE_CHANGE, as TestMapEditCursor names them.
    /// </summary>
    public static class EditorTabClass {
        public const string MixSelect = "MixSelect";
    }
}
