/*
 * The Steam implementation of ISocialNetworking. It lists friends that are not blocked, sends game
 * invites as a pipe-separated connect string, and sets Photon to Steam custom authentication with
 * a hex-encoded session ticket. Incoming invites arrive either as a launch command line or as a
 * rich-presence join request. TryParseCommandLine checks that string against the game version, the
 * server list and a five-minute age limit, and stores the result as the network manager's
 * InviteInfo. A join request with a valid invite shows the notifier, then either disconnects
 * Photon or loads the menu scene.
 */
namespace Mivador
{
    using Photon.Pun;
    using Photon.Realtime;
    using Steamworks;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;

    public class SocialNetworkingFeature_Steam : MonoBehaviour, ISocialNetworking
    {
        protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
        protected Callback<NewUrlLaunchParameters_t> m_NewUrlLaunchParameters;
        protected Callback<GameRichPresenceJoinRequested_t> m_GameRichPresenceJoinRequested;

        List<SocialNetworkingUserInfo> ISocialNetworking.GetFriends()
        {
            var steamFriends = new List<SocialNetworkingUserInfo>();
            if (SteamManager.Initialized)
            {
                // Covers all friend relationships with the blocked bit cleared. The same flags go
                // to GetFriendByIndex, so each index matches the count.
                var friendFlags = EFriendFlags.k_EFriendFlagAll & ~EFriendFlags.k_EFriendFlagBlocked;
                var count = SteamFriends.GetFriendCount(friendFlags);
                for (Int32 j = 0; j < count; ++j)
                {
                    // A failure on one friend skips only that entry.
                    try
                    {
                        var userID = SteamFriends.GetFriendByIndex(j, friendFlags);
                        // Any persona state other than online, offline or invisible, such as away
                        // or busy, is reported as Busying.
                        var userInfo = new SocialNetworkingUserInfo()
                        {
                            UserID = userID,
                            UserName = SteamFriends.GetFriendPersonaName(userID),
                            State = SteamFriends.GetFriendPersonaState(userID) switch
                            {
                                EPersonaState.k_EPersonaStateOnline => SocialNetworkingUserInfo.StateEnum.Online,
                                EPersonaState.k_EPersonaStateOffline => SocialNetworkingUserInfo.StateEnum.Offline,
                                EPersonaState.k_EPersonaStateInvisible => SocialNetworkingUserInfo.StateEnum.Offline,
                                _ => SocialNetworkingUserInfo.StateEnum.Busying,
                            },
                        };
                        steamFriends.Add(userInfo);
                    }
                    catch { }
                }
            }
            return steamFriends;
        }

        void ISocialNetworking.InviteFriendToJoinGame(SocialNetworkingUserInfo friend, string gameVersion, string serverIndex, string roomID)
        {
            // Builds a connect string of the form Join|version|serverIndex|roomID|ticks, which
            // TryParseCommandLine splits on the receiving side. The UTC ticks let the receiver
            // reject invites five or more minutes old.
            var ticks = System.DateTime.UtcNow.Ticks;
            var connect = $"Join|{gameVersion}|{serverIndex}|{roomID}|{ticks.ToString()}";
            SteamFriends.InviteUserToGame((CSteamID)friend.UserID, connect);
        }

        void ISocialNetworking.UpdateAuthentication()
        {
            // Replaces any previous AuthValues. The Steam ID becomes the Photon user ID, and the
            // ticket is sent as the ticket auth parameter.
            var client = PhotonNetwork.NetworkingClient;
            client.AuthValues = new AuthenticationValues();
            client.AuthValues.UserId = SteamUser.GetSteamID().ToString();
            client.AuthValues.AuthType = CustomAuthenticationType.Steam;
            var sessionTicket = GetSteamAuthTicket(out var ticket);
            client.AuthValues.AddAuthParameter("ticket", sessionTicket);
        }

        /// <summary>
        /// Returns the session ticket previously obtained from Steam API, still valid for comparison with other data.
        /// </summary>
        /// <returns>Hexadecimal String representation of session ticket obtained from Steam API</returns>
        private string GetSteamAuthTicket(out HAuthTicket hAuthTicket)
        {
            // Fills a 1024-byte buffer and trims it to the size Steam reports. Each byte is then
            // written as two lowercase hex digits; for example, bytes 0x0A and 0xFF become "0aff".
            // A reported size of 0 gives an empty string.
            byte[] ticket = new byte[1024];
            uint ticketSize;
            hAuthTicket = SteamUser.GetAuthSessionTicket(ticket, ticket.Length, out ticketSize);
            Array.Resize(ref ticket, (int)ticketSize);

            StringBuilder sessionTicket = new StringBuilder();
            for (int i = 0; i < ticketSize; ++i)
            {
                sessionTicket.AppendFormat("{0:x2}", ticket[i]);
            }
            return sessionTicket.ToString();
        }

        public string UserID
        {
            get { return SteamUser.GetSteamID().ToString(); }
        }

        public string UserName
        {
            get { return SteamFriends.GetPersonaName(); }
        }

        // Start is called before the first frame update
        void Start()
        {
            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
            m_NewUrlLaunchParameters = Callback<NewUrlLaunchParameters_t>.Create(OnNewUrlLaunchParameters);
            m_GameRichPresenceJoinRequested = Callback<GameRichPresenceJoinRequested_t>.Create(OnGameRichPresenceJoinRequested);

            // Checks once at start-up whether the process was launched with a join command line.
            TryParseCommandLine();
        }

        private void TryParseCommandLine(string cmdLine = "")
        {
            try
            {
                // With no argument, Steam's launch command line is read, up to 512 characters. If
                // that is empty, the method returns before InviteInfo is touched.
                if (string.IsNullOrEmpty(cmdLine))
                {
                    if (SteamApps.GetLaunchCommandLine(out var commandLine, 512) <= 0)
                        return;

                    cmdLine = commandLine;
                }

                // From here on, any early return or caught exception leaves InviteInfo null, so
                // only a fully valid string produces an invite. LoadServerInfo must run first
                // because GameVersion and ServerList are read from ServerInfo.
                Singleton<SWSNetworkManager>.shared.InviteInfo = null;
                Singleton<SWSNetworkManager>.shared.LoadServerInfo();
                var gameVersion = Singleton<SWSNetworkManager>.shared.ServerInfo.GameVersion;

                if (string.IsNullOrEmpty(cmdLine))
                    return;

                var delimiter = '|';
                if (!cmdLine.Contains(delimiter))
                    return;

                var param = cmdLine.Split(delimiter);
                if (param.Length < 4)
                    return;

                if (param[0] != "Join")
                    return;

                // The ticks field is optional; at least four fields are required. When ticks are
                // present, an unparsable value or an age of five minutes or more rejects the
                // invite. For example, an invite sent four minutes ago passes, and one sent six
                // minutes ago returns.
                if (param.Length >= 5)
                {
                    try
                    {
                        var invitationTime = new System.DateTime(long.Parse(param[4]));
                        if ((DateTime.UtcNow - invitationTime).TotalMinutes >= 5.0)
                            return;
                    }
                    catch { return; }
                }

                // The inviter's game version must match the local one exactly.
                if (param[1] != gameVersion)
                    return;

                // A non-numeric index throws, and the outer catch then leaves InviteInfo null.
                var serverIndex = int.Parse(param[2]);

                // Example: with 3 servers, only indices 0 to 2 are accepted.
                if (serverIndex < 0 || serverIndex >= Singleton<SWSNetworkManager>.shared.ServerInfo.ServerList.Count)
                    return;

                var roomName = param[3];
                if (string.IsNullOrEmpty(roomName))
                    return;

                Singleton<SWSNetworkManager>.shared.InviteInfo = new SWSNetworkManager.InviteToJoinGameInfo()
                {
                    RoomID = roomName,
                    ServerIndex = serverIndex,
                };
            }
            catch { }
        }

        /// <summary>
        /// m_bActive is nonzero while the overlay is shown; both the open and the close are logged
        /// at error level.
        /// </summary>
        private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
        {
            if (pCallback.m_bActive != 0)
            {
                Debug.LogError("Steam Overlay has been activated");
            }
            else
            {
                Debug.LogError("Steam Overlay has been closed");
            }
        }

        /// <summary>
        /// Re-reads Steam's launch command line; the callback's own data is not used.
        /// </summary>
        private void OnNewUrlLaunchParameters(NewUrlLaunchParameters_t pCallback)
        {
            TryParseCommandLine();
        }

        /// <summary>
        /// A join request carries its connect string directly, so that string is parsed instead of
        /// the launch command line.
        /// </summary>
        private void OnGameRichPresenceJoinRequested(GameRichPresenceJoinRequested_t pCallback)
        {
            TryParseCommandLine(pCallback.m_rgchConnect);
            if (Singleton<SWSNetworkManager>.shared.InviteInfo == null)
                return;

            UI_SocialNetworking_Notifier.Show(true);
            // When Photon is connected, this branch only calls Disconnect. The scene is loaded
            // here only when not connected.
            if (PhotonNetwork.IsConnected)
            {
                PhotonNetwork.Disconnect();
            }
            else
            {
                SceneManager.LoadScene("Main_Menu_GC2021");
            }
        }
    }
}
