/*
 * Drives the Photon lobby screen. It chooses the server entry (a pending invite's server first,
 * otherwise the saved one), fills the server dropdown, connects and joins the lobby. It also keeps
 * a cache of joinable rooms keyed by room name and broadcasts it through MessageCenter. After an
 * unexpected disconnect it reconnects either at once or after a visible countdown, as
 * RetryWhenDisconnected and m_curRetryAfterSeconds decide. Static helpers check room passwords by
 * MD5 hash and decide whether a room can be joined.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using LitJson;

namespace Mivador
{
    public class NetworkLobby : MonoBehaviourPunCallbacks
    {
        public Network_InviteToRoom Invite;

        public string InviteRoomIDDebug;
        public int InviteServerIndexDebug = -1;


        /// <summary>
        /// Holds the most recently enabled instance; OnDisable leaves it unchanged.
        /// </summary>
        public static NetworkLobby current;

        public Dropdown DropdownServerList;

        /// <summary>
        /// 连接失败后，重新尝试
        /// </summary>
        [HideInInspector]
        public bool RetryWhenDisconnected;

        /// <summary>
        /// Delay used for every retry after the first, and for any disconnect caused by
        /// MaxCcuReached.
        /// </summary>
        public int RetryAfterSecondsWhenDisconnected = 5;

        /// <summary>
        /// Starts at 0, so the first unexpected disconnect reconnects at once; after that reconnect
        /// it becomes RetryAfterSecondsWhenDisconnected, and the dropdown sets it back to 0.
        /// CoRetry ends its wait early when this reaches 0.
        /// </summary>
        private int m_curRetryAfterSeconds;

        /// <summary>
        /// Countdown text shown while a retry is pending; cleared when a connection attempt starts
        /// or a disconnect is requested on purpose.
        /// </summary>
        public string LastInfo
        {
            get; set;
        }

        Coroutine m_lastRetry;

        public DisconnectCause LastDisconnectCause
        {
            get; set;
        }

        private void Awake()
        {
            Singleton<SWSNetworkManager>.shared.LoadServerInfo();

            var serverInfo = Singleton<SWSNetworkManager>.shared.ServerInfo;
            if (null != serverInfo)
            {
                // A valid invite server takes priority over the saved choice and is saved as the
                // new choice, so later sessions start from it.
                if (Singleton<SWSNetworkManager>.shared.IsInviteServerValid)
                {
                    serverInfo.LoadServerInfo(Singleton<SWSNetworkManager>.shared.InviteInfo.ServerIndex);
                    Singleton<GameSaveMgr>.shared.Storage.Save("PhotonServerIndex", BitConverter.GetBytes(Singleton<SWSNetworkManager>.shared.InviteInfo.ServerIndex));
                    Singleton<SWSNetworkManager>.shared.InviteInfo.ClearServerInfo();
                }
                else
                {
                    serverInfo.LoadServerInfoFromPlayerPrefs();
                }
            }


            DropdownServerList.ClearOptions();
            var dataSource = new List<Dropdown.OptionData>();

            // Options follow ServerListRuntime order, so a dropdown position equals the item's
            // Index and the index passed to SelectServer.
            foreach (var item in serverInfo.ServerListRuntime)
            {
                dataSource.Add(new Dropdown.OptionData(item.Name));
            }

            DropdownServerList.AddOptions(dataSource);
            // SetValueWithoutNotify keeps the listener below from firing, since firing it would
            // disconnect and switch servers.
            DropdownServerList.SetValueWithoutNotify(Singleton<SWSNetworkManager>.shared.ServerInfo.CurServerInfo.Index);
            DropdownServerList.onValueChanged.AddListener((index) =>
            {
                // With retry on and the delay at 0, OnDisconnected answers the disconnect that
                // SelectServer triggers with an immediate reconnect to the new entry.
                this.RetryWhenDisconnected = true;
                this.m_curRetryAfterSeconds = (0);
                Singleton<SWSNetworkManager>.shared.ServerInfo.SelectServer(index);
            });


        }

        public override void OnEnable()
        {
            base.OnEnable();
            current = this;
        }

        public override void OnDisable()
        {
            base.OnDisable();
        }

        public void NetworkDisconnect()
        {
            this.LastInfo = "";
            // Clearing the flag before disconnecting makes OnDisconnected return early, so a
            // deliberate disconnect is not retried.
            this.RetryWhenDisconnected = false;
            PhotonNetwork.Disconnect();
            Singleton<SWSNetworkManager>.shared.PlayMode = (SWSNetworkManager.NetworkPlayMode.SinglePlayer);
        }

        public void NetworkConnectToServer()
        {
            // Repeats Awake's selection rule so every connection attempt, retries included,
            // applies any invite server present at that moment; the dropdown is moved without
            // notifying to match.
            Singleton<SWSNetworkManager>.shared.LoadServerInfo();

            var serverInfo = Singleton<SWSNetworkManager>.shared.ServerInfo;
            if (null != serverInfo)
            {
                if (Singleton<SWSNetworkManager>.shared.IsInviteServerValid)
                {
                    serverInfo.LoadServerInfo(Singleton<SWSNetworkManager>.shared.InviteInfo.ServerIndex);
                    Singleton<GameSaveMgr>.shared.Storage.Save("PhotonServerIndex", BitConverter.GetBytes(Singleton<SWSNetworkManager>.shared.InviteInfo.ServerIndex));

                    DropdownServerList.SetValueWithoutNotify(Singleton<SWSNetworkManager>.shared.InviteInfo.ServerIndex);
                    Singleton<SWSNetworkManager>.shared.InviteInfo.ClearServerInfo();
                }
                else
                {
                    serverInfo.LoadServerInfoFromPlayerPrefs();
                }
            }


            this.LastInfo = "";
            PhotonNetwork.OfflineMode = (false);
            Singleton<SWSNetworkManager>.shared.PlayMode = (SWSNetworkManager.NetworkPlayMode.MultiPlayers);
            // When already connected, the call only updates server settings, clears LastInfo and
            // switches to multiplayer mode.
            if (!PhotonNetwork.IsConnected)
            {
                PhotonNetwork.LocalPlayer.NickName = Singleton<SWSNetworkManager>.shared.PlayerNickName;

                if (SocialNetworkingFeature.Instance.SocialNetworking != null)
                {
                    SocialNetworkingFeature.Instance.SocialNetworking.UpdateAuthentication();
                }

                Singleton<SWSNetworkManager>.shared.ConnectUsingSettings();
            }
        }

        public override void OnConnectedToMaster()
        {
            Singleton<SWSNetworkManager>.shared.WipeAllLocalPlayerCustomProperties();
            if (!PhotonNetwork.InLobby)
            {
                // Photon delivers room list updates only while in a lobby, so joining here is what
                // feeds OnRoomListUpdate.
                PhotonNetwork.JoinLobby();
            }
            // Errors from clearing the room page are swallowed; the lobby join has already been
            // requested above.
            try
            {
                var comRoom = GetComponentInChildren<Network_Room>(true);
                if (comRoom != null)
                {
                    comRoom.ClearData();
                }
            }
            catch
            {

            }
        }

        public override void OnDisconnected(DisconnectCause cause)
        {

            // The cause is stored even when no retry follows, because CoRetry reads it to pick its
            // message.
            LastDisconnectCause = cause;
            if (!RetryWhenDisconnected)
            {
                return;
            }

            UI_SocialNetworking_Notifier.AutoHideWhenDisconnected = true;

            // Stale rooms are dropped and an empty update is broadcast, so listeners stop showing
            // rooms from the lost connection.
            cachedRoomList.Clear();

            try
            {
                OnRoomListUpdate(new List<RoomInfo>());
            }
            catch
            {

            }
            // Any countdown still running is stopped, so at most one retry is ever pending.
            if (null != m_lastRetry)
            {
                StopCoroutine(m_lastRetry);
                m_lastRetry = null;
            }
            // A full server always gets the delay, even when the next retry would otherwise be
            // immediate.
            if (cause == DisconnectCause.MaxCcuReached)
            {
                m_curRetryAfterSeconds = RetryAfterSecondsWhenDisconnected;
            }

            // Example with the default 5: the first drop reconnects now and sets the delay to 5,
            // and the next drop waits 5 seconds in CoRetry.
            if (m_curRetryAfterSeconds <= 0)
            {
                NetworkConnectToServer();
                m_curRetryAfterSeconds = RetryAfterSecondsWhenDisconnected;
            }
            else
            {

                m_lastRetry = StartCoroutine(CoRetry(m_curRetryAfterSeconds));
            }
        }

        /// <summary>
        /// Counts down on unscaled time, so a paused or slowed game still retries on schedule, and
        /// refreshes LastInfo every frame. Example: 4.3 seconds left shows 5, and 0.2 shows 1. A
        /// localization or format error empties LastInfo instead of stopping the countdown.
        /// </summary>
        IEnumerator CoRetry(float waitSeconds)
        {
            while (waitSeconds > 0.0f)
            {
                // The dropdown sets the delay to 0, which ends the wait here and reconnects at
                // once.
                if (m_curRetryAfterSeconds <= 0)
                {
                    break;
                }
                waitSeconds -= Time.unscaledDeltaTime;
                string info = "";
                try
                {
                    if (LastDisconnectCause == DisconnectCause.MaxCcuReached)
                    {
                        info = Singleton<SWSNetworkManager>.shared.Localized("MP.DisconnectCause.MaxCcuReached");
                    }
                    LastInfo = info + string.Format(Singleton<SWSNetworkManager>.shared.Localized("MP.RetryAfterSeconds"), ((int)waitSeconds + 1));
                }
                catch
                {
                    LastInfo = "";
                }
                yield return null;
            }
            LastInfo = "";
            // Cleared before reconnecting so OnDisconnected sees no pending retry.
            m_lastRetry = null;
            NetworkConnectToServer();
        }


        public override void OnPlayerEnteredRoom(Player newPlayer)
        {
            Share<MessageCenter>.shared.SendMessage("WM_NETWORK_OnPlayerEnteredRoom",
                                                        newPlayer, null);
        }

        public override void OnPlayerLeftRoom(Player otherPlayer)
        {
            Share<MessageCenter>.shared.SendMessage("WM_NETWORK_OnPlayerLeftRoom",
                                                        otherPlayer, null);
        }

        private void OnApplicationQuit()
        {
            RetryWhenDisconnected = false;
        }

        public override void OnJoinedLobby()
        {
            // A pending invite room is joined as soon as the lobby is entered.
            if (Singleton<SWSNetworkManager>.shared.IsInviteRoomIDValid)
            {
                Invite.TryJoinRoom();
            }
        }

        public override void OnLeftLobby()
        {


        }

        public override void OnRoomListUpdate(List<RoomInfo> roomList)
        {
            UpdateCachedRoomList(roomList);
            Share<MessageCenter>.shared.SendMessage("WM_NETWORK_OnRoomListUpdate",
                                                        cachedRoomList, null);
        }

        public void UpdateNetworkStatusUI()
        {

        }

        /// <summary>
        /// Compares an MD5 of the typed password with the room's "PswMD5" property. An empty or
        /// null password is not hashed, so it matches only a room whose hash is missing or empty. A
        /// typed password matches only when its uppercase hex digest equals the stored string
        /// exactly, because == compares strings ordinally.
        /// </summary>
        public static bool IsRoomPasswordMatched(RoomInfo roomInfo, string password)
        {
            if (!string.IsNullOrEmpty(password))
                password = CalculateMD5Hash(password);

            var psw = "";
            if (roomInfo.CustomProperties.TryGetValue("PswMD5", out var p0))
            {
                var str = (string)p0;
                if (!string.IsNullOrEmpty(str))
                {
                    psw = str;
                }
                else
                {
                    psw = "";
                }
            }
            else
            {
                psw = "";
            }

            if (string.IsNullOrEmpty(psw) && string.IsNullOrEmpty(password))
                return true;

            return psw == password;
        }

        public static bool CanJoinRoom(RoomInfo roomInfo)
        {

            // If the property cast throws, the room counts as the same version; a missing property
            // gives null, which differs from any non-null GameVersion.
            bool isSameVersion = true;
            try
            {
                roomInfo.CustomProperties.TryGetValue("GameVersion", out var v);
                isSameVersion = (string)v == Singleton<SWSNetworkManager>.shared.ServerInfo.GameVersion;
            }
            catch
            {

            }

            if (!roomInfo.IsOpen || !roomInfo.IsVisible ||
                roomInfo.RemovedFromList ||
                !isSameVersion)
            {
                return false;
            }

            if (roomInfo.PlayerCount == roomInfo.MaxPlayers)
                return false;

            return true;
        }

        /// <summary>
        /// Looks rooms up by name, so only rooms that passed the visibility and version filter are
        /// found.
        /// </summary>
        public bool TryGetRoomInfo(string roomID, out Network_Lobby_RoomItemRow_InfoV2 info)
        {
            return cachedRoomList.TryGetValue(roomID, out info);
        }

        private readonly Dictionary<string, Network_Lobby_RoomItemRow_InfoV2> cachedRoomList = new Dictionary<string, Network_Lobby_RoomItemRow_InfoV2>();

        public Dictionary<string, Network_Lobby_RoomItemRow_InfoV2> CachedRoomList => cachedRoomList;

        /// <summary>
        /// Applies Photon's room list update to the cache. Entries for closed, hidden, removed or
        /// other-version rooms are deleted, known rooms get fresh counts and a fresh password hash,
        /// and new rooms get a row. Creator and MapInfo are read only when a row is created.
        /// </summary>
        void UpdateCachedRoomList(List<RoomInfo> roomList)
        {
            foreach (RoomInfo info in roomList)
            {
                bool isSameVersion = true;
                try
                {
                    info.CustomProperties.TryGetValue("GameVersion", out var v);
                    isSameVersion = (string)v == Singleton<SWSNetworkManager>.shared.ServerInfo.GameVersion;
                }
                catch
                {

                }

                if (!info.IsOpen || !info.IsVisible ||
                    info.RemovedFromList ||
                    !isSameVersion)
                {
                    if (cachedRoomList.ContainsKey(info.Name))
                    {
                        cachedRoomList.Remove(info.Name);
                    }
                    continue;
                }

                if (cachedRoomList.TryGetValue(info.Name, out var cache))
                {
                    cache.RoomInfo = info;
                    cache.MaxPlayerCount = info.MaxPlayers;
                    cache.PlayerCount = info.PlayerCount;

                    if (info.CustomProperties.TryGetValue("PswMD5", out var p))
                    {
                        var str = (string)p;
                        if (!string.IsNullOrEmpty(str))
                        {
                            cache.PswMd5 = str;
                        }
                        else
                        {
                            cache.PswMd5 = "";
                        }
                    }
                    else
                    {
                        cache.PswMd5 = "";
                    }
                }
                else
                {
                    var row = new Network_Lobby_RoomItemRow_InfoV2
                    {
                        RoomInfo = info,
                        MaxPlayerCount = info.MaxPlayers,
                        PlayerCount = info.PlayerCount,
                    };
                    // Errors while reading properties are swallowed, so the row is still added
                    // with whatever fields were filled before the failure.
                    try
                    {
                        if (info.CustomProperties.TryGetValue("Creator", out var p0))
                        {
                            row.Creator = (string)p0;
                        }
                        if (info.CustomProperties.TryGetValue("SceneID", out var p1))
                        {
                            var str = (string)p1;
                            if (!string.IsNullOrEmpty(str))
                            {
                                // MapInfo is looked up by the room's "SceneID" value; an empty
                                // value leaves it unset.
                                row.MapInfo = Share<MapInfoMgr>.shared[str];
                            }
                        }

                        if (info.CustomProperties.TryGetValue("PswMD5", out var p))
                        {
                            var str = (string)p;
                            if (!string.IsNullOrEmpty(str))
                            {
                                row.PswMd5 = str;
                            }
                            else
                            {
                                row.PswMd5 = "";
                            }
                        }
                        else
                        {
                            row.PswMd5 = "";
                        }
                    }
                    catch
                    {

                    }

                    // Add cannot collide, because the TryGetValue branch above already handles
                    // names that are cached.
                    cachedRoomList.Add(info.Name, row);
                }

            }
        }

        /// <summary>
        /// Produces 32 uppercase hex characters, two per digest byte. Encoding.ASCII turns every
        /// non-ASCII character into '?' before hashing.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            MD5 md5 = MD5.Create();
            byte[] inputBytes = Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (var i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }

            return sb.ToString();
        }
    }
}
