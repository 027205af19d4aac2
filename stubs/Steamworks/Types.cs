// Stand-in for Steamworks.NET: handles, enums and callback structs the game names.
namespace Steamworks
{
    public struct CSteamID
    {
        public ulong m_SteamID;

        public override string ToString()
        {
            return m_SteamID.ToString();
        }
    }

    public struct HAuthTicket
    {
    }

    public struct SteamAPICall_t
    {
    }

    public enum EResult
    {
        /// <summary>
        /// Only OK is named here; Steamworks.NET's EResult also lists the failure codes that a call
        /// or an async write can complete with.
        /// </summary>
        k_EResultOK = 1,
    }

    [System.Flags]
    public enum EFriendFlags
    {
        k_EFriendFlagBlocked = 0x04,
        k_EFriendFlagAll = 0xFFFF,
    }

    public enum EPersonaState
    {
        k_EPersonaStateOffline = 0,
        k_EPersonaStateOnline = 1,
        k_EPersonaStateInvisible = 7,
    }

    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }

    public struct NewUrlLaunchParameters_t
    {
    }

    public struct GameRichPresenceJoinRequested_t
    {
        public string m_rgchConnect;
    }

    public struct RemoteStorageFileWriteAsyncComplete_t
    {
        public EResult m_eResult;
    }
}
