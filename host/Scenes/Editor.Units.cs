// The map editor's units: the troop panel's choice of unit and hero (a type from the dropdown, or a unit
// picked in the unit selector), and the custom unit editor of the CustomUnit mode.
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The selected troop's unit and hero: each shows what it is and opens the unit selector, where a
        // unit picked and taken goes to the troop. The dropdown lists the types and the map's own units.
        // The troop's snapshot shows it.
        static void TroopUnits(Transform panel, UI_MapEditTroopSpawnView view)
        {
            view.DropdownTroopUnits = Choice("Unit", panel);
            view.ImgTroopSnapshot = Build.Image("Snapshot", panel);
            view.ItemUnit = TroopUnitItem("TroopUnit", panel, view.OnChangeTroopUnitButton);
            view.ItemHero = TroopUnitItem("HeroUnit", panel, view.OnChangeHeroUnitButton);
            var selector = UnitManagement(panel, "UnitSelect");
            Build.Button("Take", selector.transform, () => view.OnEndUnitSelect(true));
            view.UnitSelector = selector;
        }

        static UI_UnitManagement_UnitItem TroopUnitItem(string name, Transform parent, UnityEngine.Events.UnityAction<bool> onToggle)
        {
            var item = Build.UI<UI_UnitManagement_UnitItem>(name, parent);
            item.TxtUnitName = Build.Text("Name", item.transform);
            item.TogUnit = Build.UI<Toggle>("Change", item.transform);
            item.TogUnit.onValueChanged.AddListener(onToggle);
            return item;
        }
        // The CustomUnit mode's panel: the map's own units (select, delete), a new one, and the one
        // selected: its type, name and values, and its portrait (edited, then applied). It is under the
        // toolbar, so it wakes (and lists the map's units) once a map is loaded.
        static void UnitCustomizer(Transform parent, TestTiledMapEdit editor)
        {
            var panel = Build.UI<UI_UnitCustomizeController>("Customize", parent);
            panel.Editor = editor;
            panel.GOItemContainer = Build.UI("Units", panel.transform);
            panel.PrefabItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_UnitCustomizeItem>("Unit", null);
                item.TxtUnitName = Build.Text("Name", item.transform);
                item.ImgSnapshot = Build.Image("Snapshot", item.transform);
                item.ButtonSelectUnit = Build.Button("Select", item.transform);
                item.ButtonDeleteUnit = Build.Button("Delete", item.transform);
                return item.gameObject;
            });
            Build.Button("New", panel.transform, panel.OnClickNewUnit);
            var unit = Build.UI("Unit", panel.transform).transform;
            panel.DropdownUnitType = Choice("Type", unit);
            panel.ImgSnapShot = Build.Image("Snapshot", unit);
            panel.TextUnitName = Build.UI<InputField>("Name", unit);
            panel.TextUnitHP = Build.UI<InputField>("HP", unit);
            panel.TextUnitAtk = Build.UI<InputField>("Atk", unit);
            panel.TextUnitKD = Build.UI<InputField>("KD", unit);
            panel.TextUnitKDR = Build.UI<InputField>("KDR", unit);
            panel.ButtonConfirmCreate = Build.Button("Create", unit);
            panel.ButtonApplyModify = Build.Button("Apply", unit);
            panel.ButtonDeleteUnit = Build.Button("Delete", unit, panel.OnClickDeleteUnit);
            Build.Button("Portrait", unit, panel.OnChangePortrait);
            // The portrait editor slides in and out (its tab), so it is awake from the start.
            panel.PortraitEditor = PortraitParts(unit);
            panel.PortraitEditor.gameObject.AddComponent<UI_ConfigTabToggle>();
            Build.Button("Apply", panel.PortraitEditor.transform, panel.OnApplyPortrait);
            // The unit's gear, picked in the camp's equipment panel and applied to it.
            panel.EquipmentPanel = EquipmentPanel(unit);
            Build.Button("EditEquipment", unit, panel.OnChangeEquipment);
            Build.Button("ApplyEquipment", panel.EquipmentPanel.transform, panel.OnApplyEquipment);
        }
        // A unit's portrait in the unit manager: loaded from the unit, changed part by part, applied to it.
        static void UnitDetailPortrait(UI_UnitManagement_UnitDetail detail, Transform basic)
        {
            detail.BtnEditPortrait = Build.Button("EditPortrait", basic);
            detail.PortraiteEditor = PortraitParts(detail.GOPanelEdit.transform);
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = detail.PortraiteEditor.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.PORTRAIT });
            Build.Button("Apply", detail.PortraiteEditor.transform, detail.OnApplyPortrait);
            Build.Button("Back", detail.PortraiteEditor.transform, detail.BackToMainPanel);
        }
        // A new unit's first step in the unit manager: its type, picked from one toggle a type, with the
        // portrait it starts with; confirmed, the unit's editor opens on it.
        static void UnitDetailInit(UI_UnitManagement_UnitDetail detail)
        {
            var init = Build.UI<UI_UnitManagement_UnitInit>("Init", detail.GOPanelEdit.transform);
            init.ImgPortraitPreview = Build.Image("Portrait", init.transform);
            // The type toggles are beside the panel, not under it: they are made when the editor first shows
            // (the panel itself wakes hidden), and an arms icon is found only on a shown toggle.
            init.TypeSelect = Build.UI<UI_UnitManagement_UnitTypeSelect>("Types", detail.GOPanelEdit.transform);
            init.TypeSelect.ListUnitType = new List<UI_UnitManagement_UnitTypeSelect.ItemUnitType>();
            init.TypeSelect.ItemTypeToggle = Build.Prefab(() =>
            {
                var toggle = Build.UI<Toggle>("Type", null);
                Build.UI<UI_ArmsIcon>("Arms", toggle.transform);
                return toggle.gameObject;
            });
            Build.Button("Confirm", init.transform, init.OnConfirmInit);
            detail.PanelInit = init;
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = init.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.PROPERTIES });
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = init.TypeSelect.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.PROPERTIES });
        }

        // A unit's body size (one toggle a size, shown on a troop mark) and its battle values, each a tab of
        // the unit's editor with its apply button.
        static void UnitDetailShapeAndBattle(UI_UnitManagement_UnitDetail detail, Transform basic)
        {
            detail.BtnEditBodyShape = Build.Button("EditBodyShape", basic);
            var shape = Build.UI<UI_UnitManagement_TabBodyShape>("BodyShape", detail.GOPanelEdit.transform);
            shape.ItemContainer = Build.UI("Sizes", shape.transform).transform;
            shape.ListToggles = new List<UI_UnitManagement_ToggleItem>();
            shape.GOItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_UnitManagement_ToggleItem>("Size", null);
                item.ImgIcon = Build.Image("Icon", item.transform);
                item.TogItem = Build.UI<Toggle>("Select", item.transform);
                return item.gameObject;
            });
            shape.PreviewSpawnMark = TroopMark().GetComponent<MapEditTroopSpawnMarkController>();
            shape.PreviewSpawnMark.transform.SetParent(shape.transform, false);
            Build.Button("Apply", shape.transform, detail.OnApplyBodyShape);
            detail.TabBodyShape = shape;
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = shape.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.BODY_SHAPE });

            detail.BtnEditBattleData = Build.Button("EditBattleData", basic);
            var battle = Build.UI<UI_UnitManagement_TabBattleConfig>("BattleData", detail.GOPanelEdit.transform);
            battle.InputRadarDetectRange = ValueInput("RadarRange", battle.transform);
            battle.AttackInterval = ValueInput("AttackInterval", battle.transform);
            battle.StalemateDistance = ValueInput("StalemateDistance", battle.transform);
            battle.StalemateSpeed = ValueInput("StalemateSpeed", battle.transform);
            battle.DodgeAgile = ValueInput("Dodge", battle.transform);
            battle.AttackBravery = ValueInput("Bravery", battle.transform);
            battle.ArrowDistribution = ValueInput("ArrowSpread", battle.transform);
            battle.StalemateDuration = ValueInput("StalemateDuration", battle.transform);
            battle.ArrowSpeed = ValueInput("ArrowSpeed", battle.transform);
            battle.ArrowWindage = ValueInput("ArrowWindage", battle.transform);
            Build.Button("Apply", battle.transform, detail.OnApplyBattleData);
            detail.TabBattleData = battle;
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = battle.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.BATTLE_DATA });
        }
        // A unit's equipment: one slot a kind (weapon, shield, head, body, mount) in its editor; a slot opens
        // the list of what fits it, and the one picked is applied to the unit.
        static void UnitDetailEquipment(UI_UnitManagement_UnitDetail detail, Transform basic)
        {
            var item = Build.Prefab(() =>
            {
                var slot = Build.UI<UI_UnitManagement_EquipmentItem>("Equipment", null);
                slot.ImgPreview = Build.Image("Preview", slot.transform);
                slot.TxtEquipmentName = Build.Text("Name", slot.transform);
                slot.ButtonOnSelectItem = Build.Button("Select", slot.transform);
                slot.GOItemSelected = Build.UI("Selected", slot.transform);
                return slot.gameObject;
            });
            detail.PrefabEquipmentSlot = item;
            detail.GOEquipmentSlotContainer = Build.UI("Equipment", basic);
            var tab = Build.UI<UI_UnitManagement_TabEquipment>("EquipmentList", detail.GOPanelEdit.transform);
            tab.PrefabItem = item;
            tab.ListItem = new List<UI_UnitManagement_EquipmentItem>();
            tab.ItemContainer = Build.UI<ScrollRect>("Items", tab.transform);
            tab.ItemContainer.viewport = tab.ItemContainer.GetComponent<RectTransform>();
            tab.ItemContainer.content = Build.UI("Content", tab.ItemContainer.transform).GetComponent<RectTransform>();
            Build.Button("Apply", tab.transform, tab.OnApplyItem);
            Build.Button("Back", tab.transform, detail.BackToMainPanel);
            detail.TabEquipment = tab;
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = tab.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.EQUIPMENT });
        }
    }
}
