// The sandbox: the start panel (new map, template or load), the map editor (TestTiledMapEdit with its cursor,
// panels and WFC generator) and the level loader that plays an edited map; with the tile prefabs it loads.
using System.Collections.Generic;
using LORVIRA;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string Sandbox = "Sandbox";

        // The Plain tile set (data/Resources/Tiles/Plain/Plain.json names these prefabs): id, group, tags,
        // lowest floor it may stand on in a generated map.
        static readonly (string Id, string Group, string[] Tags, int ExcludeBottom)[] PlainTiles =
        {
            ("empty", "empty", new string[0], 1),
            ("ground", "ground", new string[0], 0),
            ("grass", "grass", new string[0], 0),
            ("rock_top_001", "rock", new string[0], 1),
            ("wall", "wall", new[] { "Building" }, 1),
            ("gate", "gate", new[] { "Building" }, 1),
            ("barrack", "barrack", new[] { "Building" }, 1),
        };

        static void RegisterEditor()
        {
            EngineHost.RegisterScene(Sandbox, BuildSandbox);
            RegisterEditorTutorials();
            RegisterEditorBuildings();
            RegisterEditorAdditions();
            foreach (var tile in PlainTiles)
            {
                var t = tile;
                EngineHost.RegisterPrefab("Tiles/Plain/" + t.Id, () => TilePrefab(t.Id, t.Group, t.Tags, t.ExcludeBottom));
            }
            // The sandbox's logic: what starts a process (a troop entering an area) and the steps it runs.
            EngineHost.RegisterPrefab("Logic/Triggers/Sandbox/OnEnterArea", () =>
            {
                var trigger = Build.Object<MapEditLogicTrigger_OnEnterArea>("OnEnterArea");
                trigger.UserAssignTriggerID = true;
                trigger.TriggerID = "OnEnterArea";
                trigger.TriggerTitle = "Troop enters an area";
                trigger.ListParams = new List<UnitParamItem> { new UnitParamItem { ParamName = "GroupID", ParamTitle = "Area", ParamType = EnumParamType.STRING } };
                return trigger.gameObject;
            });
            // The AI blocks and the logic steps, with their graphs.
            RegisterEditorGraphs();
        }

        static GameObject AIUnit<T>(string id) where T : MapEditAIUnit
        {
            var go = Build.Object(id);
            go.AddComponent<MapEditAIMsgReceiverSetting>();
            var unit = go.AddComponent<T>();
            unit.UniqueUnitID = id;
            unit.UnitTitle = id;
            return go;
        }

        // A tile: its WFC settings and, unless empty, a block the troop cursor's ray can stand on and its top in the map grid.
        static GameObject TilePrefab(string id, string group, string[] tags, int excludeBottom)
        {
            var go = Build.Object(id);
            var setting = go.AddComponent<WFCTileDataSetting>();
            setting.TileID = id;
            setting.UserAssignTileID = true;
            setting.TileGroup = group;
            setting.ExcludeBottomLevels = excludeBottom;
            setting.ListAdditionalTags.AddRange(tags);
            if (id != "empty")
            {
                var box = go.AddComponent<BoxCollider>();
                box.size = GameUtility.GridSize;
                box.center = Vector3.up * GameUtility.GridSize.y * 0.5f;
                go.layer = Layers.Ground;
                // The height a troop stands at on this tile, for the map grid.
                var info = Build.Object<MapGridInfoData>("GridInfo", go.transform);
                info.transform.localPosition = Vector3.up * GameUtility.GridSize.y;
            }
            return go;
        }

        static void BuildSandbox()
        {
            // The camera rig looks straight down on the map; the editor moves it over the spawn point.
            var rig = Build.Object<CameraController>("CameraRig");
            var cam = Build.Camera();
            cam.transform.SetParent(rig.transform, false);
            rig.Cam = cam.GetComponent<Camera>();
            rig.CurrentAngleX = 90f;
            rig.OverLookCameraOffset = new Vector3(0f, 0f, -45f);
            Audio();

            // The editor's cross-scene settings: the troop groups its dropdowns offer.
            var crossScene = Build.Object<CrossSceneEnvironmentVariables>("CrossSceneEnvironment");
            crossScene.ListTroopGroup = new List<int> { 0, 1, 2, 3, 4, 5 };
            TroopDataManager();
            PrefabLists();
            // The troop groups' names, which the editor's group dropdowns and team rows show (the names the data
            // localizes: Player, CPU1...).
            var teamMgr = Build.Object<TroopTeamMgr>("TroopTeamMgr");
            foreach (var group in crossScene.ListTroopGroup)
                teamMgr.ListTroopGroupName.Add(new TroopTeamMgr.ItemTroopGroupName { GroupID = group, GroupName = group == 0 ? "Player" : "CPU" + group });
            Build.Object<MapEditVisualizerContainer>("Visualizers");
            Build.Object<MapEditEscapeController>("Escape");
            Build.Object<CustomUnitListLoader>("CustomUnits");
            var equipment = Build.Object<EquipmentInventoryMgr>("Equipment");
            Build.Set(equipment, "EquipmentDataDB", Resources.Load<LORVIRA.Equipment.EquipmentDataDB>("Game/Equipment/EquipmentDB"));
            var colors = Build.Object<Mivador.Unit.TroopColorMgr>("TroopColors");
            for (int group = 0; group < 6; group++)
                colors.ListColorData.Add(new Mivador.Unit.TroopColorData { GroupID = group, GroupColor = Color.HSVToRGB(group / 6f, 0.8f, 0.9f), GroupUIColor = Color.HSVToRGB(group / 6f, 0.6f, 1f) });

            var loader = MapEditor(null, rig.gameObject);
            var editor = loader.MapEditor;
            var cursor = editor.Cursor;
            var generator = loader.MapGenerator;

            // What a test play of the edited map runs on: the level's services and the battle managers.
            var managers = Build.Object("Managers");
            managers.AddComponent<GameServiceMgr>();
            managers.AddComponent<Mivador.Unit.AbilityMgr>();
            managers.AddComponent<Mivador.Unit.TroopHotKeyMgr>();
            // The battle input that selects the player's troops (their roster, their hotkeys) and orders them.
            BattleInput();
            rig.gameObject.AddComponent<PossessController>();
            rig.gameObject.AddComponent<PlatformSpecificController>();

            var canvas = Build.Canvas("Canvas").transform;
            SceneSwitcher(canvas);
            SandboxPlay(canvas);
            SandboxBuildingsPlay(canvas);
            var speed = Build.UI<TimeScaleControl>("GameSpeed", canvas);
            speed.TimeScaleFixClamp = new Vector2(0.5f, 2f);
            Build.Set(speed, "timeScaleFixText", Build.Text("Text", speed.transform));
            Build.Set(speed, "textPresentingTime", 1f);
            var toolbar = EditorPanels(canvas, editor, cursor);
            MessageButton("Play", toolbar.transform, "WM.MAPEDITOR.DUPLICATE");
            MessageButton("Reset", toolbar.transform, "WM.MAPEDITOR.CLICKRESET");
            EditorTutorials(canvas, toolbar.transform);
            TriggerSelection(canvas);
            toolbar.SetActive(false);
            SandboxInit(canvas, loader, generator, toolbar, canvas.Find("Editor/LoadMap").GetComponent<UI_PanelLoadMapData>());
            // The editor's notices, over its panels: a change refused, a map loaded, a troop placed.
            PopUpNotices(canvas);
        }

        // The map editor (TestTiledMapEdit with its containers and cursor) and the level loader that plays
        // its map, with the generator they share: under parent (null: at the scene's root).
        static MapEditLevelLoader MapEditor(Transform parent, GameObject cameraRig)
        {
            // The generator: a height map (plain or forest), then WFC over the tile set of the chosen rule set.
            var wfc = Build.Object("WFC", parent);
            var generator = wfc.AddComponent<SandboxPlainMapGenerator>();
            generator.DebugRefreshMap = false;
            generator.CustomMapSize = new Vector3Int(12, 10, 12);
            var wfcGen = wfc.AddComponent<WFCTiledMapGenerator>();
            wfcGen.CreateInstance = false;
            var wfc2d = wfc.AddComponent<WFCTiledMapPreProcessor_2DMap>();
            // The sandbox's height maps hold terrain only (no walls, gates or barracks to lay out).
            wfc2d.TerrianOnly = true;

            // The editor and its containers.
            var editor = Build.Object<TestTiledMapEdit>("MapEditor", parent);
            editor.TileContainer = Build.Object("TileContainer", editor.transform);
            editor.DynamicTileContainer = Build.Object("DynamicTileContainer", editor.transform);
            // Where the editor keeps its interactable things (the buildings placed): asleep, as a played
            // map's copies of them are the live ones (Scenes/Editor.Buildings.cs).
            editor.DynamicTileContainer.SetActive(false);
            editor.ListTriggerSets = new List<string> { "Sandbox" };
            editor.ListLogicUnitSets = new List<string> { "Sandbox" };
            editor.GOCameraContainer = cameraRig;

            var cursor = EditorCursor(editor);
            cursor.transform.SetParent(parent, false);
            editor.Cursor = cursor;
            cursor.AreaIndicator = AreaIndicator(editor, parent);
            editor.PrefabTroopMark = Build.Prefab(TroopMark);

            var loader = Build.Object<MapEditLevelLoader>("LevelLoader", parent);
            loader.MapEditor = editor;
            loader.WFCModule = wfc2d;
            loader.MapGenerator = generator;
            loader.GOCameraContainer = cameraRig;
            loader.PrefabMapContainer = Build.Prefab(() => Build.Object("Map"));
            PlayedMapPrefabs(loader);
            return loader;
        }

        // The editor's cursor: the pointed cell, the preview of what a click places and the troop marker.
        static TestMapEditCursor EditorCursor(TestTiledMapEdit editor)
        {
            var cursor = Build.Object<TestMapEditCursor>("EditorCursor");
            cursor.MapEditor = editor;
            cursor.Cursor = Build.Object("Cursor", cursor.transform);
            cursor.PointCursor = Build.Object("PointCursor", cursor.transform);
            cursor.HighlightCursor = Build.Object("HighlightCursor", cursor.transform);
            cursor.SpawnPointCursor = Build.Object("SpawnPointCursor", cursor.transform);
            cursor.EditEffect = Build.Prefab(() => Build.Object("EditEffect"));
            var autoSwitch = Build.Object<MapEditCursorAutoSwitch>("CursorSwitch", cursor.Cursor.transform);
            autoSwitch.DefaultCursor = Build.Object("Default", autoSwitch.transform);
            autoSwitch.SpawnCursor = Build.Object("Spawn", autoSwitch.transform);
            cursor.CursorSwitch = autoSwitch;
            var troopCursor = Build.Object<MapEditCursorActiveToggle>("TroopCursor", cursor.transform);
            troopCursor.GOActive = Build.Object("Active", troopCursor.transform);
            troopCursor.GOInactive = Build.Object("Inactive", troopCursor.transform);
            cursor.TroopPlacementCursor = troopCursor;
            cursor.TriggerCursor = Build.Object<MapEditTriggerVisualizer>("TriggerCursor", cursor.transform);
            cursor.TriggerCursor.GOVisualizer = Build.Object("Box", cursor.TriggerCursor.transform);
            var confirm = Build.Object<LORVIRA.UI.ConfirmUI>("TroopConfirm", cursor.transform);
            Build.Set(cursor, "troopPlacementConfirm", confirm);
            return cursor;
        }

        // The editor's panels; they listen for the map from the start, and the toolbar shows once a map is loaded.
        static GameObject EditorPanels(Transform canvas, TestTiledMapEdit editor, TestMapEditCursor cursor)
        {
            var root = Build.UI("Editor", canvas);
            var toolbar = Build.UI("Toolbar", root.transform);
            editor.ButtonUndo = Build.Button("Undo", toolbar.transform, editor.OnClickUndo);
            editor.ButtonRedo = Build.Button("Redo", toolbar.transform, editor.OnClickRedo);

            // The mode bar: one toggle a mode, kept in step with the mode-change message.
            var modes = Build.UI("Modes", root.transform);
            var selector = modes.AddComponent<UI_MapEditModeSelector>();
            selector.ListSelector = new List<UI_MapEditModeSelector.SelectorItem>();
            foreach (var mode in new[] { "Select", "Brush", "Spawn", "Trigger", "PlaceTroop", "EditArea", "Waypoint", "CustomUnit", "Logic", "MixSelect" })
            {
                var toggle = Build.UI<Toggle>(mode, modes.transform);
                selector.ListSelector.Add(new UI_MapEditModeSelector.SelectorItem { ModeKey = mode, TogItem = toggle });
            }

            // The brushes: one a tile group of the loaded tile set, with the two filter rows.
            var brushes = Build.UI("Brushes", root.transform);
            var brushView = brushes.AddComponent<UI_MapEditBrushView>();
            brushView.Editor = editor;
            brushView.Container = Build.UI("Items", brushes.transform);
            brushView.ContainerFilter1 = Build.UI("Filter1", brushes.transform);
            brushView.ContainerFilter2 = Build.UI("Filter2", brushes.transform);
            brushView.PrefabItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditBrushItem>("Brush", null);
                item.BtnItem = Build.Button("Button", item.transform, item.ChangeBrush);
                item.ImageContainer = Build.Image("Icon", item.transform);
                item.GOHighlight = Build.UI("Highlight", item.transform);
                return item.gameObject;
            });
            brushView.PrefabBrushFilter1 = Build.Prefab(BrushFilter);
            brushView.PrefabBrushFilter2 = Build.Prefab(BrushFilter);

            // The yes/no bar and the text box the editor calls up (a trigger's placing and naming).
            var confirmBar = Build.UI<MapEditConfirmBarController>("ConfirmBar", root.transform);
            Build.Button("Yes", confirmBar.transform, confirmBar.OnClickYes);
            Build.Button("No", confirmBar.transform, confirmBar.OnClickNo);
            var textInput = Build.UI<UI_MapEditTextInput>("TextInput", root.transform);
            textInput.InputField = Build.UI<InputField>("Text", textInput.transform);
            textInput.Placeholder = Build.Text("Placeholder", textInput.transform);
            Build.Button("Confirm", textInput.transform, textInput.OnClickConfirm);
            Build.Button("Cancel", textInput.transform, textInput.OnClickCancel);
            MessageButton("NewTrigger", root.transform, "WM_MAP_EDITOR_NEW_TRIGGER");

            TeamPanel(root.transform, toolbar.transform, editor);
            BarrackPanel(root.transform, editor);
            LogicPanel(root.transform);
            WaypointPanel(root.transform, editor);
            TroopPanel(root.transform, editor, cursor);
            UnitCustomizer(toolbar.transform, editor);
            EditorTitle(root.transform);
            TroopSnapshot();
            AdditionConfig(root.transform, editor);
            SelectionWheel(root.transform);
            MapFilePanels(root.transform, toolbar.transform);
            var units = UnitManagement(root.transform);
            Build.Button("Units", toolbar.transform, units.LoadUndo);
            return toolbar;
        }

        // Save the map under a name, and the list of saved maps (the last edit first) to load, rename or delete.
        static void MapFilePanels(Transform parent, Transform toolbar)
        {
            var save = Build.UI<UI_PanelSaveMapData>("SaveMap", parent);
            save.GORoot = save.gameObject;
            save.InputMapDataName = Build.UI<InputField>("Name", save.transform);
            save.InputMapDataName.onValueChanged.AddListener(save.OnNameInput);
            save.BtnConfirm = Build.Button("Confirm", save.transform, save.OnClickSave);
            save.BtnCancel = Build.Button("Cancel", save.transform, save.ClosePanel);
            save.ImgSnapshot = Build.Image("Snapshot", save.transform);
            save.GOWarningIllegalName = Build.UI("IllegalName", save.transform);
            save.gameObject.SetActive(false);
            Build.Button("Save", toolbar, () => save.OpenPanel(false));
            Build.Button("QuickSave", toolbar, () => save.OpenPanel(true));

            var load = Build.UI<UI_PanelLoadMapData>("LoadMap", parent);
            load.GORoot = load.gameObject;
            load.ListSaveData = new List<UI_MapEditSaveDataItem>();
            var pages = Build.UI("Pages", load.transform);
            load.SaveDataContainer = Build.UI("NewItems", load.transform).transform;
            Build.Set(load, "container", pages.GetComponent<RectTransform>());
            Build.Set(load, "pagePrefab", Build.Prefab(() => Build.UI("Page", null)).GetComponent<RectTransform>());
            Build.Set(load, "countPerPage", 6);
            Build.Set(load, "leftArrow", Build.Button("Left", load.transform, () => load.SelectNext(-1)));
            Build.Set(load, "rightArrow", Build.Button("Right", load.transform, () => load.SelectNext(1)));
            load.PrefabBtn = Build.Prefab(() => SaveDataItem("MapItem"));
            load.BtnLoadData = Build.Button("Load", load.transform, load.OnLoadData);
            Build.Button("Close", load.transform, load.ClosePanel);
            load.gameObject.SetActive(false);
            Build.Button("Open", toolbar, load.OpenPanel);
        }

        // The custom units and their sets: the unit list by set, the set tabs, a unit's card and editor (with a new
        // unit's type step and the portrait, body, battle value and equipment tabs), a set's card and editor (name,
        // members, icon), and the unit-edit / set-edit switch. Opened from the toolbar (and, as the unit selector,
        // from the troop panel).
        static UI_UnitManagementBaseView UnitManagement(Transform parent, string panelName = "Units")
        {
            var panel = Build.UI(panelName, parent);
            panel.SetActive(false);
            var view = panel.AddComponent<UI_UnitManagementBaseView>();
            view.GORoot = panel;
            view.GOUnitListRoot = Build.UI("UnitList", panel.transform);
            var sources = new List<CustomUnitSetData.EnumSetSource>((CustomUnitSetData.EnumSetSource[])System.Enum.GetValues(typeof(CustomUnitSetData.EnumSetSource)));

            // The units, under a title a set.
            var tabUnit = Build.UI<UI_UnitManagement_TabUnit>("TabUnit", view.GOUnitListRoot.transform);
            tabUnit.RTScrollMask = tabUnit.GetComponent<RectTransform>();
            var scroll = Build.UI<ScrollRect>("Scroll", tabUnit.transform);
            scroll.viewport = scroll.GetComponent<RectTransform>();
            scroll.content = Build.UI("Content", scroll.transform).GetComponent<RectTransform>();
            scroll.content.gameObject.AddComponent<ContentSizeFitter>();
            scroll.content.gameObject.AddComponent<ToggleGroup>();
            tabUnit.ScrollUnitContainer = scroll;
            tabUnit.SetSourceFilter = sources;
            tabUnit.PrefabUnit = Build.Prefab(() => UnitItem("Unit"));
            tabUnit.PrefabSetTitle = Build.Prefab(() =>
            {
                var title = Build.UI<UI_UnitManagement_SetTitleItem>("SetTitle", null);
                title.TxtSetTitle = Build.Text("Name", title.transform);
                return title.gameObject;
            });
            tabUnit.BaseView = view;
            view.TabUnit = tabUnit;

            // The sets.
            var tabSet = Build.UI<UI_UnitManagement_TabSet>("TabSet", view.GOUnitListRoot.transform);
            tabSet.RTScrollMask = tabSet.GetComponent<RectTransform>();
            tabSet.GOSetContainer = Build.UI("Sets", tabSet.transform);
            tabSet.SetSourceFilter = sources;
            tabSet.PrefabSetItem = Build.Prefab(() =>
            {
                var set = Build.UI<UI_UnitManagement_SetItem>("Set", null);
                set.RTScrollMask = set.GetComponent<RectTransform>();
                set.TxtSetName = Build.Text("Name", set.transform);
                Build.Button("Select", set.transform, set.OnSetClicked);
                return set.gameObject;
            });
            tabSet.BaseView = view;
            view.TabSet = tabSet;

            // A unit's card, and its editor.
            var detail = Build.UI<UI_UnitManagement_UnitDetail>("UnitDetail", panel.transform);
            detail.GORoot = detail.gameObject;
            detail.ListPanels = new List<UI_UnitManagement_UnitDetail.UnitDetailPanelItem>();
            detail.GOPanelPreview = Build.UI("Card", detail.transform);
            detail.TxtUnitName = Build.Text("Name", detail.GOPanelPreview.transform);
            detail.TxtUnitHP = Build.Text("HP", detail.GOPanelPreview.transform);
            detail.TxtUnitAtk = Build.Text("Atk", detail.GOPanelPreview.transform);
            detail.BtnUnitEdit = Build.Button("Edit", detail.GOPanelPreview.transform);
            detail.BtnDeleteUnit = Build.Button("Delete", detail.GOPanelPreview.transform);
            detail.BtnAddUnit = Build.Button("AddUnit", panel.transform);
            detail.GOPanelEdit = Build.UI("Editor", detail.transform);
            var basic = Build.UI("Basic", detail.GOPanelEdit.transform);
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = basic, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.BASIC });
            detail.InputUnitName = Build.UI<InputField>("Name", basic.transform);
            detail.GOWarning_NameIllegal = Build.UI("IllegalName", basic.transform);
            detail.UnitHP = ValueInput("HP", basic.transform);
            detail.UnitAtk = ValueInput("Atk", basic.transform);
            detail.UnitSPD = ValueInput("Speed", basic.transform);
            detail.BtnConfirmEdit = Build.Button("Confirm", detail.GOPanelEdit.transform);
            detail.BtnDiscardEdit = Build.Button("Discard", detail.GOPanelEdit.transform);
            UnitDetailPortrait(detail, basic.transform);
            UnitDetailInit(detail);
            UnitDetailShapeAndBattle(detail, basic.transform);
            UnitDetailEquipment(detail, basic.transform);
            UnitDetailAbilities(detail, basic.transform);
            view.TabUnitDetail = detail;

            // A set's card, and its editor (name, description, members moved in and out).
            var setDetail = Build.UI<UI_UnitManagement_SetDetail>("SetDetail", panel.transform);
            setDetail.BaseView = view;
            setDetail.GOTabPreview = Build.UI("Card", setDetail.transform);
            setDetail.TxtSetTitle = Build.Text("Name", setDetail.GOTabPreview.transform);
            setDetail.TxtSetDescription = Build.Text("Description", setDetail.GOTabPreview.transform);
            setDetail.TxtSetUnitCount = Build.Text("UnitCount", setDetail.GOTabPreview.transform);
            setDetail.BtnAddSet = Build.Button("NewSet", setDetail.GOTabPreview.transform);
            setDetail.BtnEditSet = Build.Button("Edit", setDetail.GOTabPreview.transform);
            setDetail.BtnDeleteSet = Build.Button("Delete", setDetail.GOTabPreview.transform);
            setDetail.GOTabEdit = Build.UI("Editor", setDetail.transform);
            setDetail.InputSetTitle = Build.UI<InputField>("Name", setDetail.GOTabEdit.transform);
            setDetail.InputSetDescription = Build.UI<InputField>("Description", setDetail.GOTabEdit.transform);
            setDetail.ListPanelItem = new List<UI_UnitManagement_SetDetail.SetDetailPanelItem>();
            var members = Build.UI("Members", setDetail.GOTabEdit.transform);
            setDetail.ListPanelItem.Add(new UI_UnitManagement_SetDetail.SetDetailPanelItem { Target = members, EnumPanel = UI_UnitManagement_SetDetail.EnumEditPanel.UNIT, FoldTab = SlidingPanel(members) });
            setDetail.EditUnitContainer = Build.UI("InSet", members.transform);
            setDetail.EditUndefineUnitContainer = Build.UI("NotInSet", members.transform);
            setDetail.PrefabEditUnit = Build.Prefab(() => UnitItem("Member"));
            setDetail.PrefabUndefineEditUnit = Build.Prefab(() => UnitItem("Candidate"));
            Build.Button("EditMembers", setDetail.GOTabEdit.transform, setDetail.OnToggleUnitManagementPanel);
            Build.Button("ApplyMembers", members.transform, setDetail.OnApplyUnitManagement);
            setDetail.BtnConfirmEdit = Build.Button("Confirm", setDetail.GOTabEdit.transform);
            setDetail.BtnDiscardEdit = Build.Button("Discard", setDetail.GOTabEdit.transform);
            SetIconEdit(setDetail);
            view.TabSetDetail = setDetail;
            tabSet.BtnNewSet = Build.Button("NewSet", tabSet.transform, setDetail.OnCreateSet);

            // Which sets the lists show: all, the player's own (and the units in none), the built-in ones.
            var filters = Build.UI<ToggleGroup>("Filters", panel.transform);
            foreach (var (name, shown) in new[]
            {
                ("All", sources),
                ("Custom", new List<CustomUnitSetData.EnumSetSource> { CustomUnitSetData.EnumSetSource.CUSTOM, CustomUnitSetData.EnumSetSource.DEFAULT }),
                ("BuildIn", new List<CustomUnitSetData.EnumSetSource> { CustomUnitSetData.EnumSetSource.BUILD_IN }),
            })
            {
                var toggle = Build.UI<Toggle>(name, filters.transform);
                toggle.isOn = name == "All";
                toggle.group = filters;
                var filter = toggle.gameObject.AddComponent<UI_UnitManagement_SetFilter>();
                filter.ListFilter = shown;
                filter.BaseView = view;
            }

            // Unit editing or set editing.
            var modes = Build.UI<UI_UnitManagement_ModeSelect>("Modes", panel.transform);
            modes.ListModeSelectItem = new List<UI_UnitManagement_ModeSelect.ModeSelectItem>();
            var group = modes.gameObject.AddComponent<ToggleGroup>();
            foreach (var mode in new[] { UI_UnitManagement_ModeSelect.EnumMode.UNIT_EDIT, UI_UnitManagement_ModeSelect.EnumMode.SET_EDIT })
                modes.ListModeSelectItem.Add(new UI_UnitManagement_ModeSelect.ModeSelectItem { ItemEnumMode = mode, TogItem = Build.Toggle(mode.ToString(), modes.transform, group) });
            view.ModeSelect = modes;
            Build.Button("Close", panel.transform, view.HidePanel);
            return view;
        }

        // A unit in a list: its name and a toggle that selects it.
        static GameObject UnitItem(string name)
        {
            var item = Build.UI<UI_UnitManagement_UnitItem>(name, null);
            item.TxtUnitName = Build.Text("Name", item.transform);
            item.TogUnit = Build.UI<Toggle>("Select", item.transform);
            item.TogUnit.onValueChanged.AddListener(item.OnSelectUnit);
            Build.Button("ChangeSet", item.transform, item.OnChangeUnitSet);
            return item.gameObject;
        }

        // A number typed in directly, kept in the range its setting gives.
        static UI_ScrollValueInput ValueInput(string name, Transform parent)
        {
            var input = Build.UI<UI_ScrollValueInput>(name, parent);
            input.InputType = UI_ScrollValueInput.EnumInputType.Direct;
            input.GOView = Build.UI("View", input.transform);
            input.TxtValue = Build.Text("Value", input.GOView.transform);
            input.GOChangeView = Build.UI("Edit", input.transform);
            input.InputValue = Build.UI<InputField>("Input", input.GOChangeView.transform);
            return input;
        }

        // The teams: which team each troop group fights for, and each team's win and lose conditions.
        static void TeamPanel(Transform parent, Transform toolbar, TestTiledMapEdit editor)
        {
            var teams = Build.UI<UI_MapEditTroopTeamController>("Teams", parent);
            teams.MapEditor = editor;
            teams.GOItemContainer = Build.UI("Groups", teams.transform);
            teams.GOConditionContainer = Build.UI("Conditions", teams.transform);
            teams.PrefabItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditTroopTeamItem>("Group", null);
                item.TextTroopGroupName = Build.Text("Name", item.transform);
                item.DropDownTeamSelect = Choice("Team", item.transform);
                return item.gameObject;
            });
            teams.PrefabTeamCondition = Build.Prefab(() =>
            {
                var team = Build.UI<UI_WinLostConditionContainer>("Team", null);
                team.TxtTeamName = Build.Text("Name", team.transform);
                team.RTWinContainer = Build.UI("Win", team.transform).GetComponent<RectTransform>();
                team.RTLoseContainer = Build.UI("Lose", team.transform).GetComponent<RectTransform>();
                team.BtnAddWin = Build.Button("AddWin", team.transform, team.SetNextConditionToWin);
                team.BtnAddWin.onClick.AddListener(team.OnOpenTypeSelection);
                team.BtnAddLose = Build.Button("AddLose", team.transform, team.SetNextConditionToLose);
                team.BtnAddLose.onClick.AddListener(team.OnOpenTypeSelection);
                team.PanelConditionTypeSelect = Build.UI("TypeSelect", team.transform);
                team.DropdownTypeSelect = Choice("Type", team.PanelConditionTypeSelect.transform);
                Build.Button("Add", team.PanelConditionTypeSelect.transform, team.AddCondition);
                team.GOCondition_AllTroopDie = Build.Prefab(() => Condition<UI_MapEditCondition_AllTroopDie>("AllTroopDie", row =>
                {
                    // Counted by group or team, whose troops, and whether troops of the ignored type are left out.
                    (row.DropdownCheckingType, row.DropdownCheckTroopGroupID) = CheckedGroup(row.transform);
                    row.TogEnableTypeCheck = Build.UI<Toggle>("TypeCheck", row.transform);
                }));
                team.GOCondition_LastGroupSurvive = Build.Prefab(() => Condition<UI_MapEditCondition_LastGroupSurvive>("LastGroupSurvive"));
                team.GOCondition_TroopEvacuate = Build.Prefab(() => Condition<UI_MapEditCondition_TroopEvacuate>("TroopEvacuate", row =>
                {
                    // Counted by group or team, whose troops, and how many must evacuate.
                    (row.DropdownCheckingType, row.DropdownCheckTroopGroupID) = CheckedGroup(row.transform);
                    row.InputEvacuateCount = Build.UI<InputField>("Count", row.transform);
                }));
                return team.gameObject;
            });
            Build.Button("Apply", teams.transform, teams.ApplyConditions);
            Build.Button("Close", teams.transform, teams.OnClosePanel);
            Build.Button("Teams", toolbar, teams.OnWakeUp);
        }

        // Waypoints and routes: the lists, a new one, its name, its points set by clicks on the map, and the
        // visual on the map (a marker a point, a line through a route).
        static void WaypointPanel(Transform parent, TestTiledMapEdit editor)
        {
            var panel = Build.UI<UI_MapEditWaypointController>("Waypoints", parent);
            panel.MapEditor = editor;
            panel.ListRouteNodes = new List<UI_MapEditRouteNodeItem>();
            panel.PrefabVisualizer = Build.Prefab(WaypointVisualizer);
            panel.PreviewVisualizer = WaypointVisualizer().GetComponent<MapEditWaypointVisualizer>();
            panel.PreviewVisualizer.name = "WaypointPreview";
            panel.GOTabWapoints = Build.UI("WaypointTab", panel.transform);
            panel.ContainerWaypoints = Build.UI("List", panel.GOTabWapoints.transform).transform;
            panel.GOTabRoutes = Build.UI("RouteTab", panel.transform);
            panel.ContainerRoutes = Build.UI("List", panel.GOTabRoutes.transform).transform;
            panel.PrefabWaypointItem = WaypointRow();
            panel.PrefabRouteItem = RouteRow();
            panel.InputWaypointName = Build.UI<InputField>("Name", panel.transform);
            panel.TogEditRoute = Build.UI<Toggle>("Edit", panel.transform);
            panel.TogEditRoute.onValueChanged.AddListener(panel.OnToggleEditMode);
            panel.TogIsRouteLoop = Build.UI<Toggle>("Loop", panel.transform);
            panel.TogIsRouteLoop.onValueChanged.AddListener(panel.OnToggleRouteLoop);
            panel.BtnDeleteRoute = Build.Button("Delete", panel.transform, panel.OnDeleteCurrentRouteWaypoint);
            panel.ContainerRouteNodes = Build.UI<ScrollRect>("Nodes", panel.transform);
            panel.ContainerRouteNodes.content = Build.UI("Content", panel.ContainerRouteNodes.transform).GetComponent<RectTransform>();
            panel.PrefabRouteNode = Build.Prefab(() =>
            {
                var node = Build.UI<UI_MapEditRouteNodeItem>("Node", null);
                node.TxtNodePos = Build.Text("Pos", node.transform);
                return node.gameObject;
            });
            panel.ToggleWaypointMode = Build.UI<Toggle>("WaypointMode", panel.transform);
            panel.ToggleWaypointMode.onValueChanged.AddListener(panel.SwitchToWaypointMode);
            panel.ToggleRouteMode = Build.UI<Toggle>("RouteMode", panel.transform);
            panel.ToggleRouteMode.onValueChanged.AddListener(panel.SwitchToRouteMode);
            Build.Button("NewWaypoint", panel.transform, panel.OnEnterAddMode);
            Build.Button("NewRoute", panel.transform, panel.OnCreateNewRoute);
        }

        // A row of a list of the map's waypoints (the panel's, the waypoint selector's): its name, a mark while
        // it is picked, and the button that picks it.
        static GameObject WaypointRow() => Build.Prefab(() =>
        {
            var item = Build.UI<UI_MapEditWaypointItem>("Waypoint", null);
            item.TxtWaypointName = Build.Text("Name", item.transform);
            item.ImgSelected = Build.UI("Selected", item.transform);
            Build.Button("Select", item.transform, item.OnSelectItem);
            return item.gameObject;
        });

        // A row of a list of the map's routes, as a waypoint's.
        static GameObject RouteRow() => Build.Prefab(() =>
        {
            var item = Build.UI<UI_MapEditRouteItem>("Route", null);
            item.TxtRouteName = Build.Text("Name", item.transform);
            item.ImgSelected = Build.UI("Selected", item.transform);
            Build.Button("Select", item.transform, item.OnSelectItem);
            return item.gameObject;
        });

        // A waypoint's or route's marks on the map.
        static GameObject WaypointVisualizer()
        {
            var visualizer = Build.Object<MapEditWaypointVisualizer>("WaypointVisualizer");
            visualizer.PrefabRouteNodeItem = Build.Prefab(() => Build.Object<MapEditWaypointNodeItem>("Node").gameObject);
            visualizer.ContainerRouteNode = Build.Object("Nodes", visualizer.transform);
            visualizer.WaypointItem = Build.Object<MapEditWaypointNodeItem>("Waypoint", visualizer.transform);
            return visualizer.gameObject;
        }

        // The logic builder: the map's processes by trigger; a new process (trigger, name), its steps and their values.
        static void LogicPanel(Transform parent)
        {
            var logic = Build.UI<UI_MapEditLogicBuilderController>("Logic", parent);
            logic.ListUnitItem = new List<UI_MapEditLogicUnitItem>();
            logic.GOCategoryView = Build.UI("Processes", logic.transform);
            var list = Build.UI<UI_MapEditProcessList>("List", logic.GOCategoryView.transform);
            list.GOProcessContainer = list.gameObject;
            list.PrefabCategoryItem = Build.Prefab(() =>
            {
                var category = Build.UI<UI_MapEditProcessCategoryItem>("Trigger", null);
                category.ListItem = new List<UI_MapEditProcessItem>();
                category.TxtCategoryName = Build.Text("Name", category.transform);
                category.TxtCategoryDescription = Build.Text("Description", category.transform);
                return category.gameObject;
            });
            list.PrefabProcessItem = Build.Prefab(() =>
            {
                var process = Build.UI<UI_MapEditProcessItem>("Process", null);
                process.TxtProcessName = Build.Text("Name", process.transform);
                Build.Button("Edit", process.transform, process.OnEditProcess);
                Build.Button("Remove", process.transform, process.OnRemoveProcess);
                return process.gameObject;
            });
            logic.ProcessList = list;

            var newProcess = Build.UI<UI_LogicBuilderPanelNewProcess>("NewProcess", logic.GOCategoryView.transform);
            newProcess._ProcessList = list;
            newProcess.DropdownTriggerList = Choice("Trigger", newProcess.transform);
            newProcess.InputTriggerName = Build.UI<InputField>("Name", newProcess.transform);
            newProcess.BtnConfirm = Build.Button("Confirm", newProcess.transform, newProcess.OnConfirmAdd);
            newProcess.BtnCancel = Build.Button("Cancel", newProcess.transform, newProcess.OnClosePanel);
            logic.PanelNewProcess = newProcess;
            Build.Button("New", logic.GOCategoryView.transform, () => newProcess.gameObject.SetActive(true));

            logic.GOEditView = Build.UI("Process", logic.transform);
            var steps = Build.UI("Steps", logic.GOEditView.transform);
            logic.GOUnitTaregt = Build.UI("End", steps.transform);
            logic.GOLocalParamTarget = Build.UI("ParamsEnd", Build.UI("Params", logic.GOEditView.transform).transform);
            var paramItem = Build.Prefab(() =>
            {
                var param = Build.UI<UI_MapEditLogicUnitParamItem>("Value", null);
                param.ParamName = Build.Text("Name", param.transform);
                param.ParamInitValue = Build.UI<InputField>("Input", param.transform);
                param.ParamInitValue.onEndEdit.AddListener(param.OnChangeInitValue);
                return param.gameObject;
            });
            logic.PrefabUnitItem = Build.Prefab(() =>
            {
                var unit = Build.UI<UI_MapEditLogicUnitItem>("Step", null);
                unit.TxtUnitTitle = Build.Text("Title", unit.transform);
                unit.GOParamContainer = Build.UI("Values", unit.transform);
                unit.PrefabParamItem = paramItem;
                unit.BtnRemoveUnit = Build.Button("Remove", unit.transform, unit.OnRemoveUnit);
                return unit.gameObject;
            });
            var trigger = Build.UI<UI_LogicBuilderPanelTriggerConfig>("Trigger", logic.GOEditView.transform);
            trigger.TxtTriggerTitle = Build.Text("Title", trigger.transform);
            trigger.GOParamContainer = Build.UI("Values", trigger.transform);
            trigger.PrefabParamItem = paramItem;
            logic.PanelTrigger = trigger;
            var addUnit = Build.UI<UI_LogicBuilderPanelNewUnit>("AddStep", logic.GOEditView.transform);
            addUnit.DropdownUnitList = Choice("Step", addUnit.transform);
            addUnit.BtnConfirm = Build.Button("Confirm", addUnit.transform, addUnit.OnConfirmAdd);
            logic.PanelAddUnit = addUnit;
            Build.Button("Add", logic.GOEditView.transform, () => addUnit.gameObject.SetActive(true));
            Build.Button("Save", logic.GOEditView.transform, logic.OnSaveProcess);
            Build.Button("Cancel", logic.GOEditView.transform, logic.OnCancelEditProcess);
        }

        // A selected barrack's panel: its turn and the troops it sends (unit, count, group, AI, delay, what wakes it).
        static void BarrackPanel(Transform parent, TestTiledMapEdit editor)
        {
            var view = Build.UI<UI_MapEditBarrackConfigView>("Barrack", parent);
            view.MapEditor = editor;
            view.ButtonNewParam = Build.Button("NewTroops", view.transform);
            view.GOButtonRotateContainer = Build.UI("Turn", view.transform);
            view.ButtonRotateBarrackClockwise = Build.Button("Clockwise", view.GOButtonRotateContainer.transform);
            view.ButtonRotateBarrackCounterClockwise = Build.Button("CounterClockwise", view.GOButtonRotateContainer.transform);
            view.PrefabConfigItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditBarrackConfigItem>("Troops", null);
                item.DropdownTroopUnits = Choice("Unit", item.transform);
                item.DropdownTroopAI = Choice("AI", item.transform);
                item.DropdownGroupID = Choice("Group", item.transform);
                item.TextTroopCount = Build.UI<InputField>("Count", item.transform);
                item.TextDelay = Build.UI<InputField>("Delay", item.transform);
                item.ButtonDeleteParam = Build.Button("Delete", item.transform);
                return item.gameObject;
            });
        }

        // A win or lose condition in a team's list, with its remove button and the fields its kind reads.
        static GameObject Condition<T>(string name, System.Action<T> fields = null) where T : UI_MapEditCondition_Base
        {
            var condition = Build.UI<T>(name, null);
            condition.BtnRemoveCondition = Build.Button("Remove", condition.transform, condition.OnRemoveCondition);
            fields?.Invoke(condition);
            return condition.gameObject;
        }

        // A condition counted by group or team: its checking-type dropdown and the group's (or team's).
        static (Dropdown, Dropdown) CheckedGroup(Transform row) => (Choice("CheckingType", row), Choice("Group", row));

        // The troop panel: troop definitions (new, edit, place, delete) and the selected troop's settings.
        static void TroopPanel(Transform parent, TestTiledMapEdit editor, TestMapEditCursor cursor)
        {
            var panel = Build.UI("Troops", parent);
            var view = panel.AddComponent<UI_MapEditTroopSpawnView>();
            view.MapEditor = editor;
            view.AutoSave = true;
            view.TroopPlacementCursor = cursor.TroopPlacementCursor.gameObject;
            view.CursorTroopPos = Build.Object("TroopCursorMark");
            view._TroopMark = Build.Object<MapEditTroopSpawnMarkController>("Mark", view.CursorTroopPos.transform);
            view.TextTroopName = Build.UI<InputField>("Name", panel.transform);
            view.ScrollUnitCount = ValueInput("Count", panel.transform);
            view.DropdownGroupID = Choice("Group", panel.transform);
            view.ToggleTroopHasHero = Build.UI<Toggle>("HasHero", panel.transform);
            view.ButtonApplyModify = Build.Button("Apply", panel.transform);
            view.ButtonCreateDefinition = Build.Button("Create", panel.transform);
            view.ButtonPlaceTroop = Build.Button("Place", panel.transform);
            view.ButtonDeleteTroop = Build.Button("Delete", panel.transform);
            view.ButtonMoveTroop = Build.Button("Move", panel.transform, view.OnMoveTroop);
            TroopUnits(panel.transform, view);
            Build.Button("NewDefinition", panel.transform, view.OnClickNewDefinition);
            // The selected troop's AI: a preset, or its own (opened in the AI sets panel).
            view.AllowCustomAI = true;
            view.DropdownTroopAI = Choice("AI", panel.transform);
            view.TogAIEdit = Build.UI<Toggle>("EditAI", panel.transform);
            view.TogAIEdit.onValueChanged.AddListener(view.OnToggleAIEditor);
            var ai = Build.UI<UI_MapEditAIManagementController>("AISets", panel.transform);
            ai.MapEditor = editor;
            // Navigation and Ability are one switch (Navigation on at first): one on turns the other off.
            var modes = ai.gameObject.AddComponent<ToggleGroup>();
            ai.TogNavigation = Build.Toggle("Navigation", ai.transform, modes, true);
            ai.TogNavigation.onValueChanged.AddListener(ai.OnSelectNaviMode);
            ai.TogAbility = Build.Toggle("Ability", ai.transform, modes);
            ai.TogAbility.onValueChanged.AddListener(ai.OnSelectAbilityMode);
            Build.Button("AddSet", ai.transform, ai.OnAddAIItem);
            AIManagementPanels(ai);
            view.AIManager = ai;
            view.GODefinitionContainer = Build.UI("Definitions", panel.transform);
            view.PrefabDefinitionItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditTroopDefinitionItem>("Definition", null);
                item.TxtUnitName = Build.Text("Unit", item.transform);
                item.TxtUnitCount = Build.Text("Count", item.transform);
                item.ButtonCreateTroop = Build.Button("Place", item.transform, item.OnCreateTroop).gameObject;
                item.ButtonEditDefinition = Build.Button("Edit", item.transform, item.OnEditDefinition).gameObject;
                item.ButtonDeleteDefiniton = Build.Button("Delete", item.transform, item.OnDeleteDefinition).gameObject;
                return item.gameObject;
            });
        }

        // A troop's mark on the map: one blank soldier a unit.
        static GameObject TroopMark()
        {
            var mark = Build.Object<MapEditTroopSpawnMarkController>("TroopMark");
            mark.PrefabDefaultUnit = Build.Prefab(() => Build.Object("Soldier"));
            return mark.gameObject;
        }

        // The prefabs map data names by key: the troops' AI and the unit bodies.
        static void PrefabLists()
        {
            var center = Build.Object<WFCPrefabListCenter>("PrefabLists");
            var ai = ScriptableObject.CreateInstance<WFCConfigPrefabList>();
            ai.ListPrefabs = new List<WFCConfigPrefabList.PrefabListItem> { new WFCConfigPrefabList.PrefabListItem("AI_Default", DefaultAI()) };
            var units = ScriptableObject.CreateInstance<WFCConfigPrefabList>();
            units.ListPrefabs = new List<WFCConfigPrefabList.PrefabListItem>();
            foreach (var key in System.Linq.Enumerable.Concat(new[] { "Unit_Shield", "Unit_Bow" }, System.Linq.Enumerable.Select(Prefabs.OwnClassTypes, t => "Unit_" + t)))
                units.ListPrefabs.Add(new WFCConfigPrefabList.PrefabListItem(key, Resources.Load<GameObject>("Game/Units/" + key)));
            center.PrefabLists = new List<WFCPrefabListCenter.ItemPrefabList>
            {
                new WFCPrefabListCenter.ItemPrefabList { PrefabID = "TroopAI", List = ai },
                new WFCPrefabListCenter.ItemPrefabList { PrefabID = "TroopUnits", List = units },
            };
        }

        // The troop types by unit key, from data/Resources/Game/TroopData and TroopSpawnData.
        static void TroopDataManager()
        {
            var mgr = Build.Object<Mivador.Unit.TroopDataMgr>("TroopDataMgr");
            // (The soldier types, each with its default spawn data below: the troop panel and the unit editor offer
            // this list, whose first entry is the type a new custom unit starts from. Machines and the other kinds,
            // all keyed Body_Undefine, have none and are left out.)
            foreach (var data in System.Linq.Enumerable.Where(Resources.LoadAll<Mivador.Unit.TroopData>("Game/TroopData"), d => d.TroopUnitType != Mivador.Unit.HeroKeys.HeroType.Undefine))
                mgr.ListData.Add(new Mivador.Unit.TroopDataMgr.TroopDataMgrItem { Key = data.TroopUnitKey, Data = data });
            // Each type's default soldier and hero, the start of a new custom unit.
            foreach (var data in Resources.LoadAll<Mivador.Unit.TroopSpawnData>("Game/TroopSpawnData"))
                mgr.ListDefaultSpawnData.Add(new Mivador.Unit.TroopDataMgr.MgrTroopSpawnDataItem { Key = Mivador.Unit.HeroKeys.GetKeyByType(data.Item.UnitType), Data = data });
        }

        static GameObject BrushFilter()
        {
            var filter = Build.UI<UI_MapEditBrushFilterItem>("Filter", null);
            filter.TogFilter = Build.UI<Toggle>("Toggle", filter.transform);
            filter.TxtBrushName = Build.Text("Name", filter.transform);
            return filter.gameObject;
        }

        // The start panel: map size, type and rule set, the templates, Generate and Load (a carried map, or a saved one picked from maps).
        static void SandboxInit(Transform canvas, MapEditLevelLoader loader, SandboxPlainMapGenerator generator, GameObject toolbar, UI_PanelLoadMapData maps = null)
        {
            var panel = Build.UI("SandboxInit", canvas);
            var init = panel.AddComponent<UI_SandBoxInitController>();
            init.Loader = loader;
            init.Generator = generator;
            init.GOEditorObjects = new List<GameObject> { toolbar };
            init.DropdownMapSize = Choice("MapSize", panel.transform);
            init.DropdownMapType = Choice("MapType", panel.transform);
            init.DropdownRuleSet = Choice("RuleSet", panel.transform);
            init.TileSetSelector = TileSetSelector(panel.transform);
            init.TxtMapSize = Build.Text("MapSizeText", panel.transform);
            init.InputSizeX = Build.UI<InputField>("SizeX", panel.transform);
            init.InputSizeY = Build.UI<InputField>("SizeY", panel.transform);
            init.InputSizeZ = Build.UI<InputField>("SizeZ", panel.transform);
            // The rows' select toggles are one group (the row template is kept in the scene, inactive, so its toggle is of it).
            var templates = Build.UI<ToggleGroup>("Templates", panel.transform);
            init.MapTemplateContainer = templates.transform;
            init.PrefabMapTemplateItem = SaveDataItem("Template", panel.transform);
            init.PrefabMapTemplateItem.GetComponent<UI_MapEditSaveDataItem>().TogSelector.group = templates;
            init.PrefabMapTemplateItem.SetActive(false);
            init.DefaultMapTemplate = SaveDataItem("NoTemplate", init.MapTemplateContainer).GetComponent<UI_MapEditSaveDataItem>();
            init.DefaultMapTemplate.TogSelector.group = templates;
            Build.Button("Generate", panel.transform, init.OnGenerate);
            init.BtnLoadData = Build.Button("Load", panel.transform, maps == null ? init.OnClickLoad : maps.OpenPanel);
            if (maps == null) return;
            // With the editor's list of saved maps, Load counts them (and the editor's default save) and opens
            // the list, and the map loaded from it takes the start panel's place, as a generated one does; with
            // none it stays refused.
            init.useFileData = true;
            maps.OnLoadComplete = new UnityEngine.Events.UnityEvent();
            maps.OnLoadComplete.AddListener(() => { panel.SetActive(false); toolbar.SetActive(true); });
        }

        // A button that sends a message, as the editor's scene buttons do.
        static Button MessageButton(string name, Transform parent, string message)
        {
            var send = Build.UI<MsgCenterSendCustomMsg>(name, parent);
            send.MsgID = message;
            var button = send.gameObject.AddComponent<Button>();
            button.onClick.AddListener(send.SendCustomMsg);
            return button;
        }

        // A dropdown with the caption that shows its choice.
        static Dropdown Choice(string name, Transform parent)
        {
            return Build.Dropdown<Dropdown>(name, parent);
        }

        // One saved map in a list: name, thumbnail, select toggle, rename field and delete button.
        static GameObject SaveDataItem(string name, Transform parent = null)
        {
            var go = Build.UI(name, parent);
            var item = go.AddComponent<UI_MapEditSaveDataItem>();
            item.TxtMapName = Build.Text("Name", go.transform);
            item.ImgThumbnail = Build.Image("Thumbnail", go.transform);
            item.TogSelector = Build.UI<Toggle>("Select", go.transform);
            item.InputMapName = Build.UI<InputField>("Rename", go.transform);
            item.BtnDelete = Build.Button("Delete", go.transform);
            return go;
        }
    }
}
