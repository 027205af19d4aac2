/*
 * A singleton wraps Photon PUN for the game. It loads server settings once and connects, then
 * keeps each player's room state as Photon player custom properties under the string keys declared
 * below: ready, team, slot, color, group, map and troop readiness, observer and kicked. Readers
 * such as GetPlayerBoolProperties and GetPlayerIntProperties return a default when a key is
 * missing or holds another type, and the aggregate checks and player lists are built on them.
 * PlayMode and PhotonNetwork.OfflineMode together decide single-player behaviour, which
 * short-circuits the observer, ownership and master checks and network destruction. View IDs come
 * from a static counter that WipeAllLocalPlayerCustomProperties resets to 1.
 */
using Mivador.UI;
using Newtonsoft.Json;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Unity.VisualScripting; 
using Mivador.Unit;

namespace Mivador
{
    [IncludeInSettings(true)]
    public class SWSNetworkManager : Singleton<SWSNetworkManager>
    {
        /// <summary>
        /// Chosen through PlayMode. IsSinglePlayer is true for SinglePlayer and also whenever
        /// Photon offline mode is on, whichever mode is set.
        /// </summary>
        public enum NetworkPlayMode
        {
            SinglePlayer = 0,
            MultiPlayers = 1,
        }
        /// <summary>
        /// Holds an index into ServerInfo.ServerList and a room ID. IsInviteServerValid and
        /// IsInviteRoomIDValid check the two parts independently.
        /// </summary>
        public class InviteToJoinGameInfo
        {
            public int ServerIndex;
            public string RoomID;

            public void ClearServerInfo()
            {
                // -1 fails the ServerIndex >= 0 test in IsInviteServerValid, so the server part
                // reads as invalid while RoomID is kept.
                ServerIndex = -1;
            }
        }
        #region Photon Message
       
        /// <summary>
        /// Keys for Photon player custom properties. Each TrySet key is written only by its
        /// TrySet... method and each plain key by its Set... method, so the two are stored apart.
        /// WipeAllLocalPlayerCustomProperties removes all of them together.
        /// </summary>
        public const string Player_Ready_In_Room = "Player_Ready_In_Room";
        public const string Player_TrySetSlotIndex_In_Room = "Player_TrySetSlotIndex_In_Room";
        public const string Player_SlotIndex_In_Room = "Player_SlotIndex_In_Room";
        public const string Player_TrySetTeam_In_Room = "Player_TrySetTeam_In_Room";
        public const string Player_Team_In_Room = "Player_Team_In_Room";
        public const string Player_TrySetTeamColor_In_Room = "Player_TrySetTeamColor_In_Room";
        public const string Player_TeamColor_In_Room = "Player_TeamColor_In_Room";

        public const string Player_GameStart = "Player_GameStart";
        public const string Player_MapReady = "Player_MapReady";
        public const string Player_GroupID = "Player_GroupID";
        public const string Player_Kicked = "Player_Kicked";
        public const string Player_OB = "Player_OB";
        /// <summary>
        /// Null means no invite; both validity properties then return false.
        /// </summary>
        public InviteToJoinGameInfo InviteInfo = null;
        /// <summary>
        /// While this is null, IsNetworkAllPlayerMapReady returns true without looking at any
        /// player.
        /// </summary>
        public Network_MapInfo_Json CurMapInfo;
         

        public bool IsInviteServerValid
        {
            get
            {
                // This needs ServerInfo, which LoadServerInfo sets. With 3 servers listed, index 2
                // is valid, while 3 or -1 are not.
                if (InviteInfo != null && InviteInfo.ServerIndex >= 0
                    && ServerInfo != null && InviteInfo.ServerIndex < ServerInfo.ServerList.Count)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsInviteRoomIDValid
        {
            get
            {
                // Only the room ID is tested here; ServerIndex plays no part.
                if (InviteInfo != null && !string.IsNullOrEmpty(InviteInfo.RoomID)) 
                {
                    return true;
                }
                return false;
            }
        }

        string m_nickName;
        public string PlayerNickName
        {
            get
            {
                // The name is cached lazily. If the resolved name is still empty, the lookup runs
                // again on the next get.
                if (string.IsNullOrEmpty(m_nickName))
                {
                    try
                    {
                        // If the social networking lookup throws, the catch falls back to the same
                        // localized random name that is used when no social networking is present.
                        if(SocialNetworkingFeature.Instance.SocialNetworking == null)
                        {
                            m_nickName = UI_Hero_RandomName.GetLocalizeName();
                        }
                        else
                        {
                            m_nickName = SocialNetworkingFeature.Instance.SocialNetworking.UserName;
                        } 
                    }
                    catch
                    {
                        m_nickName = UI_Hero_RandomName.GetLocalizeName();
                    }
                }
                return m_nickName;
            }
            set
            {
                m_nickName = value;
            }
        }

        public string Localized(string key)
        {
            // Resolves the key through LocalizeUtil.GetLocalized with the "Network" and "KeyText"
            // arguments and the current LocalizeUtil.Suffix.
            return LocalizeUtil.GetLocalized("Network", LocalizeUtil.Suffix, "KeyText", key);
        }
        #endregion

        #region Photon Status
        /// <summary>
        /// Stays null until LoadServerInfo parses the settings asset successfully;
        /// IsInviteServerValid checks for null before using it.
        /// </summary>
        public CustomPhotonServerInfo ServerInfo
        {
            get;
            private set;
        }

        #endregion
         
        #region PlayerEnv
        public const string Player_TroopDataReadyToPlayGame = "Player_TroopDataReadyToPlayGame";
        /// <summary>
        /// Returns 0 both for a null component and for one whose GameObject has no PhotonView, so 0
        /// also means "no view".
        /// </summary>
        public int GetViewID(Component c)
        {
            if (null == c)
            {
                return 0;
            }

            PhotonView p = c.GetComponent<PhotonView>();
            if (null == p)
            {
                return 0;
            }

            return p.ViewID;
        }

        /// <summary>
        /// Returns null when no PhotonView with this ID is registered. Otherwise it returns
        /// GetComponent&lt;T&gt; on that view's object, which can itself be null.
        /// </summary>
        public T ComponentByViewID<T>(int viewID) where T : Component
        {
            PhotonView pv = PhotonView.Find(viewID);
            if (null == pv)
            {
                return default(T);
            }

            return pv.GetComponent<T>();
        }
        #region TryLoadServerInfo once
        /// <summary>
        /// Set before loading is attempted, so a load that fails is never retried on a later call.
        /// </summary>
        bool m_loadServerInfo;
        public void LoadServerInfo()
        {
            if (m_loadServerInfo)
            {
                return;
            }
            m_loadServerInfo = true;

            bool load = false;
            try
            {
                // Parses the "Network/Photon" TextAsset from Resources as JSON. A missing asset
                // throws here, the catch below absorbs it, and load stays false.
                ServerInfo = JsonUtility.FromJson<CustomPhotonServerInfo>(Resources.Load<TextAsset>("Network/Photon").text);
                 
                if (ServerInfo != null)
                {
                    // Settings saved in PlayerPrefs are applied on top of the asset, and the game
                    // version is copied to Photon; load becomes true only after both steps.
                    ServerInfo.LoadServerInfoFromPlayerPrefs();
                    PhotonNetwork.GameVersion = ServerInfo.GameVersion;
                     
                    load = true;
                }
                
                
            }
            catch
            {
                
            }
            // Only when loading failed and the censored version is CHINA is the Photon server
            // address in the app settings overwritten.
            if(!load && CensoredVersionConfig.CensoredVersion == CensoredVersionConfig.CensoredVersionEnum.CHINA)
            {
                
                PhotonNetwork.PhotonServerSettings.AppSettings.Server = "127.0.0.0";
                
            }
        }
        #endregion
        public void ConnectUsingSettings()
        {
            // Runs before connecting so that PhotonNetwork.GameVersion is already set; after the
            // first call this step returns at once.
            LoadServerInfo();
            PhotonNetwork.ConnectUsingSettings();
        }
        /// <summary>
        /// Static, so the counter is shared by every caller. WipeAllLocalPlayerCustomProperties
        /// resets it to 1.
        /// </summary>
        public static int m_viewidstart = 1;
        /// <summary>
        /// Scans upward from the counter for an ID with no registered PhotonView and returns it.
        /// Example: with IDs 1 and 2 taken and the counter at 1, it checks 1 and 2, returns 3 and
        /// leaves the counter at 4. The ID is not registered here; later calls skip it only because
        /// the counter has moved past it.
        /// </summary>
        public int ManuallyAllocViewID()
        {
            while (true)
            {
                if (null == PhotonNetwork.GetPhotonView(m_viewidstart))
                {
                    int ret = m_viewidstart;
                    ++m_viewidstart;
                    return ret;
                }
                ++m_viewidstart;
            }
        }

        /// <summary>
        /// similar to PhotonNetwork.SetMasterClient, but migrate the OnwerShip.
        /// </summary>
        /// <param name="go"></param>
        /// <param name="newOwner"></param>
        public void TransferOwnership(GameObject go, Photon.Realtime.Player newOwner)
        {
            if (null == go)
            {
                return;
            }
            // Covers every PhotonView on the object and its children; EmptyIfNull guards the loop
            // against a null array.
            foreach (var pv in go.GetComponentsInChildren<Photon.Pun.PhotonView>().EmptyIfNull())
            {
                pv.TransferOwnership(newOwner);
            }
        }

        /// <summary>
        /// Transfers the troop's own object, then each unit that is non-null and alive. Dead units
        /// keep their current owner.
        /// </summary>
        public void TransferOwnership(Mivador.Unit.Troop t, Photon.Realtime.Player newOwner)
        {
            if (null == t)
            {
                return;
            }
            TransferOwnership(t.gameObject, newOwner);
            foreach (var u in t.Units)
            {
                if (null != u && u.IsUnitAlive)
                {
                    TransferOwnership(u.gameObject, newOwner);
                }
            }
        }

        public void SetPlayerTroopDataReadyStatus(Photon.Realtime.Player player, bool ready)
        {
            // SetCustomProperties sends only this key, so the player's other properties stay as
            // they are.
            var hashtable = new ExitGames.Client.Photon.Hashtable
            {
                { Player_TroopDataReadyToPlayGame, ready }
            };
            player.SetCustomProperties(hashtable);
        }

        public void SetPlayerObserverStatus(Photon.Realtime.Player player, bool IsObserver)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
            {
                { Player_OB, IsObserver }
            };
            player.SetCustomProperties(hashtable);
        }

        public bool IsObserver()
        {
            return IsObserver(PhotonNetwork.LocalPlayer);
        }
         

        /// <summary>
        /// Unlike IsObserver, this does not check play mode, so it reads the stored flag even in
        /// single player or offline mode.
        /// </summary>
        public bool IsObserverRegardlessMode(Photon.Realtime.Player player)
        {
            return Singleton<SWSNetworkManager>.shared.GetPlayerBoolProperties(player, Player_OB ); 
        }

        public bool IsObserver(Photon.Realtime.Player player)
        {   
            // In single player or offline mode nobody is an observer, so PlayersPlayingGame then
            // lists every player.
            if(IsSinglePlayer)
            {
                return false;
            }
            return Singleton<SWSNetworkManager>.shared.GetPlayerBoolProperties(player, Player_OB);
        }

       

        public List<Photon.Realtime.Player> PlayersPlayingGame
        {
            get
            {
                // A new list is built on each get, so callers may keep or change it.
                List<Photon.Realtime.Player> list = new List<Photon.Realtime.Player>();
                foreach (var p in PhotonNetwork.PlayerList)
                {
                    if (!IsObserver(p))
                    {
                        list.Add(p);
                    }
                }

                return list;
            }
        }
        /// <summary>
        /// PlayersObserver returns this same instance and clears and refills it on every get, so a
        /// list held from an earlier read changes on the next one.
        /// </summary>
        List<Photon.Realtime.Player> m_playersObserver = new List<Photon.Realtime.Player>();
        public List<Photon.Realtime.Player> PlayersObserver
        {
            get
            {
                m_playersObserver.Clear(); 
                foreach (var p in PhotonNetwork.PlayerList)
                {
                    if (IsObserver(p))
                    {
                        m_playersObserver.Add(p);
                    }
                }

                return m_playersObserver;
            }
        }

        public Photon.Realtime.Player[] AllPlayers
        {
            get
            {
                return PhotonNetwork.PlayerList;
            }
        }

        public bool IsNetworkAllPlayerTroopDataReady()
        {
            // In single player this returns true at once. Otherwise a player whose key is missing
            // or not a bool counts as not ready.
            if (IsSinglePlayer)
            {
                return true;
            }
            bool notReady = false;
            foreach (var p in PhotonNetwork.PlayerList)
            {
                if (!Singleton<SWSNetworkManager>.shared.GetPlayerBoolProperties(p, Player_TroopDataReadyToPlayGame))
                {
                    notReady = true;
                    break;
                }
            }

            return !notReady;
        }

        public bool IsNetworkAllPlayerMapReady()
        {
            if (CurMapInfo == null)
            {
                return true;
            }
            bool notReady = false;
            // Stops at the first player not marked map-ready. With no players in the list the
            // result is true.
            foreach (var p in PhotonNetwork.PlayerList)
            {
                if (!Singleton<SWSNetworkManager>.shared.GetPlayerBoolProperties(p, Player_MapReady))
                {
                    notReady = true;
                    break;
                }
            }

            return !notReady;
        }

        public void WipeAllLocalPlayerCustomProperties()
        {
            // The view ID counter is reset before the null check, so it happens even when there is
            // no local player.
            SWSNetworkManager.m_viewidstart = 1;
            var lp = PhotonNetwork.LocalPlayer;
            if (null == lp)
            {
                return;
            }
            // Writing null for each key asks Photon to delete those properties from the local
            // player instead of storing values.
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_Ready_In_Room, null },
                    { Player_TrySetTeamColor_In_Room, null },
                    { Player_TeamColor_In_Room, null },
                    { Player_TrySetTeam_In_Room, null },
                    { Player_Team_In_Room, null },
                    { Player_GameStart, null },
                    { Player_MapReady, null },
                    { Player_TroopDataReadyToPlayGame, null },
                    { Player_TrySetSlotIndex_In_Room, null },
                    { Player_SlotIndex_In_Room, null },
                    { Player_GroupID, null },
                    { Player_OB, null },
                    { Player_Kicked, null }

                };
            lp.SetCustomProperties(hashtable);
            // The local player's TagObject is cleared along with the properties.
            lp.TagObject = null;
        }


        public int GetPlayerTeamFromProperties(Photon.Realtime.Player player)
        {
            int team = 0;
            try
            { 
             
                if (player.CustomProperties.TryGetValue(Player_Team_In_Room, out object t))
                {
                    // Unboxing needs a stored int. Any other type throws, the exception is
                    // swallowed, and the result falls back to 0, as it does for a missing key or a
                    // null player.
                    team = (int)t;
                    return team;
                }
                
            }
            catch
            {
            }
            return team;
        }

        /// <summary>
        /// Works like GetPlayerTeamFromProperties for any key, but returns defaultValue instead of
        /// 0 on a missing key, a wrong type or a null player.
        /// </summary>
        public int GetPlayerIntProperties(Photon.Realtime.Player player, string property, int defaultValue = 0)
        {
            int team = defaultValue;
            try
            {

                if (player.CustomProperties.TryGetValue(property, out object t))
                {
                    team = (int)t;
                    return team;
                }

            }
            catch
            {
            }
            return team;
        }
        public bool GetPlayerBoolProperties(Photon.Realtime.Player player, string property, bool defaultValue = false)
        {
            bool team = defaultValue;
            try
            {

                // There is no early return here. A missing key, a null value, a non-bool value or
                // a null player all leave defaultValue.
                if (player.CustomProperties.TryGetValue(property, out object t))
                {
                    team = (bool)t;
                }

            }
            catch
            {
            }
            return team;
        }

        public void SetPlayerReadyStatus(Photon.Realtime.Player player, bool ready)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_Ready_In_Room, ready }
                };
            player.SetCustomProperties(hashtable);
        }


        public void TrySetPlayerTeamIndex(Photon.Realtime.Player player, int index)
        {
            // The TrySet writers and the Set writers below use separate keys, and nothing in this
            // class copies a value from one to the other.
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_TrySetTeam_In_Room, index }
                };
            player.SetCustomProperties(hashtable);
        }

        public void SetPlayerTeamIndex(Photon.Realtime.Player player, int index)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_Team_In_Room, index }
                };
            player.SetCustomProperties(hashtable);
        }

        public void TrySetPlayerSlotIndex(Photon.Realtime.Player player, int index)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_TrySetSlotIndex_In_Room, index }
                };
            player.SetCustomProperties(hashtable);
        }

        public void SetPlayerSlotIndex(Photon.Realtime.Player player, int index)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_SlotIndex_In_Room, index }
                };
            player.SetCustomProperties(hashtable);
        }


        public void TrySetPlayerTeamColorIndex(Photon.Realtime.Player player, int index)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_TrySetTeamColor_In_Room, index }
                };
            player.SetCustomProperties(hashtable);
        }

        public void SetPlayerTeamColorIndex(Photon.Realtime.Player player, int index)
        {
            var hashtable = new ExitGames.Client.Photon.Hashtable
                {
                    { Player_TeamColor_In_Room, index }
                };
            player.SetCustomProperties(hashtable);
        }

        public Photon.Realtime.Player LocalPlayer
        {
            get
            {

                return PhotonNetwork.LocalPlayer;
            }
        }

        public (bool success, int index)
            CheckTeamColor(Photon.Realtime.Player targetplayer, int colorIndex)
        {
            // Colors held by observers are ignored because only playing players are collected. The
            // target's own color is also left out.
            var pl = PlayersPlayingGame;
            HashSet<int> indexSet = new HashSet<int>();

            foreach (var p in pl)
            {
                if (p != targetplayer)
                {
                    if (p.CustomProperties.TryGetValue(Player_TeamColor_In_Room, out object iobj))
                    {
                        // This cast sits outside any try, so a non-int color value throws to the
                        // caller.
                        indexSet.Add((int)iobj);
                    }
                }
            }

            // Example: the other players hold {0, 1}. A request for 3 returns (true, 3). A request
            // for 1 falls through to the target's current color: 2 gives (false, 2). With no
            // stored color and four colors listed, the scan below gives (false, 2).
            if (!indexSet.Contains(colorIndex))
            {
                return (true, colorIndex);
            }

            if (targetplayer.CustomProperties.TryGetValue(Player_TeamColor_In_Room, out object idx))
            {
                int idxi = (int)idx;
                if (!indexSet.Contains(idxi))
                {
                    return (false, idxi);
                }
            }

            List<TroopColorData> teamColorDatas = CurrentBaseT<TroopColorMgr>.current.ListColorData;
            int len = teamColorDatas.Count;
            for (int i = 0; i < len; ++i)
            {
                if (!indexSet.Contains(i))
                {
                    return (false, i);
                }
            }

            // Reached only when every listed color is taken; false with 0 is then returned.
            return (false, 0);
        }

        public bool InChargeOfThisView(PhotonView view)
        {
            // True in single player, offline mode, for a null view, or when the local client owns
            // the view.
            return NetworkPlayMode.SinglePlayer == PlayMode ||PhotonNetwork.OfflineMode || (null == view) || view.IsMine;
        }

        public bool IsSinglePlayer
        {
            get { return NetworkPlayMode.SinglePlayer == PlayMode || PhotonNetwork.OfflineMode; }
        }

        public bool IsMultiPlayers
        {
           
            get { return NetworkPlayMode.MultiPlayers == PlayMode && !PhotonNetwork.OfflineMode; }
        }

        public bool IsMaster
        {
            // In single player or offline mode the local client counts as master.
            get { return IsSinglePlayer || PhotonNetwork.IsMasterClient; }
        }

        public bool IsTestScene
        {
            get
            {
                Scene s = SceneManager.GetActiveScene();
                // Compares only the active scene's name.
                return s.name == "NetworkBattle";
            }
        }

        public NetworkPlayMode PlayMode { get; set; }

        public int MultiplayerTeamCount = 2;
        protected int m_PlayerCount = 1;
        public int PlayerCount
        {
            get
            {
                return m_PlayerCount;
            }
            set
            {
                m_PlayerCount = value;
            }
        }

        protected int m_LocalPlayerGroupID;
        /// <summary>
        /// Returns 0 in single player and -1 for an observer; only otherwise does the value set
        /// through the setter come back.
        /// </summary>
        public int LocalPlayerGroupID
        {
            get
            {
                if (IsSinglePlayer)
                {
                    return 0;
                }
                else if (IsObserver(PhotonNetwork.LocalPlayer))
                {
                    return -1;
                }
                return m_LocalPlayerGroupID;
            }
            set
            {
                m_LocalPlayerGroupID = value;
            }
        }

        public int GetPlayerGroupIDFromCustomProperties(Photon.Realtime.Player p)
        {
            // -1 is returned when the key is missing, not an int, or the player is null.
            int ret = -1;
            try
            {
                if (p.CustomProperties.TryGetValue(Player_GroupID, out object groupID))
                {
                    ret = (int)groupID;
                }
            }
            catch
            {
            }

            return ret;
        }

        public void WritePlayerGroupID2CustomProperties(Photon.Realtime.Player p, int groupID)
        {
            // Any exception from building or sending the property is swallowed, so a failed write
            // leaves no trace.
            try
            {
                ExitGames.Client.Photon.Hashtable ht = new ExitGames.Client.Photon.Hashtable
                {
                    {Player_GroupID, groupID}
                };

                p.SetCustomProperties(ht);
            }
            catch
            {
            }
        }

        public void Destroy(GameObject obj)
        {
            PhotonView v = obj.GetComponent<PhotonView>();
            // Objects without a PhotonView, and every object in single player, are destroyed
            // locally with Unity.
            if (null == v || Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
           		 
                UnityEngine.Object.Destroy(obj);
				return;
            }

            // A networked object that this client does not control is left alone; nothing is
            // destroyed.
            if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(v))
            {
                PhotonNetwork.Destroy(v);
            }
        }

        /// <summary>
        /// Returns the NetworkLocation's Location string, or null when the object is null or has no
        /// NetworkLocation.
        /// </summary>
        public string GetNetworkLocation(GameObject go)
        {
            if (null == go)
            {
                return null;
            }

            var nl = go.GetComponent<NetworkLocation>();
            if (nl != null)
            {
                return nl.Location;
            }

            return null;
        }

        /// <summary>
        /// 基本的创建troop的函数
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="position"></param>
        /// <param name="rotation"></param>
        /// <param name="photonGroup"></param>
        /// <param name="photonData"></param>
        /// <returns></returns>
        public GameObject InstantiateGameObject(GameObject prefab, Vector3 position, Quaternion rotation, byte photonGroup = 0, object[] photonData = null)
        {
            // Only PlayMode is checked here, not offline mode. The prefab's NetworkLocation string
            // is the name passed to PhotonNetwork.Instantiate with the group and data.
            if (NetworkPlayMode.MultiPlayers == PlayMode)
            {
                NetworkLocation nl = prefab.GetComponent<NetworkLocation>();
                if (nl != null)
                {
                    return PhotonNetwork.Instantiate(nl.Location, position, rotation, photonGroup, photonData);
                }
            }

            // Reached in single player or for a prefab with no NetworkLocation; photonGroup and
            // photonData are then unused.
            return GameObject.Instantiate(prefab, position, rotation);
        }

        public bool CanCreateRoom
        {
            get
            {
                // Rooms can be created only while the client is in the lobby.
                return PhotonNetwork.InLobby;
            }
        }
        #endregion

        /// <summary>
        /// The constructor is private; the code in this file reaches the instance through
        /// Singleton&lt;SWSNetworkManager&gt;.shared.
        /// </summary>
        private SWSNetworkManager() { }
    }
}
