/*
 * Drives one row of a Photon room lobby, showing one slot's player name, team, colour, ready state
 * and whether the slot is open. Init fills the dropdown options from the map info and the troop
 * colour list, then wires listeners that send the local player's edits through SWSNetworkManager.
 * Photon callbacks copy incoming player properties into CustomPlayerData and redraw only the part
 * that changed. Room, SlotIndex and CustomPlayerData are set from outside, and Room must be set
 * before Init because Init reads it. Most display choices depend on
 * Room.MapInfo.DisablePlayerColorSetting: when it is true, each slot has a fixed colour chosen by
 * its slot index.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador
{
    /// <summary>
    /// 這是每一行對應到一個玩家房間的玩家的資訊。
    /// </summary>
    public class Network_PlayerItem_InRoom : MonoBehaviourPunCallbacks
    {
        /// <summary>
        /// Shown only for an empty slot on a fixed-colour map that the room master has closed;
        /// otherwise it is hidden.
        /// </summary>
        public GameObject ClosedSlot_Indicator;
        // ui
        [SerializeField] private Text TextPlayName = null;

        [SerializeField] private Dropdown DropdownTeam = null;

        [SerializeField] private Dropdown DropdownTeamColor = null;

        [SerializeField] private Toggle ToggleReady = null;

        [SerializeField] private Toggle ToggleSlotAvailable = null;

        [SerializeField] private Sprite SpusedForTeamColor = null;

        [SerializeField] private Image ImageTeamColor = null;

        [SerializeField] private Image remoteTeamColor = null;

        // custom data
        [NonSerialized]
        public Network_Room.CustomPlayerData CustomPlayerData = null;

        // parent
        [NonSerialized]
        public Network_Room Room;

        // for display
        //準備前?準備之後?
        [SerializeField] private GameObject MaskAfterReady = null;
        //準備前?準備之後?
        [SerializeField] private GameObject MaskAfterReadyOther = null;
        //遊戲開始後?
        [SerializeField] private GameObject MaskAfterGameStart = null;
        //自己主機 框框裡面的待機圖片
        public GameObject LocalPlaceHolder = null;
        /// <summary>
        /// Position of this row in the room. It is used for slot open and close calls, and on
        /// fixed-colour maps it is also the index into ListColorData, so it must stay below that
        /// list's count.
        /// </summary>
        [NonSerialized]
        public int SlotIndex;

        [SerializeField] private GameObject LocalPlayerIndicator = null;
        [SerializeField] private GameObject remoteGroup = null;
        [SerializeField] private Text remoteTeam = null;
        [SerializeField] private Text remoteState = null;
        /// <summary>
        /// When true, the row hides the ready toggle, the colour dropdown and the team colour
        /// image, and shows LocalPlaceHolder on empty rows.
        /// </summary>
        public bool IsObserverUI { get; set; } = false;

        /// <summary>
        /// False for an empty row, that is, when there is no data or no Player.
        /// </summary>
        private bool IsLocal => CustomPlayerData != null && CustomPlayerData.Player != null && CustomPlayerData.Player.IsLocal;

        /// <summary>
        /// Remote rows draw into remoteTeamColor when it is assigned. Local rows, and remote rows
        /// without that image, draw into ImageTeamColor.
        /// </summary>
        private Image TeamColor { get => !IsLocal && remoteTeamColor ? remoteTeamColor : ImageTeamColor; }
        #region Init
        /// <summary>
        /// Builds the dropdown options and registers listeners. Call it once per row, because every
        /// call adds another set of listeners to the same controls.
        /// </summary>
        public void Init(Network_MapInfo_Json mapinfo)
        {
            // Init Query
            var teamNames = new List<Dropdown.OptionData>();
            var teamCount = mapinfo.GetTeamCount();

            // Dropdown index i stands for team i. For example, teamCount 3 gives the captions
            // "<Team> 1", "<Team> 2" and "<Team> 3", using the localized prefix.
            for (int i = 0; i < teamCount; i++)
            {
                var option = new Dropdown.OptionData();
                option.text = string.Format(Singleton<SWSNetworkManager>.shared.Localized("MP.Room.Team") + " {0}", i + 1);
                teamNames.Add(option);
            }

            // The observer entry comes after all the teams, so its index equals teamCount; with
            // three teams it is 3.
            if (Room.AllowObserver)
            {
                var option = new Dropdown.OptionData();
                option.text = Singleton<SWSNetworkManager>.shared.Localized("MP.Room.Observer"); ;
                teamNames.Add(option);
            }

            DropdownTeam.options = teamNames;

            // One image-only option is added per colour entry, so the dropdown index is the colour
            // index into ListColorData.
            var teams = CurrentBaseT<Mivador.Unit.TroopColorMgr>.current.ListColorData;
            var colors = new List<Dropdown.OptionData>();
            for (int i = 0; i < teams.Count; i++)
            {
                var option = new Dropdown.OptionData();
                if (SpusedForTeamColor)
                {
                    option.image = SpusedForTeamColor;
                }
                colors.Add(option);
            }

            DropdownTeamColor.options = colors;

            // This value-change path acts only when CanPlayerChangeSlot is false, which is when
            // players pick their own colours. On fixed-colour maps, team changes go through the V2
            // click handler below instead.
            DropdownTeam.onValueChanged.AddListener((index) =>
            {
                if (CanPlayerChangeSlot())
                {
                    return;
                }
                if (CustomPlayerData != null && CustomPlayerData.Player != null)
                {
                    Singleton<SWSNetworkManager>.shared.TrySetPlayerTeamIndex(CustomPlayerData.Player, index);
                }
                UpdateAllUI();
            });

            // The click handler reads DropdownTeam.value at click time, so the team is sent even
            // when the player picks the entry that is already selected.
            if (DropdownTeam is UINetwork_TeamDropdownV2 V2Dropdown)
            {
                V2Dropdown.OnItemClicked += () =>
                {
                    if (!CanPlayerChangeSlot())
                    {
                        return;
                    }
                    if (CustomPlayerData != null && CustomPlayerData.Player != null)
                    {
                        Singleton<SWSNetworkManager>.shared.TrySetPlayerTeamIndex(CustomPlayerData.Player, DropdownTeam.value);
                    }
                    UpdateAllUI();
                };
            }

            // Only the request is sent here. The row is redrawn when Player_Ready_In_Room arrives
            // through OnPlayerPropertiesUpdate.
            ToggleReady.onValueChanged.AddListener((ready) =>
            {
                if (CustomPlayerData != null && CustomPlayerData.Player != null)
                {
                    // 玩家會意識到他直接改變broker中玩家的ready與否。
                    Singleton<SWSNetworkManager>.shared.SetPlayerReadyStatus(CustomPlayerData.Player, ready);
                }
            });

            DropdownTeamColor.onValueChanged.AddListener((newValue) =>
            {
                if (CustomPlayerData != null && CustomPlayerData.Player != null)
                {
                    // Item1 false means the colour was refused. The old ColorIndex is restored
                    // without notifying, so this listener doesn't run again and nothing is sent.
                    var result = Singleton<SWSNetworkManager>.shared.CheckTeamColor(CustomPlayerData.Player, newValue);
                    if (!result.Item1)
                    {
                        //恢復之前的選項
                        DropdownTeamColor.SetValueWithoutNotify(CustomPlayerData.ColorIndex);
                        return;
                    }

                    Singleton<SWSNetworkManager>.shared.TrySetPlayerTeamColorIndex(CustomPlayerData.Player, newValue);
                }
            });
            // The toggle is optional. When isOn is true, the slot is open.
            if (null != ToggleSlotAvailable)
            {
                //設定slot open?
                ToggleSlotAvailable.onValueChanged.AddListener((isOn) =>
                {
                    Room.SetSlotStatus(SlotIndex, isOn);
                });
            }
        }

        /// <summary>
        /// Returns true exactly when the map fixes colours per slot. The two team dropdown
        /// listeners in Init test it with opposite signs.
        /// </summary>
        public bool CanPlayerChangeSlot()
        {
            return Room.MapInfo.DisablePlayerColorSetting;
        }
        #endregion

        #region Property Update (Network Variable Update)
        public override void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
        {
            // Only a GameStart value of true starts the game-start display; false or a missing key
            // changes nothing.
            if (propertiesThatChanged.ContainsKey("GameStart"))
            {
                var value = propertiesThatChanged["GameStart"];
                if (propertiesThatChanged.TryGetValue("GameStart", out value))
                {
                    if ((bool)value)
                    {
                        OnNetworkGameStart();
                    }
                }
            }
        }

        /// <summary>
        /// Locks the ready toggle, hides both ready masks, shows the game-start mask, and fires the
        /// "GameStart" trigger on each active Animator under this row.
        /// </summary>
        public void OnNetworkGameStart()
        {
            DisableToggleReadyUIInteractable();

            if (MaskAfterReady)
            {
                MaskAfterReady.SetActive(false);
            }

            if (MaskAfterReadyOther)
            {
                MaskAfterReadyOther.SetActive(false);
            }

            if (MaskAfterGameStart)
            {
                MaskAfterGameStart.SetActive(true);
            }

            var anims = GetComponentsInChildren<Animator>();
            foreach (var anim in anims)
            {
                anim.SetTrigger("GameStart");
            }
        }

        /// <summary>
        /// Ignores updates for other players and for empty rows. Each known key is handled on its
        /// own: the value goes into CustomPlayerData, and then only the matching part of the UI is
        /// redrawn.
        /// </summary>
        public override void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps)
        {
            if (CustomPlayerData == null)
            {
                return;
            }
            bool belong = (CustomPlayerData.Player != null) && (targetPlayer == CustomPlayerData.Player);
            if (!belong)
            {
                // 如果這行裡面不是這個玩家，就不做事
                return;
            }
            // An exception, such as a cast failing on a value of another type, ends the remaining
            // key checks for this call without being rethrown.
            try
            {
                if (changedProps.ContainsKey("Player_Team_In_Room"))
                {
                    //會有的state都是在上員進來之後
                    var value = changedProps["Player_Team_In_Room"];
                    if (value != null)
                    {
                        // The unboxing cast needs a boxed int; any other numeric type throws and
                        // lands in the catch below.
                        CustomPlayerData.TeamIndex = (int)value;
                        UpdateTeamUI();
                    }
                }
                if (changedProps.ContainsKey("Player_Ready_In_Room"))
                {
                    //會有的state都是在上員進來之後
                    var value = changedProps["Player_Ready_In_Room"];
                    if (value != null)
                    {
                        CustomPlayerData.Ready = (bool)value;
                        UpdateReadyUI();
                    }
                }
                if (changedProps.ContainsKey("Player_TeamColor_In_Room"))
                {
                    //會有的state都是在上員進來之後
                    var value = changedProps["Player_TeamColor_In_Room"];
                    if (value != null)
                    {
                        CustomPlayerData.ColorIndex = (int)value;
                        UpdateColorUI();
                    }
                }
                // For a colour request, the colour UI is redrawn only when the team-colour entry
                // reads as null. When the request is settled, the team-colour key above updates
                // the row.
                if (changedProps.ContainsKey("Player_TrySetTeamColor_In_Room"))
                {
                    //會有的state都是在上員進來之後，以及點選顏色時送到房主端
                    var value = changedProps["Player_TeamColor_In_Room"];
                    //房主接收後會依狀態讓上面的if改變後，此處再接收到做UI更新
                    if (value == null)
                    {
                        UpdateColorUI();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 資料更新UI
        /// <summary>
        /// Redraws the whole row. UpdateReadyUI also calls UpdatePlayerBaseUI, so the base part
        /// runs twice.
        /// </summary>
        public void UpdateAllUI()
        {
            UpdatePlayerBaseUI();
            UpdateTeamUI();
            UpdateColorUI();
            UpdateReadyUI();
        }

        /// <summary>
        /// Has two branches. An empty slot gets placeholder values and locked controls; an occupied
        /// slot shows the player and unlocks controls for the local player only.
        /// </summary>
        public void UpdatePlayerBaseUI()
        {
            if (null != Room && null != ToggleSlotAvailable)
            {
                // The toggle shows "on" for an open slot, so its value is the inverse of the
                // closed state.
                var closedBySlotIsClosed = Room.IsSlotClosedByRoomMaster(SlotIndex);
                ToggleSlotAvailable.SetIsOnWithoutNotify(!closedBySlotIsClosed);
            }

            try
            {
                if (null != ToggleSlotAvailable)
                {
                    // The master client's row hides the slot toggle, and only the master can
                    // interact with the toggles on other rows.
                    if (null != CustomPlayerData && null != CustomPlayerData.Player && CustomPlayerData.Player.IsMasterClient)
                    {
                        ToggleSlotAvailable.gameObject.SetActive(false);
                    }
                    else
                    {
                        ToggleSlotAvailable.gameObject.SetActive(true);
                    }
                    ToggleSlotAvailable.interactable = Singleton<SWSNetworkManager>.shared.IsMaster;
                    // If UI_ToggleSlotStatus is absent, the exception is caught, so only this
                    // refresh is skipped.
                    ToggleSlotAvailable.GetComponent<UI_ToggleSlotStatus>().UpdateUI();
                }
            }
            catch { }


            if (CustomPlayerData == null || CustomPlayerData.Player == null)
            {
                TextPlayName.text = "";
                LocalPlayerIndicator.SetActive(false);
                MarkReady(false);

                if (remoteGroup)
                {
                    remoteGroup.SetActive(Room.MapInfo.DisablePlayerColorSetting);
                }

                if (ClosedSlot_Indicator != null)
                {
                    // On fixed-colour maps, an empty slot shows either CLOSED or the remote group.
                    // On free-colour maps, the indicator stays hidden.
                    if (Room.MapInfo.DisablePlayerColorSetting)
                    {
                        //定色 + 無玩家 - 顯示CLOSED
                        if (Room.IsSlotClosedByRoomMaster(SlotIndex))
                        {
                            ClosedSlot_Indicator.SetActive(true);
                            remoteGroup.SetActive(false);
                        }
                        else
                        {
                            ClosedSlot_Indicator.SetActive(false);
                            remoteGroup.SetActive(true);
                        }
                    }
                    else
                    {
                        //非定色 + 無玩家 - 全部關閉
                        ClosedSlot_Indicator.SetActive(false);
                    }

                }


                // The team comes from the enclosing Network_Team when there is one; otherwise team
                // 0 is used.
                var teams = GetComponentInParent<Network_Team>();
                DropdownTeam.SetValueWithoutNotify(teams == null ? 0 : teams.TeamIndex);
                ToggleReady.isOn = false;
                // Fixed-colour maps show the slot's own colour, so slot 2 shows colour 2.
                // Free-colour maps pass -1, so no colour is selected.
                DropdownTeamColor.SetValueWithoutNotify(Room.MapInfo.DisablePlayerColorSetting ? GetFixedConfigColorIndex() : -1);

                if (remoteTeam)
                {
                    remoteTeam.text = DropdownTeam.captionText.text;
                }

                DropdownTeam.interactable = false;
                ToggleReady.interactable = false;
                DropdownTeamColor.interactable = false;

                ToggleReady.SetIsOnWithoutNotify(false);

                UpdateGameObjectInteractable(DropdownTeam.gameObject, false);
                UpdateGameObjectInteractable(DropdownTeamColor.gameObject, false);
                if (IsObserverUI)
                {
                    TeamColor.enabled = false;
                    LocalPlaceHolder.SetActive(true);
                }
                else
                {
                    LocalPlaceHolder.SetActive(false);
                    TeamColor.enabled = true;
                    // For example, with SlotIndex 1 the image shows ListColorData[1].GroupColor
                    // before anyone joins.
                    if (Room.MapInfo.DisablePlayerColorSetting)
                    {
                        // 因為改為定色，為了顯示清楚，所以換定色
                        TeamColor.color = CurrentBaseT<Mivador.Unit.TroopColorMgr>.current.ListColorData[GetFixedConfigColorIndex()].GroupColor;
                    }
                    else
                    {
                        // 非定色時顯示白色
                        TeamColor.color = Color.white;
                    }
                }
                // On free-colour maps, empty rows hide all their controls. Fixed-colour maps keep
                // them visible so the slot's colour and team can be seen.
                if (ShouldDisplayEmptyRow())
                {
                    DropdownTeam.gameObject.SetActive(false);
                    ToggleReady.gameObject.SetActive(false);
                    DropdownTeamColor.gameObject.SetActive(false);
                }
            }
            else
            {
                // The team dropdown stays visible for observers, but the ready toggle and colour
                // dropdown do not.
                DropdownTeam.gameObject.SetActive(true);
                ToggleReady.gameObject.SetActive(!IsObserverUI);
                DropdownTeamColor.gameObject.SetActive(!IsObserverUI);

                TextPlayName.text = CustomPlayerData.Player.NickName;

       

                LocalPlayerIndicator.SetActive(IsLocal);

                if (remoteGroup)
                {
                    remoteGroup.SetActive(!IsLocal);
                }

                // Once a player is ready, their team and colour are locked until they un-ready.
                // The colour can never be edited on fixed-colour maps.
                DropdownTeam.interactable = IsLocal && !CustomPlayerData.Ready;
                ToggleReady.interactable = IsLocal;
                DropdownTeamColor.interactable = IsLocal && !CustomPlayerData.Ready && !Room.MapInfo.DisablePlayerColorSetting;

                UpdateGameObjectInteractable(DropdownTeam.gameObject, DropdownTeam.interactable);
                UpdateGameObjectInteractable(DropdownTeamColor.gameObject, DropdownTeamColor.interactable);
                if (Room.MapInfo.DisablePlayerColorSetting)
                {
                    DropdownTeamColor.SetValueWithoutNotify(GetFixedConfigColorIndex());
                }
                UpdateColorUI();
            }
        }

        private bool ShouldDisplayEmptyRow()
        {
            return !Room.MapInfo.DisablePlayerColorSetting;
        }

        /// <summary>
        /// On fixed-colour maps the slot index is the colour index: slot 0 uses colour 0, slot 3
        /// uses colour 3.
        /// </summary>
        private int GetFixedConfigColorIndex()
        {
            return SlotIndex;
        }

        public void DisableToggleReadyUIInteractable()
        {
            ToggleReady.interactable = false;
            UpdateGameObjectInteractable(ToggleReady.gameObject, false);
        }

        private void UpdateGameObjectInteractable(GameObject go, bool interactable)
        {
        }

        //UI的互動，要去解析事件，執行完這個函式後，下一個就是updateUI，但就不會再解析事件了
        public void UpdateTeamUI()
        {
            // An empty row still passes its data, which may be null, to Room. A negative TeamIndex
            // means no team is set yet, so nothing is updated.
            if (CustomPlayerData == null || CustomPlayerData.Player == null)
            {
                Room.UpdateTeamUI(CustomPlayerData);
                return;
            }

            if (CustomPlayerData.TeamIndex < 0)
            {
                return;
            }

            DropdownTeam.SetValueWithoutNotify(CustomPlayerData.TeamIndex);
            Room.UpdateTeamUI(CustomPlayerData);
        }

        //UI的互動，要去解析事件，執行完這個函式後，下一個就是updateUI，但就不會再解析事件了
        public void UpdateColorUI()
        {
            // On observer rows, the colour dropdown component is disabled and no colour is drawn.
            if (IsObserverUI)
            {
                DropdownTeamColor.enabled = false;
                return;
            }

            if (CustomPlayerData == null || CustomPlayerData.Player == null)
            {
                return;
            }

            // A negative ColorIndex means no colour is assigned yet. The dropdown is disabled and
            // the image keeps its colour.
            if (CustomPlayerData.ColorIndex < 0)
            {
                DropdownTeamColor.enabled = false;
                return;
            }

            DropdownTeamColor.enabled = true;
            DropdownTeamColor.SetValueWithoutNotify(CustomPlayerData.ColorIndex);

            // On fixed-colour maps the image uses the slot's colour even if ColorIndex holds
            // another value.
            if (Room.MapInfo.DisablePlayerColorSetting)
            {
                TeamColor.color = CurrentBaseT<Mivador.Unit.TroopColorMgr>.current.ListColorData[GetFixedConfigColorIndex()].GroupColor;
            }
            else
            {
                TeamColor.color = CurrentBaseT<Mivador.Unit.TroopColorMgr>.current.ListColorData[CustomPlayerData.ColorIndex].GroupColor;
            }
        }

        //UI的互動，要去解析事件，執行完這個函式後，下一個就是updateUI，但就不會再解析事件了
        public void UpdateReadyUI()
        {
            // Observer rows show no ready state at all.
            if (IsObserverUI)
            {
                ToggleReady.gameObject.SetActive(false);
                if (remoteState)
                {
                    remoteState.gameObject.SetActive(false);
                }
                return;
            }

            // The toggle is visible on occupied rows, and on fixed-colour maps also on empty ones.
            ToggleReady.gameObject.SetActive((CustomPlayerData != null && CustomPlayerData.Player != null) || !ShouldDisplayEmptyRow());
            if (remoteState)
            {
                remoteState.gameObject.SetActive(true);
            }

            var notReady = Singleton<SWSNetworkManager>.shared.Localized("MP.Room.NotReady");
            if (CustomPlayerData == null || CustomPlayerData.Player == null)
            {
                ToggleReady.SetIsOnWithoutNotify(false);
                ToggleReady.GetComponentInChildren<Text>(true).text = notReady;
                if (remoteState)
                {
                    remoteState.text = notReady;
                }
                return;
            }

            ToggleReady.SetIsOnWithoutNotify(CustomPlayerData.Ready);
            // Only the local player's own row controls the go-back button, which is disabled while
            // that player is ready.
            if (CustomPlayerData.Player == PhotonNetwork.LocalPlayer)
            {
                Room.SetGoBackBtnStatus(!CustomPlayerData.Ready);
            }

            notReady = Singleton<SWSNetworkManager>.shared.Localized(CustomPlayerData.Ready ? "MP.Room.Ready" : "MP.Room.NotReady");
            ToggleReady.GetComponentInChildren<Text>().text = notReady;
            if (remoteState)
            {
                remoteState.text = notReady;
            }

            // Refreshes interactable states, which depend on Ready. UpdatePlayerBaseUI calls
            // UpdateColorUI but not this method, so there is no recursion.
            UpdatePlayerBaseUI();

            if (MaskAfterReady)
            {
                MaskAfterReady.SetActive(false);
            }
            if (MaskAfterReadyOther)
            {
                MaskAfterReadyOther.SetActive(false);
            }

            // Both masks are cleared first, so at most one is shown: MaskAfterReady on the local
            // row, MaskAfterReadyOther on remote rows.
            if (CustomPlayerData.Player.IsLocal)
            {

                if (MaskAfterReady)
                {
                    MaskAfterReady.SetActive(CustomPlayerData.Ready);
                }
            }
            else
            {
                if (MaskAfterReadyOther)
                {
                    MaskAfterReadyOther.SetActive(CustomPlayerData.Ready);
                }
            }

            MarkReady(CustomPlayerData.Ready);
        }

        /// <summary>
        /// Sets the "Ready" bool on the Animator of this object only; does nothing when there is no
        /// Animator.
        /// </summary>
        public void MarkReady(bool ready)
        {
            var anim = GetComponent<Animator>();
            if (anim)
            {
                anim.SetBool("Ready", ready);
            }
        }
        #endregion
    }
}
