namespace Mivador {
    /// <summary>
    /// Escape keys the editor modes register at the root of MapEditEscapeController, used as the
    /// parent of the widgets' own escape actions.
    /// </summary>
    public static class EditorWidgetsEnum {
        public const string WAYPOINT = "WAYPOINT";
    }
}
