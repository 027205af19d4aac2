/*
 * Drives the map editor's panel for placing single-point waypoints and multi-point routes. Each of
 * the two data slots keeps the entry it was given and an edit copy made with Duplicate; the UI,
 * the visualizers and every edit work on the copy, and a save hands both to MapEditor, which
 * replaces the old entry with the copy. Clicks, selections and tab changes arrive as MessageCenter
 * messages, while Update polls the cursor and a raycast during edit mode to drag, highlight and
 * insert points. Several of these methods call one another in cycles, and boolean guard flags stop
 * the nested calls. Escape-key actions registered with MapEditEscapeController undo the current
 * selection or edit mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{

    /// <summary>
    /// A scene component. Awake creates the lookup dictionaries and registers with MessageCenter,
    /// so it must run before any OnMessage handler can be called. Start then builds the list rows,
    /// or defers that until the map editor has loaded.
    /// </summary>
    public class UI_MapEditWaypointController : MonoBehaviour
    {
        /// <summary>
        /// SwitchWaypointMode(int) casts an int straight to this type, so 0 selects Waypoint and 1
        /// selects Route. Any other int produces a value that matches no switch case in this class,
        /// so those switches do nothing with it.
        /// </summary>
        public enum EnumWaypointMode
        {
            Waypoint = 0,
            Route = 1,
        }

        /// <summary>
        /// Only Select is ever compared against. Any other value makes SwitchEditMode register an
        /// escape action that returns to Select, and UpdateDetailInfo shows the detail tab only
        /// while the mode is Select.
        /// </summary>
        public enum EnumEditMode
        {
            Select,     // 选中模式
            Edit,       // 编辑模式
            Add,        // 添加模式
        }

        /// <summary>
        /// Start fills this from the default preference if it is left unassigned, so it is set
        /// before ColorPicker.Init reads its colour list.
        /// </summary>
        public MapEditPreferences Preferences;

        public GameObject GORoot;
        /// <summary>
        /// Start falls back to TestTiledMapEdit.current when this is unassigned. Some methods
        /// return early when it is null, but Update, OnSetWaypointPos, OnUpdateWaypoint and the two
        /// save methods call it directly, so they need it set.
        /// </summary>
        public TestTiledMapEdit MapEditor;
        /// <summary>
        /// Becomes active during edit mode, while the selected entry's own visualizer is hidden.
        /// OnToggleEditRoute and OnToggleEditWaypoint point it at the edit copy. OnToggleEditMode
        /// and OnUpdateCursorMode use it without a null check.
        /// </summary>
        public MapEditWaypointVisualizer PreviewVisualizer;
        /// <summary>
        /// Cloned once for each waypoint or route that has no visualizer, so each entry draws
        /// itself through its own MapEditWaypointVisualizer.
        /// </summary>
        public GameObject PrefabVisualizer;
        /// <summary>
        /// Picks which slot, WaypointData or RouteData, most methods read and write. Change it
        /// through SwitchWaypointMode so that the tabs, buttons and toggles follow.
        /// </summary>
        public EnumWaypointMode CurrentWaypointMode = EnumWaypointMode.Waypoint;
        /// <summary>
        /// The visualizer stored on the edit copy for the current mode. It is null when nothing is
        /// selected or when the copy has no visualizer.
        /// </summary>
        public MapEditWaypointVisualizer DataVisualizer
        {
            get
            {
                switch (CurrentWaypointMode)
                {
                    case EnumWaypointMode.Waypoint:
                        if (WaypointData != null && WaypointData.Visualizer != null)
                        {
                            return WaypointData.Visualizer;
                        }
                        break;
                    case EnumWaypointMode.Route:
                        if (RouteData != null && RouteData.Visualizer != null)
                        {
                            return RouteData.Visualizer;
                        }
                        break;
                }
                return null;
            }
        }
        /// <summary>
        /// In edit mode this returns the preview, so RefreshVisualizer draws unsaved changes there
        /// and not on the entry's visualizer on the map.
        /// </summary>
        public MapEditWaypointVisualizer CurrentVisualizer
        {
            get
            {
                if (IsEditRoute)
                {
                    return PreviewVisualizer;
                }
                return DataVisualizer;
            }
        }

        /// <summary>
        /// The object that was assigned to WaypointData. Cancelling an edit reassigns it to get a
        /// fresh copy, and saving passes it to MapEditor as the entry to be replaced.
        /// </summary>
        private CustomWaypointRouteData _WaypointData = null;
        /// <summary>
        /// The Duplicate of the assigned value. This is what the WaypointData getter returns and
        /// what every edit changes.
        /// </summary>
        private CustomWaypointRouteData _CacheWaypointData = null;
        /// <summary>
        /// The getter returns the copy, not the assigned value. The setter unfocuses the old copy's
        /// visualizer, stores the new value, duplicates it and focuses the new copy's visualizer.
        /// Assigning the current value again, as OnSaveWaypointData does, makes the saved copy the
        /// new original and creates a fresh copy from it.
        /// </summary>
        public CustomWaypointRouteData WaypointData
        {
            get { return _CacheWaypointData; }
            set
            {
                if (BtnDeleteRoute != null)
                {
                    // The delete button stays visible while either slot holds data. Init clears
                    // the other slot first and then sets this one, so the final visibility
                    // reflects both slots.
                    BtnDeleteRoute.gameObject.SetActive(value != null || RouteData != null);
                }

                if (_WaypointData != null && _CacheWaypointData.Visualizer != null)
                {
                    _CacheWaypointData.Visualizer.SetFocus(false);
                    _CacheWaypointData.Visualizer.TogglePreviewNode(false);
                }
                _WaypointData = value;
                if (value != null)
                {
                    // A new copy is made on every assignment, so edits that were never saved are
                    // dropped whenever this property is set.
                    _CacheWaypointData = value.Duplicate();
                }
                else
                {
                    _CacheWaypointData = null;
                }
                // A null value leaves nothing focused. The previous copy was already unfocused
                // above, and its preview node was hidden.
                if(_CacheWaypointData != null && _CacheWaypointData.Visualizer != null)
                {
                    _CacheWaypointData.Visualizer.SetFocus(true);
                }
            }
        }

        private CustomWaypointRouteData _RouteData = null;
        private CustomWaypointRouteData _CacheRouteData = null;
        /// <summary>
        /// Works the same way as WaypointData, but for the route slot. Its getter returns
        /// _CacheRouteData, and OnToggleEditRoute restores from _RouteData when an edit is
        /// cancelled.
        /// </summary>
        public CustomWaypointRouteData RouteData
        {
            get { return _CacheRouteData; }
            set
            {
                if (BtnDeleteRoute != null)
                {
                    // Uses the waypoint slot's current copy for the other half of the check, so
                    // the button stays visible while a waypoint is loaded.
                    BtnDeleteRoute.gameObject.SetActive(value != null || WaypointData != null);
                }

                if (_CacheRouteData != null && _CacheRouteData.Visualizer != null)
                {
                    _CacheRouteData.Visualizer.SetFocus(false);
                    _CacheRouteData.Visualizer.TogglePreviewNode(false);
                }
                _RouteData = value;
                if (value != null)
                {
                    _CacheRouteData = value.Duplicate();
                }
                else
                {
                    _CacheRouteData = null;
                }
                if (_CacheRouteData != null && _CacheRouteData.Visualizer != null)
                {
                    _CacheRouteData.Visualizer.SetFocus(true);
                }
            }
        }

        [Space(10)]
        public GameObject PrefabWaypointItem = null;
        public GameObject PrefabRouteItem = null;
        /// <summary>
        /// Maps an entry's ID to its list row. OnSelectWaypoint(object, object) uses it to turn a
        /// clicked map object into a row, and the name and colour handlers use it to refresh that
        /// row.
        /// </summary>
        public Dictionary<string, UI_MapEditWaypointItem> DictWaypoints;
        private Dictionary<string, CustomWaypointRouteData> _dictCache;
        /// <summary>
        /// OnSelectRoute and OnSelectWaypoint each clear the other field, so at most one of
        /// SelectedWaypoint and SelectedRoute is non-null.
        /// </summary>
        private UI_MapEditWaypointItem SelectedWaypoint;

        public Dictionary<string, UI_MapEditRouteItem> DictRoutes;
        private UI_MapEditRouteItem SelectedRoute;

        public GameObject GOTabWapoints = null;
        public Transform ContainerWaypoints = null;

        public GameObject GOTabRoutes = null;
        public Transform ContainerRoutes = null;

        [Space(10)]
        public InputField InputWaypointName = null;
        public GameObject GOWaypointNameCheckWarning = null;
        public UI_MapEditColorPicker ColorPicker = null;
        public Toggle TogIsRouteLoop = null;
        public Toggle TogEditRoute = null;
        public Button BtnReverseRoute = null;
        public Button BtnDeleteRoute = null;
        public UI_Panel_ConfirmCancel PanelConfirmDelete = null;

        public ScrollRect ContainerRouteNodes = null;
        public GameObject PrefabRouteNode = null;
        /// <summary>
        /// A pool of node rows that only grows. RefreshRouteNodeList creates rows until the pool
        /// covers the longest list shown so far, and hides the rows it does not need.
        /// </summary>
        public List<UI_MapEditRouteNodeItem> ListRouteNodes;

        public Toggle ToggleWaypointMode = null;
        public Toggle ToggleRouteMode = null;

        /// <summary>
        /// The last cursor cell that Update acted on. Work happens only when the cell changes, not
        /// on every frame.
        /// </summary>
        private Vector3Int CursorPos;
        /// <summary>
        /// Set on a press by OnSetWaypointPos or OnAddRouteNode. Cleared by Update when the left
        /// button is released, or by GetWaypointAtPos after a waypoint is placed.
        /// </summary>
        private bool _Dragging = false;
        public EnumEditMode CurrentEditMode;
        /// <summary>
        /// The index a new route point would take: the hovered segment's NodeIndex plus one, or -1
        /// when no segment is under the cursor. It is recomputed on every edit-mode frame.
        /// </summary>
        private int _InsertIdx = -1;
        /// <summary>
        /// The index of the point under the cursor while nothing is being dragged, or -1 when there
        /// is none. FindIndex returns -1 on a miss.
        /// </summary>
        private int _HighlightIdx = -1;
        /// <summary>
        /// The index of the point being dragged, or -1 when there is none. OnUpdateRouteNode moves
        /// only this point.
        /// </summary>
        private int _DraggingIdx = -1;
        /// <summary>
        /// Set to true on entering edit mode in either waypoint mode or route mode.
        /// CurrentVisualizer, Update and the selection methods all use it to tell whether an edit
        /// is in progress.
        /// </summary>
        private bool IsEditRoute;
        /// <summary>
        /// TogglePanel sets this to match _Activated, and OnMsgSelectObj clears it. When it is
        /// false, leaving edit mode returns the editor to the mixed-select tab rather than to the
        /// waypoint tab.
        /// </summary>
        private bool IsRouteMode;

        /// <summary>
        /// False while the panel is hidden. Map clicks and changes to object visibility are then
        /// ignored.
        /// </summary>
        private bool _Activated = true;
        /// <summary>
        /// True while Init writes the name field and the controls, so OnSetWaypointName does
        /// nothing during that time.
        /// </summary>
        private bool _OnInit;
        /// <summary>
        /// True while TogglePanel runs. Leaving edit mode from inside it then skips sending its own
        /// mode-change message, which would come back into TogglePanel.
        /// </summary>
        private bool _isChangeMode = false;
        /// <summary>
        /// Setting the two mode toggles' isOn can raise their value-changed events. If those events
        /// lead back to SwitchWaypointMode, this flag makes the nested call return at once.
        /// </summary>
        private bool isSwitchMode = false;
        /// <summary>
        /// Stops OnToggleRouteLoop from running again when it sets TogIsRouteLoop.isOn.
        /// </summary>
        private bool _isUpdateLoop = false;
        /// <summary>
        /// Stops nested OnToggleEditMode calls. These come from setting TogEditRoute.isOn, or from
        /// the selection calls made while entering or leaving edit mode.
        /// </summary>
        private bool _isTogEdit = false;

        private void Awake()
        {
            if (GORoot == null)
            {
                // Defaults to this GameObject, so TogglePanel always has an object to show or
                // hide.
                GORoot = this.gameObject;
            }
            this.DictWaypoints = new Dictionary<string, UI_MapEditWaypointItem>();
            this.DictRoutes = new Dictionary<string, UI_MapEditRouteItem>();
            this._dictCache = new Dictionary<string, CustomWaypointRouteData>();
            // Registration lets MessageCenter call the methods marked OnMessage. OnDestroy undoes
            // it, so messages stop reaching a destroyed component.
            Share<MessageCenter>.shared.Register(this,true);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        private void Start()
        {
            if (MapEditor == null)
            {
                MapEditor = TestTiledMapEdit.current;
            }
            if (MapEditor != null)
            {
                // If the map is not loaded yet, building the list is queued as a reload action,
                // because RefreshWaypointList reads MapEditor.CurrentMapData.
                if (MapEditor.Initialized)
                {
                    this.RefreshWaypointList();
                }
                else
                {
                    MapEditor.AddReloadAction(() =>
                    {
                        RefreshWaypointList();
                    });
                }
            }
            if (this.Preferences == null)
            {
                this.Preferences = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference;
            }
            if (InputWaypointName != null)
            {
                // Removing the existing listeners first means a second Start-style setup cannot
                // register OnSetWaypointName twice.
                InputWaypointName.onEndEdit.RemoveAllListeners();
                InputWaypointName.onEndEdit.AddListener(OnSetWaypointName);
            }
            if (ColorPicker != null)
            {
                ColorPicker.Init(this.Preferences != null ? this.Preferences.ListWaypointRouteColors : null);
                // The picker passes both a colour and an index, but only the index is kept, stored
                // as ColorID.
                ColorPicker.ActionOnSelectColor = (Color c, int ci) => { OnSetWaypointColor(ci); };
            }
        }

        private void Update()
        {
            // All per-frame work happens only in edit mode, for both waypoints and routes.
            if (IsEditRoute)
            {
                // Uses the camera controller's camera when there is one, and Camera.main
                // otherwise.
                var ray = CurrentBaseT<CameraController>.current != null ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition)
                    : Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                // The previous insert index is kept so that the cursor-update message is sent only
                // when the index changes.
                int preIdx = this._InsertIdx;
                this._InsertIdx = -1;
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerMask.GetMask("Selectable")))
                {
                    var info = hit.collider.gameObject.GetComponent<LineColliderInfo>();
                    // A hit counts only if the hit object carries a LineColliderInfo with a
                    // NodeIndex entry. For example, hovering the segment with NodeIndex 2 gives
                    // _InsertIdx 3, so OnAddRouteNode would insert the new point between nodes 2
                    // and 3.
                    if (info != null && info.DictProperties.TryGetValue("NodeIndex", out var value))
                    {
                        this._InsertIdx = ((int)value) + 1;
                    }
                }
                if (PreviewVisualizer != null)
                {
                    PreviewVisualizer.UpdatePreviewIdx(this._InsertIdx);
                }

                Vector3Int pos = TestMapEditCursor.PointPos.x0z(); // 光标位置
                if (_Dragging)
                {
                    // Moves a point only when the cursor enters a new cell that lies inside the
                    // map. Positions outside the map leave CursorPos unchanged, so re-entering the
                    // map triggers a move.
                    if (pos != this.CursorPos && MapEditor.IsPosInMap(pos))
                    {
                        this.CursorPos = pos;
                        switch (this.CurrentWaypointMode)
                        {
                            case EnumWaypointMode.Waypoint:
                                OnUpdateWaypoint(pos);
                                break;
                            case EnumWaypointMode.Route:
                                OnUpdateRouteNode(pos);
                                break;
                        }
                    }
                    // Releasing the left button ends the drag and shows the preview node again. In
                    // route mode the route is also redrawn so that the node states are reset.
                    if (Input.GetMouseButtonUp(0))
                    {
                        this._Dragging = false;
                        switch (this.CurrentWaypointMode)
                        {
                            case EnumWaypointMode.Waypoint:
                                if(PreviewVisualizer != null)
                                {
                                    PreviewVisualizer.TogglePreviewNode(true);
                                }
                                break;
                            case EnumWaypointMode.Route:
                                if(PreviewVisualizer != null)
                                {
                                    PreviewVisualizer.TogglePreviewNode(true);
                                }
                                RefreshVisualizer();
                                break;
                        }
                        this._DraggingIdx = -1;
                    }
                }
                else
                {
                    // While not dragging, a change of cell updates which existing point is
                    // highlighted. Only route mode redraws at this point.
                    if (pos != this.CursorPos && MapEditor.IsPosInMap(pos))
                    {
                        this.CursorPos = pos;
                        switch (this.CurrentWaypointMode)
                        {
                            case EnumWaypointMode.Waypoint:
                                if (WaypointData != null)
                                {
                                    _HighlightIdx = WaypointData.ListRoutePoints.FindIndex(i => i.x0z() == pos.x0z());
                                }
                                break;
                            case EnumWaypointMode.Route:
                                if (RouteData != null)
                                {
                                    _HighlightIdx = RouteData.ListRoutePoints.FindIndex(i => i.x0z() == pos.x0z());
                                }
                                RefreshVisualizer();
                                break;
                        }
                    }
                    // Switches the cursor to Insert while a segment is hovered and back to
                    // Select_Single otherwise. The message is sent only on a change.
                    if (preIdx != this._InsertIdx)
                    {
                        Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_CURSOR_UPDATE,
                            this._InsertIdx >= 0 ? EditorCursorDataTypeEnum.Insert : EditorCursorDataTypeEnum.Select_Single); ;
                    }
                }
            }
        }

        #region public function
        /// <summary>
        /// 初始化单个航点
        /// </summary>
        /// <param name="waypoint"></param>
        public void Init(CustomWaypointRouteData waypoint, bool isWaypoint)
        {
            // Blocks name-change handling while the field is filled in. The route slot is cleared
            // before the waypoint slot is set, so only one slot holds data afterwards.
            this._OnInit = true;
            this.RouteData = null;
            this.WaypointData = waypoint;

            this.RefreshVisualizer();

            if (waypoint != null)
            {
                if (this.ContainerRouteNodes != null)
                {
                    // The node list is hidden for a single waypoint, but it is still refreshed
                    // below, because RefreshRouteNodeList also publishes the occupied cells.
                    this.ContainerRouteNodes.gameObject.SetActive(false);
                }
                this.RefreshRouteNodeList(waypoint);
                if (this.InputWaypointName != null)
                {
                    this.InputWaypointName.text = waypoint.Name;
                }
                if(this.ColorPicker != null)
                {
                    this.ColorPicker.SelectItem(waypoint.ColorID, false);
                }
            }
            // The detail tab appears only when the edit mode is Select and one of the slots is
            // non-null.
            this.UpdateDetailInfo();
            this._OnInit = false;
        }

        /// <summary>
        /// 初始化路径
        /// </summary>
        /// <param name="route"></param>
        public void Init(CustomWaypointRouteData route)
        {
            // Loading nothing first leaves edit mode without saving. Data that is not a route is
            // passed to the waypoint overload. Init(null) goes on to clear both slots, which is
            // how the selection methods deselect.
            if (route == null)
            {
                this.OnToggleEditMode(false, false);
            }
            if (route != null && !route.IsRoute)
            {
                this.Init(route, true);
                return;
            }

            this._OnInit = true;
            // Sets the route slot first and the waypoint slot second, so the delete button check
            // in the WaypointData setter sees the new route.
            this.RouteData = route;
            this.WaypointData = null;
            this.RefreshVisualizer();

            if (route != null)
            {
                if (this.InputWaypointName != null)
                {
                    this.InputWaypointName.text = route.Name;
                }
                if (this.ContainerRouteNodes != null)
                {
                    this.ContainerRouteNodes.gameObject.SetActive(true);
                }
                this.RefreshRouteNodeList(route);
                if (this.ColorPicker != null)
                {
                    this.ColorPicker.SelectItem(route.ColorID, false);
                }
                // refreshRoute is false here, so only the loop toggle is synced to the loaded
                // data, and nothing is saved.
                this.OnToggleRouteLoop(route.IsLoop, false);
            }
            this.UpdateDetailInfo();
            this._OnInit = false;
        }
        #endregion

        #region message
        [OnMessage(MessageConstants.WM_MAP_EDITOR_CANCEL_SELECT)]
        public void OnCancelSelect(object w = null, object l = null)
        {
            // OnSelectWaypoint(null) clears both SelectedWaypoint and SelectedRoute and empties
            // both data slots.
            OnSelectWaypoint(null);
        }

        [OnMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE)]
        public void TogglePanel(object w, object l)
        {
            this._isChangeMode = true;
            var title = w as string;
            // The panel activates only for the exact title "Waypoint". A null or non-string w
            // deactivates it.
            this._Activated = (title == "Waypoint");
            this.IsRouteMode = this._Activated;

            bool isShowVisualizer = true;
            // The optional bool decides whether the panel takes the "Route" focus. Any other value
            // of l, including null, counts as true.
            if (l is bool)
            {
                isShowVisualizer = (bool)l;
            }

            // 刷新默认模式
            if (_Activated && isShowVisualizer)
            {
                MapEditWidgetController.SetFocused("Route");
            }
            else
            {
                MapEditWidgetController.RemoveFocused("Route");
            }

            // Clearing the selection also leaves any edit in progress without saving. Because
            // _isChangeMode is set, that exit does not send another mode change.
            this.OnSelectWaypoint(null);

            this.GORoot.SetActive(this._Activated);
            if (CurrentBaseT<MapEditVisualizerContainer>.current != null)
            {
                CurrentBaseT<MapEditVisualizerContainer>.current.SetForceVisible(MapEditVisualizerContainer.EnumVisualizer.Waypoint, _Activated);
            }

            if (_Activated)
            {
                RefreshVisualizer();
            }

            // The edit mode always resets to Select, which also removes the escape action for edit
            // mode.
            SwitchEditMode(EnumEditMode.Select);
            Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, this._Activated && this.IsRouteMode, EditorVisualizerClass.TOOLBAR_WAYPOINT);
            this._isChangeMode = false;
        }

        /// <summary>
        /// 点击地图位置时编辑航点或路径点
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage(MessageConstants.WM_MAP_EDITOR_SELECT_POS)]
        public void GetWaypointAtPos(object w, object l)
        {
            if (MapEditor == null)
            {
                return;
            }
            if (!this._Activated)
            {
                return;
            }
            int type = 0;
            try
            {
                // Unboxing throws when l is not a boxed int, or is null. The catch then drops the
                // message.
                type = (int)l;
            }
            catch
            {
                return;
            }
            switch (this.CurrentWaypointMode)
            {
                case EnumWaypointMode.Waypoint:
                    if (this.IsEditRoute)
                    {
                        // For a single waypoint a valid click both places it and leaves edit mode
                        // with a save, which ends the drag the click began (its release is read
                        // only in edit mode).
                        if (this.OnSetWaypointPos((Vector3Int)w))
                        {
                            this._Dragging = false;
                            this.OnToggleEditMode(false);
                        }
                    }
                    break;
                case EnumWaypointMode.Route:
                    if (this.IsEditRoute)
                    {
                        // Type 0 adds a point, or grabs the one already at the cell, and shows the
                        // grab cursor. Any other type removes every route point at that cell, and
                        // does nothing when the cell is empty.
                        if (type == 0)
                        {
                            this.OnAddRouteNode((Vector3Int)w);
                            Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_CURSOR_UPDATE, EditorCursorDataTypeEnum.Grab);
                        }
                        else
                        {
                            this.OnUpdateRouteNode((Vector3Int)w, true);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 鼠标变化引起编辑模式变化(开拖放|结束拖放)
        /// </summary>
        /// <param name="w"></param>
        /// <param name="a"></param>
        [OnMessage(MessageConstants.WM_MAP_EDITOR_UPDATE_CURSOR_MODE)]
        public void OnUpdateCursorMode(object w, object a)
        {
            // 0 shows the preview node and any other value hides it. w must be a boxed int.
            if (IsEditRoute)
            {
                PreviewVisualizer.TogglePreviewNode((int)w == 0);
            }
        }

        /// <summary>
        /// 显隐分类变化
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS)]
        public void OnToggleEditorObjects(object w, object l)
        {
            if (!this._Activated)
            {
                return;
            }
            // Leaves edit mode without saving before clearing the selection, so hiding editor
            // objects drops unsaved edits.
            this.OnToggleEditMode(false, false);
            this.OnCancelSelect();
        }

        /// <summary>
        /// 在世界编辑器中选中航路事件
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage(MessageConstants.WM_MAP_EDITOR_SELECT_ROUTE)]
        public void OnSelectWaypoint(object w, object l)
        {
            // w is a map visualizer whose CurrentData names the entry. A missing visualizer or
            // missing data clears the selection for the current mode.
            var wp = w as MapEditWaypointVisualizer;
            CustomWaypointRouteData route = null;
            if (wp != null)
            {
                route = wp.CurrentData;
            }
            if (route == null)
            {
                switch (this.CurrentWaypointMode)
                {
                    case EnumWaypointMode.Waypoint:
                        this.OnSelectWaypoint(null);
                        break;
                    case EnumWaypointMode.Route:
                        this.OnSelectRoute(null);
                        break;
                }
                return;
            }

            if (route.IsRoute)
            {
                // Switching the mode clears the selection first. If the ID has no row in
                // DictRoutes, nothing ends up selected.
                this.SwitchWaypointMode(EnumWaypointMode.Route);
                if (DictRoutes.TryGetValue(route.ID, out var item))
                {
                    this.OnSelectRoute(item);
                }
            }
            else
            {
                this.SwitchWaypointMode(EnumWaypointMode.Waypoint);
                if (DictWaypoints.TryGetValue(route.ID, out var item))
                {
                    this.OnSelectWaypoint(item);
                }
            }
        }

        /// <summary>
        /// 全局选中
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage(MessageConstants.WM_MAP_EDITOR_SELECT_OBJ)]
        private void OnMsgSelectObj(object w, object l)
        {
            // Only the ROUTE object type opens this panel, and it opens without taking focus. Any
            // other type hides the panel. IsRouteMode is then forced to false and the toolbar tab
            // is hidden, overriding what TogglePanel set.
            if ((w as string) == EditorObjectTypeEnum.ROUTE)
            {
                this.TogglePanel("Waypoint", false);
            }
            else
            {
                this.TogglePanel("", false);
            }
            this.IsRouteMode = false;
            Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, false, EditorVisualizerClass.TOOLBAR_WAYPOINT);
        }
        #endregion

        public void SwitchEditMode(EnumEditMode mode)
        {
            this.CurrentEditMode = mode;
            if (this.CurrentEditMode == EnumEditMode.Select)
            {
                // Escape has nothing to undo in Select mode, so the action is removed. Edit and
                // Add both register an action that returns to Select.
                MapEditEscapeController.current.UnregisterAction(ActionPriorityEnum.WAYPOINT_MODECHANGE);
            }
            else // Edit
            {
                MapEditEscapeController.current.RegisterAction(() =>
                {
                    this.SwitchEditMode(EnumEditMode.Select);
                }, ActionPriorityEnum.WAYPOINT_MODECHANGE, EditorWidgetsEnum.WAYPOINT);
            }
            this.UpdateDetailInfo();
        }

        public void UpdateDetailInfo()
        {
            Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, this.CurrentEditMode == EnumEditMode.Select && (this.WaypointData != null || this.RouteData != null), EditorVisualizerClass.DETAIL_INFO);
        }

        #region UI事件
        /// <summary>
        /// Switches the tab, buttons and toggles, then clears the selection and redraws. The tab
        /// objects must be assigned, because they are used without null checks.
        /// </summary>
        public void SwitchWaypointMode(EnumWaypointMode mode)
        {
            if (this.isSwitchMode)
            {
                return;
            }
            this.isSwitchMode = true;
            this.CurrentWaypointMode = mode;
            this.GOTabRoutes.gameObject.SetActive(mode == EnumWaypointMode.Route);
            this.GOTabWapoints.gameObject.SetActive(mode == EnumWaypointMode.Waypoint);
            if (this.BtnReverseRoute != null)
            {
                this.BtnReverseRoute.gameObject.SetActive(mode == EnumWaypointMode.Route);
            }
            if (this.TogIsRouteLoop != null)
            {
                this.TogIsRouteLoop.gameObject.SetActive(mode == EnumWaypointMode.Route);
            }
            if (ToggleRouteMode != null)
            {
                this.ToggleRouteMode.isOn = (mode == EnumWaypointMode.Route);
            }
            if (ToggleWaypointMode != null)
            {
                this.ToggleWaypointMode.isOn = (mode == EnumWaypointMode.Waypoint);
            }

            switch (mode)
            {
                case EnumWaypointMode.Waypoint:
                    // Both deselect calls clear both slots and both selected rows.
                    this.OnSelectWaypoint(null);
                    break;
                case EnumWaypointMode.Route:
                    this.OnSelectRoute(null);
                    break;
            }
            this.RefreshVisualizer();
            this.isSwitchMode = false;
        }

        /// <summary>
        /// Only the toggle being turned on acts. The matching off event from the other toggle is
        /// ignored.
        /// </summary>
        public void SwitchToWaypointMode(bool isOn)
        {
            if (isOn)
            {
                this.SwitchWaypointMode(EnumWaypointMode.Waypoint);
            }
        }
        public void SwitchToRouteMode(bool isOn)
        {
            if (isOn)
            {
                this.SwitchWaypointMode(EnumWaypointMode.Route);
            }
        }

        public void SwitchWaypointMode(int mode)
        {
            this.SwitchWaypointMode((EnumWaypointMode)mode);
        }


        public void RefreshRouteNodeList(CustomWaypointRouteData route)
        {
            // The occupied-cells message goes out before the early returns, so a null route
            // publishes null and a missing container still publishes the points.
            Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_UPDATE_OCCUPIED, route == null ? null : route.ListRoutePoints);
            if (route == null)
            {
                return;
            }
            if (this.ContainerRouteNodes == null)
            {
                return;
            }
            // For example, with 5 pooled rows and 3 points, rows 0 to 2 are shown and initialised,
            // and rows 3 and 4 are hidden.
            while (ListRouteNodes.Count < route.ListRoutePoints.Count)
            {
                var item = GameObject.Instantiate(this.PrefabRouteNode, this.ContainerRouteNodes.content)
                    .GetComponent<UI_MapEditRouteNodeItem>();
                ListRouteNodes.Add(item);
            }
            for (int i = 0;i<ListRouteNodes.Count;i++)
            {
                var item = ListRouteNodes[i];
                bool isEnable = i < route.ListRoutePoints.Count;
                item.gameObject.SetActive(isEnable);
                if (isEnable)
                {
                    item.Init(i, route.ListRoutePoints[i]);
                }
            }
        }

        public void RefreshVisualizer()
        {
            // Redraws the current mode's data on the preview in edit mode and on the entry's
            // visualizer otherwise, then marks one node. A highlight wins when it is set and
            // differs from the dragged index; otherwise the dragged index is marked Selected. For
            // example, highlight 2 and drag -1 highlights node 2, while highlight 2 and drag 2
            // selects node 2.
            if (this.CurrentVisualizer != null)
            {
                switch (this.CurrentWaypointMode)
                {
                    case EnumWaypointMode.Waypoint:
                        this.CurrentVisualizer.Init(this.MapEditor, this.WaypointData);
                        if (this.WaypointData != null)
                        {
                            // In waypoint mode nodes are marked only when data is loaded. The
                            // route branch below marks nodes even without data.
                            if (this._HighlightIdx != this._DraggingIdx && this._HighlightIdx > -1)
                                this.CurrentVisualizer.SelectNode(this._HighlightIdx, MapEditWaypointNodeItem.EnumNodeState.Highlighted, MapEditWaypointNodeItem.EnumNodeState.Normal);
                            else
                                this.CurrentVisualizer.SelectNode(this._DraggingIdx, MapEditWaypointNodeItem.EnumNodeState.Selected, MapEditWaypointNodeItem.EnumNodeState.Normal);
                        }
                        break;
                    case EnumWaypointMode.Route:
                        this.CurrentVisualizer.Init(this.MapEditor, this.RouteData);
                        if (this._HighlightIdx != this._DraggingIdx && this._HighlightIdx > -1)
                            this.CurrentVisualizer.SelectNode(this._HighlightIdx, MapEditWaypointNodeItem.EnumNodeState.Highlighted, MapEditWaypointNodeItem.EnumNodeState.Normal);
                        else
                            this.CurrentVisualizer.SelectNode(this._DraggingIdx, MapEditWaypointNodeItem.EnumNodeState.Selected, MapEditWaypointNodeItem.EnumNodeState.Normal);
                        break;
                }
            }
        }
        #endregion

        #region data
        /// <summary>
        /// 清空列表
        /// </summary>
        private void ClearWaypointList()
        {
            if (this.DictWaypoints != null)
            {
                foreach (var node in DictWaypoints.Values)
                {
                    // Destroys each row object and then empties the dictionary. Unity destroys the
                    // objects at the end of the frame.
                    if (node != null)
                        GameObject.Destroy(node.gameObject);
                }
            }
            this.DictWaypoints.Clear();

            if (this.DictRoutes != null)
            {
                foreach (var node in DictRoutes.Values)
                {
                    if (node != null)
                        GameObject.Destroy(node.gameObject);
                }
            }
            this.DictRoutes.Clear();
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshWaypointList()
        {
            // Rebuilds the lists from the editor's current map data. Routes are added before
            // waypoints, and each kind is skipped when its row prefab is missing.
            ClearWaypointList();
            if (MapEditor == null)
            {
                return;
            }
            if (this.PrefabRouteItem != null)
            {
                foreach (var route in MapEditor.CurrentMapData.DictRoutes.Dict.Values)
                {
                    this.UIAddRouteItem(route);
                }
            }
            if (this.PrefabWaypointItem != null)
            {
                foreach (var waypoint in MapEditor.CurrentMapData.DictWaypoints.Dict.Values)
                {
                    this.UIAddWaypointItem(waypoint);
                    // Only waypoints are recorded in _dictCache. Delete and the positioned create
                    // keep it in step.
                    this._dictCache[waypoint.ID] = waypoint;
                }
            }
        }
        private UI_MapEditRouteItem UIAddRouteItem(CustomWaypointRouteData route)
        {
            // Each row gets select and delete callbacks and a back-link from the data. A duplicate
            // ID replaces the dictionary entry, while the earlier row object stays in the
            // container.
            var go = GameObject.Instantiate(this.PrefabRouteItem, this.ContainerRoutes);
            var item = go.GetComponent<UI_MapEditRouteItem>();
            item.Init(route);
            item.ActionOnSelectItem = this.OnSelectRoute;
            item.ActionOnDeleteItem = this.OnDeleteRoute;
            go.SetActive(true);
            this.DictRoutes[route.ID] = item;
            route.UIItem = item;
            return item;
        }
        private UI_MapEditWaypointItem UIAddWaypointItem(CustomWaypointRouteData waypoint)
        {
            var go = GameObject.Instantiate(this.PrefabWaypointItem, this.ContainerWaypoints);
            var item = go.GetComponent<UI_MapEditWaypointItem>();
            item.Init(waypoint);
            item.ActionOnSelectItem = this.OnSelectWaypoint;
            item.ActionOnDeleteItem = this.OnDeleteWaypoint;
            go.SetActive(true);
            // Registers the row by the entry's ID. This ID lookup is what the name, colour and
            // map-selection handlers rely on.
            this.DictWaypoints[waypoint.ID] = item;
            waypoint.UIItem = item;
            return item;
        }

        #endregion

        #region UI事件
        public void OnSelectRouteNode(int idx)
        {
            if (this.RouteData == null)
            {
                return;
            }
        }
        #endregion

        #region Edit Mode
        public void OnToggleRouteLoop(bool isLoop)
        {
            this.OnToggleRouteLoop(isLoop, true);
        }
        /// <summary>
        /// With refreshRoute true the change is saved to MapEditor at once and redrawn. With false
        /// only the data flag and the toggle change. With no route loaded the call returns before
        /// syncing the toggle.
        /// </summary>
        public void OnToggleRouteLoop(bool isLoop, bool refreshRoute)
        {
            if (this._isUpdateLoop)
            {
                return;
            }
            if (this.RouteData == null)
            {
                return;
            }
            this._isUpdateLoop = true;
            this.RouteData.IsLoop = isLoop;
            if (refreshRoute)
            {
                this.OnSaveRouteData();
                this.RefreshVisualizer();
            }

            if (this.TogIsRouteLoop != null)
            {
                this.TogIsRouteLoop.isOn = this.RouteData.IsLoop;
            }
            this._isUpdateLoop = false;
        }
        public void OnToggleEditMode(bool edit)
        {
            this.OnToggleEditMode(edit, true);
        }

        /// <summary>
        /// Hides the selected entry's visualizer and shows the preview on entry, and does the
        /// reverse on exit. It then hands off to the waypoint or route handler, sets the cursor to
        /// Grab or Select_Single, and syncs the edit toggle.
        /// </summary>
        public void OnToggleEditMode(bool edit, bool save)
        {
            if (this._isTogEdit)
            {
                return;
            }
            this._isTogEdit = true;
            // DataVisualizer is read before the handler runs, so it still refers to the entry
            // being edited.
            if (this.DataVisualizer != null)
            {
                this.DataVisualizer.gameObject.SetActive(!edit);
            }
            this.PreviewVisualizer.gameObject.SetActive(edit);
            switch (CurrentWaypointMode)
            {
                case EnumWaypointMode.Waypoint:
                    OnToggleEditWaypoint(edit, save);
                    break;
                case EnumWaypointMode.Route:
                    this.OnToggleEditRoute(edit, save);
                    break;
            }

            if (edit)
            {
                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_CURSOR_UPDATE, EditorCursorDataTypeEnum.Grab);
            }
            else
            {
                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_CURSOR_UPDATE, EditorCursorDataTypeEnum.Select_Single);
            }

            if (this.TogEditRoute != null)
            {
                this.TogEditRoute.isOn = edit;
            }
            this._isTogEdit = false;
        }

        public void OnToggleEditRoute(bool edit, bool save)
        {
            // IsRouteMode is remembered because the mode-change message sent below resets it.
            var preRouteMode = IsRouteMode;
            // The edit-mode escape action is removed at the start of both paths, so entering again
            // does not leave an older action behind.
            MapEditEscapeController.current.UnregisterAction(ActionPriorityEnum.WAYPOINT_MIX_EDIT);

            UI_MapEditRouteItem select;
            if (edit)
            {
                // 进入路径编辑模式
                select = SelectedRoute;
                // TogglePanel handles this message: it clears the selection and sets IsRouteMode.
                // The next two lines put back the remembered flag and the remembered row.
                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE, nameof(EnumWaypointMode.Waypoint), false);
                IsRouteMode = preRouteMode;
                this.OnSelectRoute(select);

                // The preview is initialised with the edit copy, so every edit is drawn on the
                // preview only.
                PreviewVisualizer.Init(MapEditor, RouteData);
                PreviewVisualizer.TogglePreviewNode(true);
                this.BtnDeleteRoute.gameObject.SetActive(false);

                MapEditEscapeController.current.RegisterAction(() =>
                {
                    this.OnToggleEditMode(false);
                }, ActionPriorityEnum.WAYPOINT_MIX_EDIT);

                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, false, EditorVisualizerClass.TOOLBAR_WAYPOINT);
                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, false, EditorVisualizerClass.DETAIL_INFO);
                // Set only after the reselect above, so OnSelectRoute does not see edit mode and
                // cancel the edit that is just starting.
                this.IsEditRoute = true;
            }
            else
            {
                if (!this.IsEditRoute)
                {
                    return;
                }
                // Saving writes the copy to MapEditor. Cancelling reassigns the original, which
                // discards the copy and duplicates the original again.
                if (save)
                {
                    this.OnSaveRouteData();
                }
                else
                {
                    this.RouteData = this._RouteData;
                }
                this.IsEditRoute = false;

                select = SelectedRoute;
                // When IsRouteMode is false, the route was edited after a global selection, so the
                // editor goes back to mixed select and reopens this panel on the same row. Inside
                // TogglePanel, where _isChangeMode is true, the code only redraws, to avoid
                // re-entering it.
                if (!this.IsRouteMode)
                {
                    if (!this._isChangeMode)
                    {
                        Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE, EditorTabClass.MixSelect);
                        this.OnMsgSelectObj(EditorObjectTypeEnum.ROUTE, null);
                        this.OnSelectRoute(select);
                    }
                    else
                    {
                        this.RefreshVisualizer();
                    }
                }
                else
                {
                    if (!this._isChangeMode)
                    {
                        // Resends the waypoint tab change with the default visualizer flag, so the
                        // panel takes focus again. The row and IsRouteMode are then restored, as
                        // on entry.
                        Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE, nameof(EnumWaypointMode.Waypoint));
                        this.OnSelectRoute(select);
                    }
                    this.IsRouteMode = preRouteMode;
                }
            }
        }

        /// <summary>
        /// Mirrors OnToggleEditRoute for the waypoint slot. It sets the same IsEditRoute flag,
        /// saves through OnSaveWaypointData, and restores from _WaypointData when cancelled.
        /// </summary>
        public void OnToggleEditWaypoint(bool edit, bool save)
        {
            var preRouteMode= IsRouteMode;
            MapEditEscapeController.current.UnregisterAction(ActionPriorityEnum.WAYPOINT_MIX_EDIT);

            UI_MapEditWaypointItem select;
            if (edit)
            {
                // 进入路径编辑模式
                select = SelectedWaypoint;
                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE, nameof(EnumWaypointMode.Waypoint), false);
                IsRouteMode = preRouteMode;
                this.OnSelectWaypoint(select);
                PreviewVisualizer.Init(MapEditor, WaypointData);
                PreviewVisualizer.TogglePreviewNode(true);
                // The delete button stays hidden during edit mode. The slot setters show it again
                // the next time a slot is assigned.
                this.BtnDeleteRoute.gameObject.SetActive(false);

                MapEditEscapeController.current.RegisterAction(() =>
                {
                    this.OnToggleEditMode(false);
                }, ActionPriorityEnum.WAYPOINT_MIX_EDIT);

                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, false, EditorVisualizerClass.TOOLBAR_WAYPOINT);
                Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE, false, EditorVisualizerClass.DETAIL_INFO);
                this.IsEditRoute = true;
            }
            else
            {
                if (!this.IsEditRoute)
                {
                    return;
                }
                if (save)
                {
                    this.OnSaveWaypointData();
                }
                else
                {
                    this.WaypointData = this._WaypointData;
                }
                this.IsEditRoute = false;

                select = this.SelectedWaypoint;
                if (!this.IsRouteMode)
                {
                    if (!this._isChangeMode)
                    {
                        Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE, EditorTabClass.MixSelect);
                        this.OnMsgSelectObj(EditorObjectTypeEnum.ROUTE, null);
                        this.OnSelectWaypoint(select);
                    }
                    else
                    {
                        this.RefreshVisualizer();
                    }
                }
                else
                {
                    if (!this._isChangeMode)
                    {
                        Share<MessageCenter>.shared.SendMessage(MessageConstants.WM_MAP_EDITOR_MODE_CHANGE, nameof(EnumWaypointMode.Waypoint));
                        this.OnSelectWaypoint(select);
                    }
                    this.IsRouteMode = preRouteMode;
                }
            }
        }

        public void OnReverseRoute()
        {
            if (this.RouteData == null)
            {
                return;
            }
            // Reverses the edit copy in place and saves at once. For example, [A, B, C] becomes
            // [C, B, A]. The save reassigns RouteData, so the refreshes after it read the new
            // copy.
            this.RouteData.ListRoutePoints.Reverse();
            this.OnSaveRouteData();
            this.RefreshRouteNodeList(this.RouteData);
            this.RefreshVisualizer();
        }

        /// <summary>
        /// 选中路径
        /// </summary>
        public void OnSelectRoute(UI_MapEditRouteItem item)
        {
            if (SelectedWaypoint != null)
            {
                SelectedWaypoint.SetUISelect(false);
            }
            if (SelectedRoute != null)
            {
                SelectedRoute.SetUISelect(false);
            }
            if (this.PanelConfirmDelete != null)
            {
                this.PanelConfirmDelete.OnClosePanel();
            }

            this.SelectedRoute = item;
            this.SelectedWaypoint = null;
            if (this.IsEditRoute)
            {
                this.OnToggleEditMode(false, false);
            }

            // The escape action for the selection is replaced on every call. It is registered
            // again only when a row is selected, so that escape clears it.
            MapEditEscapeController.current.UnregisterAction(ActionPriorityEnum.WAYPOINT_SELECT_ROUTE);
            if (item != null)
            {
                SelectedRoute.SetUISelect(true);
                this.Init(item.Route);
                this.SwitchEditMode(EnumEditMode.Select);
                MapEditEscapeController.current.RegisterAction(() =>
                {
                    this.OnSelectRoute(null);
                }, ActionPriorityEnum.WAYPOINT_SELECT_ROUTE);
            }
            else
            {
                this.Init(null);
            }
        }

        /// <summary>
        /// 选中航点对象
        /// </summary>
        public void OnSelectWaypoint(UI_MapEditWaypointItem item)
        {
            if(SelectedWaypoint != null)
            {
                SelectedWaypoint.SetUISelect(false);
            }
            if (SelectedRoute != null)
            {
                SelectedRoute.SetUISelect(false);
            }
            if(this.PanelConfirmDelete != null)
            {
                this.PanelConfirmDelete.OnClosePanel();
            }

            this.SelectedWaypoint = item;
            this.SelectedRoute = null;
            if (this.IsEditRoute)
            {
                this.OnToggleEditMode(false, false);
            }

            if (item != null)
            {
                SelectedWaypoint.SetUISelect(true);
                this.Init(item.Waypoint);
                this.SwitchEditMode(EnumEditMode.Select);
                MapEditEscapeController.current.RegisterAction(() =>
                {
                    this.OnSelectWaypoint(null);
                }, ActionPriorityEnum.WAYPOINT_SELECT_WAYPOINT, EditorWidgetsEnum.WAYPOINT);
            }
            else
            {
                this.Init(null);
            }
        }

        public void OnDeleteCurrentRouteWaypoint()
        {
            if (this.PanelConfirmDelete != null)
            {
                // Without a selection the prompt uses the generic text; otherwise it includes the
                // selected entry's name. Confirming calls OnConfirmDelete.
                string filename = "是否确认删除路径?";
                if (this.SelectedRoute != null)
                {
                    filename = $"是否确认删除路径{this.SelectedRoute.Route.Name}";
                }
                else if (this.SelectedWaypoint != null)
                {
                    filename = $"是否确认删除路径点{this.SelectedWaypoint.Waypoint.Name}";
                }
                this.PanelConfirmDelete.OnOpenPanel(this.OnConfirmDelete, null, filename);
            }
            else
            {
                this.OnConfirmDelete();
            }
        }
        public void OnConfirmDelete()
        {
            // Both checks run, but at most one selection is set, and each delete clears both
            // selections first.
            if (this.SelectedRoute != null)
            {
                this.OnDeleteRoute(this.SelectedRoute);
            }
            if (this.SelectedWaypoint != null)
            {
                this.OnDeleteWaypoint(this.SelectedWaypoint);
            }
        }

        public void OnDeleteRoute(UI_MapEditRouteItem item)
        {
            // Clears the selection first, which also leaves edit mode without saving. A null item
            // stops after that.
            this.OnSelectRoute(null);
            if (item == null)
            {
                return;
            }
            if (item.Route != null)
            {
                this.DictRoutes.Remove(item.Route.ID);
                if (this.MapEditor != null)
                {
                    // Passing null as the new data tells MapEditor to replace the route with
                    // nothing. The list row and the map visualizer are then destroyed.
                    this.MapEditor.UpdateRouteData(item.Route, null, true);
                }
            }
            GameObject.Destroy(item.Route.Visualizer.gameObject);
            GameObject.Destroy(item.gameObject);
        }

        public void OnDeleteWaypoint(UI_MapEditWaypointItem item)
        {
            this.OnSelectWaypoint(null);
            if (item == null)
            {
                return;
            }
            if (item.Waypoint != null)
            {
                this.DictWaypoints.Remove(item.Waypoint.ID);
                // _dictCache is kept in step with the waypoint rows.
                this._dictCache.Remove(item.Waypoint.ID);
                if (this.MapEditor != null)
                {
                    this.MapEditor.UpdateWaypointData(item.Waypoint, null, true);
                }
            }
            GameObject.Destroy(item.Waypoint.Visualizer.gameObject);
            GameObject.Destroy(item.gameObject);
        }

        public void OnEnterAddMode()
        {
            this.OnCreateNewWaypoint();
        }

        /// <summary>
        /// Creates a waypoint at the clicked cell and adds it to MapEditor at once, with null as
        /// the old entry. It is then selected without entering edit mode.
        /// </summary>
        public void OnCreateNewWaypoint(Vector3Int pos)
        {
            if(this.MapEditor == null)
            {
                return;
            }

            var route = new CustomWaypointRouteData();
            route.IsRoute = false;
            route.SetDefaultName();
            route.ID = this.MapEditor.GetUniqueWaypointID();
            route.ListRoutePoints = new List<Vector3Int>();
            route.ListRoutePoints.Add(pos.x0z());

            GameObject prefab = GameObject.Instantiate(PrefabVisualizer, CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Waypoint));
            prefab.SetActive(true);
            route.Visualizer = prefab.GetComponent<MapEditWaypointVisualizer>();

            route.Visualizer.Init(this.MapEditor, route);
            route.Visualizer.SetFocus(false);
            route.Visualizer.TogglePreviewNode(false);

            this.MapEditor.UpdateWaypointData(null, route, true);
            this._dictCache[route.ID] = route;
            this.OnSelectWaypoint(this.UIAddWaypointItem(route));
        }

        /// <summary>
        /// 创建新的航点对象
        /// </summary>
        public void OnCreateNewWaypoint()
        {
            var route = new CustomWaypointRouteData();
            route.IsRoute = false;
            route.SetDefaultName();

            GameObject prefab = GameObject.Instantiate(PrefabVisualizer, CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Route));
            prefab.SetActive(true);
            route.Visualizer = prefab.GetComponent<MapEditWaypointVisualizer>();

            route.Visualizer.Init(this.MapEditor, route);
            route.Visualizer.SetFocus(false);
            route.Visualizer.TogglePreviewNode(false);

            if (this.MapEditor != null)
            {
                route.ID = this.MapEditor.GetUniqueWaypointID();
            }
            var item = UIAddWaypointItem(route);
            item.ActionOnSelectItem?.Invoke(item);
            this.OnToggleEditMode(true);
        }

        /// <summary>
        /// Returns true when the clicked cell is accepted. _Dragging is set even when the cell is
        /// then rejected: because MapEditor reports a different waypoint there, or because the
        /// preview cannot sample the cell. A cell the waypoint already uses returns true with no
        /// change.
        /// </summary>
        public bool OnSetWaypointPos(Vector3Int pos)
        {
            if (this.WaypointData == null)
            {
                return false;
            }
            this._Dragging = true;

            var preWaypoint = MapEditor.GetWaypointFromPos(pos);
            if (preWaypoint != null && WaypointData != preWaypoint)
            {
                return false;
            }

            if (PreviewVisualizer != null)
            {
                if (!PreviewVisualizer.SamplePosition(pos, out var hit))
                {
                    return false;
                }
                PreviewVisualizer.TogglePreviewNode(false);
            }
            this.CursorPos = pos.x0z();
            if (WaypointData.ListRoutePoints.FindIndex(i => i.x0z() == pos.x0z()) > -1)
            {
                // 已经存在
                return true;
            }
            // A waypoint holds exactly one point, so the old point is replaced rather than added
            // to.
            this.WaypointData.ListRoutePoints.Clear();
            this.WaypointData.ListRoutePoints.Add(pos);
            this.RefreshRouteNodeList(this.WaypointData);
            this.RefreshVisualizer();

            return true;
        }

        public void OnConfirmWaypointCreate(CustomWaypointRouteData waypoint)
        {
            // The data is added as a route row, and its select callback runs before edit mode is
            // entered.
            var item = UIAddRouteItem(waypoint);
            item.ActionOnSelectItem?.Invoke(item);
            this.OnToggleEditMode(true);
        }

        /// <summary>
        /// Builds a new route with its own visualizer and a unique route ID. It is selected and put
        /// into edit mode; MapEditor receives it only when a save runs.
        /// </summary>
        public void OnCreateNewRoute()
        {
            var route = new CustomWaypointRouteData();
            route.IsRoute = true;
            route.SetDefaultName();

            GameObject prefab = GameObject.Instantiate(PrefabVisualizer, CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Route));
            prefab.SetActive(true);
            route.Visualizer = prefab.GetComponent<MapEditWaypointVisualizer>();

            route.Visualizer.Init(this.MapEditor, route);
            route.Visualizer.SetFocus(false);
            route.Visualizer.TogglePreviewNode(false);

            if (this.MapEditor != null)
            {
                route.ID = this.MapEditor.GetUniqueRouteID();
            }
            var item = UIAddRouteItem(route);
            item.ActionOnSelectItem?.Invoke(item);
            this.OnToggleEditMode(true);
        }

        [OnMessage(MessageConstants.WM_MAP_EDITOR_RELOAD)]
        private void OnMsgReload(object w, object l)
        {
            // The visualizers are assigned one frame after the reload message, through a coroutine
            // that lives as long as the scene.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoAssignVisualizer(), EnumLifeTime.LIFETIME_SCENE);
        }

        IEnumerator CoAssignVisualizer()
        {
            yield return null;
            this.AssignVisualizerForSaveData();
        }

        /// <summary>
        /// Gives every loaded waypoint and route that lacks a visualizer a new one, placed under
        /// the container for its kind. Entries that already have a visualizer are left alone.
        /// </summary>
        public void AssignVisualizerForSaveData()
        {
            if (this.MapEditor != null && this.MapEditor.CurrentMapData != null)
            {
                foreach (var routeKV in this.MapEditor.CurrentMapData.DictWaypoints.Dict)
                {
                    var route = routeKV.Value;
                    if (route.Visualizer == null)
                    {
                        GameObject prefab = GameObject.Instantiate(PrefabVisualizer, CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Waypoint));
                        prefab.SetActive(true);
                        route.Visualizer = prefab.GetComponent<MapEditWaypointVisualizer>();

                        route.Visualizer.Init(this.MapEditor, route);
                        route.Visualizer.SetFocus(false);
                        route.Visualizer.TogglePreviewNode(false);
                    }
                }
                foreach (var routeKV in this.MapEditor.CurrentMapData.DictRoutes.Dict)
                {
                    var route = routeKV.Value;
                    if (route.Visualizer == null)
                    {
                        GameObject prefab = GameObject.Instantiate(PrefabVisualizer, CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Route));
                        prefab.SetActive(true);
                        route.Visualizer = prefab.GetComponent<MapEditWaypointVisualizer>();

                        route.Visualizer.Init(this.MapEditor, route);
                        route.Visualizer.SetFocus(false);
                        route.Visualizer.TogglePreviewNode(false);
                    }
                }
            }
        }

        /// <summary>
        /// 左键增加路径点
        /// </summary>
        /// <param name="pos"></param>
        public void OnAddRouteNode(Vector3Int pos)
        {
            if (this.RouteData == null)
            {
                return;
            }
            this._Dragging = true;

            bool preview = false;
            if (this.PreviewVisualizer != null)
            {
                PreviewVisualizer.TogglePreviewNode(false);
                preview = PreviewVisualizer.SamplePosition(pos, out var hit);
            }

            this.CursorPos = pos.x0z();

            // 检查是否存在选中的路径点
            var selIdx = this.RouteData.ListRoutePoints.FindIndex(i => i.x0z() == pos.x0z());
            // Pressing on an existing point starts dragging that point instead of adding a new
            // one.
            if (selIdx > -1)
            {
                this._DraggingIdx = selIdx;
                RefreshVisualizer();
                return;
            }

            if (!preview)
            {
                return;
            }
            // For example, with [A, B, C] and the segment after node 0 hovered, _InsertIdx is 1
            // and the list becomes [A, P, B, C], with P dragged. With no segment hovered, P is
            // appended at index 3.
            if (this._InsertIdx > 0)
            {
                this._DraggingIdx = this._InsertIdx;
                this.RouteData.ListRoutePoints.Insert(this._InsertIdx, pos);
            }
            else
            {
                this._DraggingIdx = this.RouteData.ListRoutePoints.Count;
                this.RouteData.ListRoutePoints.Add(pos);
            }

            this.RefreshRouteNodeList(this.RouteData);
            this.RefreshVisualizer();
        }

        /// <summary>
        /// With remove set, the whole waypoint is deleted. Otherwise its single point moves to the
        /// cell if the preview can sample it and MapEditor reports no waypoint there. The list must
        /// already hold a point at index 0.
        /// </summary>
        public void OnUpdateWaypoint(Vector3Int pos, bool remove = false)
        {
            if (this.WaypointData == null)
            {
                return;
            }
            bool isChanged = false;
            if (remove)
            {
                if (this.DictWaypoints.TryGetValue(WaypointData.ID, out var item))
                {
                    this.OnDeleteWaypoint(item);
                }
                isChanged = true;
            }
            else
            {
                if (PreviewVisualizer != null)
                {
                    if (!PreviewVisualizer.SamplePosition(pos, out var hit))
                    {
                        return;
                    }
                }
                if (MapEditor.GetWaypointFromPos(pos) == null)
                {
                    WaypointData.ListRoutePoints[0] = pos.x0z();
                    isChanged = true;
                }
            }
            if(isChanged)
            {
                this.RefreshVisualizer();
            }
        }

        /// <summary>
        /// 移动或删除路径点
        /// </summary>
        /// <param name="pos"></param>
        public void OnUpdateRouteNode(Vector3Int pos, bool remove = false)
        {
            if (this.RouteData == null)
            {
                return;
            }
            bool isChanged = false;
            var idx = this.RouteData.ListRoutePoints
                .FindIndex(i => i.x0z() == pos.x0z());
            if (idx > -1)
            {
                if (remove)
                {
                    this.RouteData.ListRoutePoints.RemoveAll(i => i.x0z() == pos.x0z());
                    isChanged = true;
                }
                else
                {
                    return;
                }
            }
            if (!remove)
            {
                if(PreviewVisualizer != null)
                {
                    if(!PreviewVisualizer.SamplePosition(pos, out var hit))
                    {
                        return;
                    }
                }
                // The bounds check ignores a drag index that no longer fits, for example after
                // points were removed.
                if(this._DraggingIdx > -1 && this._DraggingIdx < this.RouteData.ListRoutePoints.Count)
                {
                    this.RouteData.ListRoutePoints[this._DraggingIdx] = pos.x0z();
                    isChanged = true;
                }
            }

            if (isChanged)
            {
                this.RefreshRouteNodeList(this.RouteData);
                this.RefreshVisualizer();
            }
        }

        /// <summary>
        /// 应用设置
        /// </summary>
        public void OnSaveRouteData()
        {
            this.MapEditor.UpdateRouteData(this._RouteData, this.RouteData, true);
            if(this.SelectedRoute != null)
            {
                this.SelectedRoute.Route = this.RouteData;
            }
            this.RouteData = this.RouteData;
        }

        /// <summary>
        /// Works like OnSaveRouteData for the waypoint slot. It requires MapEditor to be set.
        /// </summary>
        public void OnSaveWaypointData()
        {
            this.MapEditor.UpdateWaypointData(this._WaypointData, this.WaypointData, true);
            if (this.SelectedWaypoint != null)
            {
                this.SelectedWaypoint.Waypoint = this.WaypointData;
            }
            this.WaypointData = this.WaypointData;
        }

        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="name"></param>
        public void OnSetWaypointName(string name)
        {
            if (MapEditor == null)
            {
                return;
            }
            if (this._OnInit)
            {
                return;
            }
            bool isValid = !string.IsNullOrEmpty(name);
            // 搜索敏感词汇
            isValid &= !WordFilter.CheckStr(name, false);
            if (GOWaypointNameCheckWarning != null)
            {
                GOWaypointNameCheckWarning.gameObject.SetActive(!isValid);
            }
            if (!isValid)
            {
                if (this.InputWaypointName != null)
                {
                    string preName = "";
                    if (WaypointData != null)
                    {
                        preName = WaypointData.Name;
                    }
                    else if (RouteData != null)
                    {
                        preName = RouteData.Name;
                    }
                    this.InputWaypointName.SetTextWithoutNotify(preName);
                    return;
                }
            }
            else
            {
                if (WaypointData != null)
                {
                    WaypointData.Name = name;
                    UI_MapEditWaypointItem item;
                    if (this.DictWaypoints != null && this.DictWaypoints.TryGetValue(WaypointData.ID, out item))
                    {
                        item.Init(this.WaypointData);
                    }
                }
                if (RouteData != null)
                {
                    RouteData.Name = name;
                    UI_MapEditRouteItem item;
                    if (this.DictRoutes != null && this.DictRoutes.TryGetValue(RouteData.ID, out item))
                    {
                        item.Init(this.RouteData);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the picker's index as ColorID to every loaded slot, refreshes the matching rows
        /// and redraws. No save is made here.
        /// </summary>
        public void OnSetWaypointColor(int colorIdx)
        {
            if (this.WaypointData != null)
            {
                this.WaypointData.ColorID = colorIdx;
                UI_MapEditWaypointItem item;
                if (this.DictWaypoints != null && this.DictWaypoints.TryGetValue(WaypointData.ID, out item))
                {
                    item.Init(this.WaypointData);
                }
            }
            if (this.RouteData != null)
            {
                this.RouteData.ColorID = colorIdx;
                UI_MapEditRouteItem item;
                if (this.DictRoutes != null && this.DictRoutes.TryGetValue(RouteData.ID, out item))
                {
                    item.Init(this.RouteData);
                }
            }
            this.RefreshVisualizer();
        }
        #endregion
    }
}
