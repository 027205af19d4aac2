/*
 * Gives battle orders the way a player would, by pointing at world positions and clicking, then
 * checks the troop manager, the battle state machine and the time scale. Mouse turns a world point
 * into a screen point through Camera.main and sends it to Player.Execute, with a button click when
 * one is given; Select clicks just above a troop's captain. The camera tests also use these
 * helpers and troop shortcuts, so all of them assume a deployed battle with a Shield troop and a
 * Bow troop for the player and an enemy troop in Scenes.EnemyGroup.
 */
using System.Globalization;
using System.Linq;
using Host;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Giving orders in battle with the mouse and keys: picking a troop, sending it somewhere, hotkeys.
    [Collection("Game")]
    public class CommandTests
    {
        internal static TroopMgr Troops => Singleton<TroopMgr>.shared;
        /// <summary>
        /// First throws when the deployed battle has no player troop of that type, so a wrong scene
        /// fails here and not at a later assert.
        /// </summary>
        internal static Troop Shields => Troops.AllPlayerTroops.First(t => t.TroopUnitType == HeroKeys.HeroType.Shield);
        internal static Troop Archers => Troops.AllPlayerTroops.First(t => t.TroopUnitType == HeroKeys.HeroType.Bow);
        internal static Troop Enemy => Troops.AllTroops.First(t => t.GroupID == Scenes.EnemyGroup);
        internal static BattleFSMController.BattleStateType State => BattleFSMController.current.CurrentState;

        // The mouse over a point of the battlefield, with a click of that button if given.
        internal static void Mouse(Vector3 world, int button = -1)
        {
            // WorldToScreenPoint gives pixels from the bottom left. The format rounds them to
            // whole numbers and adds the button only when it is 0 or above, so the default of -1
            // just moves the cursor.
            Vector3 p = Camera.main.WorldToScreenPoint(world);
            Player.Execute(string.Format(CultureInfo.InvariantCulture, "mouse {0:0} {1:0}{2}", p.x, p.y, button < 0 ? "" : " " + button));
        }

        /// <summary>
        /// Aims one unit above the captain's position, not at its feet.
        /// </summary>
        internal static void Select(Troop troop) => Mouse(troop.CaptainUnit.transform.position + Vector3.up, 0);

        [Fact]
        public void ClickingATroopSelectsItAndARightClickOnTheGroundSendsItThere()
        {
            BattleTests.Deploy();
            var troop = Shields;

            Select(troop);
            Assert.Same(troop, Troops.TroopSelected);
            Assert.Equal(BattleFSMController.BattleStateType.Select, State);
            Assert.Equal(0.2f, Time.timeScale, 3);   // the battle slows while a troop is picked

            var target = new Vector3(-5, 0, -5);
            // A right click on open ground issues MOVEATTACK, clears the selection, goes back to
            // NoneSelect and restores normal speed.
            Mouse(target, 1);
            Assert.Null(Troops.TroopSelected);
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, State);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(TroopCommandEnum.MOVEATTACK, troop.TroopCommand.Command);

            GameFixture.Run("wait 4");
            // After 4 seconds the troop stands on the target within 0.1, and each soldier stands
            // within 0.3 of the destination plus its own offset in the troop.
            Assert.True(GameUtility.HorizonOffset(troop.transform.position, target).magnitude < 0.1f);
            foreach (var unit in troop.Units)
                Assert.True(GameUtility.HorizonOffset(unit.transform.position, troop.Destination + unit.PositionOffsetInTroop).magnitude < 0.3f);
        }

        [Fact]
        public void AClickOnTheGroundPicksTheNearestOwnTroopWithinAThirdOfACellButNeverAnEnemy()
        {
            BattleTests.Deploy();
            var troop = Shields;

            // Beside the troop, not on a soldier: the nearest own troop is picked.
            Mouse(troop.CaptainUnit.transform.position + new Vector3(-0.7f, 0, 0), 0);
            Assert.Same(troop, Troops.TroopSelected);

            // Far from every troop: nothing is picked any more.
            Mouse(new Vector3(-20, 0, 0), 0);
            Assert.Null(Troops.TroopSelected);
            // Losing the selection also ends the 0.2 slow-down.
            Assert.Equal(1f, Time.timeScale);

            // An enemy soldier cannot be picked.
            Select(Enemy);
            Assert.Null(Troops.TroopSelected);
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, State);
        }

        [Fact]
        public void ShiftAndADigitBindTheSelectedTroopToThatDigitWhichThenPicksIt()
        {
            BattleTests.Deploy();
            var troop = Shields;
            Select(troop);
            // Escape clears the selection after the binding, so pressing 3 can then be seen to
            // pick the troop again.
            GameFixture.Run("key LeftShift+Alpha3\nkey Escape");
            Assert.Equal(KeyCode.Alpha3, troop.Hotkey);
            Assert.Null(Troops.TroopSelected);

            GameFixture.Run("key Alpha3");
            Assert.Same(troop, Troops.TroopSelected);
            Assert.Equal(BattleFSMController.BattleStateType.Select, State);

            // Another troop bound to the same digit takes it over.
            var archers = Archers;
            Select(archers);
            GameFixture.Run("key LeftShift+Alpha3\nkey Escape");
            Assert.Equal(KeyCode.Alpha3, archers.Hotkey);
            // A digit holds one troop: binding 3 to the archers resets the first troop's Hotkey to
            // None.
            Assert.Equal(KeyCode.None, troop.Hotkey);
        }

        [Fact]
        public void ARightClickNearEnemiesOrdersAnAttackElsewhereAMove()
        {
            BattleTests.Deploy();
            var troop = Shields;
            // True only when every soldier's current battle, cast to TroopUnitBattleBase, is in
            // positive attack mode; the cast throws if a battle is of another type.
            bool Positive() => troop.Units.All(u => ((TroopUnitBattleBase)u.BattleMgr.CurrentBattle).PositiveAttackMode);

            Select(troop);
            // A move to empty ground leaves the soldiers out of positive attack mode.
            Mouse(new Vector3(-5, 0, -5), 1);
            Assert.False(Positive());

            // Copied to an array when the order is given, so the check below covers the soldiers
            // the enemy troop had at that moment.
            var foes = Enemy.Units.ToArray();
            Select(troop);
            Mouse(Enemy.transform.position, 1);
            Assert.True(Positive());
            GameFixture.Run("wait 8");
            // After 8 seconds, at least one of those soldiers was last hit by a soldier of this
            // troop.
            Assert.Contains(foes, u => u.LastDamageSourceUnit != null && u.LastDamageSourceUnit.ParentTroop == troop);
        }
    }
}
