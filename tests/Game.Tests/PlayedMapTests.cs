using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // An edited map played in the sandbox: its logic, its troops' AI and its barracks run their graphs.
    [Collection("Game")]
    public class PlayedMapTests
    {
        static Vector3 Cell(int x, int z) => new Vector3(x * 2.5f, 2.5f, z * 2.5f);

        [Fact]
        public void TheWalkerFollowsItsRouteIntoTheAreaWhoseNoticeShowsTheGuardFightsItAndTheBarrackSendsItsTroops()
        {
            var editor = Sandbox.OpenTemplate();
            // Two troops (the template lets troops stand on the two near rows): the walker at the route's
            // start (group 1, of the player's team, with its own AI), the guard at the far side (group 2, the default AI).
            const string place = "click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place";
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + place);
            Sandbox.Click(0, 0, 1);
            Sandbox.Click(0, 0, 1);
            GameFixture.Run("choose Canvas/Editor/Troops/Group 1\nchoose Canvas/Editor/Troops/AI 1\nwait 0.2\n" + place);
            Sandbox.Click(7, 0, 1);
            Sandbox.Click(7, 0, 1);
            GameFixture.Run("choose Canvas/Editor/Troops/Group 2\nwait 0.2");
            GameFixture.Run("click Canvas/Editor/Toolbar/Teams\nchoose Canvas/Editor/Teams/Groups/Group(Clone)[1]/Team 0\nclick Canvas/Editor/Teams/Apply\nclick Canvas/Editor/Teams/Close");

            // The area Gate1 (rows 3 and 4 of the left columns), and a route up the left side, across and down to the guard.
            GameFixture.Run("click Canvas/Editor/Modes/Trigger\nclick Canvas/Editor/NewTrigger");
            UnityEngine.EventSystems.EventSystem.PlayerHover(null);
            var a = Camera.main.WorldToScreenPoint(new Vector3(0, 1, 3) * 2.5f);
            var b = Camera.main.WorldToScreenPoint(new Vector3(2, 1, 4) * 2.5f);
            GameFixture.Run(System.FormattableString.Invariant($"mouse -100 -100\nmousedrag {a.x} {a.y} {b.x} {b.y}"));
            GameFixture.Run("click Canvas/Editor/ConfirmBar/Yes\ntype Canvas/Editor/TextInput/Text Gate1\nclick Canvas/Editor/TextInput/Confirm");
            GameFixture.Run("click Canvas/Editor/Modes/Waypoint\nclick Canvas/Editor/Waypoints/RouteMode\nclick Canvas/Editor/Waypoints/NewRoute");
            foreach (var (x, z) in new[] { (0, 1), (0, 5), (6, 5), (6, 3) }) Sandbox.Click(x, 0, z);
            GameFixture.Run("click Canvas/Editor/Waypoints/Edit");
            // The walker's PathFollow block is given the route in the AI sets' panels: the troop picked again, its
            // AI opened, the block's route value picked from the map's routes.
            const string ai = "Canvas/Editor/Troops/AISets";
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop");
            Sandbox.Click(0, 0, 1);
            GameFixture.Run("click Canvas/Editor/Troops/EditAI\nwait 0.2\nclick " + ai + "/NaviSet/Values/Route(Clone)/Pick");
            GameFixture.Run("click " + ai + "/WaypointSelector/RouteMode\nclick " + ai + "/WaypointSelector/Routes/Content/Route(Clone)/Select\nclick Canvas/Editor/Troops/EditAI");

            // The process: a troop entering Gate1 shows a notice.
            const string steps = "Canvas/Editor/Logic/Process";
            GameFixture.Run("click Canvas/Editor/Modes/Logic\nclick Canvas/Editor/Logic/Processes/New\ntype Canvas/Editor/Logic/Processes/NewProcess/Name Alarm\nclick Canvas/Editor/Logic/Processes/NewProcess/Confirm");
            GameFixture.Run("type " + steps + "/Trigger/Values/Value(Clone)/Input Gate1\nclick " + steps + "/Add\nclick " + steps + "/AddStep/Confirm");
            GameFixture.Run("type " + steps + "/Steps/Step(Clone)/Values/Value(Clone)/Input Intruders!\nclick " + steps + "/Save");

            // A barrack at the back that sends four of its first unit, two seconds in.
            Sandbox.PickBrush(5);
            Sandbox.Click(3, 0, 7);
            GameFixture.Run("click Canvas/Editor/Modes/Select");
            Sandbox.Click(3, 1, 7);
            GameFixture.Run("click Canvas/Editor/Barrack/NewTroops\ntype Canvas/Editor/Barrack/Troops(Clone)/Count 4\ntype Canvas/Editor/Barrack/Troops(Clone)/Delay 2");

            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nclick Canvas/Play/Start");
            var troops = CommandTests.Troops;
            var walker = troops.AllTroops.Single(t => t.GroupID == 1);
            var guard = troops.AllTroops.Single(t => t.GroupID == 2);
            var popups = Player.Find("Canvas/Popup").transform;
            bool reachedCorner = false;
            Vector3? noticedAt = null;
            string notice = null;
            Troop sent = null;
            (int Frame, int Count, string AI, Vector3 At) sending = default;
            for (int i = 0; i < 30 * 60; i++)
            {
                EngineHost.RunFrames(1);
                if (sent == null && (sent = troops.AllTroops.FirstOrDefault(t => t.GroupID == 1 && t.TroopUnitType == HeroKeys.HeroType.Shield)) != null)
                    sending = (i, sent.Units.Count, sent.AIMgr.CurAI.name, sent.transform.position);
                if (walker != null && walker.Units.Count > 0)
                {
                    var at = walker.transform.position;
                    reachedCorner |= GameUtility.HorizonOffset(at, Cell(6, 5)).magnitude < 1f;
                    if (noticedAt == null && popups.childCount > 0)
                    {
                        noticedAt = at;
                        notice = popups.GetComponentInChildren<UnityEngine.UI.Text>().text;
                    }
                }
            }

            // The walker went round its route, past Gate1, whose notice showed as it came in.
            Assert.True(reachedCorner);
            Assert.NotNull(noticedAt);
            Assert.InRange(noticedAt.Value.z, 2.5f * 2.5f - 1f, 2.5f * 4.5f);
            Assert.Equal("Intruders!", notice);
            // The guard went for it when it came near: soldiers fell.
            Assert.True(walker == null || walker.Units.Count < 6 || guard == null || guard.Units.Count < 6);
            // The barrack sent its four two seconds in, in its group, with the default AI.
            Assert.InRange(sending.Frame, 2 * 60 - 5, 2 * 60 + 5);
            Assert.Equal((4, "AI_Default"), (sending.Count, sending.AI));
            Assert.True(GameUtility.HorizonOffset(sending.At, Cell(3, 7)).magnitude < 2.5f);
        }

        [Fact]
        public void ArchersGivenAnAbilitySetWithTheirFireArrowsShootThemAtTheNearestEnemy()
        {
            Sandbox.OpenTemplate();
            // Archers of the enemy group 1 with their own AI: a new ability set, the fire arrows added to it, twice.
            const string place = "click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place";
            const string ai = "Canvas/Editor/Troops/AISets", block = ai + "/AbilityBlock";
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + place);
            Sandbox.Click(1, 0, 1);
            Sandbox.Click(1, 0, 1);
            GameFixture.Run("choose Canvas/Editor/Troops/Group 1\nchoose Canvas/Editor/Troops/AI 1\nwait 0.2\nclick " + ai + "/Ability\nclick " + ai + "/AddSet\nwait 0.2");
            GameFixture.Run("click " + ai + "/AbilitySet/AddAbility\nwait 0.2\nclick " + block + "/Abilities/List/Content/Ability(Clone)[1]\ntype " + block + "/Count 2");
            // A troop of the player's three cells from them.
            GameFixture.Run(place);
            Sandbox.Click(4, 0, 1);
            Sandbox.Click(4, 0, 1);

            var logged = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nclick Canvas/Play/Start");
            var archers = CommandTests.Troops.AllTroops.Single(t => t.GroupID == 1);
            var target = CommandTests.Troops.AllTroops.Single(t => t.GroupID == 0);
            var fire = AbilityTests.Ability<Ability_ArcherFireArrow>(archers);
            bool shooting = false;
            for (int i = 0; i < 3 * 60; i++)
            {
                EngineHost.RunFrames(1);
                shooting |= !fire.IsAllFinished;
            }

            // The archers (which shoot at nothing on their own) sent their volley, which felled soldiers of the player's troop.
            Assert.True(shooting);
            Assert.True(target.Units.Count < 6);
            var log = GameFixture.Log.ToString().Substring(logged);
            Assert.DoesNotContain("Exception", log);
            Assert.DoesNotContain("fails to trigger", log);
        }
    }
}
