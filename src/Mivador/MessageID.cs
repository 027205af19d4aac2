namespace Mivador {
    /// <summary>
    /// MessageCenter ids of the network lobby. Each value is the literal NetworkLobby sends.
    /// </summary>
    public static class MessageID {
        public const string WM_NETWORK_OnRoomListUpdate = "WM_NETWORK_OnRoomListUpdate";
    }
}
