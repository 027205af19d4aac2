/*
 * Loads the field level, deploys, then waits in two-second steps until the player's turret troop
 * has a kill. It then checks that the enemy troop nearest the turret lost soldiers and that the
 * turret never moved.
 */
using System.Linq;
using Host;
using Mivador.Unit;
using UnityEngine;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // The field level's buildings with classes of their own.
    [Collection("Game")]
    public class FieldBuildingTests
    {
        [Fact]
        public void TheArrowTowerShootsTheEnemyArchersBeforeIt()
        {
            GameFixture.Load(Scenes.FieldLevel);
            GameFixture.Run("click Canvas/Deploy\nwait 1");
            var tower = Troops.AllPlayerTroops.Single(t => t.CaptainUnit is TroopUnitTurret);
            var archers = Troops.AllTroops.Where(t => t.GroupID == Scenes.EnemyGroup)
                .OrderBy(t => (t.transform.position - tower.transform.position).sqrMagnitude).First();
            int count = archers.Units.Count;
            // At most 30 waits of 2 s, so up to 60 s of game time; the loop leaves as soon as the
            // "Default" kill count rises above zero.
            for (int i = 0; i < 30 && tower.EnemyKillCount("Default") == 0; i++) GameFixture.Run("wait 2");
            Assert.True(tower.EnemyKillCount("Default") > 0);
            // Only entries that are non-null and alive are counted, so fallen soldiers left in
            // Units do not count.
            Assert.True(archers.Units.Count(u => u != null && u.IsUnitAlive) < count);
            // It stands where it was put.
            Assert.Equal(Scenes.FieldTurretPosition, tower.CaptainUnit.transform.position);
        }
    }
}
