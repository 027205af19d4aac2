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
            // The cursor art (none here) and the builder of the AI that editor-made troops run.
            EngineHost.RegisterPrefab("Game/CursorData/CursorDataProvider", () =>
            {
                var go = Build.Object("CursorDataProvider");
                Build.Object<MapEditCursorData>("Editor", go.transform);
                return go;
            });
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

            var loader = Build.Object<MapEditLevelLoader>("LevelLoader");
            loader.MapEditor = editor;
            loader.WFCModule = wfc2d;
            loader.MapGenerator = generator;
            loader.GOCameraContainer = rig.gameObject;
            loader.PrefabMapContainer = Build.Prefab(() => Build.Object("Map"));

            var canvas = Build.Canvas("Canvas").transform;
            SceneSwitcher(canvas);
            var editorUI = EditorPanels(canvas, editor);
            editorUI.SetActive(false);
            SandboxInit(canvas, loader, generator, editorUI);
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

        // The editor's panels, shown once a map is loaded.
        static GameObject EditorPanels(Transform canvas, TestTiledMapEdit editor)
        {
            var root = Build.UI("Editor", canvas);
            editor.ButtonUndo = Build.Button("Undo", root.transform, editor.OnClickUndo);
            editor.ButtonRedo = Build.Button("Redo", root.transform, editor.OnClickRedo);
            return root;
        }

        // The start panel: map size, type and rule set, the templates, Generate and Load.
        static void SandboxInit(Transform canvas, MapEditLevelLoader loader, SandboxPlainMapGenerator generator, GameObject editorUI)
        {
            var panel = Build.UI("SandboxInit", canvas);
            var init = panel.AddComponent<UI_SandBoxInitController>();
            init.Loader = loader;
            init.Generator = generator;
            init.GOEditorObjects = new List<GameObject> { editorUI };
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
