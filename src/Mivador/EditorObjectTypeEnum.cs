namespace Mivador {
    /// <summary>
    /// Kinds of object sent with WM_MAP_EDITOR_SELECT_OBJ.
    /// </summary>
    public static class EditorObjectTypeEnum {
        public const string ROUTE = "ROUTE";
    }
}
