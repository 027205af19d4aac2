using System.Linq;
using Host;
using Mivador.Unit;
using UnityEngine;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // Troop types: the soldiers of each type fight with their own classes and strike by their own code.
    [Collection("Game")]
    public class TroopTypeTests
    {
        static string Name(string type) => Resources.Load<TroopData>("Game/TroopData/Troop_" + type).TroopName;

        [Fact]
        public void InTheFieldLevelEachTroopTypeKillsOnOneSideOrTheOther()
        {
            GameFixture.Load(Scenes.FieldLevel);
            GameFixture.Run("click Canvas/Deploy\nwait 1");
            var mine = Scenes.FieldPairs.Select(p => p.player).Append("Ram")
                .ToDictionary(t => t, t => Troops.AllPlayerTroops.Where(x => x.Data.TroopName == Name(t)).OrderBy(x => x.transform.position.z).Last());
            var enemies = Troops.AllTroops.Where(t => t.GroupID == Scenes.EnemyGroup).ToArray();
            // Each troop by its type's name, kept from the start (a troop wiped out keeps its count).
            var all = Troops.AllTroops.Select(t => (name: t.Data.TroopName, troop: t)).ToArray();
            // Each of the player's troops that fights close is sent on through the enemy across from it; the
            // crossbows, horse archers and stone thrower shoot from where they stand. (The second troops of a type,
            // in the row behind, stand too.)
            foreach (var type in Scenes.FieldPairs.Select(p => p.player).Except(new[] { "CrossBow", "HorseArcher", "HunkStone" }))
            {
                Select(mine[type]);
                Mouse(mine[type].transform.position + new Vector3(0, 0, 8), 1);
            }
            // A type's kills: those of its troops on both sides.
            int Kills(string type) => all.Where(t => t.name == Name(type)).Sum(t => t.troop.EnemyKillCount("Default"));
            // And the kinds only levels hold. (The horse archers, guards and the enemy's crossbows fight too, but do
            // not kill in every battle.)
            var killers = mine.Keys.Concat(Scenes.FieldLevelKinds.SelectMany(p => new[] { p.player, p.enemy })).Distinct()
                .Except(new[] { "HorseArcher", "HeavyArmor", "EnemyCrossBow" }).ToArray();
            for (int i = 0; i < 20 && killers.Any(t => Kills(t) == 0); i++) GameFixture.Run("wait 2");
            Assert.All(killers, t => Assert.True(Kills(t) > 0, t + " killed none"));
            Assert.Contains(enemies, t => t.EnemyKillCount("Default") > 0);
        }
    }
}
