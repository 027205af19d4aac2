// The troop pre-selection menu of another build: the troops picked for level 1 go on, after its win, to
// level 2 with two more picked for it.
using System.Collections.Generic;
using System.Linq;
using Host;
using Mivador;
using Mivador.MainMenu;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.GameFixture;

namespace Game.Tests
{
    [Collection("Game")]
    public class PreSelectionTests : System.IDisposable
    {
        const string Menu = "Canvas/PreSelection";

        // The level's troops stay listed for the next battle: its own list is the one to deploy there.
        public void Dispose() => GameData.shared.ListTroopData.Clear();

        // Goes through the menu's random list, picking the troops not picked before, as many as asked.
        static List<HeroKeys.HeroType> Pick(int count, ICollection<HeroKeys.HeroType> picked)
        {
            var prepare = Object.FindObjectOfType<MainMenuTroopDataPrepare>();
            var picks = new List<HeroKeys.HeroType>();
            for (int i = 0; i < prepare.ListAllData.Count; i++)
            {
                var type = prepare.ListAllData[prepare.CurIndex].Data.TroopUnitType;
                if (picks.Count < count && !picked.Contains(type))
                {
                    Run($"click {Menu}/Selected");
                    picks.Add(type);
                }
                Run($"click {Menu}/Right");
            }
            return picks;
        }

        static HeroKeys.HeroType[] Deployed()
        {
            Run("click Canvas/Deploy\nwait 3");
            return ResultTests.Troops(0).Where(t => t.TroopOperator == null).Select(t => t.TroopUnitType).ToArray();
        }

        [Fact]
        public void TheTroopsPickedForLevelOneFightOnInLevelTwoWithTwoMorePickedAfterTheWin()
        {
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
            Load(Scenes.PreSelection);
            // With none picked, Battle does nothing.
            Run($"click {Menu}/Battle\nframes 3");
            Assert.Equal(Scenes.PreSelection, SceneManager.GetActiveScene().name);
            var first = Pick(2, new HeroKeys.HeroType[0]);
            Run($"click {Menu}/Battle\nframes 3");
            Assert.Equal(Scenes.Battle, SceneManager.GetActiveScene().name);
            Assert.Equal(first, Deployed());

            ResultTests.Kill(Assert.Single(ResultTests.Troops(Scenes.EnemyGroup)));
            Run("wait 3");
            Assert.True(Shown("WinCanvas"));
            Run("click WinCanvas/Menu\nframes 3");
            Assert.Equal(Scenes.PreSelection, SceneManager.GetActiveScene().name);
            Assert.False(Shown(Menu + "/Addition1"));

            // The second level: two more, deployed after the first two.
            var second = Pick(2, first);
            Assert.Equal(2, second.Count);
            Run($"click {Menu}/Battle\nframes 3");
            Assert.Equal(Scenes.Battle2, SceneManager.GetActiveScene().name);
            Assert.Equal(first.Concat(second), Deployed());
        }
    }
}
