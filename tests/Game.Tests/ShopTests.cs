using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameFixture;
using static Game.Tests.ResultTests;

namespace Game.Tests
{
    // The battle's resources and their markets: coins the kills pay, experience that levels a
    // troop up and the skill points it brings; buying goods with them.
    [Collection("Game")]
    public class ShopTests
    {
        static int Coins => InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin);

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
            Assert.Equal("2", Text("Canvas/TroopBar/Upgrade/SkillPoints"));
            Assert.Equal(51f / 400, Player.Find("Canvas/TroopBar/Experience").GetComponent<Image>().fillAmount, 3);
        }
    
        const string Goods = "Canvas/Market/Tab/Goods/Items/Item(Clone)";
        static bool Open(string market) => Player.Find("Canvas/" + market + "/Tab").GetComponent<Mivador.UI.UI_ConfigTabToggle>().show;
        static Button Item(int i) => Player.Find(Goods + "[" + i + "]").GetComponent<Button>();

        // The battle with coins from two kills of the shields: the enemy's hero and a soldier.
        static Troop DeployWithCoins()
        {
            BattleTests.Deploy();
            var shields = Troop(HeroKeys.HeroType.Shield);
            var enemy = CommandTests.Enemy;
            foreach (var unit in new[] { enemy.CaptainUnit, enemy.Units[1] }) unit.TakeDamage(100000, shields.CaptainUnit.transform);
            GameFixture.Run("frames 2");
            Assert.Equal(22, Coins);
            return shields;
        }

        [Fact]
        public void TheShopSellsTheLevelsGoodsForCoinsToTheSelectedTroopAndNotWithTooFew()
        {
            var shields = DeployWithCoins();
            CommandTests.Select(shields);
            // The market's tab slides in (a tenth of a second), then takes clicks.
            GameFixture.Run("click Canvas/TroopBar/Shop\nwait 0.2");
            Assert.True(Open("Market"));
            Assert.Equal("22", Text("Canvas/Market/Tab/Goods/Budget"));
            // Supplies for 20 (two for the player), recruits for 30 (while the troop is not full).
            Assert.Equal(("20", "2"), (Text(Goods + "[0]/Price"), Text(Goods + "[0]/Remain")));
            Assert.Equal(("30", ""), (Text(Goods + "[1]/Price"), Text(Goods + "[1]/Remain")));
            Assert.True(Item(0).interactable);
            Assert.False(Item(1).interactable);

            GameFixture.Run($"click {Goods}[0]\nwait 0.3");
            Assert.Equal(2, Coins);
            Assert.Equal(("2", "1"), (Text("Canvas/Market/Tab/Goods/Budget"), Text(Goods + "[0]/Remain")));
            Assert.NotNull(shields.transform.Find("Supplies(Clone)"));
            // Two coins left: the supplies cannot be bought again.
            Assert.False(Item(0).interactable);
            Assert.True(Player.Find(Goods + "[0]/BUDGET_INSUFFICIENT").activeSelf);
            GameFixture.Run($"click {Goods}[0]\nwait 0.3");
            Assert.Equal(2, Coins);
            Assert.Single(shields.transform.Cast<Transform>(), c => c.name == "Supplies(Clone)");

            // Another pick closes the market.
            CommandTests.Select(Troop(HeroKeys.HeroType.Bow));
            Assert.False(Open("Market"));
        }
    
        static void OpenShopFor(Troop troop)
        {
            CommandTests.Select(troop);
            GameFixture.Run("click Canvas/TroopBar/Shop\nwait 0.2");
        }

        [Fact]
        public void TheStockOfAGoodIsThePlayersOrEachTroopsAndAGoodValidOnlyForATroopNotFull()
        {
            BattleTests.Deploy();
            // A gift of coins, as a level script gives.
            InGamePlayerResourcesMgr.PlayerGainResource(0, InGamePlayerResourcesMgr.EnumResourceType.Coin, 100);
            var shields = Troop(HeroKeys.HeroType.Shield);
            var archers = Troop(HeroKeys.HeroType.Bow);
            OpenShopFor(shields);
            // (A purchase locks the market for 0.2 s of the battle, slowed while a troop is picked.)
            GameFixture.Run($"click {Goods}[0]\nwait 1.1\nclick {Goods}[0]\nwait 1.1");
            Assert.Equal(60, Coins);
            Assert.Equal("0", Text(Goods + "[0]/Remain"));
            Assert.False(Item(0).interactable);
            Assert.True(Player.Find(Goods + "[0]/REMAIN_EMPTY").activeSelf);

            // The supplies were the player's two: none left for the archers either; the recruits
            // are only for a troop that has lost men.
            OpenShopFor(archers);
            Assert.Equal("0", Text(Goods + "[0]/Remain"));
            Assert.False(Item(1).interactable);
            archers.Units[3].TakeDamage(100000, null);
            GameFixture.Run("click Canvas/TroopBar/Shop\nwait 0.2");
            Assert.True(Item(1).interactable);
            Assert.Equal(9, archers.Units.Count);
            GameFixture.Run($"click {Goods}[1]\nwait 0.3");
            Assert.Equal(30, Coins);
            // The recruits fill the troop up to its ten.
            Assert.Equal(10, archers.Units.Count);
            Assert.True(archers.Units.All(u => u.IsUnitAlive && u.ParentTroop == archers));
        }

        [Fact]
        public void ASkillPointBuysTheTroopsUpgradeAndWithoutOneItCannot()
        {
            BattleTests.Deploy();
            var shields = Troop(HeroKeys.HeroType.Shield);
            CommandTests.Select(shields);
            // The troop has upgrades to buy: its button shows.
            Assert.Equal(1, Player.Find("Canvas/TroopBar").GetComponent<CanvasGroup>().alpha);
            GameFixture.Run("click Canvas/TroopBar/Upgrade/Button\nwait 0.2");
            Assert.True(Open("Upgrades"));
            const string Drill = "Canvas/Upgrades/Tab/Goods/Items/Item(Clone)";
            Assert.Equal(("0", "1"), (Text("Canvas/Upgrades/Tab/Goods/Budget"), Text(Drill + "/Price")));
            Assert.False(Player.Find(Drill).GetComponent<Button>().interactable);

            // A level up brings a point; the panel sees it.
            shields.GainExp(101 - shields.ExpGain);
            GameFixture.Run("frames 2");
            Assert.Equal("1", Text("Canvas/Upgrades/Tab/Goods/Budget"));
            Assert.True(Player.Find(Drill).GetComponent<Button>().interactable);
            GameFixture.Run($"click {Drill}\nwait 0.3");
            Assert.Equal(0, shields.TroopSkillPoint);
            Assert.NotNull(shields.transform.Find("Drill(Clone)"));
            Assert.False(Player.Find(Drill).GetComponent<Button>().interactable);
        }
    }
}
