// The AI sets panel's block editors: the picked navigation block's route (its value row opens the
// waypoint selector, a list of the map's waypoints and routes to pick from), a switcher's number value,
// and the picked ability block (which block it is, the ability it uses, picked in the ability selector,
// its cooldown, range and count).
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The waypoint selector, and the row of a navigation block's route value that opens it.
        static void AIWaypointSelector(UI_MapEditAIManagementController ai, UI_MapEditAIManagement_PanelNavigation navigation)
        {
            var selector = Build.UI<UI_MapEditAIManagement_WaypointSelector>("WaypointSelector", ai.transform);
            selector.MapEditor = ai.MapEditor;
            selector.ContainerWaypoints = Scroll("Waypoints", selector.transform);
            selector.ContainerRoutes = Scroll("Routes", selector.transform);
            selector.PrefabWaypoint = WaypointRow();
            selector.PrefabRoute = RouteRow();
            selector.TogWaypoint = Build.UI<Toggle>("WaypointMode", selector.transform);
            selector.TogWaypoint.onValueChanged.AddListener(selector.OnSetWaypointMode);
            selector.TogRoute = Build.UI<Toggle>("RouteMode", selector.transform);
            selector.TogRoute.onValueChanged.AddListener(selector.OnSetRouteMode);
            selector.TogIsRandom = Build.UI<Toggle>("Random", selector.transform);
            selector.TogIsRandom.onValueChanged.AddListener(selector.OnToggleIsRandom);
            selector.GORandomCount = Build.UI("RandomCount", selector.transform);
            selector.TxtRandomCount = Build.Text("Count", selector.GORandomCount.transform);
            Build.Button("Save", selector.transform, selector.OnClickSave);
            Build.Button("Close", selector.transform, selector.OnClosePanel);
            ai.WaypointSelector = selector;

            navigation.ListParamPrefabItem.Add(new UI_MapEditAIManagement_PanelNavigation.AIParamItem
            {
                ParamType = EnumParamType.ROUTE,
                PrefabItem = Build.Prefab(() =>
                {
                    var item = Build.UI<UI_MapEditParamWaypointItem>("Route", null);
                    item.ParamName = Build.Text("Title", item.transform);
                    item.TxtRouteName = Build.Text("Kind", item.transform);
                    item.TxtRouteName_Single = Build.Text("Name", item.transform);
                    item.TxtNodeCount = Build.Text("Count", item.transform);
                    item.TogSelectWaypoint = Build.UI<Toggle>("Pick", item.transform);
                    item.TogSelectWaypoint.onValueChanged.AddListener(item.OnToggleSelector);
                    item.Selector = selector;
                    return item.gameObject;
                }),
            });
        }
        // The picked ability block: which block it is, its ability (picked from the abilities the troop's unit
        // may use, shown beside it), its cooldown, range and count.
        static void AIAbilityBlock(UI_MapEditAIManagementController ai, UI_MapEditAIManagement_PanelAbility ability)
        {
            // The abilities a troop may be given are the ones its unit's heroes may learn (as in the camp),
            // known to the scene's ability manager.
            var abilities = AbilityPrefabs();
            var manager = GameObject.Find("Managers").GetComponent<AbilityMgr>();
            manager.ListAllAbilities.AddRange(new[] { abilities.Ladder, abilities.Trap, abilities.Mine, abilities.Schiltron, abilities.ResistKnockDown });
            manager.ListAllAbilities.AddRange(abilities.Learnt);
            manager.PrefabUnitSpecificAbility = EditorUnitAbilities(abilities.HeroAbilities);
            var block = Build.UI<UI_MapEditAIManagement_PanelAbilityUnit>("AbilityBlock", ai.transform);
            block.PanelAbility = ability;
            block.PrefabAIUnit = Build.Prefab(AIUnitItem);
            block.AIUnitContainer = Scroll("Blocks", block.transform);
            block.UseSelectorButton = false;
            block.AbilityItem = AbilityButton("Ability", block.transform);
            var selector = Build.UI<UI_MapEditAIManagement_AbilitySelector>("Abilities", block.transform);
            selector.ListPanels = new List<UI_MapEditAIManagement_AbilitySelector.ItemAbilityPanel>
            {
                new UI_MapEditAIManagement_AbilitySelector.ItemAbilityPanel
                {
                    AbilityKey = "Active",
                    AbilityFilter = new List<TroopAbilityBase.TroopAbilityTypeEnum> { TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility, TroopAbilityBase.TroopAbilityTypeEnum.Constructing },
                    IncludeCanRestore = true,
                    IncludeCannotRestore = true,
                    ScrollAbilityContainer = Scroll("List", selector.transform),
                    PrefabAbilityItem = Build.Prefab(() => AbilityButton("Ability", null).gameObject),
                },
            };
            block.AbilitySelector = selector;
            InputField Input(string name, UnityEngine.Events.UnityAction<string> changed)
            {
                var input = Build.UI<InputField>(name, block.transform);
                input.onEndEdit.AddListener(changed);
                return input;
            }
            block.InputAbilityCD = Input("Cooldown", block.OnChangeAbilityCD);
            block.InputAbilityMinRange = Input("MinRange", block.OnChangeAbilityMinRange);
            block.InputAbilityMaxRange = Input("MaxRange", block.OnChangeAbilityMaxRange);
            block.InputAbilityMaxCount = Input("Count", block.OnChangeAbilityCount);
            block.TogInfinityCount = Build.UI<Toggle>("Unlimited", block.transform);
            block.TogInfinityCount.onValueChanged.AddListener(block.OnToggleInfinityCount);
            Build.Button("Confirm", block.transform, block.OnConfirmChange);
            Build.Button("Close", block.transform, block.OnClosePanel);
            ability.PanelAbilityUnit = block;
        }

        // A switcher's number value (the seconds a timed switch waits), typed in.
        static void AISwitcherValues(UI_MapEditAIManagement_PanelSwitcher switcher)
        {
            switcher.ListParamPrefabItem.Add(new UI_MapEditAIManagement_PanelSwitcher.AIParamItem
            {
                ParamType = EnumParamType.INT,
                PrefabItem = Build.Prefab(() =>
                {
                    var item = Build.UI<UI_MapEditParamItem>("Value", null);
                    item.ParamName = Build.Text("Title", item.transform);
                    item.ParamInitValue = Build.UI<InputField>("Input", item.transform);
                    return item.gameObject;
                }),
            });
        }

        // An ability's button: its icon (or the empty look), its count, whether it is picked.
        static UI_UnitManagement_AbilityItem AbilityButton(string name, Transform parent)
        {
            var item = Build.UI<UI_UnitManagement_AbilityItem>(name, parent);
            item.GORoot = item.gameObject;
            item.GOAbility = Build.UI("Ability", item.transform);
            item.AbilityIcon = Build.Image("Icon", item.GOAbility.transform);
            item.AbilityCount = Build.Text("Count", item.GOAbility.transform);
            item.GoEmpty = Build.UI("Empty", item.transform);
            item.GOSelected = Build.UI("Selected", item.transform);
            return item;
        }
    }
}
