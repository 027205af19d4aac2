using System.Linq;
using Host;
using Mivador.Unit;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // Troop types: the soldiers of each type fight with their own classes and strike by their own code.
    [Collection("Game")]
    public class TroopTypeTests
    {
        static int Kills(string troopName) => Troops.AllTroops.Where(t => t.Data.TroopName == troopName).Sum(t => t.EnemyKillCount("Default"));

        [Fact]
        public void InTheFieldLevelTroopsOfEachTypeKillOnBothSides()
        {
            GameFixture.Load(Scenes.FieldLevel);
            GameFixture.Run("click Canvas/Deploy");
            // The player's crossbows and hammer men, the enemy's brutes (whose blow is their attack clip's
            // event), flail men, axe men and guards.
            var types = new[] { "Body_CrossBow", "Body_TwoHandedHammer", "Body_Hunk", "Body_Flail", "Body_ThrowingAxe", "Guards" };
            for (int i = 0; i < 15 && types.Any(t => Kills(t) == 0); i++) GameFixture.Run("wait 2");
            Assert.All(types, t => Assert.True(Kills(t) > 0, t + " killed none"));
        }
    }
}
