namespace Mivador {
    /// <summary>
    /// MessageCenter ids used by the platform controls. Each value is the literal its senders and
    /// listeners use elsewhere.
    /// </summary>
    public static class MessageDefine {
        public const string WM_SYS_FOCUS_TROOP = "WM_SYS_FOCUS_TROOP";
        public const string WM_TUTORIAL_COMPLETE = "WM_TUTORIAL_COMPLETE";
        public const string WM_TUTORIAL_START_RECEIVE_MESSAGE = "WM_TUTORIAL_START_RECEIVE_MESSAGE";
    }
}
