using System.Collections.Generic;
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
            // The kinds that must kill: the player's, and those only levels hold. (The horse archers, guards and the
            // enemy's crossbows fight too, but do not kill in every battle; nor do the knights with lances, who mostly
            // kill once, in their first charge. The guards' warned foe dodges out of their 1 m reach before the blow
            // lands; the enemy's crossbowmen begin each round, and again after every knock-down, with a 2 s stand-off,
            // so under fire few shoot.)
            var killers = Scenes.FieldPairs.Select(p => p.player).Append("Ram").Concat(Scenes.FieldMachines.Select(m => m.machine))
                .Concat(Scenes.FieldLevelKinds.SelectMany(p => new[] { p.player, p.enemy })).Distinct()
                .Except(new[] { "HorseArcher", "HeavyArmor", "EnemyCrossBow", "KnightSpear" }).ToArray();
            // A battle's blows are drawn by chance (the game seeds its damage from the clock), so a kind that killed
            // none in one field battle is given another, up to three.
            var killed = new HashSet<string>();
            for (int battle = 0; battle < 3 && killers.Except(killed).Any(); battle++) Fight(killers, killed);
            Assert.All(killers, t => Assert.Contains(t, killed));
        }

        static void Fight(string[] killers, HashSet<string> killed)
        {
            GameFixture.Load(Scenes.FieldLevel);
            GameFixture.Run("click Canvas/Deploy\nwait 1");
            var mine = Scenes.FieldPairs.Select(p => p.player).Append("Ram").Concat(Scenes.FieldMachines.Select(m => m.machine))
                .ToDictionary(t => t, t => Troops.AllPlayerTroops.Where(x => x.Data.TroopName == Name(t)).OrderBy(x => x.transform.position.z).Last());
            var enemies = Troops.AllTroops.Where(t => t.GroupID == Scenes.EnemyGroup).ToArray();
            // Each troop by its type's name, kept from the start (a troop wiped out keeps its count).
            var all = Troops.AllTroops.Select(t => (name: t.Data.TroopName, troop: t)).ToArray();
            // The cannon's shells hurt all around where they burst, crediting no troop: its kills are the archers it shoots at.
            var cannonTarget = enemies.OrderBy(t => (t.transform.position - mine["Cannon"].transform.position).sqrMagnitude).First();
            int archers = cannonTarget.Units.Count;
            // Each of the player's troops that fights close is sent on through the enemy across from it; the
            // crossbows, horse archers and stone thrower shoot from where they stand. (The second troops of a type,
            // in the row behind, stand too.)
            foreach (var type in Scenes.FieldPairs.Select(p => p.player).Except(new[] { "CrossBow", "HorseArcher", "HunkStone" }))
            {
                Select(mine[type]);
                Mouse(mine[type].transform.position + new Vector3(0, 0, 8), 1);
            }
            // The shield bearers beside the ram and the ballista man them; the ballista's command key switches its auto fire on.
            foreach (var machine in new[] { "Ram", "Ballista" })
            {
                var at = mine[machine].CaptainUnit.transform.position;
                Select(Troops.AllPlayerTroops.Where(t => t.Data.TroopName == Name("Shield")).OrderBy(t => (t.transform.position - at).sqrMagnitude).First());
                Mouse(at, 1);
            }
            for (int i = 0; i < 16 && !(mine["Ram"].HasOperators && mine["Ballista"].HasOperators); i++) GameFixture.Run("wait 0.5");
            // The manned ram is driven at the enemy's gate (its kill is the gate).
            Select(mine["Ram"]);
            Mouse(Scenes.FieldGatePosition + Vector3.up, 1);
            Select(mine["Ballista"]);
            GameFixture.Run("key G");
            // A type's kills: those of its troops on both sides (the thrown raiders join the Viking catapult's).
            int Kills(string type) => type == "Cannon" ? archers - cannonTarget.Units.Count(u => u != null && u.IsUnitAlive)
                : all.Where(t => t.name == Name(type)).Sum(t => t.troop.EnemyKillCount("Default"));
            for (int i = 0; i < 60 && killers.Except(killed).Any(t => Kills(t) == 0); i++) GameFixture.Run("wait 2");
            killed.UnionWith(killers.Where(t => Kills(t) > 0));
            Assert.Contains(enemies, t => t.EnemyKillCount("Default") > 0);
        }
    }
}
