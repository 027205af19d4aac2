namespace Mivador {
    /// <summary>
    /// Escape keys of the waypoint editor's own actions in MapEditEscapeController.
    /// </summary>
    public static class ActionPriorityEnum {
        public const string WAYPOINT_MODECHANGE = "WAYPOINT_MODECHANGE";
        public const string WAYPOINT_MIX_EDIT = "WAYPOINT_MIX_EDIT";
        public const string WAYPOINT_SELECT_ROUTE = "WAYPOINT_SELECT_ROUTE";
        public const string WAYPOINT_SELECT_WAYPOINT = "WAYPOINT_SELECT_WAYPOINT";
    }
}
