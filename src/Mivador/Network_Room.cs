using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    /// <summary>
    /// The room page of the multiplayer lobby. It creates the room or takes over the one just
    /// joined, and shows one row per player slot under its team, with the observers apart. The room
    /// master settles the players' requests for a team or a colour, opens and closes slots, and
    /// starts the game once every playing player is ready.
    /// </summary>
    public class Network_Room : MonoBehaviourPunCallbacks
    {
        /// <summary>
        /// What one row shows of its player, read from the player's properties; Player is null for
        /// an empty slot.
        /// </summary>
        public class CustomPlayerData
        {
            public Player Player;
            public int SlotIndex = -1;
            public int TeamIndex = -1;
            public int ColorIndex = -1;
            public bool Ready;
        }

        /// <summary>The map selection page, back to which a room made here returns.</summary>
        public GameObject PrePage;
        /// <summary>The room list page, back to which a room joined from the list returns.</summary>
        public GameObject RoomListPage;

        public Network_UI_Map_DetailInfo MapDetail;
        public Network_Team PrefabTeam;
        public Network_PlayerItem_InRoom PrefabPlayerItem;
        public Transform TeamContainer;
        public InputField InputFieldPasswordInRoom;
        public Button BtnStartGame;
        public Button BtnGoBack;
        /// <summary>The player list of the match, filled when the game starts.</summary>
        public LORVIRA.Network.SocialUI Social;
        public int MaxObserverCount = 4;

        [HideInInspector]
        public bool ShouldCreateRoom;
        [HideInInspector]
        public bool BackToRoomList;
        [HideInInspector]
        public bool AllowObserver;
        /// <summary>MD5 of the room password, or empty for a room without one.</summary>
        [HideInInspector]
        public string PasswordEncrypted = "";
        [System.NonSerialized]
        public Network_MapInfo_Json MapInfo;

        public string CurRoomID
        {
            get { return PhotonNetwork.CurrentRoom != null ? PhotonNetwork.CurrentRoom.Name : ""; }
        }

        private const string KeyGameStart = "GameStart";

        private readonly List<CustomPlayerData> m_slotData = new List<CustomPlayerData>();
        private readonly List<Network_PlayerItem_InRoom> m_slotItems = new List<Network_PlayerItem_InRoom>();
        private readonly List<CustomPlayerData> m_observerData = new List<CustomPlayerData>();
        private readonly List<Network_PlayerItem_InRoom> m_observerItems = new List<Network_PlayerItem_InRoom>();
        private readonly List<Network_Team> m_teams = new List<Network_Team>();
        private Network_Team m_observerTeam;
        /// <summary>
        /// Slots the master has given but whose property has not come back yet, by actor number,
        /// so two players joining at once do not get the same slot.
        /// </summary>
        private readonly Dictionary<int, int> m_pendingSlots = new Dictionary<int, int>();

        private void Awake()
        {
            if (BtnStartGame != null)
            {
                BtnStartGame.onClick.AddListener(StartGame);
            }
            if (BtnGoBack != null)
            {
                BtnGoBack.onClick.AddListener(GoBack);
            }
            if (InputFieldPasswordInRoom != null)
            {
                InputFieldPasswordInRoom.onEndEdit.AddListener(OnPasswordChanged);
            }
        }

        /// <summary>
        /// The map page sets ShouldCreateRoom before showing this page; the room is created then.
        /// </summary>
        public override void OnEnable()
        {
            base.OnEnable();
            if (ShouldCreateRoom && MapInfo != null)
            {
                ShouldCreateRoom = false;
                CreateRoom();
            }
        }

        #region Room
        private void CreateRoom()
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            sws.CurMapInfo = MapInfo;
            int maxObserver = AllowObserver ? MaxObserverCount : 0;
            var props = new Hashtable
            {
                { NetworkPropertiesDefinitionV2.Creator, PhotonNetwork.LocalPlayer.NickName },
                { NetworkPropertiesDefinitionV2.SceneID, MapInfo.SceneID },
                { NetworkPropertiesDefinitionV2.PswMD5, PasswordEncrypted ?? "" },
                { NetworkPropertiesDefinitionV2.GameVersion, sws.ServerInfo.GameVersion },
                { NetworkPropertiesDefinitionV2.AllowObserver, AllowObserver },
                { NetworkPropertiesDefinitionV2.MaxOBCount, maxObserver },
                { NetworkPropertiesDefinitionV2.CurOBCount, 0 },
                { NetworkPropertiesDefinitionV2.MaxPlayingCount, MapInfo.MaxPlayerCount },
                { NetworkPropertiesDefinitionV2.CurPlayingCount, 1 },
                { NetworkPropertiesDefinitionV2.ClosedSlotMask, 0 },
            };
            var options = new RoomOptions
            {
                MaxPlayers = (byte)(MapInfo.MaxPlayerCount + maxObserver),
                CustomRoomProperties = props,
                CustomRoomPropertiesForLobby = new string[]
                {
                    NetworkPropertiesDefinitionV2.Creator,
                    NetworkPropertiesDefinitionV2.SceneID,
                    NetworkPropertiesDefinitionV2.PswMD5,
                    NetworkPropertiesDefinitionV2.GameVersion,
                    NetworkPropertiesDefinitionV2.Ping,
                    NetworkPropertiesDefinitionV2.AllowObserver,
                    NetworkPropertiesDefinitionV2.MaxOBCount,
                    NetworkPropertiesDefinitionV2.CurOBCount,
                    NetworkPropertiesDefinitionV2.MaxPlayingCount,
                    NetworkPropertiesDefinitionV2.CurPlayingCount,
                },
            };
            // The room name is the ID players type on the join page.
            PhotonNetwork.CreateRoom(UnityEngine.Random.Range(100000, 1000000).ToString(), options);
        }

        public override void OnCreateRoomFailed(short returnCode, string message)
        {
            ShowPreviousPage();
        }

        /// <summary>
        /// Called by Photon for a room made here, and by the page that joined a room once MapInfo is
        /// set. The room's rows are built again each time.
        /// </summary>
        public override void OnJoinedRoom()
        {
            var room = PhotonNetwork.CurrentRoom;
            if (MapInfo == null || room == null)
            {
                return;
            }
            var sws = Singleton<SWSNetworkManager>.shared;
            sws.CurMapInfo = MapInfo;
            if (room.CustomProperties.TryGetValue(NetworkPropertiesDefinitionV2.AllowObserver, out var ob) && ob is bool allowOb)
            {
                AllowObserver = allowOb;
            }
            if (room.CustomProperties.TryGetValue(NetworkPropertiesDefinitionV2.PswMD5, out var psw) && psw is string pswMD5)
            {
                PasswordEncrypted = pswMD5;
            }
            MapInfo.UpdateColorSetting();
            if (MapDetail != null)
            {
                MapDetail.UpdateUI(MapInfo);
            }
            BuildRows();
            sws.SetPlayerReadyStatus(PhotonNetwork.LocalPlayer, false);
            if (PhotonNetwork.IsMasterClient)
            {
                foreach (var p in PhotonNetwork.PlayerList)
                {
                    PlacePlayer(p);
                }
            }
            RefreshRoom();
        }

        /// <summary>
        /// Forgets the last room; the lobby calls it when the client is back on the master server.
        /// </summary>
        public void ClearData()
        {
            ShouldCreateRoom = false;
            BackToRoomList = false;
            AllowObserver = false;
            PasswordEncrypted = "";
            MapInfo = null;
            if (InputFieldPasswordInRoom != null)
            {
                InputFieldPasswordInRoom.text = "";
            }
            ClearRows();
        }

        private void GoBack()
        {
            if (PhotonNetwork.InRoom)
            {
                PhotonNetwork.LeaveRoom();
            }
            ShowPreviousPage();
        }

        private void ShowPreviousPage()
        {
            gameObject.SetActive(false);
            var page = BackToRoomList ? RoomListPage : PrePage;
            if (page != null)
            {
                page.SetActive(true);
            }
        }

        public void SetGoBackBtnStatus(bool interactable)
        {
            if (BtnGoBack != null)
            {
                BtnGoBack.interactable = interactable;
            }
        }

        /// <summary>
        /// Only the room master changes the password; the room keeps its MD5.
        /// </summary>
        private void OnPasswordChanged(string password)
        {
            if (!PhotonNetwork.IsMasterClient || PhotonNetwork.CurrentRoom == null)
            {
                return;
            }
            PasswordEncrypted = string.IsNullOrEmpty(password) ? "" : NetworkLobby.CalculateMD5Hash(password);
            PhotonNetwork.CurrentRoom.SetCustomProperties(new Hashtable { { NetworkPropertiesDefinitionV2.PswMD5, PasswordEncrypted } });
        }
        #endregion

        #region Slots
        private int ClosedSlotMask
        {
            get
            {
                var room = PhotonNetwork.CurrentRoom;
                if (room != null && room.CustomProperties.TryGetValue(NetworkPropertiesDefinitionV2.ClosedSlotMask, out var mask) && mask is int m)
                {
                    return m;
                }
                return 0;
            }
        }

        public bool IsSlotClosedByRoomMaster(int slot)
        {
            return slot >= 0 && (ClosedSlotMask & (1 << slot)) != 0;
        }

        /// <summary>
        /// Opens or closes a slot for players joining later; only the room master can.
        /// </summary>
        public void SetSlotStatus(int slot, bool open)
        {
            if (!PhotonNetwork.IsMasterClient || PhotonNetwork.CurrentRoom == null || slot < 0)
            {
                return;
            }
            int mask = open ? ClosedSlotMask & ~(1 << slot) : ClosedSlotMask | (1 << slot);
            PhotonNetwork.CurrentRoom.SetCustomProperties(new Hashtable { { NetworkPropertiesDefinitionV2.ClosedSlotMask, mask } });
        }

        /// <summary>
        /// The team a slot belongs to; without per-team counts every slot is in team 0.
        /// </summary>
        private int SlotTeam(int slot)
        {
            var counts = MapInfo.PlayerCountInEachTeam;
            if (counts == null || counts.Length < MapInfo.GetTeamCount())
            {
                return 0;
            }
            return MapInfo.TeamIndexByPlayerIndex(slot);
        }

        private int SlotOf(Player p)
        {
            if (m_pendingSlots.TryGetValue(p.ActorNumber, out var pending))
            {
                return pending;
            }
            return Singleton<SWSNetworkManager>.shared.GetPlayerIntProperties(p, SWSNetworkManager.Player_SlotIndex_In_Room, -1);
        }

        /// <summary>
        /// The first open slot nobody holds, of the given team or of any team when team is -1.
        /// </summary>
        private int FreeSlot(int team)
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            for (int slot = 0; slot < MapInfo.MaxPlayerCount; slot++)
            {
                if (IsSlotClosedByRoomMaster(slot) || (team >= 0 && SlotTeam(slot) != team))
                {
                    continue;
                }
                bool taken = false;
                foreach (var p in PhotonNetwork.PlayerList)
                {
                    if (!sws.IsObserver(p) && SlotOf(p) == slot)
                    {
                        taken = true;
                        break;
                    }
                }
                if (!taken)
                {
                    return slot;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gives the player a slot with its team; on a fixed-colour map the slot's colour, otherwise
        /// a colour nobody uses if the player has none.
        /// </summary>
        private void AssignSlot(Player p, int slot)
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            m_pendingSlots[p.ActorNumber] = slot;
            sws.SetPlayerSlotIndex(p, slot);
            sws.SetPlayerTeamIndex(p, SlotTeam(slot));
            if (MapInfo.DisablePlayerColorSetting)
            {
                sws.SetPlayerTeamColorIndex(p, slot);
            }
            else if (sws.GetPlayerIntProperties(p, SWSNetworkManager.Player_TeamColor_In_Room, -1) < 0)
            {
                sws.SetPlayerTeamColorIndex(p, sws.CheckTeamColor(p, slot).index);
            }
        }

        /// <summary>
        /// Master only: a player without a slot gets a free one, or watches if the room has none
        /// but takes observers.
        /// </summary>
        private void PlacePlayer(Player p)
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            if (sws.IsObserver(p) || SlotOf(p) >= 0)
            {
                return;
            }
            int slot = FreeSlot(-1);
            if (slot >= 0)
            {
                AssignSlot(p, slot);
            }
            else if (AllowObserver)
            {
                sws.SetPlayerObserverStatus(p, true);
            }
        }

        /// <summary>
        /// Master only. The option after the last team means watching; a team is joined by moving
        /// to a free slot of it, and a full team refuses the request.
        /// </summary>
        private void SettleTeamRequest(Player p, int team)
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            int teamCount = MapInfo.GetTeamCount();
            if (team == teamCount && AllowObserver)
            {
                if (!sws.IsObserver(p) && sws.PlayersObserver.Count < MaxObserverCount)
                {
                    m_pendingSlots.Remove(p.ActorNumber);
                    sws.SetPlayerSlotIndex(p, -1);
                    sws.SetPlayerReadyStatus(p, false);
                    sws.SetPlayerObserverStatus(p, true);
                }
                return;
            }
            if (team < 0 || team >= teamCount || (!sws.IsObserver(p) && SlotTeam(SlotOf(p)) == team))
            {
                return;
            }
            int slot = FreeSlot(team);
            if (slot < 0)
            {
                return;
            }
            sws.SetPlayerObserverStatus(p, false);
            AssignSlot(p, slot);
        }

        /// <summary>
        /// Master only: a colour another playing player holds is refused, and so is any colour on a
        /// fixed-colour map.
        /// </summary>
        private void SettleColorRequest(Player p, int color)
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            if (MapInfo.DisablePlayerColorSetting)
            {
                return;
            }
            if (sws.CheckTeamColor(p, color).success)
            {
                sws.SetPlayerTeamColorIndex(p, color);
            }
        }
        #endregion

        #region Rows
        private void BuildRows()
        {
            ClearRows();
            int teamCount = MapInfo.GetTeamCount();
            Network_Team.TeamUIMode = teamCount > 1 ? Network_Team_UIEnum.SeveralTeamsUI : Network_Team_UIEnum.OneTeamUI;
            for (int i = 0; i < teamCount; i++)
            {
                var team = Instantiate(PrefabTeam, TeamContainer);
                team.gameObject.SetActive(true);
                team.TeamIndex = i;
                team.ObserverTeam = false;
                team.RefreshUI();
                m_teams.Add(team);
            }
            if (AllowObserver)
            {
                m_observerTeam = Instantiate(PrefabTeam, TeamContainer);
                m_observerTeam.gameObject.SetActive(true);
                m_observerTeam.ObserverTeam = true;
                m_observerTeam.RefreshUI();
            }
            for (int slot = 0; slot < MapInfo.MaxPlayerCount; slot++)
            {
                var data = new CustomPlayerData { SlotIndex = slot };
                m_slotData.Add(data);
                m_slotItems.Add(CreateRow(slot, data, false));
            }
        }

        private Network_PlayerItem_InRoom CreateRow(int slot, CustomPlayerData data, bool observer)
        {
            var item = Instantiate(PrefabPlayerItem);
            item.gameObject.SetActive(true);
            item.Room = this;
            item.SlotIndex = slot;
            item.IsObserverUI = observer;
            item.CustomPlayerData = data;
            item.Init(MapInfo);
            return item;
        }

        private void ClearRows()
        {
            foreach (var item in m_slotItems)
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }
            foreach (var item in m_observerItems)
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }
            foreach (var team in m_teams)
            {
                if (team != null)
                {
                    Destroy(team.gameObject);
                }
            }
            if (m_observerTeam != null)
            {
                Destroy(m_observerTeam.gameObject);
            }
            m_slotItems.Clear();
            m_slotData.Clear();
            m_observerItems.Clear();
            m_observerData.Clear();
            m_teams.Clear();
            m_observerTeam = null;
            m_pendingSlots.Clear();
        }

        private CustomPlayerData ReadPlayer(Player p, CustomPlayerData data)
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            data.Player = p;
            data.TeamIndex = sws.GetPlayerIntProperties(p, SWSNetworkManager.Player_Team_In_Room, -1);
            data.ColorIndex = sws.GetPlayerIntProperties(p, SWSNetworkManager.Player_TeamColor_In_Room, -1);
            data.Ready = sws.GetPlayerBoolProperties(p, SWSNetworkManager.Player_Ready_In_Room);
            return data;
        }

        /// <summary>
        /// Reads every player's slot and state into the rows and redraws them.
        /// </summary>
        private void RefreshRoom()
        {
            if (MapInfo == null || m_slotItems.Count == 0)
            {
                return;
            }
            var sws = Singleton<SWSNetworkManager>.shared;
            foreach (var data in m_slotData)
            {
                data.Player = null;
                data.TeamIndex = SlotTeam(data.SlotIndex);
                data.ColorIndex = -1;
                data.Ready = false;
            }
            int observerCount = 0;
            int playingCount = 0;
            foreach (var p in PhotonNetwork.PlayerList)
            {
                if (sws.IsObserver(p))
                {
                    if (m_observerData.Count <= observerCount)
                    {
                        var data = new CustomPlayerData();
                        m_observerData.Add(data);
                        m_observerItems.Add(CreateRow(-1, data, true));
                    }
                    ReadPlayer(p, m_observerData[observerCount++]);
                    continue;
                }
                int slot = SlotOf(p);
                if (slot >= 0 && slot < m_slotData.Count)
                {
                    ReadPlayer(p, m_slotData[slot]);
                    playingCount++;
                }
            }
            for (int i = 0; i < m_observerData.Count; i++)
            {
                if (i >= observerCount)
                {
                    m_observerData[i].Player = null;
                }
                m_observerItems[i].gameObject.SetActive(i < observerCount);
            }
            foreach (var item in m_slotItems)
            {
                item.UpdateAllUI();
            }
            for (int i = 0; i < observerCount; i++)
            {
                m_observerItems[i].UpdateAllUI();
            }

            if (InputFieldPasswordInRoom != null)
            {
                InputFieldPasswordInRoom.interactable = PhotonNetwork.IsMasterClient;
            }
            if (BtnStartGame != null)
            {
                BtnStartGame.gameObject.SetActive(PhotonNetwork.IsMasterClient);
                BtnStartGame.interactable = AllPlayersReady();
            }
            if (PhotonNetwork.IsMasterClient)
            {
                UpdateRoomCounts(playingCount, observerCount);
            }
        }

        /// <summary>
        /// Keeps the counts the room list shows; only changed values are sent, so the room update
        /// they cause settles.
        /// </summary>
        private void UpdateRoomCounts(int playingCount, int observerCount)
        {
            var room = PhotonNetwork.CurrentRoom;
            if (room == null)
            {
                return;
            }
            int maxPlaying = 0;
            for (int slot = 0; slot < MapInfo.MaxPlayerCount; slot++)
            {
                if (!IsSlotClosedByRoomMaster(slot))
                {
                    maxPlaying++;
                }
            }
            var changed = new Hashtable();
            AddIfChanged(room, changed, NetworkPropertiesDefinitionV2.CurPlayingCount, playingCount);
            AddIfChanged(room, changed, NetworkPropertiesDefinitionV2.MaxPlayingCount, maxPlaying);
            AddIfChanged(room, changed, NetworkPropertiesDefinitionV2.CurOBCount, observerCount);
            if (changed.Count > 0)
            {
                room.SetCustomProperties(changed);
            }
        }

        private static void AddIfChanged(Room room, Hashtable changed, string key, int value)
        {
            if (!room.CustomProperties.TryGetValue(key, out var old) || !(old is int o) || o != value)
            {
                changed[key] = value;
            }
        }

        /// <summary>
        /// Called by a row after its team changed: the row moves under its team, or under the
        /// observers.
        /// </summary>
        public void UpdateTeamUI(CustomPlayerData data)
        {
            if (data == null)
            {
                return;
            }
            var item = m_slotItems.Find(i => i.CustomPlayerData == data) ?? m_observerItems.Find(i => i.CustomPlayerData == data);
            if (item == null)
            {
                return;
            }
            Network_Team team = null;
            if (item.IsObserverUI)
            {
                team = m_observerTeam;
            }
            else
            {
                int index = data.Player != null && data.TeamIndex >= 0 ? data.TeamIndex : SlotTeam(item.SlotIndex);
                if (index >= 0 && index < m_teams.Count)
                {
                    team = m_teams[index];
                }
            }
            if (team != null)
            {
                team.AddPlayerUIItem(item.gameObject);
            }
        }
        #endregion

        #region Start
        private bool AllPlayersReady()
        {
            bool any = false;
            foreach (var data in m_slotData)
            {
                if (data.Player == null)
                {
                    continue;
                }
                if (!data.Ready)
                {
                    return false;
                }
                any = true;
            }
            return any;
        }

        /// <summary>
        /// Master only, once every playing player is ready: each player's group becomes its slot,
        /// the room closes, and the room properties take every client to the map's level.
        /// </summary>
        private void StartGame()
        {
            var room = PhotonNetwork.CurrentRoom;
            if (!PhotonNetwork.IsMasterClient || room == null || !AllPlayersReady())
            {
                return;
            }
            var sws = Singleton<SWSNetworkManager>.shared;
            foreach (var data in m_slotData)
            {
                if (data.Player != null)
                {
                    sws.WritePlayerGroupID2CustomProperties(data.Player, data.SlotIndex);
                }
            }
            room.IsOpen = false;
            room.SetCustomProperties(new Hashtable
            {
                { KeyGameStart, true },
                { "KeyLevelProfile", MapInfo.InfoID },
                { "SwitchScene", true },
            });
        }

        /// <summary>
        /// Every client keeps what the battle scene reads: its group, the number of playing
        /// players and teams, and the colours of the room; the player list shows the players.
        /// </summary>
        private void OnGameStart()
        {
            var sws = Singleton<SWSNetworkManager>.shared;
            int playingCount = 0;
            foreach (var data in m_slotData)
            {
                if (data.Player == null)
                {
                    continue;
                }
                playingCount++;
                if (data.Player.IsLocal)
                {
                    sws.LocalPlayerGroupID = data.SlotIndex;
                }
            }
            sws.PlayerCount = playingCount;
            sws.MultiplayerTeamCount = MapInfo.GetTeamCount();
            var colorMgr = CurrentBaseT<Unit.TroopColorMgr>.current;
            if (colorMgr != null)
            {
                // Copies, because TroopColorMgr writes group IDs into the entries it is given.
                var colors = new List<Unit.TroopColorData>();
                foreach (var c in colorMgr.ListColorData)
                {
                    colors.Add(new Unit.TroopColorData { GroupID = c.GroupID, GroupColor = c.GroupColor, GroupUIColor = c.GroupUIColor });
                }
                Unit.TroopColorMgr.NetworkListColorData = colors;
            }
            if (Social != null)
            {
                // The chat and player list wake for the match and the room keeps them across the
                // level's load; the chat then moves them into the level, so they end with it.
                Social.transform.parent.gameObject.SetActive(true);
                DontDestroyOnLoad(Social.transform.parent.gameObject);
                Social.Initialize(m_slotData, MapInfo.DisablePlayerColorSetting);
            }
        }
        #endregion

        #region Photon
        public override void OnPlayerEnteredRoom(Player newPlayer)
        {
            if (PhotonNetwork.IsMasterClient && MapInfo != null)
            {
                PlacePlayer(newPlayer);
            }
            RefreshRoom();
        }

        public override void OnPlayerLeftRoom(Player otherPlayer)
        {
            m_pendingSlots.Remove(otherPlayer.ActorNumber);
            RefreshRoom();
        }

        public override void OnMasterClientSwitched(Player newMasterClient)
        {
            RefreshRoom();
        }

        public override void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps)
        {
            if (MapInfo == null)
            {
                return;
            }
            if (changedProps.ContainsKey(SWSNetworkManager.Player_SlotIndex_In_Room))
            {
                m_pendingSlots.Remove(targetPlayer.ActorNumber);
            }
            if (PhotonNetwork.IsMasterClient)
            {
                if (changedProps.TryGetValue(SWSNetworkManager.Player_TrySetTeam_In_Room, out var team) && team is int t)
                {
                    SettleTeamRequest(targetPlayer, t);
                }
                if (changedProps.TryGetValue(SWSNetworkManager.Player_TrySetTeamColor_In_Room, out var color) && color is int c)
                {
                    SettleColorRequest(targetPlayer, c);
                }
            }
            RefreshRoom();
        }

        public override void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
        {
            if (MapInfo == null)
            {
                return;
            }
            RefreshRoom();
            if (propertiesThatChanged.TryGetValue(KeyGameStart, out var start) && start is bool started && started)
            {
                OnGameStart();
            }
        }

        public override void OnDisconnected(DisconnectCause cause)
        {
            ShowPreviousPage();
        }
        #endregion
    }
}
