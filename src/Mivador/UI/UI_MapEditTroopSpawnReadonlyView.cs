/*
 * Shows the read-only stats panel for one troop spawn in the map editor and runs the troop
 * placement mode, driven by MessageCenter messages and button clicks. Setting Config keeps the
 * passed object in _Config and works on a duplicate in _TempConfig, which the getter returns;
 * every assignment re-runs Init to refresh texts, stat indicators and the portrait. Selecting a
 * grid position looks up an existing spawn and shows it, while SelectPreDefinedTroop or the apply
 * button enter placement mode, where each accepted click adds a spawn to the editor.
 * ExitTroopCreate leaves placement mode, and rotation is kept as a quarter-turn index from 0 to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    [DisallowMultipleComponent]
    public class UI_MapEditTroopSpawnReadonlyView : MonoBehaviour, IDefinedTroopPlacement
    {
        public GameObject GORoot;
        public Text TxtTroopName;
        public Text TxtTroopCount;
        public Text TxtHeroAtk;
        public Text TxtHeroHp;
        /// <summary>
        /// These serialized text fields are optional; Init fills each one only when it is assigned.
        /// </summary>
        [SerializeField] private Text txtTroopSpeed;
        [SerializeField] private Text txtHeroKnockdown;
        [SerializeField] private Text txtHeroAntiKnock;

        [Space]
        public UICountIndicatorMonoBahviour UnitHp;
        public UICountIndicatorMonoBahviour UnitAtk;
        [SerializeField] private Text txtUnitHp;
        [SerializeField] private Text txtUnitAtk;
        [SerializeField] private Text txtUnitKnockdown;
        [SerializeField] private Text txtUnitAntiKnock;

        [Space]
        public GameObject IndicatorTroopHero;
        public Image ImgHeroPortrait;
        public Button ButtonApplyModify;
        public GameObject GOApplyHint;
        public Button ButtonDeleteTroop;
        public Button ButtonTroopEquipment;
        [SerializeField] Button btnDeployTroop;

        [Space(10)]
        public GameObject CursorTroopPos;

        /// <summary>
        /// Used as the preview mark while no config is set; SelectPreDefinedTroop also assigns it
        /// to the duplicated config.
        /// </summary>
        public MapEditTroopSpawnMarkController _TroopMark;
        public MapEditTroopSpawnMarkController CurrentTroopMark {
            // Once a config is set, the config's own spawn mark is used instead of this view's
            // mark.
            get => Config == null ? _TroopMark : Config._SpawnMark;
        }

        public GameObject TroopPlacementCursor;

        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// True from OnClickApply until ExitTroopCreate. While it is true, a clicked position
        /// places the current config instead of selecting an existing spawn.
        /// </summary>
        bool _StartPlaceTroop;

        WFCTroopSpawnConfig _Config;
        /// <summary>
        /// The getter returns the working copy, so edits made through Config never touch the object
        /// kept in _Config. That original is still the key passed to RemoveTroopSpawnConfig and
        /// UpdateTroopSpawnConfig. Assigning null clears both fields, and Init then hides the
        /// cursor and the delete button.
        /// </summary>
        public WFCTroopSpawnConfig Config {
            get => _TempConfig;
            set {
                _Config = value;
                _TempConfig = null;
                _TempConfig = _Config?.Duplicate();
                if (_TempConfig != null) {
                    // Keeps the rotation counter in step with the new config, so the next rotate
                    // step starts from the config's own rotation.
                    _CurrentRotation = _TempConfig.Rotation;
                }
                Init();
            }
        }

        WFCTroopSpawnConfig _TempConfig;

        bool _TroopSpawnExist;
        /// <summary>
        /// Setting this also shows the position cursor and hides the apply hint when a spawn
        /// exists, and does the reverse when none exists.
        /// </summary>
        public bool TroopSpawnExist {
            get => _TroopSpawnExist;
            set {
                _TroopSpawnExist = value;
                if (CursorTroopPos)
                    CursorTroopPos.SetActive(value);
                if (GOApplyHint)
                    GOApplyHint.SetActive(!value);
            }
        }

        bool _OnInit;
        /// <summary>
        /// Set only by TogglePanel when the editor mode is "PlaceTroop"; GetTroopAtPos ignores
        /// clicks while it is false.
        /// </summary>
        bool _Activated;

        void Awake()
        {
            if (GORoot == null) {
                GORoot = this.gameObject;
            }

            // Registration lets the methods marked with OnMessage receive editor messages;
            // OnDestroy removes it.
            Share<MessageCenter>.shared.Register(this);
            if (ButtonApplyModify)
                ButtonApplyModify.onClick.AddListener(OnClickApply);
            if (ButtonDeleteTroop)
                ButtonDeleteTroop.onClick.AddListener(DeleteCurrentTroop);

            if (btnDeployTroop)
                btnDeployTroop.onClick.AddListener(DeploySelectedTroop);
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        // Start is called before the first frame update
        void Start()
        {
            if (MapEditor == null)
            {
                MapEditor = TestTiledMapEdit.current;
            }
        }

        /// <summary>
        /// Reads the display data from _Config, the object that was assigned, rather than from the
        /// working copy. If MapEditor has not yet been found by Start, the panel root is shown but
        /// no fields are filled.
        /// </summary>
        public void Init()
        {
            if (_Config == null) {
                if (CursorTroopPos)
                    CursorTroopPos.SetActive(false);
                if (ButtonDeleteTroop)
                    ButtonDeleteTroop.gameObject.SetActive(false);
                return;
            }

            if (GORoot == null) {
                GORoot = this.gameObject;
            }
            GORoot.SetActive(true);

            if (MapEditor == null)
                return;

            _OnInit = true;

            var uclass = new CustomUnitData();
            uclass.LoadFromUnitKey(_Config.UnitType);

            var hclass = new CustomUnitData();
            hclass.LoadFromUnitKey(_Config.HeroType, true);

            // name and troop count
            if (TxtTroopName != null)
            {
                string tName = null;
                if (_Config.OverrideHeroSaveData != null) {
                    tName = _Config.OverrideHeroSaveData.CustomizedPortrait.CharacterName;
                } else if (_Config.OverrideHeroData != null && _Config.OverrideHeroData._Init) {
                    tName = _Config.OverrideHeroData.CustomUnitName;
                } else if (_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init) {
                    tName = _Config.OverrideUnitData.CustomUnitName;
                } else {
                    var dataFile = CurrentBaseT<Mivador.Unit.TroopDataMgr>.current.TroopDataByName(_Config._TroopUnitPrefabID);
                    if (dataFile != null)
                    {
                        tName = dataFile.CustomizedPortrait.CharacterName;
                    }
                    else
                    {
                        var localUnitData = MapEditor.GetUnit(_Config._TroopUnitPrefabID);
                        if (localUnitData != null)
                        {
                            tName = localUnitData.CustomUnitName;
                        }
                    }
                }

                var name = tName;
                
                // For "chs" and "cht" the resolved name is itself the lookup key. For any other
                // language the name found above is ignored: the key is the "chs" text of the UI
                // element "Troop_" plus the unit type, and that key is then localized into the
                // current language.
                switch (LocalizeUtil.Suffix)
                {
                    case "chs":
                    case "cht":
                        name = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", tName);
                        break;
                    default:
                        var elementName = $"Troop_{_Config.UnitType}";
                        var key = LocalizeUtil.GetLocalized("UI_Element", "chs", "KeyText", elementName);
                        name = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", key);
                        break;
                }
                tName = name;
                TxtTroopName.text = name;
            }

            if (TxtTroopCount != null)
            {
                TxtTroopCount.text = _Config.TroopCount.ToString();
            }

            // Hero stats come from the config's HeroData when it is present, otherwise from the
            // defaults loaded for HeroType.
            IUnitProperty hdata = _Config.HeroData ?? hclass;
            if (TxtHeroHp)
                TxtHeroHp.text = $"{hdata.Hp}";

            if (TxtHeroAtk)
                TxtHeroAtk.text = $"{hdata.Atk}";

            if (txtTroopSpeed)
                txtTroopSpeed.text = $"{hdata.Speed:F1}";

            if (txtHeroKnockdown)
                txtHeroKnockdown.text = $"{hdata.Knockdown:F1}";

            if (txtHeroAntiKnock)
                txtHeroAntiKnock.text = $"{hdata.Resistance:F1}";

            IUnitProperty udata = _Config.UnitData ?? uclass;
            // A plain text field takes priority over the indicator. The indicator shows units of
            // SingleIndicatorAmount, and with hero save data it splits them into base and enhanced
            // parts.
            if (txtUnitAtk)
            {
                txtUnitAtk.text = $"{udata.Atk}";
            }
            else if (UnitAtk != null)
            {
                if (_Config.OverrideHeroSaveData != null)
                {
                    var enhAtk = _Config.OverrideHeroSaveData.UnitAtk;
                    UnitAtk.UpdateCount(enhAtk.Org / UnitAtk.SingleIndicatorAmount, enhAtk.Enhanced / UnitAtk.SingleIndicatorAmount);
                }
                else
                {
                    int atk = 0;
                    if (_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init)
                    {
                        atk = _Config.OverrideUnitData.UnitAtk;
                    }
                    else
                    {
                        atk = uclass.UnitAtk;
                    }
                    UnitAtk.UpdateCount(atk / UnitAtk.SingleIndicatorAmount, 0);
                }
            }

            // Hit points follow the same priority and source order as attack above.
            if (txtUnitHp)
            {
                txtUnitHp.text = $"{udata.Hp}";
            }
            else if (UnitHp != null)
            {
                if (_Config.OverrideHeroSaveData != null)
                {
                    var enhHp = _Config.OverrideHeroSaveData.UnitHP;
                    UnitHp.UpdateCount(enhHp.Org / UnitHp.SingleIndicatorAmount, enhHp.Enhanced / UnitHp.SingleIndicatorAmount);
                }
                else
                {
                    int hp = 0;
                    if (_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init)
                    {
                        hp = _Config.OverrideUnitData.UnitHP;
                    }
                    else
                    {
                        hp = uclass.UnitHP;
                    }
                    UnitHp.UpdateCount(hp / UnitHp.SingleIndicatorAmount, 0);
                }
            }

            if (txtUnitKnockdown)
                txtUnitKnockdown.text = $"{udata.Knockdown:F1}";

            if (txtUnitAntiKnock)
                txtUnitAntiKnock.text = $"{udata.Resistance:F1}";

            if (ButtonDeleteTroop != null)
            {
                // Deleting is offered only for a spawn that already exists on the map and whose
                // config has a non-empty "TroopID" property.
                ButtonDeleteTroop.gameObject.SetActive(TroopSpawnExist && !string.IsNullOrEmpty(_Config.GetCustomProperty("TroopID")));
            }

            if (ImgHeroPortrait != null)
            {
                // Portraits are generated only when none is cached, tinted with the UI colour of
                // the config's group. For a portrait that is not a hero's, the helmet, hair and
                // beard parts are removed first; for an override unit this changes that override's
                // part dictionary permanently.
                var col = CurrentBaseT<Mivador.Unit.TroopColorMgr>.current.TroopColorUI(_Config.GroupID);

                Texture2D tex = null;
                if (_Config.OverrideHeroSaveData != null)
                {
                    if (_Config.OverrideHeroSaveData.CustomizedPortrait.TPortrait == null)
                    {
                        _Config.OverrideHeroSaveData.CustomizedPortrait.ColorBody = col;
                        _Config.OverrideHeroSaveData.CustomizedPortrait.GeneratePortrait();
                    }
                    tex = _Config.OverrideHeroSaveData.CustomizedPortrait.TPortrait;
                }
                else if (_Config.OverrideHeroData != null && _Config.OverrideHeroData._Init)
                {
                    if (_Config.OverrideHeroData.CustomizedPortrait.TPortrait == null)
                    {
                        _Config.OverrideHeroData.CustomizedPortrait.ColorBody = col;
                        _Config.OverrideHeroData.CustomizedPortrait.GeneratePortrait();
                    }
                    tex = _Config.OverrideHeroData.CustomizedPortrait.TPortrait;
                }
                else if (_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init)
                {
                    if (_Config.OverrideUnitData.CustomizedPortrait.TPortrait == null)
                    {
                        _Config.OverrideUnitData.CustomizedPortrait.DictParts.Dict.Remove("Helmet");
                        _Config.OverrideUnitData.CustomizedPortrait.DictParts.Dict.Remove("Hair");
                        _Config.OverrideUnitData.CustomizedPortrait.DictParts.Dict.Remove("Beard");
                        _Config.OverrideUnitData.CustomizedPortrait.ColorBody = col;
                        _Config.OverrideUnitData.CustomizedPortrait.GeneratePortrait();
                    }
                    tex = _Config.OverrideUnitData.CustomizedPortrait.TPortrait;
                }
                else
                {
                    if (!_Config.HasHeroUnit)
                    {
                        uclass.CustomizedPortrait.DictParts.Dict.Remove("Helmet");
                        uclass.CustomizedPortrait.DictParts.Dict.Remove("Hair");
                        uclass.CustomizedPortrait.DictParts.Dict.Remove("Beard");
                    }
                    uclass.CustomizedPortrait.ColorBody = col;
                    uclass.CustomizedPortrait.GeneratePortrait();
                    tex = uclass.CustomizedPortrait.TPortrait;
                }
                ImgHeroPortrait.UpdateImage(tex);
            }
            
            if (IndicatorTroopHero != null)
            {
                IndicatorTroopHero.SetActive(_Config.HasHeroUnit);
            }

            // Sends the working copy, not _Config, to the ability listeners.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_LOAD_ABILITY", Config);
            _OnInit = false;
        }

        void TroopRandomPlacement()
        {
            // Candidates are map placements where a troop may stand and where no spawn exists yet.
            // This is a lazy query, so Any, Contains, Count and ElementAt each evaluate it again.
            var availablePos = MapEditor.CurrentMapData.GetMapPlacements().Where(m => MapEditor.IsPosAvailableToPlaceTroop(m) && !MapEditor.TryGetTroopSpawnConfig(m));
            if (availablePos.Any())
            {
                var curPos = GameUtility.Position2GridIndexV3(MapEditor.Cursor.GetCursorPos(), true);
                // The cursor position is kept when it is a candidate; otherwise one candidate is
                // picked at random. Random.Range with integers excludes its upper bound, so the
                // index stays within the count.
                if (!availablePos.Contains(curPos))
                    curPos = availablePos.ElementAt(UnityEngine.Random.Range(0, availablePos.Count()));
                // Converting to a world position, normalizing it and converting back snaps the
                // chosen grid index before the cursor is moved there.
                var targetPos = GameUtility.GridIndex2PositionV3(curPos);
                targetPos = GameUtility.NormalizePositionV3(targetPos, true);
                curPos = GameUtility.Position2GridIndexV3(targetPos, false);
                MapEditor.Cursor.SetPointPos(curPos);
                MapEditor.Cursor.SetCursorPos(targetPos);

                MapEditor.Cursor.PlaceTroop(TestMapEditCursor.EnumEmptyCheckType.Troop, true);
                if (MapEditor.Cursor.TroopMarkerCursor)
                    MapEditor.Cursor.TroopMarkerCursor.ToggleFlash(true);
            }
        }

        /// <summary>
        /// Enters placement mode. The preview mark and random placement need _StartPlaceTroop set
        /// first, and the escape action registered here is what lets the user leave through
        /// ExitTroopCreate. The camera is locked with this instance's ID, and ExitTroopCreate
        /// unlocks it with the same ID.
        /// </summary>
        public void OnClickApply()
        {
            if (MapEditor == null)
                return;

            if (Config == null)
                return;

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP_PLACE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_PLACING_TROOP", true);

            _StartPlaceTroop = true;
            if (CurrentTroopMark != null)
            {
                CurrentTroopMark.SetSpawnMark(Config, null, null, true);
                TroopRandomPlacement();
            }

            _CurrentItem?.OnSelect();

            MapEditEscapeController.current?.RegisterAction(() => {
                ExitTroopCreate();
            }, "TROOP_CREATE", "TROOP");
            if (TroopPlacementCursor != null && CursorTroopPos != null)
            {
                CursorTroopPos.SetActive(true);
                // The position cursor is reparented to the placement cursor so that it follows it;
                // ExitTroopCreate detaches it again.
                CursorTroopPos.transform.SetParent(TroopPlacementCursor.transform);
                CursorTroopPos.transform.localPosition = Vector3.zero;
            }

            if (CurrentBaseT<LORVIRA.CameraController>.current)
                CurrentBaseT<LORVIRA.CameraController>.current.Lock(this.GetInstanceID());
        }

        /// <summary>
        /// Opens the equipment panel for the config's hero save data and, when a battle piece whose
        /// ChessID matches TempHeroChess exists, also passes that piece's equipment dictionary.
        /// </summary>
        public void OnClickChangeEquipment() {

            Share<MessageCenter>.shared.SendMessage("WM_UI_TOGGLE_PANEL", true, "EQUIPMENT_PANEL");

            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", Config.OverrideHeroSaveData);
            var itemChesspiece = Share<Mivador.Campaign.MapNodeMgr>.shared._CurrentBattlePiece.Find(i => i.ChessID == Config.TempHeroChess);
            if (itemChesspiece != null) {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_REDIRECT", itemChesspiece.DictEquipments.Dict);
            }
        }

        [OnMessage("WM_MAP_EDITOR_EXIT_TROOP_CREATE")]
        public void ExitTroopCreate(object w = null, object l = null)
        {
            // The selected list item is cancelled even when placement mode was not active, before
            // the early return.
            if (_CurrentItem != null) {
                _CurrentItem.OnCancelSelect();
            }

            if (_StartPlaceTroop == false)
                return;

            MapEditEscapeController.current?.UnregisterAction("TROOP_CREATE", false);
            if (TroopPlacementCursor != null && CursorTroopPos != null)
            {
                CursorTroopPos.transform.SetParent(null);
            }

            _StartPlaceTroop = false;

            if (CurrentTroopMark != null)
            {
                CurrentTroopMark.SetSpawnMark(null, null, null, true);
            }

            if (CurrentBaseT<LORVIRA.CameraController>.current)
                CurrentBaseT<LORVIRA.CameraController>.current.Unlock(this.GetInstanceID());

            // Clearing Config also hides the delete button and the position cursor through Init.
            Config = null;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_PLACING_TROOP", false);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
        }

        /// <summary>
        /// These Win32 calls are made only on Windows players and in the Windows editor; the
        /// platform checks in MoveCursor and GetWindowRect guard them.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int x, int y);
        [DllImport("user32.dll")]
        private static extern System.IntPtr GetActiveWindow();
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(System.IntPtr hWnd, ref RECT lpRect);
        [DllImport("user32.dll")]
        private static extern System.IntPtr FindWindowExA(System.IntPtr hWndParent, System.IntPtr hWndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// The explicit offsets match the Win32 RECT layout of four consecutive 32-bit integers.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct RECT
        {
            [FieldOffset(0)]
            public int left;
            [FieldOffset(4)]
            public int top;
            [FieldOffset(8)]
            public int right;
            [FieldOffset(12)]
            public int bottom;

            public int Height { get => bottom - top; }

            public override string ToString()
            {
                return string.Format("RECT: {0}, {1}, {2}, {3}", left, top, right, bottom);
            }
        }

        [OnMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void OnToggleEditorObjects(object w, object l) {
            ExitTroopCreate();
        }

        /// <summary>
        /// The message carries the new mode name in w; only "PlaceTroop" activates this panel.
        /// Leaving that mode clears the config, and entering it resets the spawn flag.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void TogglePanel(object w, object l)
        {
            var ret = w as string;
            _Activated = ret == "PlaceTroop";
            GORoot.SetActive(_Activated);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", _Activated, "TOOLBAR_TROOP");
            if (!_Activated) {
                Config = null;
                return;
            }

            TroopSpawnExist = false;
        }

        /// <summary>
        /// w carries the grid index as a Vector3Int and l carries the spawn height as a float.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_SELECT_POS")]
        public void GetTroopAtPos(object w, object l)
        {
            if (MapEditor == null)
                return;

            if (!_Activated)
                return;

            if (_StartPlaceTroop)
            {
                // In placement mode a free position receives the working copy. The self-assignment
                // of Config then makes the added object the new _Config and duplicates it again,
                // so later edits do not change the spawn that was just added, and placement mode
                // stays active for the next click.
                if (MapEditor.IsPosAvailableToPlaceTroop((Vector3Int)w))
                {
                    Config.GridPosition = ((Vector3Int)w).x0z();
                    Config.SpawnHeight = (float)l;
                    MapEditor.AddTroopSpawnConfig(Config);
                    Config = Config;
                    return;
                }

                // A click on an occupied position leaves placement mode and falls through to
                // select the spawn there; any other blocked position is ignored.
                if (!MapEditor.TryGetTroopSpawnConfig((Vector3Int)w))
                    return;

                ExitTroopCreate();
            }

            WFCTroopSpawnConfig config = null;
            TroopSpawnExist = MapEditor.TryGetTroopSpawnConfig(ref config, (Vector3Int)w);
            if (TroopSpawnExist == false)
            {
                // Additional spawn marks are checked only when no regular spawn config is at the
                // position.
                TroopSpawnExist |= MapEditor.TryGetAdditionalSpawnMark(ref config, (Vector3Int)w);
            }

            if (TroopSpawnExist)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");
                Config = config;
                if (CursorTroopPos != null)
                {
                    CursorTroopPos.transform.position = Config.SpawnPos;
                }
                
                // Pressing escape deselects the spawn and hides the detail tab.
                MapEditEscapeController.current?.RegisterAction(() => {
                    Config = null;
                    TroopSpawnExist = false;
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
                }, "TROOP_SELECT", "TROOP");
            }
            else
            {
                // A click on an empty position drops the whole "TROOP" escape group and resets the
                // title and the detail tab.
                MapEditEscapeController.current?.UnregisterAction("TROOP", true);
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            }
        }

        public void DeleteCurrentTroop()
        {
            // The escape action is removed even when the method returns early below.
            MapEditEscapeController.current?.UnregisterAction("TROOP_SELECT", false);
            if (MapEditor == null || Config == null)
                return;

            MapEditor.Cursor.ResetPos();
            // The original _Config is removed, since it is the object the editor holds, not the
            // working copy.
            MapEditor.RemoveTroopSpawnConfig(_Config);
            Config = null;

            TroopSpawnExist = false;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_HIGHLIGHT_AREA", false);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
        }

        IUITroopDefItem _CurrentItem;
        /// <summary>
        /// The item's config is duplicated so that placing it never alters the list's own config,
        /// and it is given this view's mark before the Config setter copies it again. The call
        /// order matters: any placement in progress is ended first, and OnClickApply then enters
        /// placement mode with the new config.
        /// </summary>
        public void SelectPreDefinedTroop(WFCTroopSpawnConfig conf, IUITroopDefItem item) {
            ExitTroopCreate();
            TroopSpawnExist = false;
            var config = conf.Duplicate();
            config._SpawnMark = this._TroopMark;

            Config = config;
            this._CurrentItem = item;
            
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");
            if (CursorTroopPos != null)
            {
                CursorTroopPos.transform.position = Config.SpawnPos;
            }
            
            MapEditEscapeController.current?.RegisterAction(() => {
                Config = null;
                TroopSpawnExist = false;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            }, "TROOP_SELECT", "TROOP");
            
            OnClickApply();
        }

        /// <summary>
        /// Always in the range 0 to 3 after OnSetTroopRotation.
        /// </summary>
        int _CurrentRotation;

        public void OnRotateTroop(int val) {
            this.OnSetTroopRotation(_CurrentRotation + val);
        }

        public void OnSetTroopRotation(int val) {
            // Negative values are wrapped up before the modulo; for example, -1 becomes 3 and 5
            // becomes 1.
            while (val < 0)
                val += 4;
            _CurrentRotation = val % 4;
            
            if (Config != null) {
                Config.Rotation = _CurrentRotation;
                if (CurrentTroopMark != null)
                {
                    CurrentTroopMark.SetSpawnMark(Config, null, null, true);
                }
            }
        }

        [OnMessage("WM_MAP_EDITOR_CURSOR_ROTATE")]
        public void OnMsgCursorRotate(object w, object l)
        {
            if (Config == null) //Don't rotate if config not found
            {
                return;
            }
            // Only the sign of w is used, so each message turns by exactly one quarter step.
            if ((int)w > 0) {
                OnRotateTroop(1);
            } else {
                OnRotateTroop(-1);
            }

            if (TroopSpawnExist)
            {
                // For an existing spawn the rotated copy replaces the original in the editor and
                // then becomes the new _Config through the setter. A troop that has not been
                // placed only has its preview mark refreshed.
                MapEditor.UpdateTroopSpawnConfig(_Config, _TempConfig);
                Config = _TempConfig;
            }
            else
            {
                CurrentTroopMark.SetSpawnMark(Config, null, null, true);
            }
        }

        void DeploySelectedTroop()
        {
            // Asks the editor to highlight the deploy area; no config is changed here.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_HIGHLIGHT_AREA", true);
        }

        void MoveCursor(Vector2Int screenPos)
        {
            RECT rect = GetWindowRect();

            screenPos.x += rect.left;
            // Unity screen coordinates grow upward from the bottom, while Win32 coordinates grow
            // downward, so y is flipped against the window height. For example, with a height of
            // 1080, y = 100 becomes 980.
            screenPos.y = rect.Height - screenPos.y;
            
            if(UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
                SetCursorPos(screenPos.x, screenPos.y);
        }

        /// <summary>
        /// In the editor the game view child window is located inside the active window, so the
        /// rectangle covers the game view. On other platforms the rectangle starts at 0,0 and spans
        /// the screen size.
        /// </summary>
        RECT GetWindowRect()
        {
            RECT rect = new RECT();

            if(UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
            {
                System.IntPtr foreground = GetActiveWindow();
                if (Application.isEditor)
                {
                    foreground = FindWindowExA(foreground, System.IntPtr.Zero, "UnityGUIViewWndClass", "UnityEditor.GameView");
                }
                GetWindowRect(foreground, ref rect);
            }
            else
            {
                rect.right = Screen.width;
                rect.bottom = Screen.height;
            }

            return rect;
        }
    }
}
