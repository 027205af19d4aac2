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
        // The battle, loaded but not started yet, the pointer resting mid-screen (at an edge the view would pan).
        internal static void Load()
        {
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Load(Scenes.Battle);
        }

        // Loads the battle and deploys the player's troops with the deploy button.
        internal static void Deploy()
        {
            Load();
            GameFixture.Run("click Canvas/Deploy\nwait 3");
        }

        [Fact]
        public void DeployPutsThePlayersTroopsInFormationAtTheDeployPointFacingTheLevelsEnemies()
        {
            Deploy();

            // The level's list (a shield troop and an archer troop) deploys one troop after another,
            // the second on the next free place beside the first.
            var player = ResultTests.Troops(SWSNetworkManager.shared.LocalPlayerGroupID).Where(t => t.TroopOperator == null).ToArray();
            Assert.Equal(new[] { HeroKeys.HeroType.Shield, HeroKeys.HeroType.Bow }, player.Select(t => t.TroopUnitType));
            Assert.True(Vector3.Distance(player[0].transform.position, Scenes.DeployPosition) < 0.1f);
            Assert.True(Vector3.Distance(player[1].transform.position, player[0].transform.position) >= GameUtility.GridSize.x);
            foreach (var troop in player)
            {
                Assert.Equal(10, troop.Units.Count);
                Assert.Same(troop.Units[0], troop.CaptainUnit);
                Assert.True(troop.CaptainUnit.ContainProperty("Hero"));
                // Each soldier stands on its own place of the formation around the troop.
                foreach (var unit in troop.Units)
                {
                    Assert.True(unit.IsUnitAlive);
                    Assert.True(Vector3.Distance(unit.transform.position, troop.transform.position + unit.PositionOffsetInTroop) < 0.1f);
                }
                Assert.Equal(10, troop.Units.Select(u => u.transform.position).Distinct().Count());
            }

            var enemy = Assert.Single(ResultTests.Troops(Scenes.EnemyGroup));
            Assert.True(Vector3.Distance(enemy.transform.position, Scenes.EnemyPosition) < 0.1f);
            Assert.False(TroopTeamMgr.InSameTeam(player[0].GroupID, enemy.GroupID));
            Assert.Contains("---------------Game Start---------------", GameFixture.Log.ToString());
        }

        // Markers stacked on one grid cell (ground, a bridge over it, a tower over that): taking one away
        // leaves the others, and the cell's height is the highest of those left.
        [Fact]
        public void TakingAwayAStackedGridMarkerKeepsTheMarkersAboveIt()
        {
            Load();
            var cell = new Vector3(GameUtility.GridSize.x * 200, 0f, GameUtility.GridSize.z * 200);
            MapGridInfoData Marker(float height)
            {
                var marker = new GameObject("GridInfo").AddComponent<MapGridInfoData>();
                marker.transform.position = cell + Vector3.up * height;
                return marker;
            }
            var ground = Marker(1f);
            var bridge = Marker(3f);
            var tower = Marker(5f);
            EngineHost.RunFrames(1);
            Assert.Equal(5f, MapGridMgr.shared.GridHeight(cell));

            Object.Destroy(bridge.gameObject);
            EngineHost.RunFrames(1);
            Assert.Equal(5f, MapGridMgr.shared.GridHeight(cell));
            Object.Destroy(ground.gameObject);
            EngineHost.RunFrames(1);
            Assert.Equal(5f, MapGridMgr.shared.GridHeight(cell));
            Object.Destroy(tower.gameObject);
            EngineHost.RunFrames(1);
            Assert.Equal(0f, MapGridMgr.shared.GridHeight(cell));
        }
    }
}
