using System.Linq;
using Host;
using Mivador;
using Mivador.Building;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game.Tests.AbilityTests;

namespace Game.Tests
{
    // Building in battle: traps and mines dug where the troop is sent, ladders carried against the
    // enemy's wall, the player's gate opened and shut.
    [Collection("Game")]
    public class SiegeTests
    {
        static BattleFSMController.BattleStateType State => BattleFSMController.current.CurrentState;
        static T Ability<T>(Troop t) where T : TroopAbilityBase => t.ListAbility.OfType<T>().Single();
        static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

        // The siege level, entered as after leaving a battle (the game clears what a battle left,
        // such as the ground a fallen wall took down).
        static void DeploySiege()
        {
            GameUtility.Clear();
            GameFixture.Load(Scenes.Siege);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
        }

        // The mouse over a point, long enough for the path indicator under it to follow.
        static void Hover(Vector3 world)
        {
            Mouse(world);
            GameFixture.Run("frames 1");
        }

        // Sends the troop to build with the ability at a point.
        static void BuildAt(Troop troop, TroopAbilityConstructBase ability, Vector3 site)
        {
            Select(troop);
            Key(ability);
            Hover(site);
            Mouse(site, 0);
        }

        [Fact]
        public void AMineIsDugWhereTheTroopIsSentAndGoesOffOnceUnderTheEnemy()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var mine = Ability<AbilityMine>(troop);
            var site = new Vector3(0, 0, -5);
            BuildAt(troop, mine, site);
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, State);

            // The troop walks there and digs, holding only the ability to call it off meanwhile.
            GameFixture.Run("wait 3");
            Assert.Equal(1, All<BuildConstructing>().Single().State);
            Assert.IsType<TroopAbilityCancelConstruct>(Assert.Single(troop.CurrentListAbility));
            GameFixture.Run("wait 3");
            var placed = Assert.Single(All<TrapBase>());
            Assert.Equal(site, placed.transform.position);
            Assert.Empty(All<BuildConstructing>());
            Assert.Same(troop.ListAbility, troop.CurrentListAbility);

            // Out of the way, then the enemy marches over it: it bursts once, hurting the enemies
            // in its range (and no one of its own side).
            Select(troop);
            Mouse(new Vector3(6, 0, -10), 1);
            GameFixture.Run("wait 3");
            var inRange = placed._tuInEffectRange;
            Enemy.ExecuteCommandToPostion(new Vector3(0, 0, -9), TroopCommandEnum.MOVE);
            GameFixture.Run("wait 7");
            Assert.Empty(All<TrapBase>());
            Assert.NotEmpty(inRange);
            Assert.All(inRange, u => Assert.Equal(Scenes.EnemyGroup, u.GroupID));
            Assert.All(inRange, u => Assert.True(u.Health.HP < u.Health.MaxHP));
        }

        [Fact]
        public void CallingOffABuildLeavesNoSiteAndGivesTheTroopItsAbilitiesBack()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var trap = Ability<AbilityTrap>(troop);
            BuildAt(troop, trap, new Vector3(0, 0, -5));
            GameFixture.Run("wait 2");

            Select(troop);
            Assert.False(Player.Find("Canvas/Selected/Abilities").activeInHierarchy);
            GameFixture.Run("click Canvas/AbilitySubMenu/Ability(Clone)");
            GameFixture.Run("wait 5");
            Assert.Empty(All<BuildConstructing>());
            Assert.Empty(All<TrapBase>());
            Assert.Same(troop.ListAbility, troop.CurrentListAbility);
            Assert.True(troop.enabled);
        }

        [Fact]
        public void NothingIsBuiltOnACellABuildingStandsOn()
        {
            DeploySiege();
            var troop = Shields;
            var wall = All<TroopUnitBuildingWall>().Single();
            var trap = Ability<AbilityTrap>(troop);
            Select(troop);
            Key(trap);

            // Before the wall the preview is white, on the wall's cell red, and a click there
            // places nothing.
            var preview = Object.FindObjectsOfType<MeshRenderer>().Single(r => r.name.StartsWith("Trap_Preview"));
            Hover(wall.transform.position + new Vector3(0, 0, -2.5f));
            Assert.Equal(Color.white, preview.sharedMaterial.color with { a = 1 });
            Hover(wall.transform.position);
            Assert.Equal(Color.red, preview.sharedMaterial.color with { a = 1 });
            Mouse(wall.transform.position, 0);
            Assert.Equal(BattleFSMController.BattleStateType.Construct, State);
            Assert.Empty(All<BuildConstructing>());
            GameFixture.Run("key Escape");
        }

        [Fact]
        public void ALadderIsCarriedToTheWallSetAgainstItAndLetGoWhenTheWallFalls()
        {
            DeploySiege();
            var troop = Shields;
            var wall = All<TroopUnitBuildingWall>().Single();
            var point = wall.GetComponentInChildren<BuildingAttacher>();
            BuildAt(troop, Ability<AbilityLadderConstructV2>(troop), new Vector3(5, 0, -7.5f));
            GameFixture.Run("wait 6");

            // The captain carries it, and the troop can only drop it.
            var carried = All<LadderWhenCarrying>().Single();
            Assert.Same(troop.CaptainUnit, carried.TroopUnitCarrying);
            Assert.IsType<TroopAbilityDiscardLadder>(Assert.Single(troop.CurrentListAbility));

            // Sent at the wall, he sets it on the wall's ladder point.
            Select(troop);
            var face = wall.transform.position + new Vector3(0, 1.5f, -1.3f);
            Hover(face);
            Mouse(face, 1);
            GameFixture.Run("wait 4");
            var ladder = All<LadderSimple>().Single();
            Assert.Same(ladder.transform, point.Attachment);
            Assert.Same(point, ladder.Attacher);
            Assert.Empty(All<LadderWhenCarrying>());
            Assert.Same(troop.ListAbility, troop.CurrentListAbility);

            // Brought down, the wall lets go of it.
            wall.TakeDamage(wall.Health.MaxHP + 50);
            GameFixture.Run("frames 2");
            Assert.False(wall.IsUnitAlive);
            Assert.Null(point.Attachment);
            Assert.Null(ladder.Attacher);
            Assert.False(ladder.GetComponentInChildren<NavMeshLink>(true).gameObject.activeSelf);
        }

        [Fact]
        public void ATentTakesTheTroopInAndTenSecondsLaterLetsItOutWhole()
        {
            BattleTests.Deploy();
            var troop = Shields;
            foreach (var u in troop.Units.Skip(4).ToList()) u.TakeDamage(u.Health.MaxHP + 1);
            troop.Units[1].TakeDamage(50);
            GameFixture.Run("wait 1");
            Assert.Equal(4, troop.Units.Count);

            // Pitched where the troop stands, the soldiers go in.
            Select(troop);
            Key(Ability<TroopAbilityTent>(troop));
            GameFixture.Run("key Escape\nwait 1");
            Assert.Single(All<TroopUnitBuildingTent>());
            Assert.Empty(troop.Units);
            Assert.False(troop.enabled);

            GameFixture.Run("wait 10");
            Assert.Empty(All<TroopUnitBuildingTent>());
            Assert.True(troop.enabled);
            Assert.Equal(troop.Data.InitUnitCount, troop.Units.Count);
            Assert.All(troop.Units, u => Assert.Equal(u.Health.MaxHP, u.Health.HP));
        }

        [Fact]
        public void TheCampGateOpensAndShutsByHandOnlyInManualMode()
        {
            DeploySiege();
            var gateTroop = Singleton<TroopMgr>.shared.AllPlayerTroops.Single(t => t.CaptainUnit is TroopUnitBuildingGate);
            var gate = gateTroop.Units[0].GetComponentInChildren<GateController>();
            var mode = Ability<Ability_GateModeToggle>(gateTroop);
            var hand = Ability<Ability_GateManuallyControl>(gateTroop);
            Assert.Equal(GateController.GateModeEnum.Auto, gate.GateMode);

            // In auto mode the bar has no open button.
            Select(gateTroop);
            Assert.DoesNotContain(Object.FindObjectsOfType<Mivador.UI.TroopAbilityUIBtn>(), b => b.Ability == hand && b.isActiveAndEnabled);
            Key(mode);
            Assert.Equal(GateController.GateModeEnum.Manual, gate.GateMode);
            Assert.Contains(Object.FindObjectsOfType<Mivador.UI.TroopAbilityUIBtn>(), b => b.Ability == hand && b.isActiveAndEnabled);

            // Opened, it lets troops through and cannot be hurt; by hand it stays open.
            Key(hand);
            Assert.True(gate.IsDoorOpen);
            Assert.False(gate.NavObstacle.activeSelf);
            Assert.False(gateTroop.Units[0].CanBeDetected);
            GameFixture.Run("wait 10");
            Assert.True(gate.IsDoorOpen);

            Select(gateTroop);
            Key(hand);
            Assert.False(gate.IsDoorOpen);
            Assert.True(gate.NavObstacle.activeSelf);
        }
    }
}
