/*
 * Runs the lobby room list screen. While enabled it registers with MessageCenter and receives room
 * dictionaries, which it sorts by the active column and an optional unlocked-first flag, then
 * draws into a pool of row items with at least 13 rows. Each column header is either a
 * UI_Sort_Toggle or a HeaderColumnInfo button pair, chosen in Awake, and each one re-sorts the
 * cached list and redraws it. CurrentInfo is the selected row and drives the map detail panel.
 * Update enables the join button by room capacity, and JoinRoom either opens the password dialog
 * or asks Photon to join. Photon callbacks then switch to the room page or back to the game mode
 * page.
 */
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using LORVIRA.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador
{
    public class Network_RoomListV2 : MonoBehaviourPunCallbacks
    {
        public GameObject PrefabRoomItem;
        public RectTransform RTRootRoomItems;
        public HeaderColumnInfo CreatorHeader;
        public HeaderColumnInfo RoomHeader;
        public HeaderColumnInfo PlayerCountHeader;
        public Button BtnLockStatus;
        
        [SerializeField] private UI_Sort_Toggle headerCreator;
        [SerializeField] private UI_Sort_Toggle headerRoom;
        [SerializeField] private UI_Sort_Toggle headerPlayer;
        [SerializeField] private UI_Sort_Toggle colLockStatus;
        
        public GameObject BtnLockStatusOn;
        
        public Button BtnJoinGame;
        public GameObject RoomPage;
        public GameObject GameModePage;
        public GameObject WaitForOperationMask;
        public Button BtnReturn;
        public Button BtnSearchRoom;
        public GameObject SearchRoomPage;
        public Network_UI_Map_DetailInfo MapDetailInfo;
        public UI_Network_InputPassword InputPassword;
        
        [System.NonSerialized] public RoomListSortEnum RoomListSort;
        [System.NonSerialized] public RoomListSortByRoomIsLockedStatusEnum RoomListSortByLocked;

        /// <summary>
        /// Only UI_Sort_Toggle headers are added here, never the HeaderColumnInfo ones. The list is
        /// used to reset the other headers and to put focus back on the active header.
        /// </summary>
        private readonly List<IResettable> headerToggles = new List<IResettable>();
        private Network_Lobby_RoomItemRow_InfoV2 m_currentInfo;
        /// <summary>
        /// Replaced by every sort. Entry n is drawn into m_listRoomGo[n], so the two lists share
        /// indexes.
        /// </summary>
        private List<Network_Lobby_RoomItemRow_InfoV2> m_listRoomInfoCache = new List<Network_Lobby_RoomItemRow_InfoV2>();
        /// <summary>
        /// A pool that only grows; UpdateUI adds rows but never destroys them.
        /// </summary>
        private readonly List<UI_Network_RoomList_Item> m_listRoomGo = new List<UI_Network_RoomList_Item>();

        private void Awake()
        {
            // HeaderColumnInfo direction toggles share this group. It starts with switch-off
            // allowed so every toggle can be off, and the first header click turns that off.
            var lockToggleGroup = BtnLockStatus.GetComponentInParent<ToggleGroup>();
            if (lockToggleGroup)
            {
                lockToggleGroup.allowSwitchOff = true;
            }
            headerToggles.Clear();
            // Each column uses its UI_Sort_Toggle when assigned, otherwise it falls back to the
            // HeaderColumnInfo button pair.
            if (headerCreator)
            {
                InitHeader(headerCreator, RoomListSortEnum.CreatorA, RoomListSortEnum.CreatorD);
            }
            else
            {
                InitHeader(CreatorHeader, lockToggleGroup, RoomListSortEnum.CreatorA, RoomListSortEnum.CreatorD);
            }
            if (headerRoom)
            {
                InitHeader(headerRoom, RoomListSortEnum.SceneNameA, RoomListSortEnum.SceneNameD);
            }
            else
            {
                InitHeader(RoomHeader, lockToggleGroup, RoomListSortEnum.SceneNameA, RoomListSortEnum.SceneNameD);
            }
            if (headerPlayer)
            {
                InitHeader(headerPlayer, RoomListSortEnum.PlayerCountA, RoomListSortEnum.PlayerCountD);
            }
            else
            {
                InitHeader(PlayerCountHeader, lockToggleGroup, RoomListSortEnum.PlayerCountA, RoomListSortEnum.PlayerCountD);
            }
            
            // This button only ever turns unlocked-first on; OnEnable is what sets it back to
            // None.
            BtnLockStatus.onClick.AddListener(() =>
            {
                BtnLockStatus.OnDeselect(null);
                RoomListSortByLocked = RoomListSortByRoomIsLockedStatusEnum.UnLockedFirst;
                m_listRoomInfoCache = SortRoomList(m_listRoomInfoCache);
                UpdateUI();
            });
            
            BtnJoinGame.onClick.AddListener(() =>
            {
                // Blocks clicks that arrive while the button is disabled or with no row selected.
                // JoinRoom checks interactable again.
                if (BtnJoinGame.interactable && CurrentInfo != null)
                {
                    JoinRoom(CurrentInfo);
                }
            });
            
            BtnReturn.onClick.AddListener(GoBack);

            BtnSearchRoom.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
                SearchRoomPage.SetActive(true);
            });
        }

        private void LateUpdate()
        {
            // ResetInputAxes makes GetKeyDown return false for the rest of this frame, so later
            // readers do not handle the same Escape press again.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GoBack();
                Input.ResetInputAxes();
            }
            
            // When focus is lost or is on something other than a sort toggle, focus returns to the
            // header that is both active and on, which keeps keyboard navigation on that header.
            var selectedObj = EventSystem.current.currentSelectedGameObject;
            if (selectedObj == null || !selectedObj.GetComponent<UI_Sort_Toggle>())
            {
                var selectedHeader = headerToggles.FirstOrDefault(m => m.Active && m.IsOn);
                selectedHeader?.Select();
            }
        }

        private void GoBack()
        {
            this.gameObject.SetActive(false);
            GameModePage.SetActive(true);
        }

        /// <summary>
        /// Maps the toggle's state to a sort mode. State None leaves RoomListSort as it is, but the
        /// other headers are still reset and the list is still re-sorted. For example, turning the
        /// room header to Ascending sets SceneNameA and resets the creator and player headers.
        /// </summary>
        private void InitHeader(UI_Sort_Toggle toggle, RoomListSortEnum asc, RoomListSortEnum des)
        {
            toggle.OnToggle += state =>
            {
                switch (state)
                {
                    case UI_Sort_Toggle.State.None:
                        break;
                    case UI_Sort_Toggle.State.Ascending:
                        RoomListSort = asc;
                        break;
                    case UI_Sort_Toggle.State.Descending:
                        RoomListSort = des;
                        break;
                    default:
                        break;
                }
                foreach (var header in headerToggles)
                {
                    // Skips the header that raised the event, so only one header shows a direction
                    // at a time.
                    if (!header.Equals(toggle))
                    {
                        header.Reset();
                    }
                }
                m_listRoomInfoCache = SortRoomList(m_listRoomInfoCache);
                UpdateUI();
            };
            headerToggles.Add(toggle);
        }
        
        /// <summary>
        /// Each click on a fallback column flips its direction. From CreatorA a click gives
        /// CreatorD and turns on Descending, and a second click gives CreatorA again. Moving from
        /// any other column always starts at ascending.
        /// </summary>
        private void InitHeader(HeaderColumnInfo info, ToggleGroup tog, RoomListSortEnum a, RoomListSortEnum b)
        {
            info.Btn.onClick.AddListener(() =>
            {
                if (RoomListSort == a)
                {
                    RoomListSort = b;
                    info.Descending.isOn = true;
                }
                else
                {
                    RoomListSort = a;
                    info.Ascending.isOn = true;
                }
                m_listRoomInfoCache = SortRoomList(m_listRoomInfoCache);
                UpdateUI();
                // From the first click on, one direction toggle in the shared group must stay on.
                tog.allowSwitchOff = false;
            });
            // Every column's two toggles join one group, so only one direction marker across all
            // columns is on.
            info.Ascending.group = tog;
            info.Descending.group = tog;
        }

        public override void OnEnable()
        {
            base.OnEnable();
            // Sort headers and unlocked-first are reset on each enable.
            foreach (var header in headerToggles)
            {
                header.Reset();
            }
            RoomListSortByLocked = RoomListSortByRoomIsLockedStatusEnum.None;
            InputPassword.gameObject.SetActive(false);

            // Hides pooled rows and clears their selection toggles; the refresh below shows them
            // again.
            foreach (var item in m_listRoomGo)
            {
                item.gameObject.SetActive(false);
                item.Toggle.isOn = false;
            }
            
            MapDetailInfo.gameObject.SetActive(false);
            // Registering before the first refresh lets later WM_NETWORK_OnRoomListUpdate messages
            // reach OnMsgRoomListUpdate.
            Share<MessageCenter>.shared.Register(this);
            // Draws the list at once from the lobby's cache. The handler casts its argument to
            // Dictionary<string, Network_Lobby_RoomItemRow_InfoV2>, so the cache is passed in that
            // form.
            OnMsgRoomListUpdate(GetComponentInParent<NetworkLobby>().CachedRoomList, null);
            WaitForOperationMask.SetActive(false);
            
            // Bypasses the setter. Update turns the join button off every frame while this is
            // null.
            m_currentInfo = null;
            Singleton<SWSNetworkManager>.shared.WipeAllLocalPlayerCustomProperties();
        }

        public override void OnDisable()
        {
            base.OnDisable();
            Share<MessageCenter>.shared.UnRegister(this);
        }

        public Network_Lobby_RoomItemRow_InfoV2 CurrentInfo
        {
            get => m_currentInfo;
            // Shows the detail panel only for a non-null row. The button is enabled only when no
            // operation is pending and the room has a name, and Update overwrites this value on
            // later frames.
            set
            {
                m_currentInfo = value;
                MapDetailInfo.gameObject.SetActive(value != null);
                if (value != null)
                {
                    MapDetailInfo.UpdateUI(value.MapInfo);
                }
                BtnJoinGame.interactable = !WaitForOperationMask.activeSelf && !string.IsNullOrEmpty(m_currentInfo?.RoomInfo.Name);
            }
        }
        
        [OnMessage(MessageID.WM_NETWORK_OnRoomListUpdate)]
        void OnMsgRoomListUpdate(object w, object _)
        {
            var dict = (Dictionary<string, Network_Lobby_RoomItemRow_InfoV2>) w;
            if (dict.Count > 0)
            {
                m_listRoomInfoCache = SortRoomList(dict.Values);
                UpdateUI();
            }
            else
            {
                m_listRoomInfoCache?.Clear();
                UpdateUI();
            }
        }
        
        /// <summary>
        /// Sets the join button every frame from capacity. If the custom properties MaxOBCount and
        /// MaxPlayingCount exist, their sum is the capacity; otherwise MaxPlayers is used. With
        /// MaxOBCount 2, MaxPlayingCount 8 and 9 players, 10 &gt; 9 enables the button, and at 10
        /// players it is disabled.
        /// </summary>
        private void Update()
        {
            if (m_currentInfo == null || m_currentInfo.RoomInfo == null)
            {
                BtnJoinGame.interactable = false;
                return;
            }

            int fakePlayer = 0;
            // A value that is not an int throws on the cast and is ignored. fakePlayer keeps
            // whatever was added before the exception.
            try
            {
                if (m_currentInfo.RoomInfo.CustomProperties.TryGetValue("MaxOBCount", out var maxOB))
                {
                    fakePlayer = (int) maxOB;
                }
                if (m_currentInfo.RoomInfo.CustomProperties.TryGetValue("MaxPlayingCount", out var maxPlayingCount))
                {
                    fakePlayer += (int)maxPlayingCount;
                }
            }
            catch
            {
                // ignored
            }

            if (fakePlayer > 0)
            {
                BtnJoinGame.interactable =  fakePlayer > m_currentInfo.RoomInfo.PlayerCount;
            }
            else
            {
                BtnJoinGame.interactable = m_currentInfo.RoomInfo.MaxPlayers > m_currentInfo.RoomInfo.PlayerCount;
            }
        }

        /// <summary>
        /// Row toggles may all be off only when there are no rooms.
        /// </summary>
        private void UpdateUI()
        {
            if (RTRootRoomItems.TryGetComponent(out ToggleGroup tGroup))
            {
                tGroup.allowSwitchOff = m_listRoomInfoCache.Count == 0;
            }
            
            // The pool grows to max(13, room count). With 5 rooms there are 13 rows: 0–4 show
            // rooms and 5–12 are empty placeholders. With 20 rooms, 20 rows are created, and if
            // the count later drops to 5, rows 13–19 are hidden.
            while (m_listRoomGo.Count < Mathf.Max(13, m_listRoomInfoCache.Count))
            {
                var go = GameObject.Instantiate(PrefabRoomItem, RTRootRoomItems);
                go.transform.localScale = Vector3.one;
                m_listRoomGo.Add(go.GetComponent<UI_Network_RoomList_Item>());
            }

            var found = false;
            for (int n = 0; n < m_listRoomInfoCache.Count; n ++)
            {
                m_listRoomGo[n].UpdateUI(this, m_listRoomInfoCache[n]);
                m_listRoomGo[n].gameObject.SetActive(true);
                // The match is by reference, so the selection survives only if the new list holds
                // the same row object.
                if (m_listRoomInfoCache[n] == m_currentInfo)
                {
                    found = true;
                }
            }
            if (!found)
            {
                if (m_currentInfo != null)
                {
                    // Marks the old row as gone. The password dialog checks Existing every frame
                    // and closes when it is false.
                    m_currentInfo.Existing = false;
                }
                CurrentInfo = null;
            }
            
            for (int n = m_listRoomInfoCache.Count; n < m_listRoomGo.Count; n++)
            {
                if (n < 13)
                {
                    m_listRoomGo[n].UpdateUI(this, null);
                    m_listRoomGo[n].gameObject.SetActive(true);
                }
                else
                {
                    m_listRoomGo[n].gameObject.SetActive(false);
                }
            }
            
            if (RoomListSortByLocked == RoomListSortByRoomIsLockedStatusEnum.UnLockedFirst)
            {
                BtnLockStatusOn.SetActive(true);
            }
            else
            {
                BtnLockStatusOn.SetActive(false);
            }
        }

        /// <summary>
        /// Orders a copy of the rows by the current column, and the default case keeps the input
        /// order. Player count sorts by free slots (MaxPlayerCount − PlayerCount), so 8/10 (2 free)
        /// comes before 3/10 (7 free) in PlayerCountA. Scene-name sorting reads MapInfo, so MapInfo
        /// must be non-null.
        /// </summary>
        private List<Network_Lobby_RoomItemRow_InfoV2> SortRoomList(IEnumerable<Network_Lobby_RoomItemRow_InfoV2> list)
        {
            List<Network_Lobby_RoomItemRow_InfoV2> ret = null;
            switch(RoomListSort)
            {
                case RoomListSortEnum.CreatorA:
                ret = list.OrderBy(item => item.Creator).ToList();
                break;
                case RoomListSortEnum.CreatorD:
                ret = list.OrderByDescending(item => item.Creator).ToList();
                break;
                case RoomListSortEnum.SceneNameA:
                ret = list.OrderBy(item => item.MapInfo.LocalizedMapName).ToList();
                break;
                case RoomListSortEnum.SceneNameD:
                ret = list.OrderByDescending(item => item.MapInfo.LocalizedMapName).ToList();
                break;
                case RoomListSortEnum.PlayerCountA:
                ret = list.OrderBy(item => item.MaxPlayerCount - item.PlayerCount).ToList();
                break;
                case RoomListSortEnum.PlayerCountD:
                ret = list.OrderByDescending(item => item.MaxPlayerCount - item.PlayerCount).ToList();
                break;
                default:
                ret = list.ToList();
                break;
            }

            if (ret != null && RoomListSortByLocked == RoomListSortByRoomIsLockedStatusEnum.UnLockedFirst)
            {
                // LINQ OrderBy is stable and false sorts before true. Unlocked rooms therefore
                // come first, and each group keeps the column order from above.
                ret = ret.OrderBy(item => item.IsRoomLocked).ToList();
            }

            return ret ?? new List<Network_Lobby_RoomItemRow_InfoV2>();
        }

        public override void OnJoinedRoom()
        {
            // Fills in the room page's fields before it is activated, then forwards the callback
            // to it.
            var info = RoomPage.GetComponent<Network_Room>();
            info.BackToRoomList = true;
            info.ShouldCreateRoom = false;
            var prop = PhotonNetwork.CurrentRoom.CustomProperties;
            prop.TryGetValue("SceneID", out var sceneID);
            info.MapInfo = Share<MapInfoMgr>.shared[(string)sceneID];
            bool allowObserver = false;
            // A missing or non-bool AllowObserver value leaves observers disabled.
            try
            {
                if (prop.TryGetValue("AllowObserver", out var okk))
                {
                    allowObserver = (bool)okk;
                }
            }
            catch
            {
                // ignored
            }
            info.AllowObserver = allowObserver;
            gameObject.SetActive(false);
            RoomPage.SetActive(true);
            info.OnJoinedRoom();
        }

        public override void OnJoinRoomFailed(short returnCode, string message)
        {
            // Clears the pending mask and disconnects. OnDisconnected then returns to the game
            // mode page.
            WaitForOperationMask.SetActive(false);
            PhotonNetwork.Disconnect();
        }

        public override void OnDisconnected(DisconnectCause cause)
        {
            gameObject.SetActive(false);
            GameModePage.SetActive(true);
        }

        public void JoinRoom(Network_Lobby_RoomItemRow_InfoV2 info)
        {
            if (!BtnJoinGame.interactable)
            {
                return;
            }
            
            // The full check uses the counts cached in the row, not live room data.
            if (info == null || string.IsNullOrEmpty(info.RoomInfo.Name) || info.PlayerCount == info.MaxPlayerCount)
            {
                return;
            }

            if (info.IsRoomLocked)
            {
                // A locked room hands the row to the password dialog, which hashes the input and
                // joins by itself; this path shows no wait mask.
                InputPassword.m_info = info;
                InputPassword.gameObject.SetActive(true);
            }
            else
            {
                // The mask stays up until OnJoinRoomFailed or the next OnEnable clears it. While
                // it is active, the CurrentInfo setter keeps the join button disabled.
                WaitForOperationMask.SetActive(true);
                PhotonNetwork.JoinRoom(info.RoomInfo.Name);
            }
        }
    }

    /// <summary>
    /// The button and the two direction toggles for one column in the fallback header setup.
    /// </summary>
    [System.Serializable]
    public class HeaderColumnInfo
    {
        public Button Btn;
        public Toggle Ascending, Descending;
    }
}
