using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;
using static Game.Tests.AbilityTests;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // The abilities of each troop type, one of each kind: an aimed skill, a toggle, a passive, and a
    // war machine's ammo in its command bar.
    [Collection("Game")]
    public class TroopAbilityTests
    {
        [Fact]
        public void TheCatapultsCommandBarSwitchesItsAmmoAndThrowsWhereTheOperatorAims()
        {
            BattleTests.Deploy();
            var catapult = Troops.AllPlayerTroops.First(t => t.TroopOperator != null);
            var battle = (TroopUnitBattle_Catapult)catapult.CaptainUnit.BattleMgr.CurrentBattle;
            Select(Shields);
            Mouse(catapult.CaptainUnit.transform.position, 1);
            for (int i = 0; i < 16 && !catapult.HasOperators; i++) GameFixture.Run("wait 0.5");

            // H opens the bar in the operator camera, a slot for each ammo type.
            Select(catapult);
            GameFixture.Run("key H\nwait 1");
            Assert.Equal(PlatformSpecificController.CameraControllerState.Operator, PlatformSpecificController.current.CurrentCameraControllerState);
            Assert.True(GameFixture.Shown("ArtilleryCommand(Clone)"));
            var fire = battle.Artillery.Ammos.ElementAt(1);
            int count = fire.Count;

            // H takes the burning stones; a click throws one where the aim is.
            GameFixture.Run("key H");
            Assert.Equal(1, battle.Artillery.AmmoIndex);
            Mouse(catapult.transform.position + new Vector3(0, 0, 10), 0);
            GameFixture.Run("wait 3");
            Assert.Equal(count - 1, fire.Count);

            // Escape leaves the bar and the operator camera.
            GameFixture.Run("key Escape\nwait 1");
            Assert.False(GameFixture.Shown("ArtilleryCommand(Clone)"));
            Assert.Equal(PlatformSpecificController.CameraControllerState.Strategy, PlatformSpecificController.current.CurrentCameraControllerState);
        }
    }
}

