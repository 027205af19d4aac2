// Stand-in for Steamworks.NET: the Steam client API. No Steam client runs here, so Init fails and every call that needs the client throws as it does when Steam is not initialized.
using System;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init()
        {
            // Fixed false without looking for a client, whereas Steamworks.NET's Init returns true
            // once it reaches a running Steam client.
            return false;
        }

        internal static Exception NotInitialized()
        {
            return new InvalidOperationException("Steamworks is not initialized.");
        }
    }

    public static class SteamFriends
    {
        public static int GetFriendCount(EFriendFlags iFriendFlags) => throw SteamAPI.NotInitialized();
        public static CSteamID GetFriendByIndex(int iFriend, EFriendFlags iFriendFlags) => throw SteamAPI.NotInitialized();
        public static string GetFriendPersonaName(CSteamID steamIDFriend) => throw SteamAPI.NotInitialized();
        public static EPersonaState GetFriendPersonaState(CSteamID steamIDFriend) => throw SteamAPI.NotInitialized();
        public static bool InviteUserToGame(CSteamID steamIDFriend, string pchConnectString) => throw SteamAPI.NotInitialized();
        public static string GetPersonaName() => throw SteamAPI.NotInitialized();
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID() => throw SteamAPI.NotInitialized();
        public static HAuthTicket GetAuthSessionTicket(byte[] pTicket, int cbMaxTicket, out uint pcbTicket) => throw SteamAPI.NotInitialized();
    }

    public static class SteamApps
    {
        public static int GetLaunchCommandLine(out string pszCommandLine, int cubCommandLine) => throw SteamAPI.NotInitialized();
    }

    public static class SteamRemoteStorage
    {
        public static bool FileExists(string pchFile) => throw SteamAPI.NotInitialized();
        public static int GetFileSize(string pchFile) => throw SteamAPI.NotInitialized();
        public static int FileRead(string pchFile, byte[] pvData, int cubDataToRead) => throw SteamAPI.NotInitialized();
        public static SteamAPICall_t FileWriteAsync(string pchFile, byte[] pvData, uint cubData) => throw SteamAPI.NotInitialized();
        public static bool FileDelete(string pchFile) => throw SteamAPI.NotInitialized();
    }
}
