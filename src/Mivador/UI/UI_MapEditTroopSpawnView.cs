/*
 * Drives the map editor's troop panel. It edits one troop spawn config at a time, places, moves,
 * rotates and deletes spawned troops on the grid, and keeps a list of predefined troop templates.
 * Widget edits go to a working copy that the Config setter duplicates from the stored config, and
 * the apply paths write that copy back into the map data or the definition list. Map-editor
 * messages (grid picks, mode changes, cancel, rotate) arrive through OnMessage handlers and switch
 * between selection, placement and definition editing. Each of these modes rebinds the
 * ActionApply, ActionCreate and ActionDelete callbacks that the shared buttons invoke, and
 * registers escape actions that undo it. While Init pushes a config into the widgets, _OnInit
 * mutes their callbacks; with AutoSave on, most edits are applied as soon as they are made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;
using static Mivador.Unit.TroopAbilityBase;
using Rewired;

namespace Mivador.UI
{
    /// <summary>
    /// 编辑器部队相关界面
    /// </summary>
    public class UI_MapEditTroopSpawnView : MonoBehaviour, IDefinedTroopPlacement, ITroopSelector, IAbilityEdit
    {
        /// <summary>
        /// When true, RefreshAIList appends a "Custom AI" option after the prefab AIs.
        /// OnChangeTroopAI treats any index past the prefab list as that custom entry.
        /// </summary>
        public bool AllowCustomAI;
        /// <summary>
        /// Reads return the working copy (_TempConfig), not the stored config. Assigning resets the
        /// old config's mark, stores the value as _Config, duplicates it into _TempConfig with
        /// _CurrentRotation, optionally closes the ability, unit and AI panels, and reruns Init.
        /// Assigning null empties both fields. Assigning a different config discards unapplied
        /// edits on the previous working copy.
        /// </summary>
        public WFCTroopSpawnConfig Config
        {
            get
            {
                return _TempConfig;
            }
            set
            {
                // Redraws the outgoing config's own mark from the stored config, because the mark
                // may have been drawn from the working copy.
                if (_Config != null && _Config._SpawnMark != null)
                {
                    _Config._SpawnMark.SetSpawnMark(_Config, null, null, true);
                }
                _Config = value;
                _TempConfig = null;
                _TempConfig = _Config?.Duplicate();
                if (_TempConfig != null)
                {
                    // The rotation comes from the panel, not from the config. Callers that select
                    // an existing troop copy its rotation into _CurrentRotation before assigning;
                    // otherwise the copy would take the previous rotation.
                    _TempConfig.Rotation = _CurrentRotation;
                }
                // _AutoClosePanel is cleared only while the AI manager applies its changes, so a
                // reassignment made during that callback leaves the AI panel open.
                if (_AutoClosePanel)
                {
                    OnCloseAbility();
                    OnEndUnitSelect(false);
                    if (TogAIEdit != null)
                    {
                        TogAIEdit.isOn = false;
                    }
                }
                Init();
            }
        }

        /// <summary>
        /// During a move, or with nothing loaded, the shared cursor mark _TroopMark shows the
        /// preview; otherwise the loaded config's own mark is used. CreateNewTroop(conf) sets the
        /// shared mark on the definition copy before loading it.
        /// </summary>
        public MapEditTroopSpawnMarkController CurrentTroopMark
        {
            get
            {
                if (Config != null && !_IsMoveTroop)
                {
                    return Config._SpawnMark;
                }
                else
                {
                    return _TroopMark;
                }
            }
        }

        private bool _TroopSpawnExist;
        /// <summary>
        /// Setting it true shows the position cursor. Setting it false also hides the delete
        /// button; setting it true does not re-show that button, so callers do it themselves.
        /// </summary>
        public bool TroopSpawnExist
        {
            get
            {
                return _TroopSpawnExist;
            }
            set
            {
                _TroopSpawnExist = value;
                CursorTroopPos?.gameObject.SetActive(value);
                if (!value)
                {
                    ButtonDeleteTroop.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// True while Init writes config values into widgets. The OnChange handlers return early
        /// during that time, so these writes are not treated as user edits.
        /// </summary>
        private bool _OnInit;

        /// <summary>
        /// Set by TogglePanel only when the editor enters the PlaceTroop mode; grid picks are
        /// ignored while it is false.
        /// </summary>
        private bool _Activated;

        /// <summary>
        /// True only when troop mode was entered directly; OnMsgSelectObj clears it for troops
        /// picked in mixed selection. While it is false, OnMoveTroop switches modes first and
        /// OnCancelSelect does not re-show the troop toolbar.
        /// </summary>
        private bool IsEditMode;

        /// <summary>
        /// When set, most widget changes call OnClickApply at once and the Apply button stays
        /// hidden. Count and hero-dropdown changes are exceptions.
        /// </summary>
        public bool AutoSave;

        #region Ability

        [Header("Ability")]
        public UI_ConfigTabToggle AbilityTab;

        public UI_MapEditTroopAbilityView ActiveAbilityEditor;

        public UI_UnitManagement_TabAbility AbilityEditorV2;

        /// <summary>
        /// Display-only rows. UpdateHeroAbilitySlot fills the active and passive rows from the hero
        /// override, UpdateTroopItemSlot fills the item and construction rows from _tempUnitData,
        /// and every slot is made non-interactable.
        /// </summary>
        public UI_UnitManagement_AbilitySlot SlotActiveAbility;
        public UI_UnitManagement_AbilitySlot SlotPassiveAbility;
        public UI_UnitManagement_AbilitySlot SlotConsumableItem;
        public UI_UnitManagement_AbilitySlot SlotConstructing;

        #endregion

        #region Unit

        [Header("Unit Select")]
        public UI_ConfigTabToggle UnitTab;

        public UI_UnitManagementBaseView UnitSelector;

        public UI_UnitManagement_UnitItem ItemUnit;
        public UI_UnitManagement_UnitItem ItemHero;

        /// <summary>
        /// Records which side the open unit selector edits: false when set by
        /// OnChangeTroopUnitButton, true when set by OnChangeHeroUnitButton. OnEndUnitSelect reads
        /// it.
        /// </summary>
        private bool isEditHero;
        #endregion

        /// <summary>
        /// 其他面板
        /// </summary>
        [Header("Other")]
        public UI_MapEditAIManagementController AIManager;

        #region 部队生成

        /// <summary>
        /// 部队生成定位器
        /// </summary>
        public GameObject CursorTroopPos;

        /// <summary>
        /// Shared preview mark used for new placements and moves; a selected placed troop uses its
        /// own config's mark instead. When it is unassigned, Awake looks it up under
        /// CursorTroopPos.
        /// </summary>
        public MapEditTroopSpawnMarkController _TroopMark;

        public GameObject TroopPlacementCursor;

        // 当前部队数据
        private WFCTroopSpawnConfig _Config;

        /// <summary>
        /// Working copy returned by Config. Widgets edit it, and the apply paths copy it back.
        /// </summary>
        private WFCTroopSpawnConfig _TempConfig;

        /// <summary>
        /// Definition item highlighted for the current placement. ExitTroopCreate and each new grid
        /// pick cancel its highlight.
        /// </summary>
        private IUITroopDefItem _CurrentItem;

        /// <summary>
        /// Rotation index, kept in 0..3 by OnSetTroopRotation and stamped onto each new working
        /// copy.
        /// </summary>
        private int _CurrentRotation;
        #endregion

        #region 面板控制
        /// <summary>
        /// 界面相关
        /// </summary>
        public GameObject GORoot;
        /// <summary>
        /// 编辑器
        /// </summary>
        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// 主菜单-部队面板
        /// </summary>
        public UI_ConfigTabToggle Toolbar_Troop;

        /// <summary>
        /// 部队名称设置
        /// </summary>
        public InputField TextTroopName;

        /// <summary>
        /// 单位种类选择
        /// </summary>
        public Dropdown DropdownTroopUnits;

        /// <summary>
        /// 英雄种类选择
        /// </summary>
        public Dropdown DropdownHeroUnit;

        /// <summary>
        /// 部队数量-进度条
        /// </summary>
        public UI_ScrollValueInput ScrollUnitCount;

        /// <summary>
        /// 部队数量-输入框
        /// </summary>
        public InputField TextTroopCount;

        /// <summary>
        /// GroupID选择
        /// </summary>
        public Dropdown DropdownGroupID;

        /// <summary>
        /// AI选择
        /// </summary>
        public Dropdown DropdownTroopAI;

        /// <summary>
        /// AI编辑按钮
        /// </summary>
        public Toggle TogAIEdit;

        /// <summary>
        /// AI面板
        /// </summary>
        public GameObject TabTroopAI;

        /// <summary>
        /// 应用按钮
        /// </summary>
        public Button ButtonApplyModify;

        /// <summary>
        /// 创建/保存按钮
        /// </summary>
        public Button ButtonCreateDefinition;

        /// <summary>
        /// 放置按钮
        /// </summary>
        public Button ButtonPlaceTroop;

        /// <summary>
        /// 删除按钮
        /// </summary>
        public Button ButtonDeleteTroop;

        /// <summary>
        /// 移动按钮
        /// </summary>
        public Button ButtonMoveTroop;

        /// <summary>
        /// 删除确认文本
        /// </summary>
        public Text TxtDeleteTitle;

        /// <summary>
        /// 删除确认
        /// </summary>
        public UI_Panel_ConfirmCancel PanelConfirmDelete;

        /// <summary>
        /// Confirmation text shown by OnClickDelete. Each mode that binds ActionDelete sets its own
        /// text.
        /// </summary>
        private string StrDeleteText;

        /// <summary>
        /// 快照
        /// </summary>
        public Image ImgTroopSnapshot;

        /// <summary>
        /// 是否为英雄部队
        /// </summary>
        public Toggle ToggleTroopHasHero;

        #endregion

        #region 预设部队

        /// <summary>
        /// 预设部队Prefab
        /// </summary>
        public GameObject PrefabDefinitionItem;

        /// <summary>
        /// 预设列表-父物体
        /// </summary>
        public GameObject GODefinitionContainer;

        /// <summary>
        /// 部队放置模式
        /// </summary>
        private bool _StartPlaceTroop;

        /// <summary>
        /// 执行移动部队
        /// </summary>
        private bool _IsMoveTroop;

        /// <summary>
        /// 应用回调
        /// </summary>
        private Action ActionApply;

        /// <summary>
        /// 创建回调
        /// </summary>
        private Action ActionCreate;

        /// <summary>
        /// 删除回调
        /// </summary>
        private Action ActionDelete;

        /// <summary>
        /// One-shot callback that ExitTroopCreate runs and then clears. OnMoveTroop uses it to
        /// return to mixed selection once a move ends.
        /// </summary>
        private Action ActionOnExitTroopPlace;

        #endregion

        /// <summary>
        /// 预设部队列表
        /// </summary>
        public PreDefinedTroopList DefinedTroopList;

        /// <summary>
        /// UI items for the predefined troops, in the order used for tutorial keys.
        /// RefreshDefiendTroopList rebuilds it and CreateDefinition extends it.
        /// </summary>
        private List<UI_MapEditTroopDefinitionItem> ListDefinitionItem;

        /// <summary>
        /// Group IDs behind DropdownGroupID, by index. Init reloads the list from the cross-scene
        /// environment when one exists; otherwise the serialized list is used.
        /// </summary>
        [HideInInspector]
        public List<int> ListTroopGroupID;

        /// <summary>
        /// 自定义AI列表
        /// </summary>
        private List<string> ListTroopAI;

        /// <summary>
        /// 自定义AI列表
        /// </summary>
        private List<string> ListCustomAI;

        /// <summary>
        /// Hero candidates, mapping key or ID to display name, rebuilt by RefreshHeroList. A
        /// dropdown index covers the standard entries first and the custom ones after them, in
        /// enumeration order.
        /// </summary>
        private Dictionary<string, string> DictStandardUnits = new Dictionary<string, string>();

        private Dictionary<string, string> DictCustomUnits = new Dictionary<string, string>();

        private bool _AutoClosePanel = true;

        /// <summary>
        /// Cleared while RefreshAIList rewrites the AI dropdown, so OnChangeTroopAI ignores the
        /// value change that rewrite causes.
        /// </summary>
        private bool notifyAIChange = true;

        #region Unity Events
        /// <summary>
        /// Wires each widget to its handler and hides the panel until TogglePanel activates it.
        /// Registering with MessageCenter lets the OnMessage-marked handlers receive editor
        /// messages; OnDestroy removes the registration.
        /// </summary>
        protected void Awake()
        {
            ListDefinitionItem = new List<UI_MapEditTroopDefinitionItem>();
            if (GORoot == null)
            {
                GORoot = this.gameObject;
            }
            if (_TroopMark == null && CursorTroopPos != null)
            {
                _TroopMark = CursorTroopPos.GetComponentInChildren<MapEditTroopSpawnMarkController>();
            }
            Share<MessageCenter>.shared.Register(this, true);
            GORoot.SetActive(false);
            ButtonApplyModify?.onClick.AddListener(OnClickApply);
            ButtonCreateDefinition?.onClick.AddListener(OnClickCreate);
            // The place and create buttons share OnClickCreate, so what they do depends on the
            // ActionCreate bound by the current mode.
            ButtonPlaceTroop?.onClick.AddListener(OnClickCreate);
            ButtonDeleteTroop?.onClick.AddListener(OnClickDelete);
            DropdownTroopUnits?.onValueChanged.AddListener(i => OnChangeTroopUnit(i));
            DropdownHeroUnit?.onValueChanged.AddListener(i => OnChangeHeroUnit(i));
            DropdownTroopAI?.onValueChanged.AddListener(i => OnChangeTroopAI(i));
            ToggleTroopHasHero?.onValueChanged.AddListener(i => OnToggleTroopHero(i));
            DropdownGroupID?.onValueChanged.AddListener(i => OnChangeGroupID(i));
            // Text that does not parse as an integer is ignored and the config count stays
            // unchanged.
            TextTroopCount?.onEndEdit.AddListener(i =>
            {
                int count;
                if (int.TryParse(i, out count))
                {
                    OnChangeTroopCount(count);
                }
            });
            TextTroopName?.onEndEdit.AddListener(i => OnChangeTroopName(i));



            // 新进度条实施
            if (ScrollUnitCount != null)
            {
                // The slider works on whole steps from 0 to 6, one apart.
                ScrollValueInputSetting setting = new ScrollValueInputSetting();
                setting.IsInt = true;
                setting.Range = new Vector2(0, 6);
                setting.StepOrigin = 0;
                setting.StepLength = 1;
                // Pairs each of the seven steps with a second value, rising from 1 to 16. The
                // value the slider reports is rounded and used as the troop count.
                setting.CustomMapping = new List<Vector2>()
                {
                    new Vector2(0f, 1),
                    new Vector2(1, 2),
                    new Vector2(2, 4),
                    new Vector2(3, 6),
                    new Vector2(4, 9),
                    new Vector2(5, 12),
                    new Vector2(6, 16),
                };

                ScrollUnitCount.SetSetting(setting);
                // Dragging only updates the working copy, because OnChangeTroopCount does not
                // save. The confirm callback then runs the current apply action, so the count is
                // stored once per confirmed change.
                ScrollUnitCount.OnValueChanged = i => OnChangeTroopCount(Mathf.RoundToInt(i));
                ScrollUnitCount.OnValueChangeConfirmed = i => OnClickApply();
            }

            // The V2 ability editor receives this panel as TabDetail and reports back through its
            // IAbilityEdit methods.
            if (AbilityEditorV2 != null)
            {
                AbilityEditorV2.TabDetail = this;
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        /// <summary>
        /// The definition list needs the editor's map data. When the editor is not initialized yet,
        /// the refresh is queued as a reload action.
        /// </summary>
        void Start()
        {
            if (MapEditor != null)
            {
                if (MapEditor.Initialized)
                {
                    RefreshDefiendTroopList();
                }
                else
                {
                    MapEditor.AddReloadAction(() => RefreshDefiendTroopList());
                }
            }
        }

        void Update()
        {
            // 删除
            if (ButtonDeleteTroop.gameObject.activeSelf && Input.GetKeyDown(KeyCode.Delete))
            {
                // The Delete key works only while the delete button is visible, and it goes
                // through the same confirmation as the button.
                OnClickDelete();
            }
        }
        #endregion
        
        /// <summary>
        /// Destroys every existing item and rebuilds the list from one source. A sandbox list from
        /// the cross-scene environment replaces DefinedTroopList when present; with no list at all,
        /// the keys of the map's troop-define dictionary are used. Each item is activated only
        /// after it gets its controller and config, and the tutorial keys are then renumbered.
        /// </summary>
        public void RefreshDefiendTroopList()
        {
            if (ListDefinitionItem != null)
            {
                foreach (var item in ListDefinitionItem)
                {
                    if (item != null)
                    {
                        GameObject.Destroy(item.gameObject);
                    }
                }
            }
            ListDefinitionItem.Clear();

            if (CrossSceneEnvironmentVariables.Current != null)
            {
                if (CrossSceneEnvironmentVariables.Current.SandboxDefinedTroopList != null)
                {
                    DefinedTroopList = CrossSceneEnvironmentVariables.Current.SandboxDefinedTroopList;
                }
            }

            if (DefinedTroopList != null)
            {
                foreach (var item in DefinedTroopList._AllTroops)
                {
                    GameObject obj = Instantiate(PrefabDefinitionItem, GODefinitionContainer.transform);
                    var defItem = obj?.GetComponent<UI_MapEditTroopDefinitionItem>();
                    if (defItem != null)
                    {
                        defItem._Controller = this;
                        defItem.TroopConfig = item._Troop;
                        ListDefinitionItem.Add(defItem);
                        obj.SetActive(true);
                    }
                }
            }
            else
            {
                foreach (var kvp in MapEditor.CurrentMapData.DictTroopDefine.Dict)
                {
                    GameObject obj = Instantiate(PrefabDefinitionItem, GODefinitionContainer.transform);
                    var defItem = obj?.GetComponent<UI_MapEditTroopDefinitionItem>();
                    if (defItem != null)
                    {
                        defItem._Controller = this;
                        defItem.TroopConfig = kvp.Key;
                        ListDefinitionItem.Add(defItem);
                        obj.SetActive(true);
                    }
                }
            }

            RefreshDefinedTroopTutorialKey();
        }

        public void InitTroopList()
        {
        }

        /// <summary>
        /// 初始化面板，使得部队符合配置
        /// </summary>
        public void Init()
        {
            // With nothing loaded, the panel returns to its neutral buttons: cursor, delete and
            // apply hidden, create and place shown. GORoot visibility is left as it is.
            if (_Config == null)
            {
                CursorTroopPos?.gameObject.SetActive(false);

                ButtonDeleteTroop.gameObject.SetActive(false);
                ButtonApplyModify.gameObject.SetActive(false);

                ButtonCreateDefinition.gameObject.SetActive(true);
                ButtonPlaceTroop.gameObject.SetActive(true);
                return;
            }

            GORoot.SetActive(true);

            if (MapEditor == null) return;

            // 屏蔽回调
            _OnInit = true;

            // The ability working data is rebuilt from the newly loaded config before the slots
            // below read it.
            _tempUnitData = GenerateTempUnitdata(null);

            #region 初始化界面
            // 部队选择
            if (DropdownTroopUnits != null)
            {
                // These refreshes may fall back to option 0 and call OnChangeTroopUnit or
                // OnChangeHeroUnit. Those return at once because _OnInit is set, so loading never
                // rewrites the config.
                RefreshUnitList();
            }

            // 英雄单位选择
            if (DropdownHeroUnit != null)
            {
                RefreshHeroList();
            }

            // AI初始化
            RefreshAIList();
            if (TogAIEdit != null)
            {
                // The AI edit toggle appears only for configs using the "_CUSTOM" AI id.
                TogAIEdit.gameObject.SetActive(Config._TroopAIID == "_CUSTOM");
            }
            if (TabTroopAI != null)
            {
                // Group 0 gets no AI tab; OnChangeGroupID applies the same rule.
                TabTroopAI.SetActive(Config.GroupID != 0);
            }

            if (ToggleTroopHasHero != null)
            {
                ToggleTroopHasHero.isOn = Config.HasHeroUnit;
            }

            // 部队名称
            if (TextTroopName != null)
            {
                TextTroopName.text = Config.TroopDefineName;
            }

            // 队伍选择
            if (DropdownGroupID != null)
            {
                List<string> groupName = new List<string>();

                if (CrossSceneEnvironmentVariables.Current != null)
                {
                    ListTroopGroupID = new List<int>(CrossSceneEnvironmentVariables.Current.ListTroopGroup);
                }

                foreach (var item in ListTroopGroupID)
                {
                    groupName.Add(GameUtility.TroopGroupId2Name(item, true));
                }
                DropdownGroupID.options.Clear();
                DropdownGroupID.AddOptions(groupName);
                // Dropdown indexes are positions in ListTroopGroupID. A GroupID missing from that
                // list gives IndexOf -1.
                DropdownGroupID.value = ListTroopGroupID.IndexOf(Config.GroupID);
            }

            // 部队数量
            if (TextTroopCount != null)
            {
                TextTroopCount.text = Config.TroopCount.ToString();
                TextTroopCount.contentType = InputField.ContentType.IntegerNumber;
            }

            if (ScrollUnitCount != null)
            {
                ScrollUnitCount.Value = Config.TroopCount;
            }

            if (ItemUnit != null)
            {
                // A custom unit (_Init set) is shown from its override data; a standard unit is
                // shown by the type resolved from its prefab key.
                if (_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init)
                {
                    ItemUnit.Init(_Config.OverrideUnitData);
                }
                else
                {
                    ItemUnit.Init(HeroKeys.GetTypeByKey(_Config._TroopUnitPrefabID));
                }
                
            }
            if (ItemHero != null)
            {
                // Without a hero, the hero slot shows the troop unit itself.
                CustomUnitData heroData = _Config.HasHeroUnit ? _Config.OverrideHeroData : _Config.OverrideUnitData;
                if (heroData != null && heroData._Init)
                {
                    ItemHero.Init(heroData);
                }
                else
                {
                    string prefabID = _Config.HasHeroUnit ? _Config._HeroUnitPrefabID : _Config._TroopUnitPrefabID;
                    ItemHero.Init(HeroKeys.GetTypeByKey(prefabID));
                }
            }

            UpdateTroopItemSlot();
            UpdateHeroAbilitySlot();
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_LOAD_ABILITY", Config, null);

            // Configs whose TroopID custom property is non-empty have their unit, hero, count,
            // group, AI and hero toggle locked.
            ToggleInteractive(string.IsNullOrEmpty(_Config.GetCustomProperty("TroopID")));

            UpdateSnapshot();
            #endregion

            // 解除屏蔽
            _OnInit = false;
        }

        /// <summary>
        /// Closes the ability tab, the unit selector (without applying) and the AI editor toggle.
        /// </summary>
        public void CloseAllPanel()
        {
            OnCloseAbility();
            OnEndUnitSelect(false);
            if (TogAIEdit != null)
            {
                TogAIEdit.isOn = false;
            }
        }

        /// <summary>
        /// Rebuilds the AI dropdown from the TroopAI prefab list, localized per key, and selects
        /// the config's AI. An id not in the list, such as "_CUSTOM", selects index
        /// ListTroopAI.Count, which is the trailing Custom AI entry. For example, three prefab AIs
        /// and a custom config give value 3. Reads Config, so a config must be loaded.
        /// </summary>
        public void RefreshAIList(bool notify = false)
        {
            notifyAIChange = false;
            if (DropdownTroopAI != null)
            {
                ListTroopAI = new List<string>();
                ListCustomAI = new List<string>();
                List<string> temp = new List<string>();
                foreach (var item in WFCPrefabListCenter.current["TroopAI"].ListPrefabs)
                {
                    ListTroopAI.Add(item.Key);
                    temp.Add(LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "SandBox_TroopAI_" + item.Key));
                }
                if (AllowCustomAI)
                {
                    temp.Add("Custom AI");
                }
                DropdownTroopAI.options.Clear();
                DropdownTroopAI.AddOptions(temp);
                int customIndex = WFCPrefabListCenter.current["TroopAI"].IndexOf(Config._TroopAIID);
                if (customIndex < 0)
                {
                    customIndex = ListTroopAI.Count;
                }
                DropdownTroopAI.value = customIndex;

                notifyAIChange = true;
            }
        }

        /// <summary>
        /// Opens the older ability editor on the working copy and registers an escape action that
        /// only hides the tab.
        /// </summary>
        public void OnChangeAbility()
        {
            if (AbilityTab != null)
            {
                AbilityTab._ToggleVisualize(true);
            }
            if (ActiveAbilityEditor != null)
            {
                ActiveAbilityEditor.OnMsgLoadAbility(Config, null);
            }
            MapEditEscapeController.current?.RegisterAction(() =>
            {
                if (AbilityTab != null)
                {
                    AbilityTab._ToggleVisualize(false);
                }
            }, "TROOP_CHANGE_ABILITY");
        }

        /// <summary>
        /// Item editing: the V2 editor gets 4 slots, shows only the cannot-restore group, and is
        /// filtered to the active-ability type.
        /// </summary>
        public void OnChangeTroopConsumableItem()
        {
            OpenAbilityTabV2(4, false, true, TroopAbilityTypeEnum.ActiveAbility);
        }

        /// <summary>
        /// Builds ability working data from the troop's ability names. Each name is looked up in
        /// AbilityMgr for ID, type and share count. Level and count come from the matching
        /// ListTroopAbilityProperties entry, or are level 0 and the ability's MaxCount when there
        /// is none. For example, names [A, B] with a property only for A (level 2, count 3) give A
        /// 2/3 and B 0/MaxCount. Names that fail the lookup are logged and still added with empty
        /// data.
        /// </summary>
        private CustomUnitData GenerateTempUnitdata(WFCTroopSpawnConfig config = null)
        {
            if (config == null)
            {
                config = Config;
            }
            if (config == null)
            {
                return null;
            }
            var ret = new CustomUnitData();
            ret.UnitType = HeroKeys.GetTypeByKey(Config.UnitType);
            foreach (var AbilityName in Config.ListTroopAbilities)
            {
                var AbilityProperty = Config.ListTroopAbilityProperties.Find(i => (i.Key == AbilityName));
                var data = new AbilitySaveData();
                var AbilityInfo = AbilityMgr.current.AbilityByName(AbilityName);


                if (AbilityInfo)
                {
                    data.AbilityID = AbilityInfo.AbilityID;
                    data.AbilityName = AbilityName;
                    data.AbilityType = AbilityInfo.AbilityType.ToString();
                    data.ShareCount = AbilityInfo.ShareCount;

                    if (AbilityProperty != null)
                    {
                        data.Level = AbilityProperty.Level;
                        data.Count = AbilityProperty.Count;
                    }
                    else
                    {
                        data.Level = 0;
                        data.Count = AbilityInfo.MaxCount;
                    }
                }
                else
                {
                    Debug.LogError("Ability: failed to get ability by name: " + AbilityName);
                }

                ret.ListUnitAbilities.Add(data);
            }
            return ret;
        }

        /// <summary>
        /// Item and construction rows read _tempUnitData, so they show unsaved ability edits. Their
        /// slots are disabled; editing goes through OpenAbilityTabV2.
        /// </summary>
        public void UpdateTroopItemSlot()
        {
            if (SlotConsumableItem != null)
            {
                SlotConsumableItem.UpdateAbilityList(_tempUnitData);
                foreach(var item in SlotConsumableItem.ListSlots)
                {
                    if (item != null)
                    {
                        item.Interactable = false;
                    }
                }
            }

            if (SlotConstructing != null)
            {
                SlotConstructing.UpdateAbilityList(_tempUnitData);
                foreach (var item in SlotConstructing.ListSlots)
                {
                    if (item != null)
                    {
                        item.Interactable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Hero rows read OverrideHeroData rather than _tempUnitData, so they change only when the
        /// hero is reselected.
        /// </summary>
        public void UpdateHeroAbilitySlot()
        {
            if (SlotActiveAbility != null)
            {
                SlotActiveAbility.UpdateAbilityList(Config.OverrideHeroData);
                foreach (var item in SlotActiveAbility.ListSlots)
                {
                    if (item != null)
                    {
                        item.Interactable = false;
                    }
                }
            }

            if (SlotPassiveAbility != null)
            {
                SlotPassiveAbility.UpdateAbilityList(Config.OverrideHeroData);
                foreach (var item in SlotPassiveAbility.ListSlots)
                {
                    if (item != null)
                    {
                        item.Interactable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the V2 ability editor on _tempUnitData with a slot count, two restore-group flags
        /// and an ability-type filter. It then unticks the unit-slot toggles and the AI toggle so
        /// that only the ability panel stays open. The panel-active message is sent even when
        /// AbilityEditorV2 is missing.
        /// </summary>
        public void OpenAbilityTabV2(int slotCount, bool includeCanRestore, bool includeCannotRestore, params TroopAbilityTypeEnum[] filter)
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", true);

            if (AbilityEditorV2 == null) return;

            OpenAbilityTab();

            AbilityEditorV2.Init(_tempUnitData, slotCount, null, includeCanRestore, includeCannotRestore, filter);

            CloseUnitSelect();

            if (TogAIEdit != null)
            {
                TogAIEdit.isOn = false;
            }
        }

        /// <summary>
        /// Registers OnCloseAbility under TROOP_CHANGE_ABILITY, the same key that OnCloseAbility
        /// removes, so the escape key closes the tab once.
        /// </summary>
        public void OpenAbilityTab()
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", true);

            if (AbilityTab != null)
            {
                AbilityTab._ToggleVisualize(true);
            }

            if (AbilityEditorV2 != null)
            {
                AbilityEditorV2.Data = _tempUnitData;
            }

            MapEditEscapeController.current.RegisterAction(OnCloseAbility, "TROOP_CHANGE_ABILITY");
        }

        /// <summary>
        /// Siege machines: 4 slots, cannot-restore group only, constructing type.
        /// </summary>
        public void OnChangeTroopSiegeMachine()
        {
            OpenAbilityTabV2(4, false, true, TroopAbilityTypeEnum.Constructing);
        }
        /// <summary>
        /// Reverses OpenAbilityTab. Other panels call it before opening, so the ability tab is not
        /// left open beside them.
        /// </summary>
        public void OnCloseAbility()
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", false);

            MapEditEscapeController.current.UnregisterAction("TROOP_CHANGE_ABILITY");

            if (AbilityTab != null)
            {
                AbilityTab._ToggleVisualize(false);
            }
        }

        /// <summary>
        /// Lets the old editor write its changes, then re-broadcasts the working copy so listeners
        /// reload its abilities.
        /// </summary>
        public void OnApplyAbility()
        {
            if (ActiveAbilityEditor != null)
            {
                ActiveAbilityEditor.OnApplyChange();
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_LOAD_ABILITY", Config, null);
            OnCloseAbility();
        }

        #region MapEditor Event Message

        /// <summary>
        /// 从编辑器获得当前选择点，选择部队
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM_MAP_EDITOR_SELECT_POS")]
        public void GetTroopAtPos(object w, object l)
        {
            // Grid-pick handler: w is the cell (Vector3Int) and l is the spawn height (float).
            // Picks are ignored unless the panel is active.
            if (MapEditor == null)
                return;

            if (!_Activated)
                return;

            // 限制放置位置
            if (_StartPlaceTroop)
            {
                // 退出部队放置模式
                Vector3Int pos = (Vector3Int)w;
                // Clicking the cell the config already holds (compared without height) ends
                // placement instead of placing. During a move this is the troop's current cell, so
                // the move is abandoned.
                if (pos.x0z() == Config.GridPosition.x0z()){
                    ExitTroopCreate();
                    return;
                } 
                
                // Cells outside the map or unavailable for troops leave placement mode on, so the
                // user can pick again.
                if (!MapEditor.IsPosInMap((Vector3Int)w)
                    || !MapEditor.IsPosAvailableToPlaceTroop(pos))
                {
                    return;
                }

                // Only the working copy is moved; the height comes from the message.
                Config.GridPosition = pos.x0z();
                Config.SpawnHeight = (float)l;
                if (_IsMoveTroop)
                {
                    // The editor receives both the stored original and the moved copy. Reassigning
                    // Config makes that copy the stored reference and gives the panel a fresh
                    // duplicate, so later edits do not touch the stored troop.
                    MapEditor.MoveTroopSpawnConfig(_Config, Config);
                    Config = Config;
                }
                else
                {
                    // The working copy itself goes into the map; the reassignment then gives the
                    // panel a fresh duplicate to edit.
                    MapEditor.AddTroopSpawnConfig(Config);
                    Config = Config;
                }

                // Placement ends after one troop; placing another needs a new create click.
                ExitTroopCreate();
            }
            // 选中现有部队
            else
            {
                // Any definition highlight is dropped before the pick is resolved.
                if (_CurrentItem != null)
                {
                    _CurrentItem.OnCancelSelect();
                }

                _CurrentItem = null;
                WFCTroopSpawnConfig conf = null;
                // TryGetTroopSpawnConfig fills conf with the stored config at the cell. Its result
                // also drives the cursor and delete-button visibility through TroopSpawnExist.
                TroopSpawnExist = MapEditor.TryGetTroopSpawnConfig(ref conf, (Vector3Int)w);

                if (TroopSpawnExist)
                {
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");

                    // Placed-troop mode: apply writes the working copy back, create is unused, and
                    // delete removes the stored troop after confirmation.
                    ActionApply = ApplyTroopChange;
                    ActionCreate = null;
                    ActionDelete = DeleteCurrentTroop;
                    StrDeleteText = "是否确认删除部队？";
                    ButtonDeleteTroop.gameObject.SetActive(true);
                    ButtonMoveTroop.gameObject.SetActive(true);
                    // The Apply button is shown only without AutoSave, because with AutoSave edits
                    // are applied as they are made.
                    ButtonApplyModify.gameObject.SetActive(!AutoSave);
                    ButtonCreateDefinition.gameObject.SetActive(false);
                    ButtonPlaceTroop.gameObject.SetActive(false);

                    // This must come before the Config assignment, because the setter stamps
                    // _CurrentRotation onto the new working copy.
                    _CurrentRotation = conf.Rotation;
                    Config = conf;

                    if (CursorTroopPos != null)
                    {
                        CursorTroopPos.transform.position = Config.SpawnPos;
                    }

                    if (Config._SpawnMark != null)
                    {
                        Config._SpawnMark.SetSelect(true);
                    }

                    if (Toolbar_Troop != null)
                    {
                        Toolbar_Troop._ToggleVisualize(false);
                    }

                    // Escape cancels the selection. The extra TROOP tag lets OnCancelSelect remove
                    // this action together with the other troop actions.
                    MapEditEscapeController.current?.RegisterAction(OnCancelSelect, "TROOP_SELECT", "TROOP");
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TUTORIAL_MESSAGE", "TROOP_SELECTED");
                }
                else
                {
                    // Clicking a cell without a troop clears the selection.
                    OnCancelSelect();
                }
            }
        }

        private void OnCancelSelect()
        {
            OnCancelSelect(null, null);
        }

        /// <summary>
        /// Returns the panel to its neutral state. It ends any placement, drops troop escape
        /// actions, clears the callbacks and the loaded config, restores the create and place
        /// buttons, unticks the AI toggle and hides the detail tab. The troop toolbar reappears
        /// only in edit mode.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_CANCEL_SELECT")]
        public void OnCancelSelect(object w, object l)
        {
            ExitTroopCreate();

            MapEditEscapeController.current?.UnregisterAction("TROOP", true);

            ActionApply       = null;
            ActionCreate      = null;
            ActionDelete      = null;
            Config            = null;
            TroopSpawnExist   = false;
            ButtonDeleteTroop.gameObject.SetActive(false);
            ButtonMoveTroop.gameObject.SetActive(false);
            ButtonApplyModify.gameObject.SetActive(false);
            ButtonCreateDefinition.gameObject.SetActive(true);
            ButtonPlaceTroop.gameObject.SetActive(true);
            if (TogAIEdit != null)
            {
                TogAIEdit.isOn = false;
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            if (Toolbar_Troop != null && IsEditMode)
            {
                Toolbar_Troop._ToggleVisualize(true);
            }
        }

        #endregion

        /// <summary>
        /// 响应模式切换
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void TogglePanel(object w, object l)
        {
            // w is the new mode name. l, when it is a bool, says whether to focus the troop
            // widget; any other value counts as true. Only the PlaceTroop mode activates the
            // panel.
            string mode = w as string;
            bool toggleWidget;
            if (l is bool)
                toggleWidget = (bool)l;
            else
                toggleWidget = true;
            _Activated = (mode == "PlaceTroop");
            IsEditMode = _Activated;
            if (_Activated && toggleWidget)
                MapEditWidgetController.SetFocused("Troop");
            else
                MapEditWidgetController.RemoveFocused("Troop");
            GORoot.SetActive(_Activated);

            if (CurrentBaseT<MapEditVisualizerContainer>.current != null)
            {
                CurrentBaseT<MapEditVisualizerContainer>.current.SetForceVisible(MapEditVisualizerContainer.EnumVisualizer.Troop, _Activated);
            }

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", _Activated, "TOOLBAR_TROOP");

            // Every mode change drops the loaded config, so callers that keep one across the
            // change, such as OnMoveTroop, must reassign it afterwards.
            Config = null;

            if (_Activated)
            {
                TroopSpawnExist = false;
            }
        }

        [OnMessage("WM_MAP_EDITOR_SELECT_OBJ")]
        private void OnMsgSelectObj(object w, object l)
        {
            // Picking a troop in mixed selection activates the panel without widget focus.
            // IsEditMode is then cleared so later steps know the panel was not entered through
            // troop mode.
            if ((w as string) == "TROOP")
            {
                TogglePanel("PlaceTroop", false);
            }
            else
            {
                TogglePanel("", false);
            }

            IsEditMode = false;
        }

        /// <summary>
        /// After custom units change, the unit selector closes without applying and each definition
        /// reloads its overrides by UnitID. A unit override is replaced when the loader still has
        /// that unit. A hero override is replaced only when the reloaded unit still has the troop's
        /// unit type. Otherwise it is dropped if the hero type differs from the unit type, and kept
        /// as it was if not. Replacements are duplicates, and each item then redraws.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE")]
        public void UpdateCustomUnit(object w = null, object l = null)
        {
            OnEndUnitSelect(false);
            foreach(var item in ListDefinitionItem)
            {
                if (item.TroopConfig.OverrideUnitData != null && item.TroopConfig.OverrideUnitData._Init)
                {
                    var unitdata = CustomUnitListLoader.current.GetUnit(item.TroopConfig.OverrideUnitData.UnitID);
                    if (unitdata != null)
                    {
                        item.TroopConfig.OverrideUnitData = unitdata.Duplicate();
                    }
                }
                
                if (item.TroopConfig.OverrideHeroData != null && item.TroopConfig.OverrideHeroData._Init)
                {
                    var unitdata = CustomUnitListLoader.current.GetUnit(item.TroopConfig.OverrideHeroData.UnitID);
                    if (unitdata != null && unitdata.UnitKey != item.TroopConfig.UnitType)
                    {
                        unitdata = null;
                    }
                    if (unitdata != null)
                    {
                        item.TroopConfig.OverrideHeroData = unitdata.Duplicate();
                    }
                    else if(item.TroopConfig.HeroType!=item.TroopConfig.UnitType)
                    {
                        item.TroopConfig.OverrideHeroData = null;
                    }
                }
                item.Init();
            }
        }
        #region Edit Troop

        /// <summary>
        /// 删除部队
        /// </summary>
        public void DeleteCurrentTroop()
        {
            // Removes the stored config (_Config), the object the editor got or was given, not the
            // working copy.
            if (MapEditor == null)
                return;

            if (Config == null)
                return;

            MapEditor.RemoveTroopSpawnConfig(_Config);

            OnCancelSelect();
        }

        /// <summary>
        /// 进入部队生成位置选择
        /// </summary>
        public void CreateNewTroop()
        {
            // Enters placement mode for the loaded config. It hides the selection cursor state,
            // announces placement and draws the config on its mark.
            if (MapEditor == null)
                return;

            if (Config == null)
                return;

            TroopSpawnExist = false;
            // ExitTroopCreate resets the TROOP_PLACE title and the placing flag sent here.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP_PLACE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_PLACING_TROOP", true);
            _StartPlaceTroop = true;
            // The occupied cells are recomputed with no exceptions, so every existing troop blocks
            // its cell.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_OCCUPIED");

            _IsMoveTroop = false;
            if (CurrentTroopMark != null)
            {
                CurrentTroopMark.SetSpawnMark(Config, null, null, true);
            }
            if (_CurrentItem != null)
            {
                _CurrentItem.OnSelect();
            }

            if (Toolbar_Troop != null)
            {
                Toolbar_Troop._ToggleVisualize(false);
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");

            MapEditEscapeController.current?.RegisterAction(() =>
            {
                ExitTroopCreate();
            }, "TROOP_CREATE", "TROOP");

            // The position cursor is parented to the placement cursor at zero offset so that it
            // follows it; ExitTroopCreate detaches it again.
            if(TroopPlacementCursor!=null && CursorTroopPos!=null){
                CursorTroopPos.SetActive(true);
                CursorTroopPos.transform.SetParent(TroopPlacementCursor.transform);
                CursorTroopPos.transform.localPosition=Vector3.zero;
            }

            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_TROOP_PLACEMENT_CONTROL");
        }

        /// <summary>
        /// From mixed selection, the move first switches the editor into troop mode. That mode
        /// change clears Config and sets IsEditMode through TogglePanel, so both are captured
        /// before it and restored after it. An exit action is added to return to mixed selection
        /// once the move ends. In troop mode, this method only closes the side panels.
        /// </summary>
        public void OnMoveTroop()
        {
            if(!IsEditMode){
                bool isEditMode = IsEditMode;
                MapEditEscapeController.current.UnregisterAction("TROOP_MIX_EDIT");
                WFCTroopSpawnConfig conf = _Config;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "PlaceTroop", false);
                IsEditMode=isEditMode;
                Config = conf;
                ActionOnExitTroopPlace = () =>
                {
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "MixSelect", null);
                    OnMsgSelectObj("TROOP", null);
                    Config = _Config;
                };
            }else{
                CloseAllPanel();
            }
            MoveCurrentTroop();
        }

        /// <summary>
        /// Works like CreateNewTroop, but the troop's current cell is passed as ignored when
        /// occupied cells are recomputed, so that cell does not count as occupied. The stored
        /// troop's mark is hidden, and _IsMoveTroop switches CurrentTroopMark to the shared preview
        /// mark.
        /// </summary>
        public void MoveCurrentTroop()
        {
            if (MapEditor == null)
                return;

            if (Config == null)
                return;

            TroopSpawnExist = false;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP_PLACE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_PLACING_TROOP", true);
            _StartPlaceTroop = true;
            var ignoreLst = new List<Vector3Int>();
            ignoreLst.Add(Config.GridPosition.x0z());
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_OCCUPIED",ignoreLst);

            _IsMoveTroop = true;
            if (_Config._SpawnMark != null)
            {
                _Config._SpawnMark.gameObject.SetActive(false);
            }
            if (CurrentTroopMark != null)
            {
                CurrentTroopMark.SetSpawnMark(Config, null, null, true);
            }
            if (_CurrentItem != null)
            {
                _CurrentItem.OnSelect();
            }

            if (Toolbar_Troop != null)
            {
                Toolbar_Troop._ToggleVisualize(false);
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");

            MapEditEscapeController.current?.RegisterAction(() =>
            {
                ExitTroopCreate();
            }, "TROOP_CREATE", "TROOP");

            if (TroopPlacementCursor != null && CursorTroopPos != null)
            {
                CursorTroopPos.SetActive(true);
                CursorTroopPos.transform.SetParent(TroopPlacementCursor.transform);
                CursorTroopPos.transform.localPosition = Vector3.zero;
            }

            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_TROOP_PLACEMENT_CONTROL");
        }

        /// <summary>
        /// Toggling editor-object visibility while the panel is active ends placement and the
        /// selection.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void OnToggleEditorObjects(object w, object l)
        {
            if (!_Activated)
                return;
            ExitTroopCreate();
            OnCancelSelect();
        }

        /// <summary>
        /// 退出部队放置
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_EXIT_TROOP_CREATE")]
        public void ExitTroopCreate(object w = null, object l = null)
        {
            // The highlight is cleared even when not placing; the remaining steps only undo an
            // active placement.
            if (_CurrentItem != null)
            {
                _CurrentItem.OnCancelSelect();
            }

            if (!_StartPlaceTroop) return;

            MapEditEscapeController.current?.UnregisterAction("TROOP_CREATE");
            if (TroopPlacementCursor != null && CursorTroopPos != null)
            {
                CursorTroopPos.transform.SetParent(null);
            }

            _StartPlaceTroop = false;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_OCCUPIED");

            _IsMoveTroop = false;
            // Re-shows the stored troop's mark that MoveCurrentTroop hid, then deselects and
            // unloads the config.
            if (_Config._SpawnMark != null)
            {
                _Config._SpawnMark.gameObject.SetActive(true);
            }

            if (Config?._SpawnMark != null)
            {
                Config._SpawnMark.SetSelect(false);
            }

            Config = null;

            // With Config now null, CurrentTroopMark is the shared mark, and it is cleared.
            if (CurrentTroopMark != null)
            {
                CurrentTroopMark.SetSpawnMark(null, null, null, true);
            }

            if (Toolbar_Troop != null)
            {
                Toolbar_Troop._ToggleVisualize(true);
            }

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_PLACING_TROOP", false);

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");

            // Runs after Config is cleared and is reset afterwards, so it fires once per
            // placement.
            ActionOnExitTroopPlace?.Invoke();
            ActionOnExitTroopPlace = null;
        }

        #endregion

        /// <summary>
        /// 基于TroopSpawnConfig生成部队
        /// </summary>
        public void CreateNewTroop(WFCTroopSpawnConfig conf)
        {
            // Placement starts from a duplicate of the definition drawn on the shared cursor mark,
            // so placing never changes the definition itself.
            if (MapEditor == null)
                return;
            var temp = conf.Duplicate();
            temp._SpawnMark = _TroopMark;

            Config = temp;
            CreateNewTroop();
        }

        /// <summary>
        /// Ends any running placement before highlighting the item. ExitTroopCreate cancels the
        /// highlight of _CurrentItem, so calling it afterwards would undo the new one.
        /// </summary>
        public void CreateNewTroop(IUITroopDefItem item)
        {
            if (MapEditor == null)
                return;

            ExitTroopCreate();

            item.OnSelect();
            _CurrentItem = item;

            CreateNewTroop(item.TroopConfig);

        }

        /// <summary>
        /// Previews a definition without placing it. The working copy comes from a duplicate, every
        /// button is hidden, and apply starts placement. Escape unloads the preview.
        /// </summary>
        public void SelectPreDefinedTroop(WFCTroopSpawnConfig conf, IUITroopDefItem item)
        {
            // 退出放置状态
            ExitTroopCreate();

            Config = conf.Duplicate();
            _CurrentItem = item;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");
            ActionApply = CreateNewTroop;
            ActionDelete = null;
            ButtonDeleteTroop.gameObject.SetActive(false);
            ButtonMoveTroop.gameObject.SetActive(false);
            ButtonCreateDefinition.gameObject.SetActive(false);
            ButtonPlaceTroop.gameObject.SetActive(false);
            ButtonApplyModify.gameObject.SetActive(false);
            if (CursorTroopPos != null)
            {
                CursorTroopPos.transform.position = Config.SpawnPos;
            }

            MapEditEscapeController.current?.RegisterAction(() =>
            {
                Config = null;
                TroopSpawnExist = false;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            }, "TROOP_SELECT", "TROOP");
        }

        /// <summary>
        /// Switches the config widgets on or off together. The name field and the ability controls
        /// are not included.
        /// </summary>
        public void ToggleInteractive(bool interactive)
        {
            if(DropdownTroopUnits!=null){
                DropdownTroopUnits.interactable=interactive;
            }

            if(DropdownHeroUnit!=null){
                DropdownHeroUnit.interactable=interactive;
            }
            
            if(TextTroopCount!=null){
                TextTroopCount.interactable=interactive;
            }

            if(DropdownGroupID!=null){
                DropdownGroupID.interactable=interactive;
            }

            if(DropdownTroopAI!=null){
                DropdownTroopAI.interactable=interactive;
            }

            if(ToggleTroopHasHero!=null){
                ToggleTroopHasHero.interactable=interactive;
            }
        }

        #region 玩家操作
        /// <summary>
        /// 部队数据。
        /// <para>
        /// 玩家从仓库选择单位后，可能会修改单位的星数。部队到达后，又需要恢复单位的原星数。
        /// </para>
        /// </summary>
        CustomUnitData _tempUnitData;

        /// <summary>
        /// Closes the unit selector. When apply is set and a unit was chosen, it writes that unit
        /// as hero or troop unit according to isEditHero. Custom units (_Init) are stored by UnitID
        /// with their data as override; standard units are stored by the key of their type with no
        /// override. A new troop unit goes through CheckHeroUnit. Snapshot and ability data are
        /// rebuilt, and AutoSave applies, even when no unit was chosen.
        /// </summary>
        public void OnEndUnitSelect(bool apply)
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", false);

            if (apply && UnitSelector != null)
            {
                var unit = UnitSelector.CurrentUnit;
                if (unit != null)
                {
                    if (isEditHero)
                    {
                        Config.HasHeroUnit = true;
                        // Setting the toggle without notify keeps OnToggleTroopHero from running
                        // its own apply.
                        ToggleTroopHasHero?.SetIsOnWithoutNotify(true);
                        Config._HeroUnitPrefabID = (unit.Data._Init ? unit.Data.UnitID : HeroKeys.GetKeyByType(unit.Data.UnitType));
                        Config.OverrideHeroData = (unit.Data._Init ? unit.Data : null);

                        if (ItemHero != null)
                        {
                            ItemHero.Init(unit.Data);
                            if (ItemHero.TogUnit != null)
                            {
                                ItemHero.TogUnit.isOn = false;
                            }
                        }
                        UpdateHeroAbilitySlot();
                    }
                    else
                    {
                        Config._TroopUnitPrefabID = (unit.Data._Init ? unit.Data.UnitID : HeroKeys.GetKeyByType(unit.Data.UnitType));
                        Config.OverrideUnitData = (unit.Data._Init ? unit.Data : null);

                        if (ItemUnit != null)
                        {
                            ItemUnit.Init(unit.Data);
                            if (ItemUnit.TogUnit != null)
                            {
                                ItemUnit.TogUnit.isOn = false;
                            }
                        }
                        
                        CheckHeroUnit();
                    }
                }
                // 更新快照
                UpdateSnapshot();
                // 重置_tempData
                _tempUnitData = GenerateTempUnitdata();

                if (AutoSave)
                {
                    OnClickApply();
                }
            }

            OnCloseUnitSelectPanel();

        }

        /// <summary>
        /// Keeps the hero only when it has the troop unit's type. For a custom hero its data type
        /// is compared; for a standard hero its prefab key is compared. heroResetFlag is true when
        /// they match. Otherwise the hero becomes the troop unit itself, override included, and the
        /// hero slot and rows are redrawn. For example, changing the troop from type A to type B
        /// while the hero is an A unit makes the B unit the hero. The troop is marked as having a
        /// hero in both cases.
        /// </summary>
        public void CheckHeroUnit()
        {
            if (Config == null)
            {
                return;
            }

            bool heroResetFlag = false;
            if (Config.OverrideHeroData != null && Config.OverrideHeroData._Init)
            {
                heroResetFlag = Config.OverrideHeroData.UnitType == HeroKeys.GetTypeByKey(Config.UnitType);
            }
            else 
            {
                heroResetFlag = Config._HeroUnitPrefabID == Config.UnitType;
            }

            if(!heroResetFlag)
            {
                Config._HeroUnitPrefabID = Config._TroopUnitPrefabID;
                Config.OverrideHeroData = Config.OverrideUnitData;

                var heroData = Config.OverrideHeroData;
                if (heroData != null && heroData._Init)
                {
                    ItemHero.Init(heroData);
                }
                else
                {
                    string prefabID = Config.HasHeroUnit ? Config._HeroUnitPrefabID : Config._TroopUnitPrefabID;
                    ItemHero.Init(HeroKeys.GetTypeByKey(prefabID));
                }

                UpdateHeroAbilitySlot();
            }
                
            Config.HasHeroUnit = true;
            ToggleTroopHasHero?.SetIsOnWithoutNotify(true);
        }

        /// <summary>
        /// Dropdown indexes list standard units first, then the map's customized units. For
        /// example, with 10 standard units, value 12 selects customized unit 2. A standard unit
        /// clears both overrides; a customized one sets unit and hero to the same data. An index
        /// past both lists changes no unit.
        /// </summary>
        public void OnChangeTroopUnit(int val)
        {
            if (_OnInit)
            {
                return;
            }

            if (WFCPrefabListCenter.current == null)
            {
                return;
            }
            if (Config == null)
            {
                return;
            }

            if (val < TroopDataMgr.current.ListData.Count)
            {
                string key = TroopDataMgr.current.ListData[val].Key;
                Config._TroopUnitPrefabID = key;
                Config.OverrideUnitData = null;

                Config._HeroUnitPrefabID = key;
                Config.OverrideHeroData = null;
            }
            else
            {
                val -= TroopDataMgr.current.ListData.Count;
                if (val < MapEditor.CurrentMapData.ListCustomizedUnit.Count)
                {
                    Config._TroopUnitPrefabID = MapEditor.CurrentMapData.ListCustomizedUnit[val].UnitID;
                    Config.OverrideUnitData = MapEditor.CurrentMapData.ListCustomizedUnit[val];

                    Config._HeroUnitPrefabID = MapEditor.CurrentMapData.ListCustomizedUnit[val].UnitID;
                    Config.OverrideHeroData = MapEditor.CurrentMapData.ListCustomizedUnit[val];
                }
            }
            // As a unit picked in the selector (CheckHeroUnit), the troop's hero is that unit's.
            Config.HasHeroUnit = true;
            ToggleTroopHasHero?.SetIsOnWithoutNotify(true);

            // 判断是否重设DropdownTroopUnits要素
            if (DropdownTroopUnits != null && DropdownTroopUnits.options.Count > MapEditor.CurrentMapData.ListCustomizedUnit.Count + TroopDataMgr.current.ListData.Count)
            {
                // RefreshUnitList may have appended one extra option for an override found in
                // neither list. Once a listed unit is chosen, that trailing option is removed.
                DropdownTroopUnits.options.RemoveAt(DropdownTroopUnits.options.Count - 1);
            }
            

            // Hero choices depend on the unit type, so they are rebuilt.
            RefreshHeroList();

            // The abilities belong to the previous unit, so they are cleared before the working
            // ability data is rebuilt.
            Config.ListTroopAbilities.Clear();
            _tempUnitData = GenerateTempUnitdata();
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_LOAD_ABILITY", Config, null);

            UpdateSnapshot();
            if (AutoSave)
            {
                OnClickApply();
            }
        }

        /// <summary>
        /// Maps the index onto the DictStandardUnits keys, then the DictCustomUnits keys. Copying
        /// Keys into a list gives the same order as the Values that RefreshHeroList added as
        /// options. Custom heroes get their data from MapEditor.GetUnit. Only the snapshot updates;
        /// no apply runs here.
        /// </summary>
        public void OnChangeHeroUnit(int val)
        {
            if (_OnInit)
            {
                return;
            }

            if (WFCPrefabListCenter.current == null)
            {
                return;
            }
            if (Config == null)
            {
                return;
            }

            if (val < DictStandardUnits.Count)
            {
                Config._HeroUnitPrefabID = new List<string>(DictStandardUnits.Keys)[val];
                Config.OverrideHeroData = null;
            }
            else
            {
                val -= DictStandardUnits.Count;
                Config._HeroUnitPrefabID = new List<string>(DictCustomUnits.Keys)[val];
                Config.OverrideHeroData = MapEditor.GetUnit(Config._HeroUnitPrefabID);
            }

            // 判断是否重设DropdownHeroUnit要素       
            if (DropdownHeroUnit != null && DropdownHeroUnit.options.Count > DictCustomUnits.Count + DictStandardUnits.Count)
            {
                // Drops the extra trailing option that RefreshHeroList adds for an unlisted custom
                // hero.
                DropdownHeroUnit.options.RemoveAt(DropdownHeroUnit.options.Count - 1);
            }

            UpdateSnapshot();
        }

        /// <summary>
        /// Toggle on opens the selector for the troop unit with no type filter, focused on the
        /// current unit; cancelling unticks the toggle. Toggle off hides the selector.
        /// </summary>
        public void OnChangeTroopUnitButton(bool isOn)
        {
            if(isOn){
                isEditHero=false;
                if (UnitSelector != null)
                {
                    UnitSelector.SetUnitFilter=null;
                }
                OnShowUnitSelectPanel(Config._TroopUnitPrefabID, () =>
                {
                    if (ItemUnit.TogUnit != null)
                    {
                        ItemUnit.TogUnit.isOn = false;
                    }
                });
            }else{
                if (UnitSelector != null)
                {
                    UnitSelector.HidePanel();
                }
            }
        }

        /// <summary>
        /// Hero selection limits the selector to the troop unit's type.
        /// </summary>
        public void OnChangeHeroUnitButton(bool isOn)
        {
            if(isOn){
                isEditHero=true;
                if (UnitSelector != null)
                {
                    var filter=new HashSet<HeroKeys.HeroType>();
                    filter.Add(HeroKeys.GetTypeByKey(Config.UnitType));
                    UnitSelector.SetUnitFilter=filter;
                }
                OnShowUnitSelectPanel(Config._HeroUnitPrefabID, () =>
                {
                    if (ItemHero.TogUnit != null)
                    {
                        ItemHero.TogUnit.isOn = false;
                    }
                });
            }else{
                if (UnitSelector != null)
                {
                    UnitSelector.HidePanel();
                }
            }
        }

        /// <summary>
        /// Closes the ability and AI panels first, then opens the unit tab, sets the cancel
        /// callback, loads the selector's undo state and focuses the current unit.
        /// </summary>
        public void OnShowUnitSelectPanel(string focusUnit, Action actionOnCancel)
        {
            
            OnCloseAbility();
            if (TogAIEdit != null)
            {
                TogAIEdit.isOn = false;
            }

            if (UnitTab != null)
            {
                UnitTab._ToggleVisualize(true);
            }

            if (UnitSelector != null)
            {
                UnitSelector.ActionOnClosePanel = actionOnCancel;

                UnitSelector.LoadUndo();

                UnitSelector.TrySelectUnit(focusUnit);
            }
            
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", true);
        }

        /// <summary>
        /// Unticks both unit-slot toggles. Called when the ability panel opens.
        /// </summary>
        private void CloseUnitSelect(){
            if (ItemHero != null && ItemHero.TogUnit != null)
            {
                ItemHero.TogUnit.isOn = false;
            }

            if (ItemUnit != null && ItemUnit.TogUnit != null)
            {
                ItemUnit.TogUnit.isOn = false;
            }
        }

        public void OnCloseUnitSelectPanel() 
        {
            if (UnitTab != null)
            {
                UnitTab._ToggleVisualize(false);
            }
        }

        /// <summary>
        /// Candidates are the standard unit whose key equals the troop's unit type and each editor
        /// unit whose UnitKey equals it. found records whether the current hero is among them. The
        /// dropdown's visibility follows HasHeroUnit.
        /// </summary>
        public void RefreshHeroList()
        {
            if (DropdownHeroUnit == null)
                return;

            DictStandardUnits = new Dictionary<string, string>();
            DictCustomUnits = new Dictionary<string, string>();

            bool found = false;
            var selectedUnitType=Config.UnitType;
            foreach (var unitData in TroopDataMgr.current.ListData)
            {
                if (unitData.Key == selectedUnitType)
                {
                    DictStandardUnits.Add(unitData.Key, unitData.Data.CustomizedPortrait.CharacterName);
                    if (unitData.Key == Config._HeroUnitPrefabID)
                    {
                        found = true;
                    }
                }
            }

            foreach (var unitData in MapEditor.TargetUnitList)
            {
                if (unitData.UnitKey == selectedUnitType)
                {
                    DictCustomUnits.Add(unitData.UnitID, unitData.CustomUnitName);

                    if (unitData.UnitID == Config._HeroUnitPrefabID)
                    {
                        found = true;
                    }
                }
            }

            DropdownHeroUnit.options.Clear();
            DropdownHeroUnit.AddOptions(new List<string>(DictStandardUnits.Values));
            DropdownHeroUnit.AddOptions(new List<string>(DictCustomUnits.Values));
            if (DropdownHeroUnit != null)
            {
                DropdownHeroUnit.gameObject.SetActive(Config.HasHeroUnit);
            }

            // 判断是否有重设DropdownHeroUnit要素
            if (found)
            {
                // Standard entries come first; custom entries follow, offset by the standard
                // count.
                if (DictStandardUnits.ContainsKey(Config._HeroUnitPrefabID))
                {
                    DropdownHeroUnit.value = new List<string>(DictStandardUnits.Keys).IndexOf(Config._HeroUnitPrefabID);
                }
                else
                {
                    DropdownHeroUnit.value = new List<string>(DictCustomUnits.Keys).IndexOf(Config._HeroUnitPrefabID) + DictStandardUnits.Count;
                }
            }
            else
            {
                // An unlisted custom hero of the troop's type is shown as an extra trailing
                // option, selected without notification. Any other unlisted hero falls back to
                // option 0, which is then applied; inside Init that apply returns early because of
                // _OnInit.
                if (Config.OverrideHeroData != null && Config.OverrideHeroData._Init && Config.HeroType == Config.UnitType)
                {
                    List<string> unitName = new List<string>();
                    unitName.Add(Config.OverrideHeroData.CustomUnitName);
                    DropdownHeroUnit.AddOptions(unitName);
                    DropdownHeroUnit.SetValueWithoutNotify(DropdownHeroUnit.options.Count - 1);
                }
                else
                {
                    DropdownHeroUnit.value = 0;
                    OnChangeHeroUnit(0);
                }
            }
        }

        /// <summary>
        /// The options list every standard unit, then each editor unit. found records whether the
        /// current troop unit is among them.
        /// </summary>
        public void RefreshUnitList()
        {
            List<string> unitName = new List<string>();
            bool found = false;
            foreach (var unitData in TroopDataMgr.current.ListData)
            {
                unitName.Add(unitData.Data.CustomizedPortrait.CharacterName);
                if (unitData.Key == Config._TroopUnitPrefabID)
                {
                    found = true;
                }
            }
            foreach (var unitData in MapEditor.TargetUnitList)
            {
                unitName.Add(unitData.CustomUnitName);
                if (unitData.UnitID == Config._TroopUnitPrefabID)
                {
                    found = true;
                }
            }
            DropdownTroopUnits.options.Clear();
            DropdownTroopUnits.AddOptions(unitName);

            var data = TroopDataMgr.current.ListData.Find(i => i.Key == Config._TroopUnitPrefabID);
            if(found){
                if (data != null)
                {
                    DropdownTroopUnits.value = TroopDataMgr.current.ListData.IndexOf(data);
                }
                else
                {
                    // A custom unit's index is looked up in the map's customized list by the
                    // override's UnitID, then offset by the standard count.
                    DropdownTroopUnits.value = MapEditor.CurrentMapData.ListCustomizedUnit.IndexOf(MapEditor.CurrentMapData.ListCustomizedUnit.Find(i => i.UnitID == Config.OverrideUnitData.UnitID)) + TroopDataMgr.current.ListData.Count;
                }
            }else{
                // An unlisted override is appended as a trailing option and selected without
                // notification; OnChangeTroopUnit removes it once a listed unit is picked. With no
                // override, the first unit is selected and applied, which the _OnInit guard turns
                // into nothing during Init.
                if(Config.OverrideUnitData!=null){
                    List<string> unitName2 = new List<string>();
                    unitName2.Add(Config.OverrideUnitData.CustomUnitName);
                    DropdownTroopUnits.AddOptions(unitName2);
                    DropdownTroopUnits.SetValueWithoutNotify(DropdownTroopUnits.options.Count-1);
                }else{
                    DropdownTroopUnits.value = 0;
                    OnChangeTroopUnit(0);
                }
            }
        }

        /// <summary>
        /// AI部队选择
        /// </summary>
        public void OnChangeTroopAI(int val)
        {
            // An index below ListTroopAI.Count selects that prefab AI; any higher index is the
            // Custom AI entry.
            if (_OnInit)
            {
                return;
            }

            if (!notifyAIChange)
            {
                return;
            }

            if (WFCPrefabListCenter.current == null)
            {
                return;
            }
            if (Config == null)
            {
                return;
            }

            bool needRefresh = false;
            bool customAI = false;

            string aiid = "";
            if (val < ListTroopAI.Count)
            {
                aiid = ListTroopAI[val];
            }
            else
            {
                customAI = true;
                // Custom AI needs AI data with an ID. When that data is missing or its ID is
                // empty, a test template with a unique ID is created; existing data is kept.
                if (Config.AIData == null || string.IsNullOrEmpty(Config.AIData.AIID) )
                {
                    var newAIData = MapEditTroopAISaveData.GetTestData();
                    newAIData.AIID = MapEditor.GetUniqueAIID();
                    Config.AIData = newAIData;
                }
                
                aiid = "_CUSTOM";
                needRefresh = true;
            }

            Config._TroopAIID = aiid;
            // The refresh reselects the Custom AI entry with notifications off, so it does not
            // re-enter this handler.
            if (needRefresh)
            {
                RefreshAIList();
            }

            if (AutoSave)
            {
                OnClickApply();
            }
            if (TogAIEdit != null)
            {
                TogAIEdit.gameObject.SetActive(customAI);
                // The edit toggle is shown only for custom AI, and it is ticked when custom was
                // just chosen.
                TogAIEdit.isOn = needRefresh;
            }
        }

        public void OnEditCustomAI()
        {
        }

        private bool _notifyAIEditor = true;
        /// <summary>
        /// Ticking loads the config into the AI manager with two callbacks: closing the manager
        /// unticks this toggle, and a config update applies the troop and reloads the AI when
        /// AutoSave is on. Unticking unloads the manager.
        /// </summary>
        public void OnToggleAIEditor(bool isOn)
        {
            if (_notifyAIEditor && AIManager != null)
            {
                if (isOn)
                {
                    AIManager.ActionOnClosePanel = () =>
                    {
                        if (TogAIEdit != null)
                        {
                            TogAIEdit.isOn = false;
                        }
                    };
                    AIManager.ActionOnUpdateConfig = () =>
                    {
                        // Panel closing on config reassignment is suppressed during the apply, so
                        // the AI manager stays open.
                        _AutoClosePanel = false;
                        if (AutoSave)
                        {
                            OnClickApply();
                            AIManager.LoadAI(Config, true);
                        }
                        _AutoClosePanel = true;
                    };
                    AIManager.LoadAI(Config, false);
                    OnCloseAbility();
                    OnCloseUnitSelectPanel();
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", true);
                }
                else
                {
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "TROOP_SELECT", false);
                    AIManager.LoadAI(null, false);
                }
            }
        }

        /// <summary>
        /// val indexes ListTroopGroupID. For example, list [0, 1, 2] with value 2 sets group 2 and
        /// shows the AI tab. Group 0 hides the tab and unticks AI editing.
        /// </summary>
        public void OnChangeGroupID(int val)
        {
            if (_OnInit)
            {
                return;
            }

            if (Config == null)
            {
                return;
            }

            int id = ListTroopGroupID[val];
            Config.GroupID = id;

            UpdateSnapshot();
            if (TabTroopAI != null)
            {
                TabTroopAI.SetActive(Config.GroupID != 0);
            }
            if (TogAIEdit != null && Config.GroupID == 0)
            {
                TogAIEdit.isOn = false;
            }
            if (AutoSave)
            {
                OnClickApply();
            }
        }

        /// <summary>
        /// 部队数量调整
        /// </summary>
        public void OnChangeTroopCount(int Count)
        {
            // Negative counts are clamped to 0. Zero is accepted here but rejected by the apply
            // methods. No apply runs here; the slider's confirm callback does that.
            if (_OnInit)
            {
                return;
            }

            if (Config == null)
            {
                return;
            }

            Config.TroopCount = Mathf.Max(Count, 0);
            UpdateSnapshot();
        }

        public void OnChangeTroopName(string troopName)
        {
            if (_OnInit)
            {
                return;
            }

            if (Config == null)
            {
                return;
            }

            // An unchanged name is skipped. A new name is stored only when WordFilter.CheckStr
            // returns false for it; otherwise the config keeps its old name.
            if (troopName == Config.TroopDefineName)
            {
                return;
            }

            if (!WordFilter.CheckStr(troopName, false))
            {
                Config.TroopDefineName = troopName;
                if (AutoSave)
                {
                    OnClickApply();
                }
            }
        }

        /// <summary>
        /// Turning the hero off hides the hero dropdown but keeps the hero IDs in the config.
        /// </summary>
        public void OnToggleTroopHero(bool hasHero)
        {
            if (_OnInit)
            {
                return;
            }

            if (Config == null)
            {
                return;
            }

            Config.HasHeroUnit = hasHero;

            if (DropdownHeroUnit != null)
            {
                DropdownHeroUnit.gameObject.SetActive(Config.HasHeroUnit);
            }

            UpdateSnapshot();
            if (AutoSave)
            {
                OnClickApply();
            }
        }

        /// <summary>
        /// The snapshot is drawn from the working copy, so a config must be loaded whenever the
        /// image exists.
        /// </summary>
        public void UpdateSnapshot()
        {
            if (ImgTroopSnapshot != null)
            {
                ImgTroopSnapshot.sprite = MivadorTextureUtility.SpriteFromTexture2D(Config.GetSnapshot(true));
            }
        }

        #endregion

        #region Definition


        /// <summary>
        /// 快捷应用按键
        /// </summary>
        public void OnClickApply()
        {

            // Buttons and keys never act directly. The mode bound to ActionApply, ActionCreate and
            // ActionDelete decides what happens, and a null callback makes the click do nothing.
            ActionApply?.Invoke();
        }

        /// <summary>
        /// 快捷创建按键
        /// </summary>
        public void OnClickCreate()
        {
            ActionCreate?.Invoke();
        }

        /// <summary>
        /// 快捷删除按键
        /// </summary>
        public void OnClickDelete()
        {
            // Without a confirm panel, the delete runs immediately.
            if (PanelConfirmDelete != null)
            {
                PanelConfirmDelete.OnOpenPanel(() =>
                {
                    OnConfirmDelete();
                },
                    null,
                    StrDeleteText);
            }
            else
            {
                OnConfirmDelete();
            }

        }

        /// <summary>
        /// 确认删除按键
        /// </summary>
        public void OnConfirmDelete()
        {
            ActionDelete?.Invoke();
        }

        /// <summary>
        /// Rejects a missing config or a count of 0, then writes the ability data into the working
        /// copy. The map editor gets a duplicate in place of the stored config, and that duplicate
        /// becomes the new stored reference. The working copy stays loaded, so each later apply
        /// replaces the previous stored version.
        /// </summary>
        public void ApplyTroopChange()
        {
            if (Config == null)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop should has 1 unit at least.");
                return;
            }
            if (Config.TroopCount == 0)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop should has 1 unit at least.");
                return;
            }

            ApplyAbilityToConfig();

            WFCTroopSpawnConfig temp = _TempConfig.Duplicate();
            MapEditor.UpdateTroopSpawnConfig(_Config, temp);
            _Config = temp;

            // The mark is redrawn from the working copy and kept selected.
            CurrentTroopMark.SetSpawnMark(Config);
            CurrentTroopMark.SetSelect(true);
        }

        /// <summary>
        /// Adds a definition item holding a duplicate of the working copy. The item is registered
        /// with -1 in DefinedTroopList when that list exists, or else in the map's troop-define
        /// dictionary. The method then clears the callbacks and buttons, drops the TROOP_DEFINE
        /// escape action and opens the new item for editing.
        /// </summary>
        public void CreateDefinition()
        {
            if (Config == null)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop should has 1 unit at least.");
                return;
            }
            if (Config.TroopCount == 0)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop should has 1 unit at least.");
                return;
            }

            ApplyAbilityToConfig();

            // 生成预设部队条目
            GameObject obj = Instantiate(PrefabDefinitionItem, GODefinitionContainer.transform);
            var defItem = obj?.GetComponent<UI_MapEditTroopDefinitionItem>();
            if (defItem != null)
            {
                defItem._Controller = this;
                defItem.TroopConfig = Config.Duplicate();

                if (DefinedTroopList != null)
                {
                    DefinedTroopList._AllTroops.Add(new PreDefinedTroopList.ItemDefinedTroop(defItem.TroopConfig,-1));
                }
                else
                {
                    MapEditor.CurrentMapData.DictTroopDefine.Dict.Add(defItem.TroopConfig, -1);
                }

                ListDefinitionItem.Add(defItem);
                obj.SetActive(true);
            }

            ActionApply = null;
            ActionCreate = null;
            ActionDelete = null;
            ButtonDeleteTroop.gameObject.SetActive(false);
            ButtonMoveTroop.gameObject.SetActive(false);
            ButtonCreateDefinition.gameObject.SetActive(true);
            ButtonCreateDefinition.gameObject.SetActive(true);
            ButtonApplyModify.gameObject.SetActive(false);

            MapEditEscapeController.current.UnregisterAction("TROOP_DEFINE");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Custom Troop Defined.");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");

            if (defItem != null)
            {
                defItem.OnEditDefinition();
            }

            RefreshDefinedTroopTutorialKey();
        }

        /// <summary>
        /// Replaces a definition's config with a duplicate of the working copy. In
        /// DefinedTroopList, every entry holding the old config is removed and one new entry is
        /// added with the first removed entry's MaxCount, or -1 if none was found. For example, two
        /// old entries with MaxCount 3 and 5 become one entry with 3. In the map dictionary, the
        /// old key is removed and the new one added with -1. Without AutoSave, the method then
        /// leaves edit mode and starts placing the item.
        /// </summary>
        public void UpdateDefintion(UI_MapEditTroopDefinitionItem item)
        {
            if (item != null)
            {
                var maxcount = -1;
                if (Config == null)
                {
                    Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop should has 1 unit at least.");
                    return;
                }
                if (Config.TroopCount == 0)
                {
                    Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop should has 1 unit at least.");
                    return;
                }

                ApplyAbilityToConfig();

                if (DefinedTroopList != null)
                {
                    var defTroops = DefinedTroopList._AllTroops.FindAll(i => i._Troop == item.TroopConfig);
                    if (defTroops.Count > 0)
                    {
                        maxcount = defTroops[0].MaxCount;
                        foreach (var defTroop in defTroops)
                        {
                            DefinedTroopList._AllTroops.Remove(defTroop);
                        }
                    }
                }
                else
                {
                    MapEditor.CurrentMapData.DictTroopDefine.Dict.Remove(item.TroopConfig);
                }
                    
                // The lookups above match the old config by reference, so item.TroopConfig may be
                // replaced only after the removal.
                item.TroopConfig = Config.Duplicate();

                if (DefinedTroopList != null)
                {
                    var defTroop = new PreDefinedTroopList.ItemDefinedTroop(item.TroopConfig, -1);
                    defTroop.MaxCount = maxcount;
                    DefinedTroopList._AllTroops.Add(defTroop);
                }
                else
                {
                    MapEditor.CurrentMapData.DictTroopDefine.Dict.Add(item.TroopConfig, -1);
                }
            }

            if (!AutoSave)
            {
                ActionApply = null;
                ActionCreate = null;
                ActionDelete = null;
                MapEditEscapeController.current.UnregisterAction("TROOP_DEFINE");

                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Custom Troop Updated.");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");

                item.SetFocus(false);

                if (item != null)
                {
                    item.OnCreateTroop();
                }
            }
        }

        /// <summary>
        /// Starts a fresh definition at the origin with a unique define ID and 6 units, using the
        /// first loaded custom unit, if any, as both unit and hero. It is registered right away
        /// through CreateDefinition, and escape unloads it.
        /// </summary>
        public void OnClickNewDefinition()
        {
            ExitTroopCreate();

            MapEditEscapeController.current?.RegisterAction(() =>
            {
                Config = null;
                TroopSpawnExist = false;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");
                ActionApply = null;
                ActionCreate = null;
            }, "TROOP_DEFINE", "TROOP");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP_DEFINE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");

            var newConfig = new WFCTroopSpawnConfig(Vector3Int.zero, 0);
            newConfig.DefineID = MapEditor.GetUniqueSpawnConfigDefineID();
            newConfig.TroopCount = 6;
            if (CustomUnitListLoader.current != null)
            {
                var loadedUnits = CustomUnitListLoader.current.LoadedUnits;
                if (loadedUnits != null)
                {
                    foreach (var unit in loadedUnits)
                    {
                        newConfig._TroopUnitPrefabID = unit.UnitID;
                        newConfig.OverrideUnitData = unit.Duplicate();

                        newConfig._HeroUnitPrefabID = unit.UnitID;
                        newConfig.OverrideHeroData = unit.Duplicate();
                        break;
                    }
                }
            }
            Config = newConfig;
            CreateDefinition();
            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_TROOP_CUSTOMIZE_CONTROL");
        }

        /// <summary>
        /// Removes the item from the panel list and from whichever store holds the definitions,
        /// matched by config reference. It then destroys the item and returns to the neutral state.
        /// </summary>
        public void OnDeleteDefinition(UI_MapEditTroopDefinitionItem item)
        {
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Custom Troop Deleted.");
            ListDefinitionItem.Remove(item);

            if (DefinedTroopList != null)
            {
                DefinedTroopList._AllTroops.RemoveAll(i => i._Troop == item.TroopConfig);
            }
            else
            {
                MapEditor.CurrentMapData.DictTroopDefine.Dict.Remove(item.TroopConfig);
            }

            Config = null;
            TroopSpawnExist = false;
            Destroy(item.gameObject);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            ActionApply = null;
            ActionCreate = null;
            ActionDelete = null;
            RefreshDefinedTroopTutorialKey();
        }

        /// <summary>
        /// Loads the item's config, which the setter turns into an editable copy, and binds apply
        /// to UpdateDefintion and delete to OnDeleteDefinition. Without AutoSave, Place saves
        /// first; with AutoSave the edits are already saved, so it only starts placing.
        /// </summary>
        public void OnEditDefinition(UI_MapEditTroopDefinitionItem item)
        {
            ExitTroopCreate();
            MapEditEscapeController.current?.RegisterAction(() =>
            {
                Config = null;
                TroopSpawnExist = false;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");
                ActionApply = null;
                ActionCreate = null;
                ActionDelete = null;
                item.SetFocus(false);
            }, "TROOP_DEFINE", "TROOP");

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP_DEFINE_EDIT");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");

            Config = item.TroopConfig;
            _CurrentItem = item;
            item.OnModify();
            TroopSpawnExist = false;
            ActionApply = () => UpdateDefintion(item);
            ActionCreate = () =>
            {
                if (!AutoSave)
                {
                    UpdateDefintion(item);
                }
                else
                {
                    if (item != null)
                    {
                        item.OnCreateTroop();
                    }
                }

            };
            ActionDelete = () => OnDeleteDefinition(item);
            StrDeleteText = "是否确认删除部队预设？";
            ButtonDeleteTroop.gameObject.SetActive(true);
            ButtonMoveTroop.gameObject.SetActive(false);
            ButtonCreateDefinition.gameObject.SetActive(false);
            ButtonPlaceTroop.gameObject.SetActive(true);
            ButtonApplyModify.gameObject.SetActive(!AutoSave);
        }

        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="val"></param>
        public void OnRotateTroop(int val)
        {
            // Rotates relative to the current rotation; OnSetTroopRotation does the wrapping.
            OnSetTroopRotation(_CurrentRotation + val);
        }

        /// <summary>
        /// Wraps any integer into 0..3. For example, 0 − 1 = −1 becomes 3, and 6 becomes 2. The
        /// mark is then redrawn, and AutoSave applies the change except during placement, when the
        /// troop is not stored yet.
        /// </summary>
        public void OnSetTroopRotation(int val)
        {
            for (; val < 0;)
            {
                val += 4;
            }
            _CurrentRotation = val % 4;
            if (Config != null)
            {
                Config.Rotation = _CurrentRotation;
                if (CurrentTroopMark != null)
                {
                    CurrentTroopMark.SetSpawnMark(Config, null, null, true);
                }
                if (!_StartPlaceTroop && AutoSave)
                {
                    OnClickApply();
                }
            }
        }

        #endregion

        /// <summary>
        /// A positive w rotates by −1; zero or a negative w rotates by +1.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_CURSOR_ROTATE")]
        public void OnMsgCursorRotate(object w, object l)
        {
            if (Config == null)
            {
                return;
            }

            if ((int)w > 0)
            {
                OnRotateTroop(-1);
            }
            else
            {
                OnRotateTroop(1);
            }
        }

        /// <summary>
        /// Called by the ability editor when editing is finished: refreshes the item rows, applies
        /// with AutoSave, and closes the tab.
        /// </summary>
        public void OnFinishAbilityEdit()
        {
            UpdateTroopItemSlot();
            if (AutoSave)
            {
                OnClickApply();
            }
            OnCloseAbility();
        }

        /// <summary>
        /// Intermediate update: does the same refresh and apply, then OpenAbilityTab rebinds the
        /// editor to _tempUnitData and keeps the tab open.
        /// </summary>
        public void OnUpdateAbilityEdit()
        {
            UpdateTroopItemSlot();
            if (AutoSave)
            {
                OnClickApply();
            }
            OpenAbilityTab();
        }

        /// <summary>
        /// 帮助函数 -- 应用技能
        /// </summary>
        public void ApplyAbilityToConfig()
        {
            // Rebuilds the config's ability lists from _tempUnitData. Each property gets level 1
            // and the edited count, whatever level the working data held.
            if (Config == null)
            {
                return;
            }
            if (_tempUnitData == null)
            {
                return;
            }

            Config.ListTroopAbilities.Clear();
            Config.ListTroopAbilityProperties.Clear();
            foreach (var ability in _tempUnitData.ListUnitAbilities)
            {

                Config.ListTroopAbilities.Add(ability.AbilityName);
                Config.ListTroopAbilityProperties.Add(new TroopAbilityBase.CustomAbilityProperty(ability.AbilityName, 1, ability.Count));
            }
        }

        /// <summary>
        /// Numbers the items DEFINED_TROOP_ITEM_0, _1 and so on in list order; null entries are
        /// skipped without using a number. When an item has no focus target yet, one is added to
        /// its create button, or to the item itself if it has no create button.
        /// </summary>
        public void RefreshDefinedTroopTutorialKey()
        {
            int index = 0;
            foreach (var item in ListDefinitionItem)
            {
                if (item == null)
                {
                    continue;
                }

                // 检查UI_TutorialFocus_Target是否存在
                var focusTarget = item.GetComponentInChildren<UI_TutorialButtonFocusTarget>();
                if (focusTarget == null)
                {
                    focusTarget = (item.ButtonCreateTroop == null ? item.gameObject : item.ButtonCreateTroop.gameObject).AddComponent<UI_TutorialButtonFocusTarget>();
                }
                focusTarget.UpdateTargetKey("DEFINED_TROOP_ITEM_" + index++);

            }
        }

        /// <summary>
        /// 接口回调，选择当前选择部队
        /// </summary>
        /// <param name="item"></param>
        public void OnSelectDefinition(IUITroopDefItem item)
        {
            // Selector callback: selecting a definition starts placing it.
            CreateNewTroop(item);
        }
    }
}
