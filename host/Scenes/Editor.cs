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
            foreach (var tile in PlainTiles)
            {
                var t = tile;
                EngineHost.RegisterPrefab("Tiles/Plain/" + t.Id, () => TilePrefab(t.Id, t.Group, t.Tags, t.ExcludeBottom));
            }
            // The builder of the AI that editor-made troops run.
            EngineHost.RegisterPrefab("AI/EditorAI/BoltAIInitializer", () => Build.Object<MapEditAIInitializer>("BoltAIInitializer").gameObject);
        }

        // A tile: its WFC settings and, unless empty, a block the troop cursor's ray can stand on.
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
                go.layer = LayerMask.NameToLayer("Ground");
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

            // The editor's cross-scene settings: the troop groups its dropdowns offer.
            var crossScene = Build.Object<CrossSceneEnvironmentVariables>("CrossSceneEnvironment");
            crossScene.ListTroopGroup = new List<int> { 0, 1, 2, 3, 4, 5 };
            TroopDataManager();
            PrefabLists();
            Build.Object<TroopTeamMgr>("TroopTeamMgr");
            Build.Object<MapEditVisualizerContainer>("Visualizers");
            Build.Object<MapEditEscapeController>("Escape");
            Build.Object<CustomUnitListLoader>("CustomUnits");
            var equipment = Build.Object<EquipmentInventoryMgr>("Equipment");
            Build.Set(equipment, "EquipmentDataDB", Resources.Load<LORVIRA.Equipment.EquipmentDataDB>("Game/Equipment/EquipmentDB"));
            var colors = Build.Object<Mivador.Unit.TroopColorMgr>("TroopColors");
            for (int group = 0; group < 6; group++)
                colors.ListColorData.Add(new Mivador.Unit.TroopColorData { GroupID = group, GroupColor = Color.HSVToRGB(group / 6f, 0.8f, 0.9f), GroupUIColor = Color.HSVToRGB(group / 6f, 0.6f, 1f) });

            // The generator: a height map (plain or forest), then WFC over the tile set of the chosen rule set.
            var wfc = Build.Object("WFC");
            var generator = wfc.AddComponent<SandboxPlainMapGenerator>();
            generator.DebugRefreshMap = false;
            generator.CustomMapSize = new Vector3Int(12, 10, 12);
            var wfcGen = wfc.AddComponent<WFCTiledMapGenerator>();
            wfcGen.CreateInstance = false;
            var wfc2d = wfc.AddComponent<WFCTiledMapPreProcessor_2DMap>();
            wfc2d.TerrianOnly = true;

            // The editor and its containers.
            var editor = Build.Object<TestTiledMapEdit>("MapEditor");
            editor.TileContainer = Build.Object("TileContainer", editor.transform);
            editor.DynamicTileContainer = Build.Object("DynamicTileContainer", editor.transform);
            editor.ListTriggerSets = new List<string>();
            editor.ListLogicUnitSets = new List<string>();
            editor.GOCameraContainer = rig.gameObject;

            var cursor = EditorCursor(editor);
            editor.Cursor = cursor;
            editor.PrefabTroopMark = Build.Prefab(TroopMark);

            var loader = Build.Object<MapEditLevelLoader>("LevelLoader");
            loader.MapEditor = editor;
            loader.WFCModule = wfc2d;
            loader.MapGenerator = generator;
            loader.GOCameraContainer = rig.gameObject;
            loader.PrefabMapContainer = Build.Prefab(() => Build.Object("Map"));

            var canvas = Build.Canvas("Canvas").transform;
            SceneSwitcher(canvas);
            var toolbar = EditorPanels(canvas, editor, cursor);
            toolbar.SetActive(false);
            SandboxInit(canvas, loader, generator, toolbar);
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

            TroopPanel(root.transform, editor, cursor);
            return toolbar;
        }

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
            view.TextTroopCount = Build.UI<InputField>("Count", panel.transform);
            view.DropdownGroupID = Build.UI<Dropdown>("Group", panel.transform);
            view.ToggleTroopHasHero = Build.UI<Toggle>("HasHero", panel.transform);
            view.ButtonApplyModify = Build.Button("Apply", panel.transform);
            view.ButtonCreateDefinition = Build.Button("Create", panel.transform);
            view.ButtonPlaceTroop = Build.Button("Place", panel.transform);
            view.ButtonDeleteTroop = Build.Button("Delete", panel.transform);
            view.ButtonMoveTroop = Build.Button("Move", panel.transform, view.OnMoveTroop);
            Build.Button("NewDefinition", panel.transform, view.OnClickNewDefinition);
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
            ai.ListPrefabs = new List<WFCConfigPrefabList.PrefabListItem> { new WFCConfigPrefabList.PrefabListItem("AI_Default", Build.Prefab(() => Build.Object("AI_Default"))) };
            var units = ScriptableObject.CreateInstance<WFCConfigPrefabList>();
            units.ListPrefabs = new List<WFCConfigPrefabList.PrefabListItem>();
            foreach (var key in new[] { "Unit_Shield", "Unit_Spear", "Unit_Bow", "Unit_Knight" })
                units.ListPrefabs.Add(new WFCConfigPrefabList.PrefabListItem(key, Resources.Load<GameObject>("Game/Units/" + key)));
            center.PrefabLists = new List<WFCPrefabListCenter.ItemPrefabList>
            {
                new WFCPrefabListCenter.ItemPrefabList { PrefabID = "TroopAI", List = ai },
                new WFCPrefabListCenter.ItemPrefabList { PrefabID = "TroopUnits", List = units },
            };
        }

        // The troop types by unit key, from data/Resources/Game/TroopData.
        static void TroopDataManager()
        {
            var mgr = Build.Object<Mivador.Unit.TroopDataMgr>("TroopDataMgr");
            foreach (var data in Resources.LoadAll<Mivador.Unit.TroopData>("Game/TroopData"))
                mgr.ListData.Add(new Mivador.Unit.TroopDataMgr.TroopDataMgrItem { Key = data.TroopUnitKey, Data = data });
        }

        static GameObject BrushFilter()
        {
            var filter = Build.UI<UI_MapEditBrushFilterItem>("Filter", null);
            filter.TogFilter = Build.UI<Toggle>("Toggle", filter.transform);
            filter.TxtBrushName = Build.Text("Name", filter.transform);
            return filter.gameObject;
        }

        // The start panel: map size, type and rule set, the templates, Generate and Load.
        static void SandboxInit(Transform canvas, MapEditLevelLoader loader, SandboxPlainMapGenerator generator, GameObject toolbar)
        {
            var panel = Build.UI("SandboxInit", canvas);
            var init = panel.AddComponent<UI_SandBoxInitController>();
            init.Loader = loader;
            init.Generator = generator;
            init.GOEditorObjects = new List<GameObject> { toolbar };
            init.DropdownMapSize = Build.UI<Dropdown>("MapSize", panel.transform);
            init.DropdownMapType = Build.UI<Dropdown>("MapType", panel.transform);
            init.DropdownRuleSet = Build.UI<Dropdown>("RuleSet", panel.transform);
            init.TxtMapSize = Build.Text("MapSizeText", panel.transform);
            init.MapTemplateContainer = Build.UI("Templates", panel.transform).transform;
            init.PrefabMapTemplateItem = Build.Prefab(() => SaveDataItem("Template"));
            init.DefaultMapTemplate = SaveDataItem("NoTemplate", init.MapTemplateContainer).GetComponent<UI_MapEditSaveDataItem>();
            Build.Button("Generate", panel.transform, init.OnGenerate);
            init.BtnLoadData = Build.Button("Load", panel.transform, init.OnClickLoad);
        }

        // One saved map in a list: name, thumbnail, select toggle, rename field and delete button.
        static GameObject SaveDataItem(string name, Transform parent = null)
        {
            var go = parent != null ? Build.UI(name, parent) : Build.UI(name, null);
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
