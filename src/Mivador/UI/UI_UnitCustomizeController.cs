/*
 * Drives the map editor's custom-unit panel: it lists the map's custom units as pooled
 * UI_UnitCustomizeItem rows, and lets the user create a unit or edit a selected one through a
 * dropdown, input fields, a portrait editor and an equipment panel. Assigning Data keeps the given
 * object in _Data and exposes a duplicate through the getter, so every edit lands on the copy
 * until apply passes the selected unit and the copy to Editor.UpdateCustomUnit. Init pushes the
 * copy into the widgets with _OnInit raised so their change callbacks don't write back.
 * MessageCenter messages refresh the list and show or hide the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using System;
using Mivador.Unit;

namespace Mivador.UI
{

    public class UI_UnitCustomizeController : MonoBehaviour
    {
        /// <summary>
        /// True only while Init fills the widgets; each OnChange handler returns early while it is
        /// set.
        /// </summary>
        private bool _OnInit = false;
        private bool _Activated = false;

        /// <summary>
        /// Map editor that owns the unit list and receives create, modify and delete calls; Awake
        /// falls back to TestTiledMapEdit.current.
        /// </summary>
        public TestTiledMapEdit Editor;

        /// <summary>
        /// 无视双向绑定
        /// </summary>
        private CustomUnitData _Data;

        /// <summary>
        /// Unit picked from the list for modification; null while creating, so apply passes null as
        /// the old unit.
        /// </summary>
        private CustomUnitData _SelectedData;

        /// <summary>
        /// Working copy returned by the Data getter and changed by every edit.
        /// </summary>
        private CustomUnitData _TempData;

        /// <summary>
        /// Setting null clears both copies; Init then closes the portrait tab and returns without
        /// changing the widgets.
        /// </summary>
        public CustomUnitData Data
        {
            get
            {
                return _TempData;
            }
            set
            {
                _Data = value;
                _TempData = null;
                _TempData = _Data?.Duplicate();
                Init();
            }
        }

        public GameObject GORoot = null;
        public GameObject GOItemContainer = null;
        public GameObject PrefabItem = null;
        public UI_PortraitEdit PortraitEditor = null;
        public UI_ConfigTabToggle PortraitTab = null;


        public UI_Panel_Equipment EquipmentPanel;


        public List<UI_UnitCustomizeItem> ListItem;


        [Space(10)]

        public Dropdown DropdownUnitType = null;
        public Image ImgAvatar = null;
        public Image ImgSnapShot = null;
        public InputField TextUnitName = null;
        public InputField TextUnitHP = null;
        public InputField TextUnitAtk = null;
        public InputField TextUnitKD = null;
        public InputField TextUnitKDR = null;
        public Button ButtonApplyModify = null;
        public Button ButtonConfirmCreate = null;
        public Button ButtonDeleteUnit = null;

        /// <summary>
        /// Hero record built from the working copy, used for the snapshot and handed to the
        /// equipment panel.
        /// </summary>
        private HeroSaveData _TempHeroSaveData;

        void Awake()
        {
            if (GORoot == null)
            {
                GORoot = this.gameObject;
            }
            if (GOItemContainer == null)
            {
                GOItemContainer = this.gameObject;
            }

            if (Editor == null)
            {
                Editor = TestTiledMapEdit.current;
            }

            // Registration lets the OnMessage-tagged methods below receive messages; OnDestroy
            // undoes it.
            Share<MessageCenter>.shared.Register(this);

            ButtonApplyModify?.onClick.AddListener(OnClickApply);
            ButtonConfirmCreate?.onClick.AddListener(OnClickApply);

            DropdownUnitType?.onValueChanged.AddListener(OnChangeUnitType);

            TextUnitName?.onValueChanged.AddListener(OnChangeUnitName);
            // Init switches these fields to integer or decimal content, and the parsed text goes
            // to the matching OnChange handler.
            TextUnitAtk?.onValueChanged.AddListener(i => OnChangeUnitAtk(int.Parse(i)));
            TextUnitHP?.onValueChanged.AddListener(i => OnChangeUnitHP(int.Parse(i)));
            TextUnitKD?.onValueChanged.AddListener(i => OnChangeUnitKD(float.Parse(i)));
            TextUnitKDR?.onValueChanged.AddListener(i => OnChangeUnitKDR(float.Parse(i)));

            if (PortraitEditor != null)
                PortraitTab = PortraitEditor.GetComponentInChildren<UI_ConfigTabToggle>();

        }

        void Start()
        {
            CurrentBaseT<EquipmentInventoryMgr>.current.LoadAllEquipment();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        /// <summary>
        /// Dropdown options come from TroopDataMgr's list in order, so option index equals list
        /// index, and the selected option is the index of the entry whose Key matches the unit's
        /// key. After the fields it regenerates portrait, avatar, hero record and snapshot.
        /// </summary>
        public void Init()
        {
            OnClosePortrait();
            if (_Data == null)
                return;
            GORoot.SetActive(true);

            // Setting text and dropdown value below fires their change events; this flag makes the
            // handlers ignore them.
            _OnInit = true;

            if (DropdownUnitType != null)
            {
                List<string> _names = new List<string>();
                foreach (var i in CurrentBaseT<TroopDataMgr>.current.ListData)
                {
                    _names.Add(i.Data.CustomizedPortrait.CharacterName);
                }
                DropdownUnitType.options.Clear();
                DropdownUnitType.AddOptions(_names);
                DropdownUnitType.value = CurrentBaseT<TroopDataMgr>.current.ListData.IndexOf(CurrentBaseT<TroopDataMgr>.current.ListData.Find(i => i.Key == Data.UnitKey));
            }

            if (TextUnitName != null)
            {
                TextUnitName.text = Data.CustomizedPortrait.CharacterName;
            }

            if (TextUnitHP != null)
            {
                TextUnitHP.text = Data.UnitHP.ToString();
                TextUnitHP.contentType = InputField.ContentType.IntegerNumber;
            }
            if (TextUnitAtk != null)
            {
                TextUnitAtk.text = Data.UnitAtk.ToString();
                TextUnitAtk.contentType = InputField.ContentType.IntegerNumber;
            }
            if (TextUnitKD != null)
            {
                TextUnitKD.text = Data.UnitKD.ToString();
                TextUnitKD.contentType = InputField.ContentType.DecimalNumber;
            }
            if (TextUnitKDR != null)
            {
                TextUnitKDR.text = Data.UnitKDR.ToString();
                TextUnitKDR.contentType = InputField.ContentType.DecimalNumber;
            }


            UpdatePortrait();
            UpdateAvatar();

            // The hero record must be rebuilt before UpdateSnapshot, which renders from it.
            GenerateTempHeroSaveData();
            UpdateSnapshot();

            _OnInit = false;
        }

        public void UpdateAvatar()
        {
            // Portrait textures are generated before TAvatar_Clear is read for the avatar image.
            Data.CustomizedPortrait.GeneratePortrait();
            if (ImgAvatar != null)
            {
                MivadorTextureUtility.UpdateImage(ImgAvatar, MivadorTextureUtility.SpriteFromTexture2D(Data.CustomizedPortrait.TAvatar_Clear));
            }
        }

        public void UpdateUnit()
        {
            // The original unit and the edited copy go together so the editor can put one in place
            // of the other.
            Editor.UpdateCustomUnit(_SelectedData, Data);
            // Reassigning makes the edited copy the new _Data, takes a fresh duplicate of it and
            // reruns Init.
            Data = Data;
        }
        public void SelectUnit(CustomUnitData data)
        {

            // Remembers the original unit for apply; the dropdown is locked so the unit type can't
            // be switched while modifying.
            _SelectedData = data;

            if (DropdownUnitType != null)
                DropdownUnitType.interactable = false;

            // Escape ends the edit: Data becomes null and the detail tab and title return to the
            // unit list view. The second string "UNIT" is the same one apply and delete pass to
            // UnregisterAction.
            MapEditEscapeController.current?.RegisterAction(() =>
            {
                Data = null;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "UNIT");
            }, "UNIT_MODIFY", "UNIT");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "UNIT_MODIFY");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");

            // Assigned after the messages, so Init fills the detail view with a duplicate of the
            // chosen unit.
            Data = data;

            // Modify mode shows delete and apply and hides confirm-create; OnClickNewUnit sets the
            // opposite.
            if (ButtonDeleteUnit != null)
                ButtonDeleteUnit.gameObject.SetActive(true);


            if (ButtonConfirmCreate != null)
                ButtonConfirmCreate.gameObject.SetActive(false);
            if (ButtonApplyModify != null)
                ButtonApplyModify.gameObject.SetActive(true);

        }

        public void DeleteUnit(CustomUnitData data)
        {
            // Same call as create and modify, with null in place of the edited unit.
            Editor.UpdateCustomUnit(data, null);
            OnClosePortrait();

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            MapEditEscapeController.current?.UnregisterAction("UNIT", true);
        }

        public void OnClickDeleteUnit()
        {
            if (_SelectedData != null)
                DeleteUnit(_SelectedData);
        }


        [OnMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE")]
        public void OnMsgRefreshItemList(object w = null, object l = null)
        {
            // Rebuilds the rows from the editor's current list; also reached through OnRefresh and
            // when the panel is activated.
            RefreshItemList(Editor.TargetUnitList);
        }
        /// <summary>
        /// Rows are pooled: new ones are created only when there are more units than rows, and
        /// extras are hidden rather than destroyed. With 3 rows and 5 units it instantiates 2 and
        /// fills all 5; with 5 rows and 2 units rows 2 to 4 are hidden.
        /// </summary>
        public void RefreshItemList(IEnumerable<CustomUnitData> unitList)
        {
            // Copied into a list so it can be counted and indexed.
            List<CustomUnitData> temp = new List<CustomUnitData>(unitList);

            if (ListItem == null)
            {
                ListItem = new List<UI_UnitCustomizeItem>();
            }
            while (ListItem.Count < temp.Count)
            {
                var go = UnityEngine.Object.Instantiate(PrefabItem);
                go.SetActive(true);
                go.transform.SetParent(GOItemContainer.transform);
                var item = go.GetComponent<UI_UnitCustomizeItem>();
                if (item != null)
                {
                    ListItem.Add(item);
                    // Each row calls back into this controller for select, delete and snapshot.
                    item._Controller = this;
                }
            }
            for (int i = 0; i < ListItem.Count; i++)
            {
                bool _visual = i < temp.Count;
                ListItem[i].gameObject.SetActive(_visual);
                if (_visual)
                {
                    ListItem[i].Init(temp[i]);
                }
            }
        }


        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void TogglePanel(object w, object l)
        {
            string _modeName = w as string;
            // Only the mode name "CustomUnit" shows the panel; any other mode, or a non-string w,
            // hides it and clears Data.
            _Activated = _modeName == "CustomUnit";
            GORoot.SetActive(_Activated);

            if (PortraitTab != null)
                PortraitTab._ToggleVisualize(false);

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", _Activated, "TOOLBAR_UNIT");

            if (!_Activated)
            {
                Data = null;
            }
            else
            {
                OnMsgRefreshItemList();
            }
        }

        public void OnRefresh()
        {
            OnMsgRefreshItemList();
        }

        public void OnChangeUnitType(int val)
        {
            if (_OnInit)
            {
                return;
            }
            if (Data == null)
                return;

            // val is a dropdown index, which follows TroopDataMgr.ListData order because Init
            // built the options from that list.
            var itm = CurrentBaseT<TroopDataMgr>.current.ListData[val];

            Data.UnitKey = itm.Key;
            // Changing type drops the chosen equipment and reloads defaults from the new key; Init
            // then redraws every field from them.
            Data.UnitEquipment = new CustomUnitEquipments();
            Data.LoadFromUnitKey(itm.Key, false);

            Init();
        }
        public void OnChangeUnitName(string val)
        {
            if (_OnInit)
            {
                return;
            }
            if (Data == null)
                return;

            // Written to CustomUnitName, which the list rows display.
            Data.CustomUnitName = val;
        }
        public void OnChangeUnitAtk(int val)
        {
            if (_OnInit)
            {
                return;
            }
            if (Data == null)
                return;
            Data.UnitAtk = val;
        }
        public void OnChangeUnitHP(int val)
        {
            if (_OnInit)
            {
                return;
            }
            if (Data == null)
                return;
            Data.UnitHP = val;
        }
        public void OnChangeUnitKD(float val)
        {
            if (_OnInit)
            {
                return;
            }
            if (Data == null)
                return;
            Data.UnitKD = val;
        }
        public void OnChangeUnitKDR(float val)
        {
            if (_OnInit)
            {
                return;
            }
            if (Data == null)
                return;
            Data.UnitKDR = val;
        }

        /// <summary>
        /// Builds a fresh hero record from the working copy and sends it to the equipment panel
        /// before opening it; OnApplyEquipment later reads the slots back from that same record.
        /// </summary>
        public void OnChangeEquipment()
        {
            if (EquipmentPanel == null)
                return;

            GenerateTempHeroSaveData();
            if (_TempHeroSaveData == null)
                return;
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", _TempHeroSaveData);
            EquipmentPanel.OpenPanel();
        }
        public void OnApplyEquipment()
        {
            if (Data == null)
                return;

            if (_TempHeroSaveData == null)
                return;

            // Turns equipment on so later GetTempHeroSaveData calls copy these slots into the hero
            // record.
            Data.UnitEquipment.UseEquipments = true;
            Data.UnitEquipment.ReadFromSlot(_TempHeroSaveData.EquipmentSlotSaveDatas);
            EquipmentPanel.ClosePanel();
            UpdateSnapshot();

        }


        public void UpdateSnapshot()
        {
            if (ImgSnapShot != null)
            {
                ImgSnapShot.sprite = MivadorTextureUtility.SpriteFromTexture2D(GetSnapshot(_TempHeroSaveData));
            }
        }


        /// <summary>
        /// Renders the troop with HasHeroUnit off; returns null when no snapshot generator exists.
        /// List rows pass hasGround false.
        /// </summary>
        public Texture2D GetSnapshot(HeroSaveData data, bool hasGround = true)
        {
            if (CurrentBaseT<UI_MapEditTroopSnapshotGenerate>.current != null)
            {
                var snapshotConfig = new WFCTroopSpawnConfig(data);
                snapshotConfig.HasHeroUnit = false;

                return CurrentBaseT<UI_MapEditTroopSnapshotGenerate>.current.GenerateSnapshot(snapshotConfig, hasGround);
            }
            return null;
        }

        public void OnChangePortrait()
        {
            if (PortraitTab != null)
                PortraitTab._ToggleVisualize(true);
            UpdatePortrait();


            MapEditEscapeController.current?.RegisterAction(() =>
            {
                if (PortraitTab != null)
                    PortraitTab._ToggleVisualize(false);

            }, "UNIT_CHANGE_PORTRAIT");
        }
        public void UpdatePortrait()
        {
            if (PortraitEditor == null)
                return;
            if (Data == null)
                return;
            // The editor gets a clone, so changes made there stay off the unit until
            // OnApplyPortrait.
            PortraitEditor.LoadPortrait(Data.CustomizedPortrait.Clone());
        }
        public void OnApplyPortrait()
        {
            if (PortraitEditor == null)
                return;
            if (Data == null)
                return;

            // Cloned back from the editor, then FreePortrait is called before UpdateAvatar
            // regenerates the portrait.
            Data.CustomizedPortrait = PortraitEditor.TargetData.Clone();
            Data.CustomizedPortrait.FreePortrait();
            if (PortraitTab != null)
                PortraitTab._ToggleVisualize(false);
            UpdateAvatar();

            OnClosePortrait();
        }

        public void OnClosePortrait()
        {
            // Clears the portrait escape action and hides the tab; Init calls this first, so
            // opening any unit starts with the portrait tab closed.
            MapEditEscapeController.current.UnregisterAction("UNIT_CHANGE_PORTRAIT", false);
            if (PortraitTab != null)
                PortraitTab._ToggleVisualize(false);
        }

        private void GenerateTempHeroSaveData()
        {
            _TempHeroSaveData = GetTempHeroSaveData(Data);
        }

        /// <summary>
        /// Builds a one-unit hero record for rendering: the unit key, equipment only when
        /// UseEquipments is on, the unit's portrait, 1 original and 0 enhanced units, flagged as a
        /// non-hero troop. Null input returns null, which makes OnChangeEquipment and
        /// OnApplyEquipment stop early.
        /// </summary>
        public HeroSaveData GetTempHeroSaveData(CustomUnitData data)
        {
            if (data == null)
                return null;
            var _heroData = new HeroSaveData();
            _heroData.InitData(data.UnitKey, 0, 0);
            if (data.UnitEquipment.UseEquipments)
            {
                data.UnitEquipment.Init();
                data.UnitEquipment.SetEquipmentToHeroSlot(_heroData, ref _heroData.EquipmentSlotSaveDatas);
            }
            data.CustomizedPortrait.GeneratePortrait();
            _heroData.CustomizedPortrait = data.CustomizedPortrait;
            _heroData.UpdateData(true);
            _heroData.UnitCount.Org = 1;
            _heroData.UnitCount.Enhanced = 0;
            _heroData.NonHeroTroop = true;

            return _heroData;
        }

        public void OnClickNewUnit()
        {
            if (CurrentBaseT<TroopDataMgr>.current == null)
                return;

            if (DropdownUnitType != null)
                DropdownUnitType.interactable = true;

            CustomUnitData newData = new CustomUnitData();
            var list = Editor.CurrentMapData.ListCustomizedUnit;
            // IDs are redrawn until none of the map's custom units has the same UnitID.
            do
            {
                newData.ReGenerateID();
            } while (list.Find(i => i.UnitID == newData.UnitID) != null);

            // A new unit starts as the first troop type in TroopDataMgr's list.
            newData.LoadFromUnitKey(CurrentBaseT<TroopDataMgr>.current.ListData[0].Key, false);

            // Clearing the selection makes apply treat this as a create.
            _SelectedData = null;
            Data = newData;

            if (ButtonDeleteUnit != null)
                ButtonDeleteUnit.gameObject.SetActive(false);

            if (ButtonConfirmCreate != null)
                ButtonConfirmCreate.gameObject.SetActive(true);
            if (ButtonApplyModify != null)
                ButtonApplyModify.gameObject.SetActive(false);

            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_CUSTOMIZE_CONTROL");

            MapEditEscapeController.current?.RegisterAction(() =>
            {
                Data = null;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "UNIT");
            }, "UNIT_CREATE", "UNIT");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "UNIT_CREATE");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");
        }

        public void OnClickApply()
        {
            // Used by both the create and modify buttons; _SelectedData, null for a new unit,
            // tells the two apart.
            Editor.UpdateCustomUnit(_SelectedData, Data);
            OnClosePortrait();
            MapEditEscapeController.current?.UnregisterAction("UNIT", true);
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Custom Unit Created.");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
        }

    }


}
