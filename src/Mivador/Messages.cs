namespace Mivador {
    /// <summary>
    /// MessageCenter ids of the localized UI. Each value is the literal its senders and listeners
    /// use elsewhere.
    /// </summary>
    public static class Messages {
        public const string WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS = "WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS";
    }
}
