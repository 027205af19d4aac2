/*
 * Exercises the map editor end to end. Each test opens a fresh template with Sandbox.OpenTemplate,
 * acts through Sandbox brush clicks or GameFixture script commands on named UI paths, then reads
 * the editor's CurrentMapData. Cells are x, y, z grid positions. Brush clicks aim at the ground
 * layer y 0 and fill the cell above it at y 1. Troop spawns and the spawn point keep y 0, while
 * gates, barracks, waypoints and routes record y 1. Undo and redo run through Ctrl+Z, Ctrl+Shift+Z
 * or the toolbar buttons.
 */
using System.Linq;
using Host;
using Mivador;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MapEditorTests
    {
        /// <summary>
        /// Tile name that brush 2 places; tile checks compare against it.
        /// </summary>
        const string Rock = "rock_top_001";

        [Fact]
        public void TheBrushRaisesRockWhereTheMouseClicksAndCtrlZTakesItBack()
        {
            var editor = Sandbox.OpenTemplate();
            Sandbox.PickBrush(2);
            // Clicking ground cell (2,0,2) puts rock on (2,1,2), the cell above it.
            Sandbox.Click(2, 0, 2);
            Sandbox.Click(3, 0, 2);
            Assert.Equal(new[] { Rock, Rock }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(3, 1, 2) });
            // The rock also gets a CollapsedGO object, not only a tile name.
            Assert.NotNull(editor.GetTileDataByPos(new Vector3Int(3, 1, 2)).CollapsedGO);

            // Undo goes back one click at a time, so the first Ctrl+Z removes only the rock at
            // (3,1,2).
            GameFixture.Run("key LeftControl+Z");
            Assert.Equal(new[] { Rock, "empty" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(3, 1, 2) });
            GameFixture.Run("key LeftControl+Z");
            Assert.Equal("empty", Sandbox.Tile(2, 1, 2));
            // With both clicks undone, nothing is left to undo and the undo button is disabled.
            Assert.False(editor.ButtonUndo.interactable);
            // Ctrl+Shift+Z redoes the first click only. One redo remains, so the redo button stays
            // enabled.
            GameFixture.Run("key LeftControl+LeftShift+Z");
            Assert.Equal(new[] { Rock, "empty" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(3, 1, 2) });
            Assert.True(editor.ButtonRedo.interactable);

            // A right click takes the top tile off; the ground floor stays.
            Sandbox.Click(2, 1, 2, 1);
            // Right-clicking bare ground at y 0 leaves its ground tile in place.
            Sandbox.Click(4, 0, 4, 1);
            Assert.Equal(new[] { "empty", "ground" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(4, 0, 4) });
        }

        [Fact]
        public void AnEditAfterAnUndoDropsWhatCouldHaveBeenRedone()
        {
            var editor = Sandbox.OpenTemplate();
            Sandbox.PickBrush(2);
            Sandbox.Click(1, 0, 1);
            Sandbox.Click(2, 0, 1);
            // Undo takes back the rock at (2,1,1), leaving one redo available.
            GameFixture.Run("click Canvas/Editor/Toolbar/Undo");
            // The brush is picked again after the toolbar click, before the next edit.
            Sandbox.PickBrush(2);
            Sandbox.Click(3, 0, 1);
            // The new edit clears the redo history, so Redo is disabled.
            Assert.False(editor.ButtonRedo.interactable);

            // Clicking the disabled Redo changes nothing, so (2,1,1) stays empty.
            GameFixture.Run("click Canvas/Editor/Toolbar/Redo");
            Assert.Equal("empty", Sandbox.Tile(2, 1, 1));
            // Two undos take back (3,1,1) and then (1,1,1). All three cells end empty, which shows
            // the dropped edit is gone from the history.
            GameFixture.Run("click Canvas/Editor/Toolbar/Undo\nclick Canvas/Editor/Toolbar/Undo");
            Assert.Equal(new[] { "empty", "empty", "empty" }, new[] { Sandbox.Tile(1, 1, 1), Sandbox.Tile(2, 1, 1), Sandbox.Tile(3, 1, 1) });
        }

        [Fact]
        public void GatesAndBarracksArePlacedWithTheirRecordsAndUndoneWithThem()
        {
            var editor = Sandbox.OpenTemplate();
            // Brushes 4 and 5 place a gate and a barrack. Each placement also adds a record with
            // its position to the map data.
            Sandbox.PickBrush(4);
            Sandbox.Click(5, 0, 5);
            Sandbox.PickBrush(5);
            Sandbox.Click(6, 0, 6);
            Assert.Equal(new[] { "gate", "barrack" }, new[] { Sandbox.Tile(5, 1, 5), Sandbox.Tile(6, 1, 6) });
            // The record's GridPos is the filled cell at y 1, not the clicked ground cell.
            Assert.Equal(new Vector3Int(5, 1, 5), editor.CurrentMapData.ListGateInfo[0].GridPos);
            Assert.Equal(new Vector3Int(6, 1, 6), editor.CurrentMapData.ListBarracksInfo[0].GridPos);

            // One undo removes the barrack tile together with its record. The gate and its record
            // stay.
            GameFixture.Run("key LeftControl+Z");
            Assert.Equal("empty", Sandbox.Tile(6, 1, 6));
            Assert.Empty(editor.CurrentMapData.ListBarracksInfo);
            Assert.Single(editor.CurrentMapData.ListGateInfo);
        }

        [Fact]
        public void ATroopIsNotPlacedOnACellThatAlreadyHoldsOne()
        {
            var editor = Sandbox.OpenTemplate();
            // The first definition's Place button arms placement. It is clicked again before the
            // second placement.
            const string place = "click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place";
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + place);
            Sandbox.Click(3, 0, 1);
            Assert.Single(editor.CurrentMapData.ListTroopSpawn);

            GameFixture.Run(place);
            // Placing on the occupied cell (3,0,1) is refused, so the list still holds one spawn.
            Sandbox.Click(3, 0, 1);
            Assert.Single(editor.CurrentMapData.ListTroopSpawn);
            Sandbox.Click(4, 0, 1);
            Assert.Equal(2, editor.CurrentMapData.ListTroopSpawn.Count);
            // A troop spawn keeps the clicked ground position, with y 0.
            Assert.Equal(new Vector3Int(4, 0, 1), editor.CurrentMapData.ListTroopSpawn[1].GridPosition);
        }

        // The resize panel (UI_MapEditMapResize) is not among the game's sources, so the editor is called as it would.
        [Fact]
        public void ResizingTheMapKeepsEachTileWhereItWas()
        {
            var editor = Sandbox.OpenTemplate();
            Sandbox.PickBrush(2);
            Sandbox.Click(2, 0, 2);

            // After MapExpand(1, 0, 1) the size is 10 by 3 by 10, and tiles move by one in x and
            // z. The rock at (2,1,2) is now at (3,1,3) and its old cell is empty.
            editor.MapExpand(1, 0, 1);
            Assert.Equal(new Vector3Int(10, 3, 10), editor.CurrentMapData.FloorSize);
            Assert.Equal(Rock, Sandbox.Tile(3, 1, 3));
            Assert.Equal("empty", Sandbox.Tile(2, 1, 2));
            // The new first row and column have ground at y 0.
            Assert.Equal("ground", Sandbox.Tile(0, 0, 0));

            // Shrinking stops at the rock: more than the whole map asked off leaves the rock's column.
            editor.MapShrink(new Vector3Int(20, 0, 20), new Vector3Int(20, 0, 20));
            // The result is a single column, 1 by 3 by 1, with the rock now at x 0, z 0.
            Assert.Equal(new Vector3Int(1, 3, 1), editor.CurrentMapData.FloorSize);
            Assert.Equal(Rock, Sandbox.Tile(0, 1, 0));
        }

        /// <summary>
        /// Turns a grid cell into a screen position for the mouse commands. The cell is raised by
        /// one level and scaled by 2.5 world units per cell, so cell (2, 0, 3) projects world point
        /// (5, 2.5, 7.5). Invariant formatting writes a dot as the decimal mark in any culture.
        /// </summary>
        static string Screen(int x, int y, int z)
        {
            var p = Camera.main.WorldToScreenPoint(new Vector3(x, y + 1, z) * 2.5f);
            return System.FormattableString.Invariant($"{p.x} {p.y}");
        }

        // Drags the mouse over the ground from one cell to another, coming from the panels as in Sandbox.Click.
        static void Drag(int x1, int z1, int x2, int z2)
        {
            UnityEngine.EventSystems.EventSystem.PlayerHover(null);
            // The pointer goes to -100 -100, off the screen, before the drag between the two
            // cells' screen points.
            GameFixture.Run("mouse -100 -100\nmousedrag " + Screen(x1, 0, z1) + " " + Screen(x2, 0, z2));
        }

        [Fact]
        public void AnAreaTriggerIsDrawnByDraggingAndKeptOnlyOnceNamed()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/Trigger\nclick Canvas/Editor/NewTrigger");
            Drag(1, 1, 3, 2);
            // The trigger is confirmed with the name left blank.
            GameFixture.Run("click Canvas/Editor/ConfirmBar/Yes\nclick Canvas/Editor/TextInput/Confirm");
            // A blank name leaves no trigger stored.
            Assert.Empty(editor.CurrentMapData.ListTriggers);

            GameFixture.Run("click Canvas/Editor/NewTrigger");
            Drag(1, 1, 3, 2);
            GameFixture.Run("click Canvas/Editor/ConfirmBar/Yes\ntype Canvas/Editor/TextInput/Text Gate1\nclick Canvas/Editor/TextInput/Confirm");
            // With the name Gate1 typed in, exactly one trigger is stored, and its GroupID holds
            // that name.
            var trigger = Assert.Single(editor.CurrentMapData.ListTriggers);
            Assert.Equal("Gate1", trigger.GroupID);
            // Three cells by two, each 2.5 across.
            Assert.Equal(new Vector2(7.5f, 5f), new Vector2(trigger.Size.x, trigger.Size.z));
            // Undo removes the named trigger again.
            GameFixture.Run("key LeftControl+Z");
            Assert.Empty(editor.CurrentMapData.ListTriggers);
        }

        [Fact]
        public void TheSpawnPointMovesToTheClickedCellAndBackWithUndo()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/Spawn");
            Sandbox.Click(6, 0, 1);
            // The spawn point keeps the clicked ground cell with y 0.
            Assert.Equal(new Vector3Int(6, 0, 1), editor.CurrentMapData.SpawnPoint);
            GameFixture.Run("key LeftControl+Z");
            // (4,0,4) is the template's spawn point, restored by undo.
            Assert.Equal(new Vector3Int(4, 0, 4), editor.CurrentMapData.SpawnPoint);
        }

        [Fact]
        public void AWaypointAndARouteTakeTheClickedCellsButTwoWaypointsNeverShareOne()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/Waypoint\nclick Canvas/Editor/Waypoints/NewWaypoint");
            Sandbox.Click(2, 0, 5);
            GameFixture.Run("click Canvas/Editor/Waypoints/NewWaypoint");
            // A second waypoint on the same cell is not added, so only one waypoint is stored.
            Sandbox.Click(2, 0, 5);
            var waypoint = Assert.Single(editor.CurrentMapData.DictWaypoints.Dict.Values);
            // The waypoint stores the cell at y 1 above the clicked ground.
            Assert.Equal(new[] { new Vector3Int(2, 1, 5) }, waypoint.ListRoutePoints);

            // In route mode the clicks after NewRoute go into one route.
            GameFixture.Run("click Canvas/Editor/Waypoints/RouteMode\nclick Canvas/Editor/Waypoints/NewRoute");
            Sandbox.Click(1, 0, 1);
            Sandbox.Click(5, 0, 1);
            Sandbox.Click(5, 0, 6);
            GameFixture.Run("click Canvas/Editor/Waypoints/Edit");
            var route = Assert.Single(editor.CurrentMapData.DictRoutes.Dict.Values);
            // The route lists the three clicked cells, raised to y 1, in click order.
            Assert.Equal(new[] { new Vector3Int(1, 1, 1), new Vector3Int(5, 1, 1), new Vector3Int(5, 1, 6) }, route.ListRoutePoints);
        }

        [Fact]
        public void TeamsAndWinConditionsSetInTheTeamsPanelGoIntoTheMap()
        {
            var editor = Sandbox.OpenTemplate();
            const string team = "Canvas/Editor/Teams/Conditions/Team(Clone)[0]";
            // Sets group 1 to team 0 and adds a win condition of type 1 to the first team, then
            // applies. Type 1 gives LAST_GROUP_SURVIVE.
            GameFixture.Run("click Canvas/Editor/Toolbar/Teams\nchoose Canvas/Editor/Teams/Groups/Group(Clone)[1]/Team 0\n" +
                "click " + team + "/AddWin\nchoose " + team + "/TypeSelect/Type 1\nclick " + team + "/TypeSelect/Add\nclick Canvas/Editor/Teams/Apply");
            var condition = Assert.Single(editor.CurrentMapData.ListWinLostCondition);
            Assert.Equal((ItemWinLostCondition.EnumConditionType.LAST_GROUP_SURVIVE, 0, true), (condition.ConditionType, condition.ConditionTroopTeam, condition.IsWin));

            GameFixture.Run("click Canvas/Editor/Toolbar/Save\ntype Canvas/Editor/SaveMap/Name Allies\nclick Canvas/Editor/SaveMap/Confirm");
            // After the save, ListTroopGroupTeam holds group 1 with team 0, as chosen in the
            // panel.
            Assert.Contains(editor.CurrentMapData.ListTroopGroupTeam, t => t.GroupID == 1 && t.GroupTeam == 0);
        }

        [Fact]
        public void ABarrackPickedInSelectModeIsGivenTroopsToSendAndUndoTakesThemBack()
        {
            var editor = Sandbox.OpenTemplate();
            // Brush 5 places a barrack. Select mode then picks it by clicking its cell at y 1.
            Sandbox.PickBrush(5);
            Sandbox.Click(6, 0, 6);
            GameFixture.Run("click Canvas/Editor/Modes/Select");
            Sandbox.Click(6, 1, 6);
            GameFixture.Run("click Canvas/Editor/Barrack/NewTroops");
            // NewTroops adds one entry to the only barrack's ListTroopParam and shows a troop row.
            Assert.Single(Assert.Single(editor.CurrentMapData.ListBarracksInfo).ListTroopParam);
            Assert.True(Player.Find("Canvas/Editor/Barrack/Troops(Clone)").activeSelf);
            GameFixture.Run("key LeftControl+Z");
            // Undo removes that entry and keeps the barrack.
            Assert.Empty(Assert.Single(editor.CurrentMapData.ListBarracksInfo).ListTroopParam);
        }

        [Fact]
        public void ATroopGivenItsOwnAIGetsTheAISetsAddedToIt()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);
            // The second click on the same cell adds no troop; a single spawn is asserted below.
            Sandbox.Click(3, 0, 1);
            // Enemy group 1, then the custom AI after the presets.
            GameFixture.Run("choose Canvas/Editor/Troops/Group 1\nchoose Canvas/Editor/Troops/AI 1\nwait 0.2");
            var troop = Assert.Single(editor.CurrentMapData.ListTroopSpawn);
            // Choosing AI 1 gives the troop the _CUSTOM AI id with one AI set to begin with.
            Assert.Equal((1, "_CUSTOM", 1), (troop.GroupID, troop._TroopAIID, troop.AIData.ListAISets.Count));

            GameFixture.Run("click Canvas/Editor/Troops/AISets/AddSet\nwait 0.2");
            troop = Assert.Single(editor.CurrentMapData.ListTroopSpawn);
            // AddSet adds a second set, and both sets start with a PathFollow unit.
            Assert.Equal(new[] { "PathFollow", "PathFollow" }, troop.AIData.ListAISets.Select(s => s.ListAllAI[0].UnitID));

            // The second set picked again (off, then on) with its block unset, as a map may hold it: the route
            // row of the set shown before goes.
            Player.Find("Canvas/Editor/Troops/AISets").GetComponent<Mivador.UI.UI_MapEditAIManagementController>().Data.ListAISets[1].ListAllAI[0].UnitID = "";
            // The two Select clicks turn the second set off and on. One frame passes before the
            // row count is read.
            GameFixture.Run("click Canvas/Editor/Troops/AISets/NaviSets/Sets/Content/Set(Clone)[1]/Select\nclick Canvas/Editor/Troops/AISets/NaviSets/Sets/Content/Set(Clone)[1]/Select\nframes 1");
            // No value rows remain under NaviSet/Values once the set with the blank unit id is
            // shown.
            Assert.Equal(0, Player.Find("Canvas/Editor/Troops/AISets/NaviSet/Values").transform.childCount);
        }

        [Fact]
        public void AnAbilityAddedToATroopsAISetIsSavedWithTheAbilityAndCooldownPickedForIt()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            // The troop's own AI, opened at its ability sets: a new set, and an ability added to it.
            const string ai = "Canvas/Editor/Troops/AISets", block = ai + "/AbilityBlock";
            // Order: custom AI, the ability view, a new ability set, then a new ability in that
            // set.
            GameFixture.Run("choose Canvas/Editor/Troops/AI 1\nwait 0.2\nclick " + ai + "/Ability\nclick " + ai + "/AddSet\nwait 0.2\nclick " + ai + "/AbilitySet/AddAbility\nwait 0.2");
            // The archers' fire arrows (the second of the abilities they may use), every 12 s, three times.
            GameFixture.Run("click " + block + "/Abilities/List/Content/Ability(Clone)[1]\ntype " + block + "/Cooldown 12\ntype " + block + "/Count 3");
            // ListAllAI[1] is the added ability, the second unit of the only ability set.
            var added = Assert.Single(editor.CurrentMapData.ListTroopSpawn).AIData.ListAbilitySets.Single().ListAllAI[1];
            // The ability is saved as a parameter string and parsed back with ValueFromStr as
            // EnumParamType.ABILITY.
            var ability = (AbilitySaveData)LogicUnitUtilities.ValueFromStr(added.ListParams.Single().ParamValue, EnumParamType.ABILITY, out _);
            // The cooldown is kept as the text "12" in the ability's properties, and the count as
            // the number 3.
            Assert.Equal(("Ability_ArcherFireArrow", "12", 3), (ability.AbilityName, ability.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_CD], ability.Count));
        }

        // A troop's abilities, loaded into the ability view and applied again and again, hold its hero's ability once.
        [Fact]
        public void ATroopsAbilitiesAppliedAgainHoldItsHerosAbilityOnce()
        {
            Sandbox.OpenTemplate();
            // The view is made on a new GameObject of its own and destroyed at the end.
            var view = new GameObject("Abilities").AddComponent<Mivador.UI.UI_MapEditTroopAbilityView>();
            var troop = new WFCTroopSpawnConfig(new Vector3Int(3, 0, 1), 0);
            troop.OverrideHeroData.ListAbilities.Add(new AbilityData { AbilityPrefab = Mivador.Unit.AbilityMgr.current.AbilityByName("Ability_ArcherFireArrow") });
            // Three load-and-apply rounds; the check below finds the hero's ability once, not
            // three times.
            for (int i = 0; i < 3; i++)
            {
                view.LoadFromConfig(troop);
                view.OnApplyChange();
            }
            Assert.Equal(new[] { "Ability_ArcherFireArrow" }, troop.ListTroopAbilities);
            Object.Destroy(view.gameObject);
        }

        [Fact]
        public void ATimedSwitchOfATroopsAISetIsSavedWithTheSecondsTypedForIt()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            const string switcher = "Canvas/Editor/Troops/AISets/Switcher";
            // AddSwitcher adds a switcher to the first AI set; 30 is then typed into its only
            // value and confirmed.
            GameFixture.Run("choose Canvas/Editor/Troops/AI 1\nwait 0.2\nclick Canvas/Editor/Troops/AISets/NaviSet/AddSwitcher\nwait 0.2");
            GameFixture.Run("type " + switcher + "/Values/Content/Value(Clone)/Input 30\nclick " + switcher + "/Confirm\nwait 0.2");
            var timed = Assert.Single(Assert.Single(editor.CurrentMapData.ListTroopSpawn).AIData.ListAISets[0].ListSwitchers);
            // The switcher is SwitchByTime, and its CountDown parameter keeps the typed 30 as
            // text.
            Assert.Equal(("SwitchByTime", "30"), (timed.UnitID, timed.ListParams.Single(p => p.ParamName == "CountDown").ParamValue));
        }

        [Fact]
        public void ALogicProcessIsMadeFromATriggerAndStepsUnderAFreeName()
        {
            var editor = Sandbox.OpenTemplate();
            const string steps = "Canvas/Editor/Logic/Process";
            // Makes a process named Alarm, which the later steps fill in.
            GameFixture.Run("click Canvas/Editor/Modes/Logic\nclick Canvas/Editor/Logic/Processes/New\ntype Canvas/Editor/Logic/Processes/NewProcess/Name Alarm\nclick Canvas/Editor/Logic/Processes/NewProcess/Confirm");
            GameFixture.Run("type " + steps + "/Trigger/Values/Value(Clone)/Input Gate1\nclick " + steps + "/Add\nclick " + steps + "/AddStep/Confirm");
            GameFixture.Run("type " + steps + "/Steps/Step(Clone)/Values/Value(Clone)/Input Intruders!\nclick " + steps + "/Save");
            var process = Assert.Single(editor.CurrentMapData.ListProcessSaveData);
            // The default trigger is OnEnterArea, and its first parameter holds the typed Gate1.
            Assert.Equal(("Alarm", "OnEnterArea", "Gate1"), (process.ProcessName, process.ProcessTrigger.TriggerID, process.ProcessTrigger.ListParamItems[0].ParamValue));
            var step = Assert.Single(process.ListLogicUnits);
            // The step added with the default choice is ShowNotice, with the typed text as its
            // first parameter.
            Assert.Equal(("ShowNotice", "Intruders!"), (step.UnitID, step.ListParamItems[0].ParamValue));

            GameFixture.Run("click Canvas/Editor/Logic/Processes/New\ntype Canvas/Editor/Logic/Processes/NewProcess/Name Alarm");
            // Alarm is taken now, so a second process under that name cannot be confirmed.
            Assert.False(Player.Find("Canvas/Editor/Logic/Processes/NewProcess/Confirm").GetComponent<UnityEngine.UI.Button>().interactable);
        }

        [Fact]
        public void AStepAddedAfterTheLastOneIsRemovedFollowsTheFirstAndShowsWhenTheProcessIsOpenedAgain()
        {
            var editor = Sandbox.OpenTemplate();
            const string steps = "Canvas/Editor/Logic/Process";
            GameFixture.Run("click Canvas/Editor/Modes/Logic\nclick Canvas/Editor/Logic/Processes/New\ntype Canvas/Editor/Logic/Processes/NewProcess/Name Alarm\nclick Canvas/Editor/Logic/Processes/NewProcess/Confirm");
            // Two steps are added one after the other.
            GameFixture.Run("click " + steps + "/Add\nclick " + steps + "/AddStep/Confirm\nclick " + steps + "/Add\nclick " + steps + "/AddStep/Confirm");
            // The second step taken off, another put in its place.
            GameFixture.Run("click " + steps + "/Steps/Step(Clone)[1]/Remove\nclick " + steps + "/Add\nclick " + steps + "/AddStep/Confirm\nclick " + steps + "/Save");
            var process = Assert.Single(editor.CurrentMapData.ListProcessSaveData);
            // The first step's only pointer reference is the same object as the second step in the
            // list, so the new step is linked after the first.
            Assert.Same(process.ListLogicUnits[1], Assert.Single(process.ListLogicUnits[0].ListUnitPointerReference));

            GameFixture.Run("click Canvas/Editor/Logic/Processes/List/Process(Clone)/Edit");
            // Reopening the process builds its step rows again, and both steps show.
            Assert.Equal(2, Player.Find(steps + "/Steps").GetComponentsInChildren<Mivador.UI.UI_MapEditLogicUnitItem>().Length);
        }

        [Fact]
        public void AnEvacuationCountLeftAtALoneMinusKeepsTheLastNumberAndTheTeamsPanelOpensAgain()
        {
            var editor = Sandbox.OpenTemplate();
            const string team = "Canvas/Editor/Teams/Conditions/Team(Clone)[0]", count = team + "/Win/TroopEvacuate(Clone)/Count";
            // Condition type 2 gives the evacuation row whose Count field is used below.
            GameFixture.Run("click Canvas/Editor/Toolbar/Teams\nclick " + team + "/AddWin\nchoose " + team + "/TypeSelect/Type 2\nclick " + team + "/TypeSelect/Add");
            // Types 3, then a lone minus, then applies, closes and reopens the panel.
            GameFixture.Run("type " + count + " 3\ntype " + count + " -\nclick Canvas/Editor/Teams/Apply\nclick Canvas/Editor/Teams/Close\nclick Canvas/Editor/Toolbar/Teams");
            // The stored CHECKING_EVACUATED stays 3, so the lone minus is not saved as a value.
            Assert.Equal("3", Assert.Single(editor.CurrentMapData.ListWinLostCondition).DictParams.Dict["CHECKING_EVACUATED"]);
            Assert.Equal("3", Player.Find(count).GetComponent<UnityEngine.UI.InputField>().text);
        }
    }
}
