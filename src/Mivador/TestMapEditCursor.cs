/*
 * Runs the map editor's pointer every frame: it reads mouse, touch and keyboard input, raycasts
 * into the scene to find the pointed grid cell, and applies whichever editing mode is active
 * (terrain brush, single tile, addition, building, spawn point, trigger, troop placement, area
 * painting, waypoint or selection). A WM_MAP_EDITOR_MODE_CHANGE message switches modes: its
 * handler sets CurrentCursorType, picks a cursor icon and assigns ActionCursorMove, the per-frame
 * position update. Update invokes that delegate before it dispatches to the mode's process method,
 * so each process reads PointPos, CursorPos and _CurrentPos already refreshed for the frame.
 * UpdateCursor computes tile candidates into ValidTile, and the place methods consume them.
 * Panels, wheels and confirm bars are reached through MessageCenter messages, and the hardware
 * cursor image follows the BrushPressed and BrushDisabled flags except while the pointer is over
 * UI.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mivador.Unit;
using Mivador.UI;

namespace Mivador
{
    public class TestMapEditCursor : MonoBehaviour
    {
        /// <summary>
        /// One candidate tile for the pointed cell: an ID into MapEditor.TileSet, a rotation index
        /// 0 to 3, and the candidate's priority for that rotation. UpdateCursor builds and sorts
        /// these entries, and the place methods and selection wheel read them by index.
        /// </summary>
        public class ValidTileStat
        {
            public string TileID;

            public int TileRotation;

            public int Priority;
        }

        /// <summary>
        /// Selects which process method Update runs each frame. None matches no case in Update, so
        /// that mode does no per-frame processing.
        /// </summary>
        public enum EditCursorType
        {
            Brush,
            Single,
            Barrack,
            Gate,
            Addition,
            SpawnPoint,
            Trigger,
            SelectTool,
            TroopPlacement,
            EditArea,
            Waypoint,
            Select_Mixed,
            None
        }

        /// <summary>
        /// Chooses how PlaceTroop judges the pointed cell. Force accepts any cell. Troop requires
        /// an empty tile that troops may use. Navmesh requires a navmesh point within one unit and
        /// no existing waypoint on the cell.
        /// </summary>
        public enum EnumEmptyCheckType
        {
            Force,
            Troop,
            Navmesh,
        }

        /// <summary>
        /// Kind of object under the pointer in mixed selection. UpdateMixedPointingPos sets it, and
        /// SelectorProcessV2 uses it to route left clicks.
        /// </summary>
        private enum EnumSelectedItem
        {
            Tile,
            Troop,
            Route,
            None
        }

        /// <summary>
        /// Source of the cursor icon sets, fetched in Awake. While it is null, every icon type
        /// falls back to an empty EditorCursorData.
        /// </summary>
        private MapEditCursorData CursorData;

        /// <summary>
        /// Maps the current mode to a tutorial key for ShowCurrentTutorial. Spawn point, select
        /// tool and trigger modes give an empty key. Every mode not listed, including Waypoint,
        /// Select_Mixed and None, falls to the basic control key.
        /// </summary>
        public string CURRENT_TUTORIAL_KEY
        {
            get
            {
                switch (CurrentCursorType)
                {
                    case EditCursorType.TroopPlacement:
                    case EditCursorType.EditArea:
                        return "EDITOR_TROOP_PLACEMENT_CONTROL";

                    case EditCursorType.Brush:
                    case EditCursorType.Single:
                    case EditCursorType.Barrack:
                    case EditCursorType.Gate:
                    case EditCursorType.Addition:
                        return "EDITOR_TERRAIN_MODIFY_CONTROL";

                    case EditCursorType.SpawnPoint:
                        return "";

                    case EditCursorType.SelectTool:
                        return "";

                    case EditCursorType.Trigger:
                        return "";

                    default:
                        return "EDITOR_BASIC_CONTROL";
                }
            }
        }

        /// <summary>
        /// Name of the panel that is open, or empty when none is. OnSetPanelActive maintains it.
        /// While it is non-empty, a left click in the selection and troop modes runs the top escape
        /// action instead of acting on the map.
        /// </summary>
        public string CurrentActivePanel = "";
        private EditorCursorDataTypeEnum _CurrentCursorIconType = EditorCursorDataTypeEnum.Default;
        /// <summary>
        /// Icon set for the current icon type. It starts as an empty EditorCursorData so the brush
        /// setters have something to read before the first type change.
        /// </summary>
        private EditorCursorData cursorIcon = new EditorCursorData();

        /// <summary>
        /// Changing the icon type looks up the new icon set and repaints the cursor. Assigning the
        /// type it already has does nothing.
        /// </summary>
        private EditorCursorDataTypeEnum CurrentCursorIconType
        {
            get => _CurrentCursorIconType;
            set
            {
                if (_CurrentCursorIconType == value)
                    return;

                _CurrentCursorIconType = value;
                // Cleared first so that a null CursorData or a missing entry ends in the empty
                // fallback below rather than leaving the old icon set in place.
                cursorIcon = null;
                if (CursorData != null)
                {
                    cursorIcon = CursorData.GetCursor(CurrentCursorIconType);
                }

                if (cursorIcon == null)
                    cursorIcon = new EditorCursorData();

                // Flipping the flag twice leaves its value unchanged but runs the setter's
                // SetCursor branch on both flips, so the cursor is repainted with the new icon set
                // in its current state. While the pointer is over UI, the setter skips the
                // repaint.
                BrushDisabled = !BrushDisabled;
                BrushDisabled = !BrushDisabled;
            }
        }

        private bool _brushPressed = false;
        private bool _brushDisabled = false;
        /// <summary>
        /// True while the pointer is over UI and the default cursor is shown. While it is set, the
        /// brush setters still update their flags but leave the cursor image alone.
        /// </summary>
        private bool cursorReset = false;
        /// <summary>
        /// Set by the WM_MAP_EDITOR_PLACING_TROOP message. It changes how PlaceTroop treats cells
        /// that already hold a spawn config, and what drives BrushPressed.
        /// </summary>
        private bool isPlacingTroop = false;
        /// <summary>
        /// Kind of item under the pointer in mixed selection. It is only reassigned when a hit can
        /// be classified, so otherwise it keeps its previous value.
        /// </summary>
        private EnumSelectedItem highlightedItemType;
        private EnumSelectedItem selectedItemType = EnumSelectedItem.None;

        /// <summary>
        /// Pressed state of the pointer. A change swaps the cursor between its normal and pressed
        /// images with their hotspots. Over UI or while the brush is disabled, only the flag
        /// changes and the disabled or default image stays.
        /// </summary>
        private bool BrushPressed
        {
            get => _brushPressed;
            set
            {
                if (!cursorReset && !BrushDisabled && _brushPressed != value)
                {
                    GameUtility.SetCursor(value ? cursorIcon.CursorPressed : cursorIcon.CursorNormal, value ? cursorIcon.Hotspot_Pressed : cursorIcon.Hotspot_Normal);
                }
                _brushPressed = value;
            }
        }

        /// <summary>
        /// Disabled state of the cursor. Turning it on shows the disabled image; turning it off
        /// restores the normal or pressed image according to BrushPressed. The image changes only
        /// when the value actually changes and cursorReset is clear.
        /// </summary>
        private bool BrushDisabled
        {
            get => _brushDisabled;
            set
            {
                if (!cursorReset && value != _brushDisabled)
                {
                    if (!value)
                        GameUtility.SetCursor(BrushPressed ? cursorIcon.CursorPressed : cursorIcon.CursorNormal, BrushPressed ? cursorIcon.Hotspot_Pressed : cursorIcon.Hotspot_Normal);
                    else
                        GameUtility.SetCursor(cursorIcon.CursorDisabled, cursorIcon.Hotspot_Disabled);
                }
                _brushDisabled = value;
            }
        }

        /// <summary>
        /// When set, Update and UpdateCursor log their frame and candidate-calculation timings.
        /// </summary>
        public bool DebugOutput;

        public Color ColorCursorHighlight;

        public Color ColorCursorSelected;

        /// <summary>
        /// Outline width given to Outline components that ShowOutline creates. Outlines that
        /// already exist keep their width.
        /// </summary>
        [Range(0.1f, 10f)]
        public float StrokeWidth;

        /// <summary>
        /// Editor that owns the tile data and carries out every tile, addition, building, spawn
        /// point, area and trigger change requested here.
        /// </summary>
        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// Shows the tile or addition preview at the cursor. Awake looks for it among the children
        /// when it is not assigned.
        /// </summary>
        public MapEditCursorAutoSwitch CursorSwitch;

        public System.Collections.Generic.List<string> ListSingleTileGroup;

        /// <summary>
        /// Tile groups, compared case-insensitively by IsTileReplace, whose cursor stays on the
        /// pointed cell above ground instead of moving one cell out along the hit face.
        /// </summary>
        public System.Collections.Generic.List<string> ListReplaceTileGroup;

        public GraphicRaycaster CanvasRayCaster;

        /// <summary>
        /// Per-frame pointer update for the active mode. UpdateEditMode assigns it, and Update
        /// invokes it before the mode's process method. It is null in modes that do not track the
        /// pointer.
        /// </summary>
        public Action ActionCursorMove;

        /// <summary>
        /// Active editing mode. UpdateEditMode sets it for whole modes, and UpdateBrush refines it
        /// from the chosen tile group.
        /// </summary>
        [HideInInspector]
        public EditCursorType CurrentCursorType;

        /// <summary>
        /// Set only by the Brush mode in UpdateEditMode. Pointer updates ask UpdateCursor to
        /// recompute tile candidates only while it is true.
        /// </summary>
        private bool EditTerrian;

        public TestMapSaveData tsd;

        /// <summary>
        /// Grid index of the cell the brush works on. Unlike the cursor it is updated only while
        /// the button is idle or just pressed (or in Brush mode), so a drag keeps its starting cell
        /// and height as the reference.
        /// </summary>
        [HideInInspector]
        public Vector3Int _CurrentPos;

        /// <summary>
        /// World position of _CurrentPos. The setter divides by GameUtility.GridSize per axis and
        /// rounds. For example, with a grid size of (2,1,2), setting (3.1, 2, 4.9) stores index (2,
        /// 2, 2), which reads back as (4, 2, 4).
        /// </summary>
        public Vector3 CurrentPos
        {
            get => Vector3.Scale(_CurrentPos, GameUtility.GridSize);
            set
            {
                var pos = value;
                _CurrentPos = Vector3Int.RoundToInt(new Vector3(pos.x / GameUtility.GridSize.x, pos.y / GameUtility.GridSize.y, pos.z / GameUtility.GridSize.z));
            }
        }

        /// <summary>
        /// Set when a drag starts, so the first held frame records the offset between the snapped
        /// cursor and the point where the ray meets the drag plane.
        /// </summary>
        private bool _CursorReset = false;

        /// <summary>
        /// Offset added to the ray-plane point during a drag, so the cursor does not jump when the
        /// button goes down.
        /// </summary>
        private Vector3 _CursorOffset;

        /// <summary>
        /// World-space cursor used for previews, troop positions and trigger bounds. It is either
        /// snapped to a cell or follows the drag plane.
        /// </summary>
        private Vector3 CursorPos;

        /// <summary>
        /// Grid index of the pointed cell, stored statically so other code can read it. ResetPos
        /// sets it to (-1,-1,-1) when nothing is hit.
        /// </summary>
        public static Vector3Int PointPos;

        /// <summary>
        /// Manual rotation 0 to 3, changed with Q and E through RotateDirManually. Additions use
        /// it, and barrack candidates take it instead of their own rotations.
        /// </summary>
        [NonSerialized]
        public int OverrideRotationIndex = 0;

        /// <summary>
        /// Tile group chosen by the last brush message. UpdateEditMode clears it, which lets the
        /// next brush message through UpdateBrush's same-group check.
        /// </summary>
        [HideInInspector]
        public string CurrentTileGroup;

        /// <summary>
        /// When set, UpdateCursor previews an addition for CurrentTileGroup instead of building
        /// tile candidates, and PlaceTile does nothing.
        /// </summary>
        [HideInInspector]
        public bool IsAddition;

        [HideInInspector]
        public string CurrentSelectType;

        /// <summary>
        /// Index into ValidTile chosen from the selection wheel, or -1 for no choice. With no
        /// choice, UpdateCursor previews the first candidate and PlaceTile picks one at random.
        /// BrushProcess forces it to 0 each frame.
        /// </summary>
        [HideInInspector]
        public int SelectedID = -1;

        /// <summary>
        /// True between a WM_MAP_EDITOR_NEW_TRIGGER message and a confirm or discard.
        /// TriggerProcess ignores input while it is false.
        /// </summary>
        private bool _IsTriggerPlace;

        public float HoldCD = 1f;

        public float MoveCD = 0.2f;

        /// <summary>
        /// Preview object moved to CurrentPos on each pointer update. Placement effects are
        /// positioned on it.
        /// </summary>
        public GameObject Cursor;

        /// <summary>
        /// Marker moved to the cell at PointPos. Once hidden, it stays hidden until a pointer
        /// update passes forceActive or a mode turns it on.
        /// </summary>
        public GameObject PointCursor;

        public GameObject HighlightCursor;

        public GameObject SpawnPointCursor;

        public GameObject AreaIndicator;

        /// <summary>
        /// Troop and area cursor. PlaceTroop and the area update move it to CursorPos and toggle
        /// its valid look.
        /// </summary>
        public MapEditCursorActiveToggle TroopPlacementCursor;

        /// <summary>
        /// Marker shown when the pointed cell has no usable spawn config.
        /// </summary>
        public MapEditTroopSpawnMarkController TroopMarkerCursor;

        public MapEditTriggerVisualizer TriggerCursor;

        /// <summary>
        /// Prefab spawned where a tile is placed or removed. Each instance is parented to a marker
        /// just long enough to take its position, then unparented so it stays in place.
        /// </summary>
        public GameObject EditEffect;

        /// <summary>
        /// Confirm widget for troop placement. Confirming runs SelectPosition; cancelling sends the
        /// editor back to DefaultEditingMode.
        /// </summary>
        [SerializeField] private LORVIRA.UI.ConfirmUI troopPlacementConfirm = default;

        /// <summary>
        /// Result of the last placement check. SelectPosition sends the real cell only while it is
        /// true.
        /// </summary>
        private bool IsPlaceEmpty = true;

        /// <summary>
        /// Candidates for the pointed cell, sorted by priority with the highest first. It is
        /// rebuilt only when UpdateCursor refreshes.
        /// </summary>
        private System.Collections.Generic.List<ValidTileStat> ValidTile = new System.Collections.Generic.List<ValidTileStat>();

        /// <summary>
        /// True while the last pointer raycast hit the map. The selectors treat a click with it
        /// false as a click outside the map.
        /// </summary>
        [HideInInspector]
        public bool PointOnMap;

        /// <summary>
        /// Stored from the brush parameters and sent along when the selection wheel opens.
        /// </summary>
        private bool isCurrentTileStone;

        private float MouseTimeRec = 0f;

        /// <summary>
        /// Screen position of the last right press or the last edit. A left press sets it to zero.
        /// Edits compare it with the current mouse position to tell a click from a drag.
        /// </summary>
        private Vector3 MousePosRec = Vector3.zero;

        /// <summary>
        /// Cell of the last edit. Drag edits skip a frame whose _CurrentPos still equals it or lies
        /// at a different height, so a stroke edits each cell once and stays on one level. A left
        /// press resets it from _CurrentPos.
        /// </summary>
        private Vector3Int MouseTilePosRec = Vector3Int.zero;

        /// <summary>
        /// Set when a left press starts a brush, wheel or trigger stroke, so that a release
        /// finishes only a stroke that began off the UI.
        /// </summary>
        private bool _mouseDown = false;

        /// <summary>
        /// Forces a cursor refresh on the next pointer update even if the position did not change.
        /// The rotation keys set it.
        /// </summary>
        private bool PosUpdate = false;

        /// <summary>
        /// Sound played when a troop or waypoint position is selected.
        /// </summary>
        [Space(10)]
        public string CriCueSheet_OnSelect = "UI_Com";
        public string CriCueName_OnSelect = "UI_Com_App_Layer1_Button";

        private GameObject _SelectedGO;

        private GameObject _HighlightedGO;

        private WFCTroopSpawnConfig _HighlightedConfig;

        private MapEditWaypointVisualizer _HighlightedVisualizer;

        /// <summary>
        /// Screen offset between the first touch and the cursor's screen position. It is kept so
        /// that dragging moves the cursor without it jumping under the finger.
        /// </summary>
        private Vector3 touchCursorDir;
        private Vector3 lastMousePos;

        /// <summary>
        /// Navmesh query filter for the agent type named Common, set up in Awake and used by the
        /// Navmesh placement check.
        /// </summary>
        private NavMeshQueryFilter _Filter;

        /// <summary>
        /// Mode name sent by the escape and cancel actions to return to the default mode.
        /// </summary>
        public string DefaultEditingMode = "Select";

        /// <summary>
        /// Icon type to restore when Shift is released in waypoint mode. OnUpdateCursor also
        /// records here the icon it sets.
        /// </summary>
        private EditorCursorDataTypeEnum previousBrushType = EditorCursorDataTypeEnum.Default;
        private int previousMode;
        /// <summary>
        /// Brush chosen before switching to the eraser, so that escaping from erase reselects it.
        /// </summary>
        private BrushParam lastBrushParam;

        /// <summary>
        /// Cells reported by WM_MAP_EDITOR_UPDATE_OCCUPIED. PlaceTroop compares them with the
        /// pointed cell through x0z.
        /// </summary>
        public List<Vector3Int> _ListOccupiedPos = new List<Vector3Int>();
        private Func<Vector3Int, bool> FuncAdditionalEmptyCheck = null;

        /// <summary>
        /// Selection owns an outline: assigning a new object hides the old one's outline and shows
        /// the new one's. Assigning the same object does nothing.
        /// </summary>
        private GameObject SelectedGO
        {
            get => _SelectedGO;
            set
            {
                if (value == _SelectedGO)
                    return;

                if (_SelectedGO != null)
                    HideOutline(_SelectedGO);

                _SelectedGO = value;

                if (value != null)
                    ShowOutline(value);
            }
        }
        /// <summary>
        /// Highlight uses the same Outline component as selection, so these changes never hide or
        /// re-show the outline of the selected object.
        /// </summary>
        private GameObject HighlightedGO
        {
            get => _HighlightedGO;
            set
            {
                if (value == _HighlightedGO)
                    return;

                if (_HighlightedGO != null && _HighlightedGO != SelectedGO)
                    HideOutline(_HighlightedGO);

                _HighlightedGO = value;

                if (value != null && value != SelectedGO)
                    ShowOutline(value);
            }
        }
        /// <summary>
        /// Turns the highlight of the spawn marks on and off as the highlighted spawn config
        /// changes. Configs without a spawn mark are skipped.
        /// </summary>
        private WFCTroopSpawnConfig HighlightedConfig
        {
            get => _HighlightedConfig;
            set
            {
                if (_HighlightedConfig == value)
                    return;

                if (_HighlightedConfig != null && _HighlightedConfig._SpawnMark != null)
                    _HighlightedConfig._SpawnMark.SetHighlight(false);

                _HighlightedConfig = value;

                if (_HighlightedConfig != null && _HighlightedConfig._SpawnMark != null)
                    _HighlightedConfig._SpawnMark.SetHighlight(true);
            }
        }
        /// <summary>
        /// Keeps exactly one waypoint visualizer highlighted: the previous one is turned off before
        /// the new one is turned on.
        /// </summary>
        private MapEditWaypointVisualizer HighlightedVisualizer
        {
            get => _HighlightedVisualizer;
            set
            {
                if (_HighlightedVisualizer == value)
                    return;

                if (_HighlightedVisualizer != null)
                    _HighlightedVisualizer.SetHighlight(false);

                _HighlightedVisualizer = value;
                if (_HighlightedVisualizer != null)
                    _HighlightedVisualizer.SetHighlight(true);
            }
        }

        /// <summary>
        /// Adds an Outline the first time, with the configured StrokeWidth, then applies the
        /// selected colour and enables it. Highlight and selection share this colour.
        /// </summary>
        private void ShowOutline(GameObject obj)
        {
            if (!obj.TryGetComponent(out Outline outline))
            {
                outline = obj.AddComponent<Outline>();
                outline.OutlineWidth = StrokeWidth;
            }
            outline.OutlineColor = ColorCursorSelected;
            outline.enabled = true;
        }

        /// <summary>
        /// Only disables the outline, keeping the component so ShowOutline can reuse it later.
        /// </summary>
        private void HideOutline(GameObject obj)
        {
            if (obj.TryGetComponent(out Outline outline))
            {
                outline.enabled = false;
            }
        }

        /// <summary>
        /// Registers for messages, wires the troop confirm widget, hides the trigger and troop
        /// cursors, loads the icon sets and builds the navmesh filter.
        /// </summary>
        private void Awake()
        {
            // Registration routes the OnMessage-tagged handlers to this instance; OnDestroy undoes
            // it.
            Share<MessageCenter>.shared.Register(this);

            if (CursorSwitch == null)
                CursorSwitch = GetComponentInChildren<MapEditCursorAutoSwitch>();
            ValidTile = new System.Collections.Generic.List<ValidTileStat>();
            if (TriggerCursor != null)
                TriggerCursor.gameObject.SetActive(false);
            if (troopPlacementConfirm)
            {
                troopPlacementConfirm.OnConfirm += SelectPosition;
                troopPlacementConfirm.OnCancel += () =>
                {
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode);
                };
            }
            ActivateTroopPlacement(false);

            CursorData = CursorCurrent.Current.GetEditorData();

            // Searches the navmesh settings for the agent type named Common and accepts every
            // area. If no such agent type exists, the filter keeps its default values.
            _Filter = new NavMeshQueryFilter();
            var _cnt = NavMesh.GetSettingsCount();
            for (int i = 0; i < _cnt; i++)
            {
                var _setting = NavMesh.GetSettingsByIndex(i);
                var _settingName = NavMesh.GetSettingsNameFromID(_setting.agentTypeID);
                if (_settingName == "Common")
                {
                    _Filter.agentTypeID = _setting.agentTypeID;
                    _Filter.areaMask = -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Resetting the icon type to Default restores the matching cursor before message
        /// registration is removed.
        /// </summary>
        private void OnDestroy()
        {
            CurrentCursorIconType = EditorCursorDataTypeEnum.Default;
            Share<MessageCenter>.shared.UnRegister(this);
        }

        /// <summary>
        /// Per-frame driver: it handles pause, undo and redo, and cursor repainting around UI, then
        /// runs the mode's pointer update followed by its process method.
        /// </summary>
        private void Update()
        {
            if (GamePauseMgr.GamePaused)
                return;

            // Ctrl+Z undoes and Ctrl+Shift+Z redoes. These keys are checked before the UI test, so
            // they also work over panels.
            if (Input.GetKey(KeyCode.LeftControl) && (Input.GetKeyDown(KeyCode.Z)))
            {
                if (Input.GetKey(KeyCode.LeftShift))
                    MapEditor.OnClickRedo();
                else
                    MapEditor.OnClickUndo();
            }

            // The default cursor is restored once when the pointer enters UI. On leaving, the
            // double flip repaints the editor cursor in its current pressed or disabled state.
            bool onUI = IsPointerOverUIObject();
            if (onUI)
            {
                if (!cursorReset)
                {
                    GameUtility.ResetToDefaultCursor();
                    cursorReset = true;
                }
            }
            else if (cursorReset)
            {
                cursorReset = false;

                BrushDisabled = !BrushDisabled;
                BrushDisabled = !BrushDisabled;
            }

            var t2 = System.DateTime.Now;

            ActionCursorMove?.Invoke();

            var t3 = System.DateTime.Now;

            // A right press records its screen position so RemoveTile can tell a right click from
            // a right drag. A left press clears that record and rebases MouseTilePosRec from the
            // current cell, so the first drag frame is judged from this press.
            if (!onUI)
            {
                if (Input.GetMouseButtonDown(1))
                {
                    MousePosRec = Input.mousePosition;
                    MouseTimeRec = Time.time;
                }
                if (Input.GetMouseButtonDown(0))
                {
                    MouseTilePosRec = _CurrentPos._0y0() - Vector3Int.right.x0x();
                    MousePosRec = Vector3.zero;
                }
            }

            // Runs after ActionCursorMove, so every process method sees the positions updated this
            // frame.
            switch (CurrentCursorType)
            {
                case EditCursorType.Barrack:
                    BuildingProcess(onUI, true);
                    break;

                case EditCursorType.Gate:
                    BuildingProcess(onUI, false);
                    break;

                case EditCursorType.SpawnPoint:
                    SpawnPointProcess(onUI);
                    break;

                case EditCursorType.Trigger:
                    TriggerProcess(onUI);
                    break;

                case EditCursorType.SelectTool:
                    SelectorProcess(onUI);
                    break;

                case EditCursorType.Single:
                    SingleTileProcess(onUI);
                    break;

                case EditCursorType.Addition:
                    AdditionProcess(onUI);
                    break;

                case EditCursorType.TroopPlacement:
                    TroopPlacementProcess(onUI);
                    break;

                case EditCursorType.Brush:
                    BrushProcess(onUI);
                    break;

                case EditCursorType.EditArea:
                    TroopPlacementAreaProcess(onUI);
                    break;

                case EditCursorType.Waypoint:
                    WaypointProcess(onUI);
                    break;

                case EditCursorType.Select_Mixed:
                    SelectorProcessV2(onUI);
                    break;
            }

            var t4 = System.DateTime.Now;

            if (DebugOutput)
            {
                Debug.Log("Cusor update time : " + (t3 - t2).Milliseconds.ToString() + " ms, Process time : " + (t4 - t3).Milliseconds.ToString() + " ms, total " + (t4 - t2).Milliseconds.ToString() + " ms.");
            }
        }

        /// <summary>
        /// Left press opens a placement batch, each held frame calls PlaceTile, and release closes
        /// the batch. The release check ignores the UI flag, so a batch opened on the map is still
        /// closed when the button comes up over a panel. SelectedID is forced to 0, so the
        /// top-priority candidate is previewed and placed.
        /// </summary>
        public void BrushProcess(bool onUI)
        {
            SelectedID = 0;
            if (!onUI && Input.GetMouseButtonDown(0))
            {
                MapEditor.OnBeginTilePlacement();
                _mouseDown = true;
            }
            if (!onUI && _mouseDown && Input.GetMouseButton(0))
            {
                PlaceTile();
            }
            if (_mouseDown && Input.GetMouseButtonUp(0))
            {
                _mouseDown = false;
                MapEditor.OnEndTilePlacement();
            }
            if (!onUI && Input.GetMouseButtonUp(1))
            {
                // A right release removes the pointed tile, but only when the pointer has not
                // moved since the right press.
                RemoveTile();
            }
        }

        /// <summary>
        /// Holding the left button opens the selection wheel and follows its selected index.
        /// Release places that candidate in its own batch and clears the choice.
        /// </summary>
        public void SingleTileProcess(bool onUI)
        {
            if (Input.GetMouseButton(0))
            {
                SelectedID = UI_FloatWheelController.CurrentSelectedIndex;
            }

            if (!onUI && Input.GetMouseButtonDown(0))
            {
                // The wheel is filled in ValidTile order, so the wheel's index maps straight to a
                // ValidTile entry.
                List<GameObject> _l = new List<GameObject>();
                foreach (var item in ValidTile)
                {
                    var tile = MapEditor.TileSet[item.TileID];
                    _l.Add(tile.TileGameObject);
                }

                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_WAKEUP_SELECTION_WHEEL", _l, isCurrentTileStone);
                _mouseDown = true;
            }
            if (_mouseDown && Input.GetMouseButtonUp(0))
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CLOSE_SELECTION_WHEEL");
                MapEditor.OnBeginTilePlacement();
                PlaceTile();
                MapEditor.OnEndTilePlacement();
                SelectedID = -1;
                _mouseDown = false;
            }
            if (!onUI && Input.GetMouseButtonUp(1))
            {
                RemoveTile();
            }
        }

        /// <summary>
        /// Q and E rotate the addition preview. A left release places the addition in its own
        /// batch.
        /// </summary>
        public void AdditionProcess(bool onUI)
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                RotateDirManually(-1);
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                RotateDirManually(1);
            }

            if (onUI)
            {
                return;
            }

            // Placement is skipped when the mouse has not moved since the last edit, when the cell
            // is the last edited one, or when it lies at a different height.
            if (Input.GetMouseButtonUp(0))
            {
                if (Vector3.Distance(MousePosRec, Input.mousePosition) < 1f)
                    return;

                if (_CurrentPos == MouseTilePosRec)
                    return;

                if (_CurrentPos.y != MouseTilePosRec.y)
                    return;

                MapEditor.OnBeginTilePlacement();
                PlaceAddition();
                MapEditor.OnEndTilePlacement();
            }
            if (Input.GetMouseButtonUp(1))
            {
                RemoveTile();
            }
        }

        /// <summary>
        /// Only barracks take Q and E rotation, because UpdateCursor gives barrack candidates
        /// OverrideRotationIndex while gates keep their own valid rotations.
        /// </summary>
        public void BuildingProcess(bool onUI, bool Barrack = false)
        {
            if (Barrack)
            {
                if (Input.GetKeyDown(KeyCode.Q))
                {
                    RotateDirManually(-1);
                }
                if (Input.GetKeyDown(KeyCode.E))
                {
                    RotateDirManually(1);
                }
            }

            if (onUI)
            {
                return;
            }

            if (Input.GetMouseButtonUp(0))
            {
                PlaceBuildingTile();
            }
            if (Input.GetMouseButtonUp(1))
            {
                RemoveTile();
            }
        }

        /// <summary>
        /// Press shows the trigger box, and dragging stretches it between CurrentPos (held at the
        /// press cell) and the moving CursorPos, with a height of 25. Release asks the confirm bar,
        /// which either names and places the trigger or hides the box.
        /// </summary>
        public void TriggerProcess(bool onUI)
        {
            if (!_IsTriggerPlace)
                return;

            if (!onUI && Input.GetMouseButtonDown(0))
            {
                TriggerCursor.gameObject.SetActive(true);
                _mouseDown = true;
            }
            if (!onUI && _mouseDown && Input.GetMouseButton(0))
            {
                TriggerCursor.SetVisualizer(CurrentPos, CursorPos, 25f);
            }
            if (_mouseDown && Input.GetMouseButtonUp(0))
            {
                _mouseDown = false;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_WAKEUP_CONFIRM_BAR", new ActionListContainer(TriggerConfirmPlace, () =>
                {
                    TriggerCursor.gameObject.SetActive(false);
                }), "TRIGGER_PLACE");
            }
        }

        /// <summary>
        /// The spawn marker is shown only where the map allows a spawn, and a left release sets the
        /// spawn point there.
        /// </summary>
        public void SpawnPointProcess(bool onUI)
        {
            if (onUI)
            {
                return;
            }

            SpawnPointCursor?.SetActive(MapEditor.CheckCanSpawn(PointPos));
            if (Input.GetMouseButtonUp(0))
            {
                SetSpawnPoint();
            }
        }

        /// <summary>
        /// A click on the map plays a sound if the cell has a tile, opens and fills the detail
        /// panel, registers an escape action and selects the collapsed object. A click off the map
        /// cancels the selection.
        /// </summary>
        public void SelectorProcess(bool onUI)
        {
            if (!onUI && Input.GetMouseButtonDown(0))
            {
                //如果是點擊到地圖上
                if (PointOnMap)
                {
                    var _tile = MapEditor.GetTileByPos(PointPos);
                    if (_tile != null)
                    {
                        AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Build_Select_2D");
                    }

                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL", _tile, MapEditor.GetTileDataByPos(PointPos));
                    HighlightedGO = null;
                    MapEditEscapeController.current?.RegisterAction(OnCancelSelect, "SELECT_SELECTED", "SELECT");

                    // Assigned after the highlight is cleared, so the highlight's outline is
                    // removed before the selection outline is shown.
                    this.SelectedGO = MapEditor.GetCollapsedGOByPos(PointPos);
                }
                //如果是點擊到地圖以外的地方
                else
                {
                    OnCancelSelect();
                }
            }
        }

        /// <summary>
        /// Routes clicks by what was under the pointer. With a panel open, a click first closes the
        /// top panel through its escape action. An item type of None ignores clicks.
        /// </summary>
        public void SelectorProcessV2(bool onUI)
        {
            switch (highlightedItemType)
            {
                case EnumSelectedItem.Tile:
                    if (!onUI && Input.GetMouseButtonDown(0))
                    {
                        if (!string.IsNullOrEmpty(CurrentActivePanel))
                        {
                            MapEditEscapeController.current.OnCallAction();
                            return;
                        }
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "TILE");
                        if (PointOnMap)
                        {
                            var _tile = MapEditor.GetTileByPos(PointPos);
                            if (_tile != null)
                            {
                                AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Build_Select_2D");
                            }

                            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "DETAIL_INFO");
                            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL", _tile, MapEditor.GetTileDataByPos(PointPos));
                            HighlightedGO = null;
                            MapEditEscapeController.current?.RegisterAction(OnCancelSelect, "SELECT_SELECTED", "SELECT");

                            this.SelectedGO = MapEditor.GetCollapsedGOByPos(PointPos);
                        }
                        else
                        {
                            OnCancelSelect();
                        }
                    }
                    break;
                // Troops: Q and E rotate the cursor preview. A click on the map selects the
                // position, and a click elsewhere clears the selected object type. Object
                // selection is cleared either way.
                case EnumSelectedItem.Troop:
                    if (Input.GetKeyDown(KeyCode.Q))
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CURSOR_ROTATE", -1);
                    }
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CURSOR_ROTATE", 1);
                    }

                    if (!onUI && Input.mousePresent && Input.GetMouseButtonDown(0))
                    {
                        if (!string.IsNullOrEmpty(CurrentActivePanel))
                        {
                            MapEditEscapeController.current.OnCallAction();
                        }
                        else
                        {
                            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "TROOP");
                            if (PointOnMap)
                                SelectPosition();
                            else
                                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "");
                        }

                        this.SelectedGO = null;
                    }
                    break;
                // Routes: the click sends the waypoint visualizer highlighted in this frame's
                // pointer update.
                case EnumSelectedItem.Route:
                    if (!onUI && Input.GetMouseButtonDown(0))
                    {
                        if (!string.IsNullOrEmpty(CurrentActivePanel))
                        {
                            MapEditEscapeController.current.OnCallAction();
                            return;
                        }
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "ROUTE");
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_ROUTE", HighlightedVisualizer);
                    }
                    break;
            }
        }

        /// <summary>
        /// Any visualization update clears the selected object type.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_UPDATE_VISUALIZE")]
        private void OnMsgUpdateVisualize(object w,object l)
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "");
        }

        /// <summary>
        /// Removes the selection escape action, drops the selection outline, and closes and empties
        /// the detail panel.
        /// </summary>
        public void OnCancelSelect()
        {
            MapEditEscapeController.current?.UnregisterAction("SELECT_SELECTED");

            this.SelectedGO = null;

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL");
        }

        /// <summary>
        /// Q and E rotate the troop preview. A mouse click selects the cell, or closes the open
        /// panel first. Touch input is handled separately for single-finger drags.
        /// </summary>
        public void TroopPlacementProcess(bool onUI)
        {
            if (Input.GetKeyDown(KeyCode.Q))
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CURSOR_ROTATE", -1);

            if (Input.GetKeyDown(KeyCode.E))
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CURSOR_ROTATE", 1);

            if (!onUI)
            {
                if (Input.mousePresent && Input.GetMouseButtonDown(0))
                {
                    if (!string.IsNullOrEmpty(CurrentActivePanel))
                    {
                        MapEditEscapeController.current.OnCallAction();
                    }
                    else
                    {
                        SelectPosition();
                    }
                }

                TroopPlacementProcessTouch();
            }
        }

        /// <summary>
        /// Sends the pointed cell and cursor height when the last check passed. Otherwise it sends
        /// (-2,-2,-2) with height -1, and no sound plays.
        /// </summary>
        private void SelectPosition()
        {
            if (IsPlaceEmpty)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_POS", PointPos, CursorPos.y);
                AudioMgr.CriPlayUISound(CriCueSheet_OnSelect, CriCueName_OnSelect);
            }
            else
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_POS", Vector3Int.one * -2, -1f);
            }
        }

        /// <summary>
        /// Only single-finger touches count. A drag keeps the cursor at its starting offset from
        /// the finger. A tap that ends where it began applies the position, and selects it unless
        /// the confirm widget already shows a preview.
        /// </summary>
        private void TroopPlacementProcessTouch()
        {
            if (Input.touchCount != 1)
                return;

            var touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                Vector3 pos = ((CurrentBaseT<CameraController>.current) ? (CurrentBaseT<CameraController>.current.Cam) : (Camera.main)).WorldToScreenPoint(CursorPos);
                lastMousePos = Input.mousePosition;
                touchCursorDir = lastMousePos - pos;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                var touchPos = Input.mousePosition - touchCursorDir;
                UpdateTroopPlacementPos(touchPos);
            }
            else if (touch.phase == TouchPhase.Ended && Input.mousePosition == lastMousePos)
            {
                UpdateTroopPlacementPos(lastMousePos);
                if (!troopPlacementConfirm.HasPreview)
                    SelectPosition();
            }
        }

        /// <summary>
        /// Places the troop cursor under a given screen point. The cursor stays where it was if the
        /// ray misses or the cell is outside the map.
        /// </summary>
        private void UpdateTroopPlacementPos(Vector3 screenPos)
        {
            var _ray = ((CurrentBaseT<CameraController>.current) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(screenPos) : Camera.main.ScreenPointToRay(screenPos));

            if (Physics.Raycast(_ray, out var _Hit, float.PositiveInfinity, LayerMask.GetMask("Assist", "Ground", "TransparentFX")))
            {
                // The hit is nudged 0.05 along the surface normal so a point on a face falls into
                // the cell in front of that face. It is then snapped to a grid index and back to
                // that cell's position, and the index is recomputed from the snapped position so
                // PointPos and CursorPos agree.
                var cursorPos = GameUtility.NormalizePositionV3(_Hit.point + _Hit.normal * 0.05f);
                var pointPos = GameUtility.Position2GridIndexV3(cursorPos);
                cursorPos = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(pointPos), true);

                pointPos = GameUtility.Position2GridIndexV3(cursorPos);

                if (!MapEditor.IsPosInMap(pointPos))
                    return;

                PointPos = pointPos;
                CursorPos = cursorPos;

                PlaceTroop(EnumEmptyCheckType.Troop, false);
            }
        }

        /// <summary>
        /// Follows the mouse for the spawn, troop, trigger and waypoint modes. Force skips the UI
        /// test, so the trigger box keeps tracking while the pointer crosses panels.
        /// </summary>
        private void UpdateTroopPlacementPos(EnumEmptyCheckType checkType = EnumEmptyCheckType.Troop)
        {
            //防止UI 遮挡屏幕操作部队位置
            if (checkType != EnumEmptyCheckType.Force && IsPointerOverUIObject())
                return;

            // True while the left button is idle, or on the frame it goes down. With touch it is
            // also true for no touches or a single touch that just began. This is what holds
            // _CurrentPos still during a drag.
            bool buttonRelease = (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0)) || Input.GetMouseButtonDown(0);
            if (Input.touchSupported)
                buttonRelease |=
                    (Input.touchCount == 0)
                 || (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began);

            var _ray = ((CurrentBaseT<CameraController>.current) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition));

            if (Physics.Raycast(_ray, out var _Hit, float.PositiveInfinity, LayerMask.GetMask("Assist", "Ground", "TransparentFX")))
            {
                CursorPos = GameUtility.NormalizePositionV3(_Hit.point + _Hit.normal * 0.05f);
                PointPos = GameUtility.Position2GridIndexV3(CursorPos);
                CursorPos = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(PointPos), true);

                PointPos = GameUtility.Position2GridIndexV3(CursorPos);

                if (buttonRelease || CurrentCursorType == EditCursorType.Brush)
                    _CurrentPos = GameUtility.Position2GridIndexV3(CursorPos);
            }
            // Runs even when the ray misses, re-checking the previous PointPos and CursorPos.
            PlaceTroop(checkType, buttonRelease);
        }

        /// <summary>
        /// Judges the pointed cell with the chosen check, then updates the troop cursor, spawn
        /// marker, confirm widget position and brush state from the result.
        /// </summary>
        public void PlaceTroop(EnumEmptyCheckType checkType, bool buttonRelease)
        {
            var isPosInMap = MapEditor.IsPosInMap(PointPos);
            var hasSpawnConfig = MapEditor.TryGetTroopSpawnConfig(PointPos);

            bool isCheckSuccess = false;
            switch (checkType)
            {
                case EnumEmptyCheckType.Force:
                    isCheckSuccess = true;
                    break;
                // Troop check: the cell must be in the map and its tile have the ID or tag empty.
                // Unless ForcePlaceTroop is on, troops must also be allowed there. For example, an
                // empty tile where troops are not allowed but which is in _ListOccupiedPos still
                // passes, because the occupied flag overrides selectability, and its spawn config
                // is then ignored.
                case EnumEmptyCheckType.Troop:
                    {
                        IsPlaceEmpty = false;
                        if (isPosInMap)
                        {
                            IsPlaceEmpty = (MapEditor.GetTileByPos(PointPos).TileID == "empty");
                            IsPlaceEmpty |= MapEditor.GetTileByPos(PointPos).Tags.Contains("empty");
                            var forcePlaceOn = true;
                            if (CrossSceneEnvironmentVariables.Current != null && !CrossSceneEnvironmentVariables.Current.ForcePlaceTroop)
                            {
                                forcePlaceOn = MapEditor.IsPosSelectableForTroop(PointPos);
                            }

                            var isOccupiedPos = _ListOccupiedPos.Contains(PointPos.x0z());
                            hasSpawnConfig &= !isOccupiedPos;
                            forcePlaceOn |= isOccupiedPos;
                            IsPlaceEmpty &= forcePlaceOn;
                        }

                        // The success flag is taken before the spawn-config exclusion, so while a
                        // troop is being placed the cursor can look valid on a cell that
                        // SelectPosition will still reject.
                        isCheckSuccess = IsPlaceEmpty;
                        if (isPlacingTroop)
                        {
                            IsPlaceEmpty &= !hasSpawnConfig;
                        }
                    }
                    break;

                // Navmesh check: the cursor must be within one unit of the Common navmesh and the
                // cell must hold no waypoint. Here hasSpawnConfig becomes false only when the
                // cell's x,z is occupied and the button is idle or just pressed, which shows the
                // marker on occupied cells.
                case EnumEmptyCheckType.Navmesh:
                    IsPlaceEmpty = NavMesh.SamplePosition(CursorPos, out var navmeshHit, 1f, _Filter);
                    IsPlaceEmpty &= (MapEditor.GetWaypointFromPos(PointPos) == null);

                    isCheckSuccess = IsPlaceEmpty;
                    hasSpawnConfig = !(_ListOccupiedPos.FindIndex(i => i.x0z() == PointPos.x0z()) > -1 && buttonRelease);
                    break;
            }

            ActivateTroopPlacement(isPosInMap);
            TroopPlacementCursor.ToggleCursorActive(isCheckSuccess);
            // The cursor shows disabled wherever the check failed.
            BrushDisabled = !isCheckSuccess;

            if (TroopMarkerCursor != null)
                TroopMarkerCursor.gameObject.SetActive(!hasSpawnConfig);

            // The confirm widget follows the cursor only onto cells that passed the check and have
            // no spawn config.
            var activateNowPrepareConfirmUI = isCheckSuccess && !hasSpawnConfig;

            ActivateTroopConfirmUI(activateNowPrepareConfirmUI);
            if (activateNowPrepareConfirmUI)
            {
                troopPlacementConfirm.SetWorldPos(CursorPos);
            }
            // Outside troop placement, the pressed icon marks cells that already have a spawn
            // config. During placement, it follows the left button.
            if (!isPlacingTroop)
            {
                BrushPressed = hasSpawnConfig;
            }
            else
            {
                BrushPressed = (Input.GetMouseButton(0));
            }

            TroopPlacementCursor.transform.position = CursorPos;
            MapEditWaypointVisualizer.PreviewCursorPos = PointPos;
        }

        /// <summary>
        /// Shift switches to the eraser icon and writes 0 into the troop-available map while the
        /// button is held. Otherwise the brush icon writes 1.
        /// </summary>
        public void TroopPlacementAreaProcess(bool onUI)
        {
            if (Input.GetKey(KeyCode.LeftShift))
                CurrentCursorIconType = EditorCursorDataTypeEnum.Eraser;
            else
                CurrentCursorIconType = EditorCursorDataTypeEnum.Brush;

            if (!onUI && Input.GetMouseButton(0))
            {
                if (Input.GetKey(KeyCode.LeftShift))
                    SetTroopAvailableMap(0);
                else
                    SetTroopAvailableMap(1);
            }
        }
        /// <summary>
        /// Shift switches to the eraser icon, remembering the previous one, and selects mode 1. The
        /// mode is broadcast only when it changes. A click or touch start on an in-map cell sends
        /// the cell with the mode.
        /// </summary>
        public void WaypointProcess(bool onUI)
        {
            int mode = 0;
            if (Input.GetKey(KeyCode.LeftShift))
            {
                if (CurrentCursorIconType != EditorCursorDataTypeEnum.Eraser)
                {
                    previousBrushType = CurrentCursorIconType;
                    CurrentCursorIconType = EditorCursorDataTypeEnum.Eraser;
                }
                mode = 1;
            }
            else
            {
                CurrentCursorIconType = previousBrushType;
            }

            if (previousMode != mode)
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_CURSOR_MODE", mode);
            previousMode = mode;

            if (!onUI)
            {
                if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began))
                {
                    if (MapEditor.IsPosInMap(PointPos))
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_POS", PointPos, mode);
                        AudioMgr.CriPlayUISound(CriCueSheet_OnSelect, CriCueName_OnSelect);
                    }
                }
            }
        }

        /// <summary>
        /// Picks one rotation for every candidate from the direction between CurrentPos and
        /// CursorPos: 0 by default, 1 when mostly +x, 2 when mostly -z, 3 when mostly -x. The
        /// thresholds are about cos 45°, and later tests override earlier ones.
        /// </summary>
        private void RotateDirByMouse()
        {
            if (ValidTile == null)
                return;

            Vector3 RotationVector = (CursorPos - CurrentPos).normalized;

            int index = 0;
            if (Vector3.Dot(RotationVector, Vector3.right) > 0.707f)
            {
                index = 1;
            }
            if (Vector3.Dot(RotationVector, Vector3.forward) < -0.708f)
            {
                index = 2;
            }
            if (Vector3.Dot(RotationVector, Vector3.right) < -0.708f)
            {
                index = 3;
            }

            for (int i = 0; i < ValidTile.Count; i++)
            {
                ValidTile[i].TileRotation = index;
            }
        }

        /// <summary>
        /// Steps the manual rotation and wraps it into 0 to 3. For example, index 0 with r = -1
        /// gives (0 - 1 + 4) % 4 = 3, and r = 5 first reduces to 1. PosUpdate makes the next
        /// pointer update refresh the preview.
        /// </summary>
        private void RotateDirManually(int r)
        {
            r %= 4;

            OverrideRotationIndex = (OverrideRotationIndex + r + 4) % 4;

            PosUpdate = true;
        }

        /// <summary>
        /// Case-insensitive membership test against ListReplaceTileGroup. It returns false when no
        /// list is assigned.
        /// </summary>
        private bool IsTileReplace(string tileGroup)
        {
            var result = false;
            if (ListReplaceTileGroup != null)
            {
                foreach (var item in ListReplaceTileGroup)
                {
                    if (item.ToLower() == tileGroup.ToLower())
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Pointer update for the brush and select modes. It tracks the grid cell under the mouse,
        /// moves the cursor along a fixed height plane while the button is held, and refreshes the
        /// highlight and preview.
        /// </summary>
        private void UpdatePointingPos(bool forceActive = false, bool useHighlight = true)
        {
            RaycastHit _Hit = new RaycastHit();

            // buttonOn covers the hold and the release frame. buttonRelease is true while idle or
            // on the press frame, which is when the cursor snaps to the hit cell.
            var buttonOn = Input.GetMouseButton(0) || Input.GetMouseButtonUp(0);
            var buttonRelease = (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0)) || Input.GetMouseButtonDown(0);

            BrushPressed = buttonOn;

            var _ray = ((CurrentBaseT<CameraController>.current) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition));
            //以下邏輯得確保射線始終襯地格一定指到最高的地格
            var _MultiHit = Physics.RaycastAll(_ray, float.PositiveInfinity, LayerMask.GetMask("EditorGrid"));
            bool hitOne = false;
            // Keeps the nearest hit among colliders whose name contains GridCollider. Hits on
            // other colliders in the EditorGrid layer are ignored.
            foreach (var item in _MultiHit)
            {
                if (item.collider.name.Contains("GridCollider"))
                {
                    if (!hitOne)
                        _Hit = item;
                    else if (_Hit.distance > item.distance)
                        _Hit = item;
                    hitOne = true;
                }
            }

            var prePos = CursorPos;

            if (hitOne)
            {
                PointOnMap = true;

                // The height of the brush cell from before this frame is what the drag plane uses,
                // so a stroke stays on the level where it started.
                var originCurrentHeight = _CurrentPos.y;
                if (buttonRelease)
                {
                    CursorPos = _Hit.collider.transform.position;
                    PointPos = GameUtility.Position2GridIndexV3(CursorPos);
                    // Replace groups above ground stay on the hit cell. Every other case moves one
                    // cell out along the hit face, so new tiles stack onto the face that was
                    // clicked.
                    if (IsTileReplace(CurrentTileGroup) && CursorPos.y > 0)
                        ;
                    else
                        CursorPos += Vector3.Scale(_Hit.normal, GameUtility.GridSize);

                    _CursorReset = true;
                    _CursorOffset = Vector3.zero;
                }
                if (buttonRelease || CurrentCursorType == EditCursorType.Brush)
                    _CurrentPos = GameUtility.Position2GridIndexV3(CursorPos);

                if (buttonOn)
                {
                    // Solves for the point where the ray meets the horizontal plane at that
                    // height. For example, with the ray origin at y = 10, a plane at 2 and
                    // direction.y = -0.5, the factor is (10 - 2) / -0.5 = -16, and origin +
                    // 16·direction lands at y = 2.
                    var _height = originCurrentHeight * GameUtility.GridSize.y;
                    _height = _ray.origin.y - _height;
                    _height /= _ray.direction.y; //繞了一段便導向Y軸高度

                    var newPos = _ray.origin - _height * _ray.direction; //依此計算出最新的位置

                    // The first held frame stores the offset from that plane point back to the
                    // snapped cell, so the cursor does not jump when the drag begins.
                    if (_CursorReset)
                    {
                        _CursorReset = false;
                        _CursorOffset = CurrentPos - newPos;
                    }

                    CursorPos = newPos + _CursorOffset;
                }

                if (useHighlight)
                {
                    // This local index hides the static PointPos and comes from the hit collider
                    // without the face offset, so the highlight marks the tile that was hit rather
                    // than the cell in front of it.
                    var PointPos = GameUtility.Position2GridIndexV3(_Hit.collider.transform.position);
                    var _data = this.MapEditor.GetTileDataByPos(PointPos);
                    this.HighlightedGO = _data.CollapsedGO;
                }
            }
            else
            {
                // With nothing hit, the highlight is cleared and the cursor disabled. Positions
                // reset only while the button is up, so a drag that leaves the grid keeps its last
                // cell.
                PointOnMap = false;
                HighlightedGO = null;
                BrushDisabled = true;
                if (!buttonOn)
                {
                    ResetPos();
                }
            }

            // Accumulates with any pending request, such as a rotation, so a refresh is not lost.
            this.PosUpdate |= CursorPos != prePos;

            if (this.PosUpdate)
            {
                // Candidates are recomputed only in terrain editing, and during a hold only in
                // Brush mode. Other calls just re-show the current candidates.
                UpdateCursor(
                    (
                        !buttonOn ||
                        CurrentCursorType == EditCursorType.Brush
                    ) && EditTerrian);

                this.PosUpdate = false;
            }
            PointCursor.SetActive(PointOnMap && (PointCursor.activeSelf || forceActive));

            if (Cursor != null)
            {
                Cursor.transform.localPosition = CurrentPos;
            }

            if (PointCursor != null)
            {
                PointCursor.transform.localPosition = GameUtility.GridIndex2PositionV3(PointPos);
            }
        }
        /// <summary>
        /// Moves every position to grid index (-1,-1,-1), converting it to world space and back so
        /// the three fields agree.
        /// </summary>
        public void ResetPos()
        {
            PointPos = Vector3Int.one * -1;
            CursorPos = GameUtility.GridIndex2PositionV3(PointPos);
            _CurrentPos = GameUtility.Position2GridIndexV3(CursorPos);
        }

        /// <summary>
        /// Lets other code point the cursor at a cell. Both indices are set, but CursorPos is left
        /// unchanged.
        /// </summary>
        public void SetPointPos(Vector3Int pos)
        {
            PointPos = pos;
            _CurrentPos = pos;
        }

        /// <summary>
        /// Lets other code move the cursor. _CurrentPos is derived from the world position by the
        /// CurrentPos setter's rounding.
        /// </summary>
        public void SetCursorPos(Vector3 pos)
        {
            CursorPos = pos;
            CurrentPos = pos;
        }

        public Vector3 GetCursorPos()
        {
            return CursorPos;
        }

        /// <summary>
        /// Pointer update for mixed selection. A single raycast on the ground, building and
        /// selectable layers decides whether the pointer is over a route, a troop or a tile. It
        /// then updates highlights and works out whether troops could be placed at the cell.
        /// </summary>
        private void UpdateMixedPointingPos(bool forceActive = false)
        {
            RaycastHit hitInfo = new RaycastHit();

            var buttonOn = Input.GetMouseButton(0) || Input.GetMouseButtonUp(0);
            var buttonRelease = (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0)) || Input.GetMouseButtonDown(0);

            BrushDisabled = false;

            var _ray = ((CurrentBaseT<CameraController>.current) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition));

            var prePos = CursorPos;
            var visualizer = HighlightedVisualizer;
            if (Physics.Raycast(_ray, out hitInfo, float.PositiveInfinity, LayerMask.GetMask("Ground", "BuildingRayCast", "Selectable")))
            {
                PointOnMap = true;

                var originCurrentHeight = _CurrentPos.y;
                if (buttonRelease)
                {
                    // A waypoint visualizer takes precedence: when one is found, the tile item is
                    // ignored and the item type becomes Route.
                    visualizer = hitInfo.collider.GetComponentInParent<MapEditWaypointVisualizer>();
                    var itemMarker = hitInfo.collider.GetComponentInParent<MapEditTileItem>();

                    if (visualizer != null)
                    {
                        highlightedItemType = EnumSelectedItem.Route;
                        itemMarker = null;
                    }
                    if (itemMarker != null)
                    {
                        // Troops anchor the cursor at their spawn position and tiles at their
                        // tile's cell. Hits on anything else keep the previous item type and use
                        // the collider's position.
                        highlightedItemType = itemMarker.isTroop == true ? EnumSelectedItem.Troop : EnumSelectedItem.Tile;
                        if (itemMarker.isTroop)
                        {
                            CursorPos = itemMarker.SpawnPos;
                        }
                        else
                        {
                            CursorPos = GameUtility.GridIndex2PositionV3(itemMarker.TilePos);
                        }
                    }
                    else
                    {
                        CursorPos = hitInfo.collider.transform.position;
                    }
                    PointPos = GameUtility.Position2GridIndexV3(CursorPos);
                    if (IsTileReplace(CurrentTileGroup) && CursorPos.y > 0)
                        ;
                    else
                        CursorPos += Vector3.Scale(hitInfo.normal, GameUtility.GridSize);

                    _CursorReset = true;
                    _CursorOffset = Vector3.zero;
                }
                if (buttonRelease || CurrentCursorType == EditCursorType.Brush)
                    _CurrentPos = GameUtility.Position2GridIndexV3(CursorPos);

                if (buttonOn)
                {
                    var _height = originCurrentHeight * GameUtility.GridSize.y;
                    _height = _ray.origin.y - _height;
                    _height /= _ray.direction.y; //繞了一段便導向Y軸高度

                    var newPos = _ray.origin - _height * _ray.direction; //依此計算出最新的位置

                    if (_CursorReset)
                    {
                        _CursorReset = false;
                        _CursorOffset = CurrentPos - newPos;
                    }

                    CursorPos = newPos + _CursorOffset;
                }

                this.HighlightedGO = this.MapEditor.GetCollapsedGOByPos(PointPos);
                // Shows the pressed icon over troops and routes, and the normal icon over tiles.
                BrushPressed = this.highlightedItemType != EnumSelectedItem.Tile;
            }
            else
            {
                PointOnMap = false;
                HighlightedGO = null;
                BrushDisabled = true;
                if (!buttonOn)
                {
                    ResetPos();
                }
            }

            // For routes, a refresh is requested only when the highlighted visualizer changes,
            // replacing any pending request. Other items clear the route highlight and refresh
            // when the cursor moves.
            if (highlightedItemType == EnumSelectedItem.Route)
            {
                this.PosUpdate = visualizer != this.HighlightedVisualizer;
                this.HighlightedVisualizer = visualizer;
            }
            else
            {
                this.HighlightedVisualizer = null;
                this.PosUpdate |= CursorPos != prePos;
            }

            if (this.PosUpdate)
            {
                // The cell counts as free for troops only when its top tile has no addition and is
                // ground, judged by a ground tag, an ID containing ground, or the Terrian group.
                // Troops must also be allowed there unless ForcePlaceTroop is on.
                var isPosInMap = MapEditor.IsPosInMap(PointPos);
                IsPlaceEmpty = false;
                if (isPosInMap)
                {
                    var posTile = MapEditor.GetTopTilePos(PointPos);

                    var tileData = MapEditor.GetTileDataByPos(posTile);
                    if (tileData.TileAdditionID <= 0)
                    {
                        IsPlaceEmpty = true;
                        if (IsPlaceEmpty)
                        {
                            var tileIsGround = MapEditor.GetTileByPos(posTile).Tags.Contains("ground");
                            tileIsGround |= MapEditor.GetTileByPos(posTile).TileID.Contains("ground");
                            tileIsGround |= MapEditor.GetTileByPos(posTile).TileGroup == "Terrian";
                            IsPlaceEmpty &= tileIsGround;
                        }
                    }
                    else
                    {
                        var addition = MapEditor.GetAdditionByTile(tileData);
                    }


                    var forcePlaceOn = true;
                    if (CrossSceneEnvironmentVariables.Current != null && !CrossSceneEnvironmentVariables.Current.ForcePlaceTroop)
                    {
                        forcePlaceOn = MapEditor.IsPosSelectableForTroop(PointPos);
                    }
                    IsPlaceEmpty &= forcePlaceOn;
                }

                // A troop is highlighted only when the cell resolves to a spawn config. Every
                // other case clears the highlight.
                if (highlightedItemType == EnumSelectedItem.Troop)
                {
                    WFCTroopSpawnConfig spawnConfig = null;
                    if (this.MapEditor.TryGetTroopSpawnConfig(ref spawnConfig, PointPos))
                    {
                        HighlightedConfig = spawnConfig;
                    }
                    else
                    {
                        HighlightedConfig = null;
                    }
                }
                else
                {
                    HighlightedConfig = null;
                }

                UpdateCursor((!buttonOn || CurrentCursorType == EditCursorType.Brush) && EditTerrian);

                this.PosUpdate = false;
            }
            PointCursor.SetActive(PointOnMap && (PointCursor.activeSelf || forceActive));

            if (Cursor != null)
            {
                Cursor.transform.localPosition = CurrentPos;
            }

            if (PointCursor != null)
            {
                PointCursor.transform.localPosition = GameUtility.GridIndex2PositionV3(PointPos);
            }
        }

        /// <summary>
        /// Switches the icon while a troop is being placed. The payload must be a bool.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_PLACING_TROOP")]
        private void UpdateTroopPlaceStatus(object w, object l)
        {
            this.isPlacingTroop = (bool)w;
            if (isPlacingTroop)
            {
                this.CurrentCursorIconType = EditorCursorDataTypeEnum.Place;
            }
            else
            {
                this.CurrentCursorIconType = EditorCursorDataTypeEnum.Select_Single;
            }
        }

        /// <summary>
        /// Pointer update for area painting. It snaps to the first hit collider named exactly
        /// AreaCollider, moves the brush cell with it on every frame, and judges whether a troop
        /// could stand there.
        /// </summary>
        private void UpdateAreaModifyPos(bool forceActive = false)
        {
            var buttonRelease = (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0)) || Input.GetMouseButtonDown(0);

            // The pressed icon shows while the button is held or released this frame.
            BrushPressed = buttonRelease == false;

            var _ray = ((CurrentBaseT<CameraController>.current) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition));
            var _MultiHit = Physics.RaycastAll(_ray, float.PositiveInfinity, LayerMask.GetMask("EditorGrid"));

            foreach (var item in _MultiHit)
            {
                if (item.collider.name == "AreaCollider")
                {
                    CursorPos = GameUtility.NormalizePositionV3(item.transform.position);
                    PointPos = GameUtility.Position2GridIndexV3(CursorPos);
                    CursorPos = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(PointPos));

                    PointPos = GameUtility.Position2GridIndexV3(CursorPos);

                    _CurrentPos = GameUtility.Position2GridIndexV3(CursorPos);
                    break;
                }
            }

            var isPosInMap = MapEditor.IsPosInMap(PointPos);
            IsPlaceEmpty = false;
            if (isPosInMap)
            {
                IsPlaceEmpty = (MapEditor.GetTileByPos(PointPos).TileID == "empty");
                IsPlaceEmpty |= MapEditor.GetTileByPos(PointPos).Tags.Contains("empty");
                IsPlaceEmpty &= MapEditor.IsPosAvailableToPlaceTroop(PointPos, false);
            }

            // The cursor is disabled only outside the map. A cell that fails the emptiness test
            // can still be painted.
            BrushDisabled = !isPosInMap;

            ActivateTroopPlacement(isPosInMap);
            TroopPlacementCursor.transform.position = CursorPos;
        }

        /// <summary>
        /// Earlier troop cursor update: it snaps to the hit grid cell, takes the cursor height from
        /// the tile height there, and shows the troop cursor only on cells with grid info.
        /// </summary>
        [System.Obsolete]
        private void UpdateTroopPlacementPos(bool cri, bool obs)
        {
            //射線比對
            RaycastHit _Hit;

            var _ray = ((CurrentBaseT<CameraController>.current) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition));

            if (Physics.Raycast(_ray, out _Hit, float.PositiveInfinity, LayerMask.GetMask("EditorGrid")))
            {
                CursorPos = _Hit.collider.transform.position;
                PointPos = GameUtility.Position2GridIndexV3(CursorPos);
                CursorPos.y = MapEditor.GetTileHeightAtPos(PointPos);
            }

            TroopPlacementCursor.gameObject.SetActive(MapEditor.PosHasGridInfo(PointPos));
            TroopPlacementCursor.transform.position = CursorPos;
        }

        /// <summary>
        /// Refreshes the cursor preview. With Refresh set, it first recomputes what can be placed
        /// at _CurrentPos, then shows the chosen candidate or a not-found marker and updates the
        /// disabled state.
        /// </summary>
        private void UpdateCursor(bool Refresh = true)
        {
            // Additions bypass ValidTile: the editor checks placement for the group at the manual
            // rotation, the preview shows it, and the cursor disables when it cannot be placed.
            if (IsAddition)
            {
                if (Refresh)
                {
                    var isPlaceable = MapEditor.CalculatePossibleAddition(CurrentTileGroup, _CurrentPos, OverrideRotationIndex);

                    CursorSwitch.SetAddition(CurrentTileGroup, OverrideRotationIndex, isPlaceable);
                    BrushDisabled = !isPlaceable;
                }

                return;
            }

            if (Refresh)
            {
                var t1 = System.DateTime.Now;
                var tileInfo = MapEditor.CalculatePossibleTile(_CurrentPos, CurrentTileGroup);

                var t2 = System.DateTime.Now;

                var timeElapsed = t2 - t1;
                if (DebugOutput)
                {
                    Debug.Log("Cursor calculate time : " + timeElapsed.Milliseconds.ToString() + " ms");
                }

                // A null result leaves ValidTile and the preview unchanged.
                if (tileInfo == null)
                    return;

                ValidTile.Clear();

                // Each set bit k of ValidRotation adds an entry with rotation k and its priority.
                // For example, 0b0101 adds rotations 0 and 2. Barracks still add one entry per set
                // bit, but each takes the manual rotation and its priority. Candidates of other
                // groups are skipped.
                foreach (var item in tileInfo)
                {
                    if (item.ValidRotation == 0)
                        continue;

                    if (item.Tile.TileGroup != CurrentTileGroup)
                        continue;

                    var index = 0;
                    var ValidBits = item.ValidRotation;
                    while (ValidBits > 0)
                    {
                        if ((ValidBits & 0b0001) == 0b0001)
                        {
                            ValidTileStat _t = new ValidTileStat();
                            _t.TileID = item.Tile.TileID;
                            if (CurrentCursorType == EditCursorType.Barrack)
                            {
                                _t.TileRotation = OverrideRotationIndex;
                                _t.Priority = item.TilePriority[OverrideRotationIndex];
                            }
                            else
                            {
                                _t.TileRotation = index;
                                _t.Priority = item.TilePriority[index];
                            }

                            ValidTile.Add(_t);
                        }
                        ValidBits >>= 1;
                        index++;
                    }
                }
                // Sorts by rotation priority with the highest first, then by the tile set's
                // priority, so index 0 is the best candidate.
                ValidTile.Sort((i, j) =>
                {
                    var compareResult = j.Priority - i.Priority;
                    if (compareResult == 0)
                        compareResult = MapEditor.TileSet[j.TileID].Priority - MapEditor.TileSet[i.TileID].Priority;
                    return compareResult;
                });
            }

            // In spawn point mode, a cell that allows spawning shows the spawn preview and skips
            // the candidate preview.
            if (CurrentCursorType == EditCursorType.SpawnPoint)
            {
                if (MapEditor.CheckCanSpawn(_CurrentPos))
                {
                    CursorSwitch.SetCursor("Spawn", 0);
                    return;
                }
            }

            if (ValidTile.Count == 0)
            {
                CursorSwitch.SetCursor("NotFound", 0);
                BrushDisabled = true;
                return;
            }

            BrushDisabled = false;
            // A wheel choice that is still in range wins; otherwise the top candidate is
            // previewed.
            if (SelectedID > -1 && SelectedID < ValidTile.Count)
            {
                CursorSwitch.SetCursor(ValidTile[SelectedID].TileID, ValidTile[SelectedID].TileRotation);
                return;
            }
            CursorSwitch.SetCursor(ValidTile[0].TileID, ValidTile[0].TileRotation);
        }

        /// <summary>
        /// Clears the pointed cell. A right click removes an addition or tile at PointPos in its
        /// own batch. Brush erasing (brush = true) works on _CurrentPos inside the stroke's batch.
        /// </summary>
        private void RemoveTile(bool brush = false)
        {
            // A right click counts only if the mouse stayed within one pixel of the right press,
            // so a right drag removes nothing.
            if (!brush && Vector3.Distance(MousePosRec, Input.mousePosition) > 1f)
                return;

            // Brush erasing uses the same drag guards as PlaceTile and never touches cells at or
            // below ground level.
            if (brush)
            {
                if (Vector3.Distance(MousePosRec, Input.mousePosition) < 1f)
                    return;

                if (_CurrentPos == MouseTilePosRec)
                    return;
                if (_CurrentPos.y != MouseTilePosRec.y)
                    return;

                if (_CurrentPos.y <= 0)
                    return;
            }

            if (MapEditor == null)
            {
                Debug.LogError("Map Editor is Missing!!!");
                return;
            }

            Vector3Int usePointPos = PointPos;
            Transform effectPos = PointCursor.transform;
            if (brush)
            {
                // Brush erasing records the cell and mouse position so the next stroke frame skips
                // this cell.
                usePointPos = this._CurrentPos;
                MousePosRec = Input.mousePosition;
                MouseTilePosRec = usePointPos;

                effectPos = Cursor.transform;
            }

            // A tile tagged upper is removed from the cell beneath it.
            if (MapEditor.GetTileByPos(usePointPos).Tags.Contains("upper"))
            {
                usePointPos -= Vector3Int.up;
            }

            var tileData = MapEditor.GetTileDataByPos(usePointPos);

            // A cell with an addition loses only the addition. Batches are opened here only for
            // clicks, because a brush stroke already has one open.
            if (tileData.TileAdditionID > 0)
            {
                if (!brush)
                    MapEditor.OnBeginTilePlacement();
                var _success = MapEditor.CalculateAdditionRemove(tileData.TileAdditionID, true);
                if (_success)
                {
                    var effect = UnityEngine.Object.Instantiate(EditEffect);
                    if (effect == null)
                        return;

                    effect.transform.SetParent(effectPos);
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.SetParent(null);
                    AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Delete_2D");
                }
                if (!brush)
                    MapEditor.OnEndTilePlacement();
                return;
            }

            // Asks which tiles fit if the cell becomes empty. Removal is refused when the answer
            // is empty or lists empty with no valid rotation, which means neighbouring tiles
            // depend on this one. Only clicks show the notice.
            var tile = MapEditor.CalculatePossibleTile(usePointPos, "empty");

            if (tile == null)
                return;
            var requireEmpty = true;
            if (tile.Count == 0)
                requireEmpty = false;
            foreach (var item in tile)
            {
                if (item.ValidRotation == 0 && item.Tile.TileID == "empty")
                    requireEmpty = false;
            }

            if (!requireEmpty)
            {
                if (!brush)
                    Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Cannot remove this tile because some tile depends on it.");
                return;
            }

            // Only cells above ground are replaced with empty, and the change is broadcast with
            // false.
            if (usePointPos.y > 0)
            {
                if (!brush)
                    MapEditor.OnBeginTilePlacement();
                var _success = MapEditor.ReplaceTile("empty", usePointPos, 0);
                if (!brush)
                    MapEditor.OnEndTilePlacement();
                if (_success)
                {
                    var Effect = UnityEngine.Object.Instantiate(EditEffect);
                    if (Effect == null)
                        return;

                    Effect.transform.SetParent(effectPos);
                    Effect.transform.localPosition = Vector3.zero;
                    Effect.transform.SetParent(null);
                    AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Delete_2D");
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MAP_CHANGE", usePointPos, false);
                }
            }
        }

        /// <summary>
        /// Places the chosen candidate at _CurrentPos during a brush or wheel stroke. The empty
        /// group turns the stroke into erasing.
        /// </summary>
        private void PlaceTile()
        {
            if (CurrentTileGroup == MapEditor.EmptyTileID)
            {
                RemoveTile(true);
                return;
            }

            // Skips frames where the mouse has not moved, the cell was just edited, the cell lies
            // at another height than the stroke, or the cell is at or below ground.
            if (Vector3.Distance(MousePosRec, Input.mousePosition) < 1f)
                return;

            if (_CurrentPos == MouseTilePosRec)
                return;
            if (_CurrentPos.y != MouseTilePosRec.y)
                return;

            if (_CurrentPos.y <= 0)
                return;

            if (MapEditor == null)
            {
                Debug.LogError("Map Editor is Missing!!!");
                return;
            }

            if (IsAddition)
                return;

            if (ValidTile.Count == 0)
                return;

            // Random among all candidates unless the wheel made a valid choice.
            int SelectIndex = UnityEngine.Random.Range(0, ValidTile.Count);
            if (SelectedID > -1 && SelectedID < ValidTile.Count)
            {
                SelectIndex = SelectedID;
            }

            bool _success = MapEditor.ReplaceTile(ValidTile[SelectIndex].TileID, _CurrentPos, ValidTile[SelectIndex].TileRotation);
            // The cell and mouse position are recorded even when placement fails, so the same cell
            // is not retried within the stroke.
            MouseTilePosRec = _CurrentPos;
            MousePosRec = Input.mousePosition;
            if (_success)
            {
                var effect = UnityEngine.Object.Instantiate(EditEffect);
                if (effect == null)
                    return;

                effect.transform.SetParent(Cursor.transform);
                effect.transform.localPosition = Vector3.zero;
                effect.transform.SetParent(null);

                var _tile = MapEditor.GetTileByPos(_CurrentPos);
                if (!String.IsNullOrEmpty(_tile.PlaceCueName))
                {
                    AudioMgr.CriPlayUISound("UI_Sandbox", _tile.PlaceCueName);
                }

                // The change broadcast carries whether the placed candidate was other than the
                // first.
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MAP_CHANGE", _CurrentPos, SelectIndex != 0);
            }
        }

        /// <summary>
        /// Runs the same addition check as UpdateCursor, with its final argument set to true, and
        /// treats the result as success. On success it refreshes the preview, then shows the effect
        /// and plays the group's placement cue.
        /// </summary>
        private void PlaceAddition()
        {
            var _success = MapEditor.CalculatePossibleAddition(CurrentTileGroup, _CurrentPos, OverrideRotationIndex, true);
            MouseTilePosRec = _CurrentPos;
            MousePosRec = Input.mousePosition;
            if (_success)
            {
                UpdateCursor();
                var effect = UnityEngine.Object.Instantiate(EditEffect);
                if (effect == null)
                    return;

                effect.transform.SetParent(Cursor.transform);
                effect.transform.localPosition = Vector3.zero;
                effect.transform.SetParent(null);

                var _tile = MapEditor.AdditionSet[CurrentTileGroup];
                if (_tile != null)
                {
                    AudioMgr.CriPlayUISound("UI_Sandbox", _tile.PlaceCueName);
                }
            }
        }

        /// <summary>
        /// Writes val into the troop-available map at the brush cell, using the same move, cell and
        /// height guards as tile placement. Success is broadcast as a map change.
        /// </summary>
        private void SetTroopAvailableMap(int val)
        {
            Debug.Log("EnterFunction");
            if (Vector3.Distance(MousePosRec, Input.mousePosition) < 1f)
                return;
            Debug.Log("MouseMove");
            if (_CurrentPos == MouseTilePosRec)
                return;
            if (_CurrentPos.y != MouseTilePosRec.y)
                return;

            if (MapEditor == null)
            {
                Debug.LogError("Map Editor is Missing!!!");
                return;
            }

            MouseTilePosRec = _CurrentPos;
            MousePosRec = Input.mousePosition;
            Debug.Log("TrySetArea");
            bool _success = MapEditor.SetTroopAvailableMap(_CurrentPos, val);
            if (_success)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MAP_CHANGE", _CurrentPos, true);
            }
        }

        /// <summary>
        /// Places a random candidate as a building at _CurrentPos, with the same guards as tile
        /// placement. The last argument tells the editor whether the building is a barrack.
        /// </summary>
        private void PlaceBuildingTile()
        {
            if (Vector3.Distance(MousePosRec, Input.mousePosition) < 1f)
                return;

            if (_CurrentPos == MouseTilePosRec)
                return;
            if (_CurrentPos.y != MouseTilePosRec.y)
                return;

            if (MapEditor == null)
            {
                Debug.LogError("Map Editor is Missing!!!");
                return;
            }

            if (ValidTile.Count == 0)
                return;

            int SelectIndex = UnityEngine.Random.Range(0, ValidTile.Count);

            bool _success = MapEditor.PlaceBuilding(ValidTile[SelectIndex].TileID, _CurrentPos, ValidTile[SelectIndex].TileRotation, CurrentCursorType == EditCursorType.Barrack);
            MouseTilePosRec = _CurrentPos;
            MousePosRec = Input.mousePosition;
            if (_success)
            {
                var Effect = UnityEngine.Object.Instantiate(EditEffect);
                if (Effect == null)
                    return;

                Effect.transform.SetParent(Cursor.transform);
                Effect.transform.localPosition = Vector3.zero;
                Effect.transform.SetParent(null);
            }
        }

        /// <summary>
        /// Sets the spawn point only where the map allows it.
        /// </summary>
        private void SetSpawnPoint()
        {
            if (MapEditor.CheckCanSpawn(PointPos))
                MapEditor.SetSpawnPoint(PointPos);
        }

        /// <summary>
        /// Switches editing mode. It first tears down selection, panels, cursors and the pointer
        /// delegate, then sets up the named mode and refreshes the cursor. An unknown name leaves
        /// CurrentCursorType unchanged, with no pointer delegate.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void UpdateEditMode(object w, object l)
        {
            this.OnCancelSelect();
            HighlightedGO = null;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CONFIRM_BAR_CANCEL");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_EXIT_TROOP_CREATE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "DETAIL_INFO");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "TOOLBAR_BRUSH");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL");
            PointCursor.SetActive(false);
            SpawnPointCursor?.SetActive(false);
            ActivateTroopPlacement(false);
            if (AreaIndicator != null)
                AreaIndicator.SetActive(false);
            ActionCursorMove = null;

            string mode = w as string;
            // Clearing the tile group lets the next brush message pass UpdateBrush's same-group
            // check.
            CurrentTileGroup = "";
            CurrentSelectType = "";
            EditTerrian = false;

            if (mode != "Trigger")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TRIGGER_VISUALIZE", false);
            }

            if (mode == "Spawn")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "SPAWNPOINT");
                // Each mode registers an escape action that returns to DefaultEditingMode;
                // EditArea instead returns to PlaceTroop.
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "SPAWNPOINT", "ROOT");
                ActionCursorMove = () => { UpdateTroopPlacementPos(); };
                CurrentCursorType = EditCursorType.SpawnPoint;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Default;

                ActivateTroopPlacement(true);
            }
            else if (mode == "Brush")
            {
                if (PointCursor)
                    this.PointCursor.SetActive(true);
                ActionCursorMove = () => UpdatePointingPos(true, false);
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TERRIAN");
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "BRUSH", "ROOT");
                Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_TERRAIN_MODIFY_CONTROL");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "TOOLBAR_BRUSH");
                EditTerrian = true;

                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_LOAD_DEFAULT_BRUSH");
            }
            else if (mode == "Select")
            {
                ActionCursorMove = () => UpdatePointingPos(false, true);

                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE");
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "SELECT", "ROOT");

                CurrentCursorType = EditCursorType.SelectTool;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Select_Single;
            }
            else if (mode == "Trigger")
            {
                ActivateTroopPlacement(true);
                ActionCursorMove = () => { UpdateTroopPlacementPos(EnumEmptyCheckType.Force); };
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "TRIGGER", "ROOT");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TRIGGER_VISUALIZE", true, true);
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TRIGGER");
                CurrentCursorType = EditCursorType.Trigger;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Default;
            }
            else if (mode == "PlaceTroop")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TROOP");

                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "TROOP", "ROOT");
                Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_TROOP_UNIT_MODIFY_CONTROL");
                Share<UI_TutorialPanelMgr>.shared.ShowTutorial("SANDBOX_BASIC_CONTROL");
                ActivateTroopPlacement(true);
                if (AreaIndicator != null)
                    AreaIndicator.SetActive(true);
                ActionCursorMove = () => { UpdateTroopPlacementPos(); };
                CurrentCursorType = EditCursorType.TroopPlacement;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Select_Single;
            }
            else if (mode == "Waypoint")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "WAYPOINT");
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "WAYPOINT", "ROOT");
                ActivateTroopPlacement(true);
                ActionCursorMove = () => { UpdateTroopPlacementPos(EnumEmptyCheckType.Navmesh); };
                CurrentCursorType = EditCursorType.Waypoint;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Select_Single;
            }
            else if (mode == "CustomUnit")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "UNIT");
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "UNIT", "ROOT");
                ActionCursorMove = null;
                CurrentCursorType = EditCursorType.None;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Default;
            }
            else if (mode == "Logic")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "LOGIC");
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "LOGIC", "ROOT");
                ActionCursorMove = null;
                CurrentCursorType = EditCursorType.None;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Default;
            }
            else if (mode == "EditArea")
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "AREA");
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "PlaceTroop"); }, "AREA", null);
                ActivateTroopPlacement(true);
                if (AreaIndicator != null)
                    AreaIndicator.SetActive(true);
                ActionCursorMove = () => { UpdateAreaModifyPos(); };
                CurrentCursorType = EditCursorType.EditArea;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Brush;
            }
            else if (mode == "MixSelect")
            {
                MapEditEscapeController.current?.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode); }, "MIX_SELECT", "ROOT");
                ActionCursorMove = () => UpdateMixedPointingPos();
                CurrentCursorType = EditCursorType.Select_Mixed;
                CurrentCursorIconType = EditorCursorDataTypeEnum.Select_Single;
            }

            UpdateCursor();
        }

        /// <summary>
        /// Does nothing when no troop cursor is assigned, and calls SetActive only when the state
        /// actually changes.
        /// </summary>
        private void ActivateTroopPlacement(bool active)
        {
            if (!TroopPlacementCursor)
                return;

            if (TroopPlacementCursor.gameObject.activeSelf != active)
            {
                TroopPlacementCursor.gameObject.SetActive(active);
            }
        }

        private void ActivateTroopConfirmUI(bool active)
        {

        }

        /// <summary>
        /// A reload sends the editor back to the default mode, which resets selection and cursors.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_RELOAD")]
        private void OnGameReload(object w, object l)
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", DefaultEditingMode);
        }

        /// <summary>
        /// Shows the tutorial for the current mode through the tutorial loader, when one exists.
        /// </summary>
        public void ShowCurrentTutorial()
        {
            if (CurrentBaseT<UI_TutorialLoaderCurrent>.current != null)
            {
                CurrentBaseT<UI_TutorialLoaderCurrent>.current.CurrentTutorialKey = CURRENT_TUTORIAL_KEY;
                CurrentBaseT<UI_TutorialLoaderCurrent>.current.ShowTutorial();
            }
        }

        /// <summary>
        /// Replaces the occupied cells. The list is cleared first, so a payload that is not a
        /// List&lt;Vector3Int&gt; leaves it empty.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_UPDATE_OCCUPIED")]
        public void OnUpdateOccupiedPos(object w, object l)
        {
            _ListOccupiedPos.Clear();
            var list = w as List<Vector3Int>;
            if (list == null)
                return;
            _ListOccupiedPos.AddRange(list);
        }

        /// <summary>
        /// Stores the payload as an extra check function. A payload of any other type sets it to
        /// null.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_SET_EMPTY_CHECK")]
        private void OnSetEmptyCheck(object w,object l)
        {
            this.FuncAdditionalEmptyCheck = w as Func<Vector3Int, bool> ;
        }

        /// <summary>
        /// Sets the icon and also records it as the one waypoint mode restores after Shift.
        /// Payloads that are not an icon type are ignored.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_CURSOR_UPDATE")]
        public void OnUpdateCursor(object w, object a)
        {
            if (w is EditorCursorDataTypeEnum data)
            {
                CurrentCursorIconType = data;
                previousBrushType = data;
            }
            else
                return;
        }

        /// <summary>
        /// Applies a brush choice. It sets the icon, the escape action for erasing, the tile group
        /// and the cursor mode derived from the group. A null parameter or the group already in use
        /// is ignored.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_BRUSH_CHANGE")]
        public void UpdateBrush(object w, object a)
        {
            var param = w as BrushParam;
            if (param == null)
                return;

            if (CurrentTileGroup == param.TileGroup)
                return;

            var isEmptyTile = false;
            if (param.TileGroup == "empty")
            {
                // Captured before lastBrushParam is overwritten, so escaping from the eraser
                // reselects the brush used before it.
                BrushParam tempParam = lastBrushParam;
                MapEditEscapeController.current.RegisterAction(() => { Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_BRUSH_CHANGE", tempParam); }, "BRUSH_ERASE", "BRUSH");
                CurrentCursorIconType = EditorCursorDataTypeEnum.Eraser;
                isEmptyTile = true;
            }
            else
            {
                MapEditEscapeController.current.UnregisterAction("BRUSH_ERASE");
                CurrentCursorIconType = EditorCursorDataTypeEnum.Place;
            }
            IsAddition = param.IsAddition;
            CurrentTileGroup = param.TileGroup;
            lastBrushParam = param;
            isCurrentTileStone = param.IsStoneTile;

            // Mode from the group: additions first, then names containing barrack or gate, then
            // groups flagged Single, and otherwise the drag brush. Erasing keeps the eraser icon.
            if (IsAddition)
            {
                CurrentCursorType = EditCursorType.Addition;
            }
            else if (CurrentTileGroup.Contains("barrack"))
            {
                CurrentCursorType = EditCursorType.Barrack;
            }
            else if (CurrentTileGroup.Contains("gate"))
            {
                CurrentCursorType = EditCursorType.Gate;
            }
            else
            {
                bool isSingleBrush = false;
                if (MapEditor.DictTileBrushType.TryGetValue(CurrentTileGroup, out var type))
                {
                    // Groups with the Single brush flag are placed one tile at a time through the
                    // selection wheel.
                    isSingleBrush = (type & EnumMapEditBrushType.Single) > 0;
                }
                if (isSingleBrush)
                    CurrentCursorType = EditCursorType.Single;
                else
                {
                    CurrentCursorType = EditCursorType.Brush;
                    if(!isEmptyTile)
                        CurrentCursorIconType = EditorCursorDataTypeEnum.Brush;
                }
            }

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", CurrentTileGroup == "empty" ? "TERRIAN_ERASE" : "TERRIAN");
        }

        /// <summary>
        /// Starts placing a new trigger, but only in trigger mode. It turns on trigger input,
        /// retitles the panel and registers TriggerDiscardPlace as the escape action.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_NEW_TRIGGER")]
        public void OnPlaceNewTrigger(object w, object l)
        {
            if (CurrentCursorType != EditCursorType.Trigger)
                return;

            _IsTriggerPlace = true;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TRIGGER_PLACE");
            MapEditEscapeController.current.RegisterAction(TriggerDiscardPlace, "TRIGGER_PLACE", "TRIGGER");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TRIGGER_VISUALIZE", true, false);
        }

        /// <summary>
        /// Accepts a bool or the strings true and false; any other payload counts as active. Hiding
        /// clears the highlight and selection outlines.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void OnToggleHelperObject(object w, object l)
        {
            var active = true;
            try
            {
                active = (bool)w;
            }
            catch (Exception)
            {
                ;
            }

            var activeString = w as string;
            if (!string.IsNullOrEmpty(activeString))
            {
                if (activeString == "true")
                    active = true;
                if (activeString == "false")
                    active = false;
            }

            if (!active)
            {
                HighlightedGO = null;
                SelectedGO = null;
            }
        }

        /// <summary>
        /// Ends the drag phase and asks for a group name. TriggerSetName is passed for both
        /// callbacks of the text input.
        /// </summary>
        public void TriggerConfirmPlace()
        {
            _IsTriggerPlace = false;
            Debug.Log("Trigger Placed!");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_WAKEUP_TEXT_INPUT", new ActionListContainer<string>(TriggerSetName,TriggerSetName), "Input a group ID for the trigger...");
        }

        /// <summary>
        /// A non-empty name places the trigger with the box's bounds. Either way the box is hidden
        /// and the trigger mode's title, escape action and visuals are restored.
        /// </summary>
        public void TriggerSetName(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Debug.Log("Trigger Buding Group Name Set as: " + name);
                MapEditor.PlaceTrigger(TriggerCursor, name);
            }

            TriggerCursor.gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TRIGGER");
            MapEditEscapeController.current.UnregisterAction("TRIGGER_PLACE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TRIGGER_VISUALIZE", true, true);
        }

        /// <summary>
        /// Tracks the single open panel: the payload carries the name, and l carries the open state
        /// as a bool. Opening a different panel runs escape actions until CurrentActivePanel is
        /// empty, which relies on each closing panel reporting itself closed here. Closing a panel
        /// other than the current one is ignored.
        /// </summary>
        [OnMessage("WM_MAP_EDOTR_PANEL_ACTIVE")]
        public void OnSetPanelActive(object w, object l)
        {
            bool state = (bool)l;
            string name = (string)w;
            if (string.IsNullOrEmpty(name))
                return;

            if (CurrentActivePanel != name)
            {
                if (state)
                {
                    while (!string.IsNullOrEmpty(CurrentActivePanel))
                    {
                        MapEditEscapeController.current.OnCallAction();
                    }
                    CurrentActivePanel = name;
                }
                return;
            }
            else
            {
                if (!state)
                    CurrentActivePanel = "";
            }
        }

        /// <summary>
        /// Cancels trigger placement: it hides the box and restores the trigger mode's title and
        /// visuals.
        /// </summary>
        public void TriggerDiscardPlace()
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TITLE", "TRIGGER");
            _IsTriggerPlace = false;
            Debug.Log("Trigger Discard");
            TriggerCursor.gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_TRIGGER_VISUALIZE", true, true);
        }

        /// <summary>
        /// True when the pointer is over an EventSystem object or the custom canvas detector
        /// reports UI.
        /// </summary>
        private bool IsPointerOverUIObject()
        {
            return UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()
                || UI_CanvasPointingDetect.IsPointerOverUIObject();
        }
    }
}
