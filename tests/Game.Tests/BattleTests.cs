using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle scene as a level starts it: the player deploys the troops of the slot (or, with no
    // slot, the level's own list); the level's enemies stand where it placed them.
    [Collection("Game")]
    public class BattleTests
    {
        static Troop[] Troops(int group) => Singleton<TroopMgr>.shared.AllTroops.Where(t => t.GroupID == group).ToArray();

        // Loads the battle and deploys the player's troops with the deploy button.
        public static void Deploy()
        {
            GameFixture.Load(Scenes.Battle);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
        }

        [Fact]
        public void DeployPutsThePlayersTroopsInFormationAtTheDeployPointFacingTheLevelsEnemies()
        {
            Deploy();

            var player = Assert.Single(Troops(SWSNetworkManager.shared.LocalPlayerGroupID));
            Assert.Equal(10, player.Units.Count);
            Assert.NotNull(player.CaptainUnit);
            Assert.Same(player.Units[0], player.CaptainUnit);
            // Each soldier stands on its own place of the formation around the deploy point.
            foreach (var unit in player.Units)
            {
                Assert.True(unit.IsUnitAlive);
                Assert.True(Vector3.Distance(unit.transform.position, player.transform.position + unit.PositionOffsetInTroop) < 0.1f);
                Assert.True(Vector3.Distance(unit.transform.position, Scenes.DeployPosition) < 2.5f);
            }
            Assert.Equal(10, player.Units.Select(u => u.transform.position).Distinct().Count());

            var enemy = Assert.Single(Troops(Scenes.EnemyGroup));
            Assert.True(Vector3.Distance(enemy.transform.position, Scenes.EnemyPosition) < 0.1f);
            Assert.False(TroopTeamMgr.InSameTeam(player.GroupID, enemy.GroupID));
            Assert.Contains("---------------Game Start---------------", GameFixture.Log.ToString());
        }
    }
}
