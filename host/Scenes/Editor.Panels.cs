// The map editor's smaller panels: the title bar, the selection wheel with its tile icons, the AI sets
// panel's parts (the lists of navigation and ability sets, the picked set's editor and the switcher
// editor a set's switchers open), the colour and icon pickers (an AI set's, a unit set's), the
// troop snapshot, the trigger selector and modifier, the start panel's tile-set selector, and the
// addition config.
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The title of what the editor is doing, by the key each mode sends.
        static void EditorTitle(Transform parent)
        {
            var title = Build.UI<UI_MapEditTitleController>("Title", parent);
            title.TextTitle = Build.Text("Text", title.transform);
            title._Dictionary = ScriptableObject.CreateInstance<StringDictionary>();
            title._Dictionary._Dictionary = new List<StringDictionary.ItemKeyValuePair>();
            foreach (var (key, text) in new[]
            {
                ("SPAWNPOINT", "Spawn point"), ("TERRIAN", "Terrain"), ("TRIGGER", "Triggers"), ("TRIGGER_PLACE", "Place a trigger"),
                ("TROOP", "Troops"), ("TROOP_PLACE", "Place a troop"), ("TROOP_DEFINE", "New troop"), ("TROOP_DEFINE_EDIT", "Edit a troop"),
                ("WAYPOINT", "Waypoints"), ("UNIT", "Custom units"), ("UNIT_CREATE", "New unit"), ("UNIT_MODIFY", "Edit a unit"),
                ("LOGIC", "Logic"), ("AREA", "Troop area"),
            })
                title._Dictionary._Dictionary.Add(new StringDictionary.ItemKeyValuePair { Key = key, Value = text });
        }

        // The wheel of tiles that fit a cell (a single-tile brush), each drawn by the tile icon generator.
        static void SelectionWheel(Transform parent)
        {
            var wheel = Build.UI<UI_FloatWheelView>("Wheel", parent);
            var iconGenerator = Build.Prefab(() => Build.Object<UI_TileIconGenerate>("TileIcons").gameObject);
            wheel.PrefabItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_FloatWheelItem>("Tile", null);
                item.ImageBG = Build.Image("Background", item.transform);
                item.ImageIcon = Build.Image("Icon", item.transform);
                item.PrefabTileIconGenerator = iconGenerator;
                item.Radius = 100;
                item.NormalColor = Color.gray;
                item.HighlightedColor = Color.white;
                return item.gameObject;
            });
        }

        // The AI sets panel's parts, under the panel.
        static void AIManagementPanels(UI_MapEditAIManagementController ai)
        {
            ai.SelectorNaviUnit = AISetList("NaviSets", ai.transform);
            ai.SelectorAbilityUnit = AISetList("AbilitySets", ai.transform);

            // A switcher: the block that switches (its values) and the set it switches to, picked from a list.
            var switcher = Build.UI<UI_MapEditAIManagement_PanelSwitcher>("Switcher", ai.transform);
            switcher._Controller = ai;
            switcher.PrefabAIUnit = Build.Prefab(AIUnitItem);
            switcher.AIUnitContainer = Scroll("Blocks", switcher.transform);
            switcher.ParamItemContainer = Scroll("Values", switcher.transform);
            switcher.ListParamPrefabItem = new List<UI_MapEditAIManagement_PanelSwitcher.AIParamItem>();
            switcher.ListParamItems = new List<UI_MapEditParamItemBase>();
            AISwitcherValues(switcher);
            switcher.TxtSwitcherName = Build.Text("Name", switcher.transform);
            switcher.TargetAI = AISetItem("Target", switcher.transform);
            switcher.TogEmptyAI = Build.UI<Toggle>("NoTarget", switcher.transform);
            switcher.TogEmptyAI.onValueChanged.AddListener(switcher.OnSelectTarget);
            var targets = AISetList("Targets", switcher.transform);
            switcher.UnitSelector = targets.gameObject.AddComponent<UI_MapEditAIManagement_UnitSelector_SelectPanel>();
            switcher.UnitSelector.UnitSeletor = targets;
            Build.Button("Confirm", switcher.transform, switcher.OnConfirmChange);
            Build.Button("Close", switcher.transform, switcher.OnClosePanel);

            // The picked navigation set: the block it runs and that block's values.
            var navigation = AISetEditor<UI_MapEditAIManagement_PanelNavigation>("NaviSet", ai, switcher);
            navigation.PrefabAIUnit = Build.Prefab(AIUnitItem);
            navigation.AIUnitContainer = Build.UI("Blocks", navigation.transform).transform;
            navigation.ParamItemContainer = Build.UI("Values", navigation.transform).transform;
            navigation.ListParamPrefabItem = new List<UI_MapEditAIManagement_PanelNavigation.AIParamItem>();
            navigation.ListParamItems = new List<UI_MapEditParamItemBase>();
            ai.PanelNavigation = navigation;
            AIWaypointSelector(ai, navigation);

            // The picked ability set: its ability blocks, added and removed.
            var ability = AISetEditor<UI_MapEditAIManagement_PanelAbility>("AbilitySet", ai, switcher);
            ability.ListAbilityItem = new List<UI_MapEditAIManagement_AbilityItem>();
            ability.ContainerAbilityItem = Build.UI("Abilities", ability.transform).transform;
            ability.PrefabAbilityItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditAIManagement_AbilityItem>("Ability", null);
                item.TxtAbilityCD = Build.Text("Cooldown", item.transform);
                item.TxtAbilityMaxCount = Build.Text("Count", item.transform);
                item.TxtAbilityRange = Build.Text("Range", item.transform);
                item.TogItem = Build.UI<Toggle>("Select", item.transform);
                item.TogItem.onValueChanged.AddListener(item.OnItemSelect);
                Build.Button("Delete", item.transform, item.OnItemDelete);
                return item.gameObject;
            });
            Build.Button("AddAbility", ability.transform, ability.OnAddAbilityItem);
            ai.PanelAbility = ability;
            AIAbilityBlock(ai, ability);
        }

        // A picked AI set's editor: its name, icon and colour, and its switchers (each opens the switcher editor).
        static T AISetEditor<T>(string name, UI_MapEditAIManagementController ai, UI_MapEditAIManagement_PanelSwitcher switcher) where T : UI_MapEditAIManagement_PanelBase
        {
            var panel = Build.UI<T>(name, ai.transform);
            panel._Controller = ai;
            panel.InputUnitName = Build.UI<InputField>("Name", panel.transform);
            panel.InputUnitName.onEndEdit.AddListener(panel.OnChangeUnitName);
            panel.GOInputCheckWarning = Build.UI("IllegalName", panel.transform);
            panel.IconColorPicker = ColorPicker("Colours", panel.transform);
            panel.IconSpritePicker = IconPicker("Icons", panel.transform);
            panel.SwitcherUnitContainer = Build.UI("Switchers", panel.transform).transform;
            panel.PrefabSwitcherItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditAIManagement_AISwitcherItem>("Switcher", null);
                item.TxtSwitcherName = Build.Text("Name", item.transform);
                item.TxtSwitcherTarget = Build.Text("Target", item.transform);
                item.TogItem = Build.UI<Toggle>("Select", item.transform);
                item.TogItem.onValueChanged.AddListener(item.OnSelectItem);
                Build.Button("Delete", item.transform, item.OnDeleteItem);
                return item.gameObject;
            });
            panel.PanelSwitcher = switcher;
            Build.Button("AddSwitcher", panel.transform, panel.OnAddSwitcher);
            return panel;
        }

        // A list of AI sets to pick from, each with its delete button.
        static UI_MapEditAIManagement_UnitSelector AISetList(string name, Transform parent)
        {
            var list = Build.UI<UI_MapEditAIManagement_UnitSelector>(name, parent);
            list.ScrollItemList = Scroll("Sets", list.transform);
            list.ListUnitItem = new List<UI_MapEditAIManagement_AIItem>();
            list.UnitPlaceholder = Build.UI("None", list.transform);
            list.PrefabUnitItem = Build.Prefab(() => AISetItem("Set", null).gameObject);
            return list;
        }

        static UI_MapEditAIManagement_AIItem AISetItem(string name, Transform parent)
        {
            var item = Build.UI<UI_MapEditAIManagement_AIItem>(name, parent);
            item.TxtAIName = Build.Text("Name", item.transform);
            item.ColorMultiplier = Color.white;
            item.ToggleItem = Build.UI<Toggle>("Select", item.transform);
            item.ToggleItem.onValueChanged.AddListener(item.OnSelectItem);
            Build.Button("Delete", item.transform, item.OnDeleteItem);
            return item;
        }

        // One of the AI blocks a set or switcher may run.
        static GameObject AIUnitItem()
        {
            var item = Build.UI<UI_MapEditAIManagement_AIUnitItem>("Block", null);
            item.TxtUnitTitle = Build.Text("Title", item.transform);
            item.TogItem = Build.UI<Toggle>("Select", item.transform);
            item.TogItem.onValueChanged.AddListener(item.OnSelectUnit);
            return item.gameObject;
        }

        static ScrollRect Scroll(string name, Transform parent)
        {
            var scroll = Build.UI<ScrollRect>(name, parent);
            scroll.content = Build.UI("Content", scroll.transform).GetComponent<RectTransform>();
            return scroll;
        }
        // A row of colours to pick one from.
        static UI_MapEditColorPicker ColorPicker(string name, Transform parent)
        {
            var picker = Build.UI<UI_MapEditColorPicker>(name, parent);
            picker.ColorList = new List<Color>();
            picker.ListColors = new List<UI_UnitManagement_ColorItem>();
            picker.TGColorItem = picker.gameObject.AddComponent<ToggleGroup>();
            picker.PrefabColorItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_UnitManagement_ColorItem>("Colour", null);
                item.ImgColor = Build.Image("Colour", item.transform);
                item.TogItem = Build.UI<Toggle>("Select", item.transform);
                item.TogItem.onValueChanged.AddListener(item.OnToggleColor);
                return item.gameObject;
            });
            return picker;
        }

        // A row of icons to pick one from.
        static UI_MapEditIconPicker IconPicker(string name, Transform parent)
        {
            var picker = Build.UI<UI_MapEditIconPicker>(name, parent);
            picker.IconList = new List<Sprite>();
            picker.ListIcons = new List<UI_UnitManagement_IconItem>();
            picker.TGIconItem = picker.gameObject.AddComponent<ToggleGroup>();
            picker.PrefabIconItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_UnitManagement_IconItem>("Icon", null);
                item.ImgIcon = Build.Image("Icon", item.transform);
                item.TogItem = Build.UI<Toggle>("Select", item.transform);
                item.TogItem.onValueChanged.AddListener(item.OnToggleIcon);
                return item.gameObject;
            });
            return picker;
        }

        // A unit set's icon and its colour, picked in the set's editor and applied to the set.
        static void SetIconEdit(UI_UnitManagement_SetDetail setDetail)
        {
            var edit = Build.UI<UI_UnitManagement_IconEdit>("IconEdit", setDetail.GOTabEdit.transform);
            edit.ColorPicker = ColorPicker("Colours", edit.transform);
            edit.IconPicker = IconPicker("Icons", edit.transform);
            edit.ImgCurrentIcon = Build.Image("Current", edit.transform);
            Build.Button("Apply", edit.transform, setDetail.OnApplyIconEdit);
            Build.Button("Back", edit.transform, setDetail.OnDiscardIconEdit);
            setDetail.IconEdit = edit;
            setDetail.ListPanelItem.Add(new UI_UnitManagement_SetDetail.SetDetailPanelItem { Target = edit.gameObject, EnumPanel = UI_UnitManagement_SetDetail.EnumEditPanel.ICON });
            Build.Button("EditIcon", setDetail.GOTabEdit.transform, setDetail.OnEditIcon);
        }
        // The troop snapshot: a camera (not the main one) over a troop mark on a ground, rendered into the
        // pictures of a troop and a unit.
        static void TroopSnapshot()
        {
            var snapshot = Build.Object<UI_MapEditTroopSnapshotGenerate>("TroopSnapshot");
            snapshot.TargetCamera = Build.Object<Camera>("Camera", snapshot.transform);
            snapshot.SpawnMark = TroopMark().GetComponent<MapEditTroopSpawnMarkController>();
            snapshot.SpawnMark.transform.SetParent(snapshot.transform, false);
            snapshot.GOGround = Build.Object("Ground", snapshot.transform);
        }
        // The map's triggers in Trigger mode: a box each that the mouse picks (on the Selectable layer,
        // unless over the panels), and the picked one's corners, dragged to resize it.
        static void TriggerSelection(Transform canvas)
        {
            var selector = Build.Object<MapEditTriggerSelector>("TriggerSelector");
            selector.CanvasRayCaster = canvas.GetComponent<GraphicRaycaster>();
            selector.PrefabVisualizer = Build.Prefab(() =>
            {
                var box = Build.Object<MapEditTriggerVisualizer>("Trigger");
                box.gameObject.layer = Layers.Selectable;
                box.gameObject.AddComponent<BoxCollider>();
                var look = Build.Object<MeshRenderer>("Box", box.transform);
                look.sharedMaterial = new Material(Shader.Find("Standard"));
                box.GOVisualizer = look.gameObject;
                return box.gameObject;
            });

            var modifier = Build.Object<MapEditTriggerModifier>("TriggerModifier");
            GameObject Anchor(string name)
            {
                var look = Build.Object<MeshRenderer>(name, modifier.transform);
                look.sharedMaterial = new Material(Shader.Find("Standard"));
                var anchor = look.gameObject;
                anchor.layer = Layers.Selectable;
                anchor.AddComponent<SphereCollider>().radius = 0.5f;
                return anchor;
            }
            modifier.AnchorNE = Anchor("NE");
            modifier.AnchorNW = Anchor("NW");
            modifier.AnchorSE = Anchor("SE");
            modifier.AnchorSW = Anchor("SW");
        }
        // The start panel's tile sets: one toggle a rule set, with its name and thumbnail; the one turned on
        // is the rule set the map is made from.
        static UI_MapEditTileSetSelector TileSetSelector(Transform parent)
        {
            var selector = Build.UI<UI_MapEditTileSetSelector>("TileSets", parent);
            selector.ListItems = new List<UI_MapEditTileSetItem>();
            selector.PrefabItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditTileSetItem>("TileSet", null);
                item.TxtTitle = Build.Text("Name", item.transform);
                item.ImgThumbnail = Build.Image("Thumbnail", item.transform);
                item.thisToggle = item.gameObject.AddComponent<Toggle>();
                item.thisToggle.onValueChanged.AddListener(item.OnSelectTileset);
                return item.gameObject;
            });
            return selector;
        }
        // A selected addition's values (a number, a text or a troop group each), shown while one is selected.
        static void AdditionConfig(Transform parent, TestTiledMapEdit editor)
        {
            var config = Build.UI<UI_MapEditAdditionConfigController>("Addition", parent);
            config.MapEditor = editor;
            config.ListAdditionProperties = new List<UI_MapEditAddtitionConfigItem>();
            config.GOPrefabAdditionProperty = Build.Prefab(() =>
            {
                var item = Build.UI<UI_MapEditAddtitionConfigItem>("Value", null);
                item.GORoot = item.gameObject;
                item.TxtParamTitle = Build.Text("Title", item.transform);
                item.InputParamValue = Build.UI<InputField>("Input", item.transform);
                item.DropdownParamGroupID = Choice("Group", item.transform);
                item.ListTroopGroupID = new List<int>();
                return item.gameObject;
            });
        }
    }
}
