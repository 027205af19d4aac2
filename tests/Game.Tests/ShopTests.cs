using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.ResultTests;

namespace Game.Tests
{
    // The battle's resources and their markets: coins the kills pay, experience that levels a
    // troop up and the skill points it brings; buying goods with them.
    [Collection("Game")]
    public class ShopTests
    {
        static int Coins => InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin);
        static string Text(string path) => Player.Find(path).GetComponent<Text>().text;

        [Fact]
        public void KillsPayCoinsShownOnceThereAreSomeAndExperienceLevelsATroopUpForSkillPoints()
        {
            BattleTests.Deploy();
            Assert.Equal(0, Coins);
            Assert.False(Player.Find("Canvas/Coins/Counter").activeSelf);
            var shields = Troop(HeroKeys.HeroType.Shield);
            var enemy = CommandTests.Enemy;
            enemy.Units[1].TakeDamage(100000, shields.CaptainUnit.transform);
            GameFixture.Run("frames 2");
            Assert.Equal(2, Coins);
            Assert.True(Player.Find("Canvas/Coins/Counter").activeSelf);
            Assert.Equal("2", Text("Canvas/Coins/Counter/Text"));

            // The level costs of the troop's upgrade data: 100, 200, then 400 for each further level;
            // the cost itself fills the bar, the next point goes up a level, with its skill point.
            CommandTests.Select(shields);
            shields.GainExp(100 - shields.ExpGain);
            Assert.Equal((0, 100, 0), (shields.TroopLevel, shields.ExpInLevel, shields.TroopSkillPoint));
            shields.GainExp(1);
            Assert.Equal((1, 1, 1), (shields.TroopLevel, shields.ExpInLevel, shields.TroopSkillPoint));
            shields.GainExp(250);
            Assert.Equal((2, 51, 2), (shields.TroopLevel, shields.ExpInLevel, shields.TroopSkillPoint));
            GameFixture.Run("frames 2");
            Assert.Equal("2", Text("Canvas/TroopLevel/Upgrade/SkillPoints"));
            Assert.Equal(51f / 400, Player.Find("Canvas/TroopLevel/Experience").GetComponent<Image>().fillAmount, 3);
        }
    }
}
