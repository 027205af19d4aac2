using System.Collections.Generic;
using Host;
using Mivador;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The campaign map: the player walks it with the right mouse button; the inn (10, 0, 0) offers the
    // market, the tavern and the news, and the bandits at the pass (0, 0, -10) wait past the third day.
    [Collection("Game")]
    public class CampaignMapTests
    {
        readonly List<string> sent = new List<string>();
        static GameSaveSlot Slot => Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        static readonly Vector3 Inn = new Vector3(10, 0, 0), Pass = new Vector3(0, 0, -10);
        const string Panel = "Canvas/Events/EventPanel(Clone)";

        // A new game (the camp's New Game leaves no slot) on the map; what the map asks of the camp is
        // noted.
        void NewGame(int coins = 1800)
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;
            Slot.Coins = coins;
            GameFixture.Load(Scenes.CampaignMap);
            foreach (var msg in new[] { "WM_UI_LOAD_LEVEL", "WM_UI_LOAD_MARKET", "WM_UI_LOAD_TAVERN" })
                Share<MessageCenter>.shared.Register(msg, (w, l) => sent.Add(msg + (w is GameLevelInformation level ? " " + level.Tile + " " + l : "")));
        }

        static void WalkTo(Vector3 place)
        {
            CommandTests.Mouse(place, 1);
            Player.Execute("wait 6");
        }

        static Transform Choices => Player.Find(Panel + "/Selections").transform;
        static string Dialogue => Player.Find(Panel + "/Dialogue").GetComponent<Text>().text;

        static void Choose(string title)
        {
            foreach (Transform choice in Choices)
                if (choice.GetComponentInChildren<Text>().text == title)
                {
                    EventSystem.PlayerClick(choice.gameObject);
                    EngineHost.RunFrames(2);
                    return;
                }
            Assert.Fail("no choice " + title);
        }

        static bool PanelOpen => Player.Find("Canvas/Events").transform.childCount > 0;

        [Fact]
        public void ThePlacesTheWalkReachesOpenTheirEventsAndSendTheCampOnward()
        {
            NewGame();
            WalkTo(Inn);
            Assert.StartsWith("An inn stands", Dialogue);
            Assert.Equal(4, Choices.childCount);
            Assert.True(Slot.Days > 0);
            // The walk halts while the event is open.
            Assert.Equal(0f, Time.timeScale);

            Choose("Hear the news");
            Assert.StartsWith("Bandits hold", Dialogue);
            Choose("Go back");
            Assert.StartsWith("An inn stands", Dialogue);
            Choose("Visit the tavern");
            Assert.False(PanelOpen);
            Assert.Equal(new[] { "WM_UI_LOAD_TAVERN" }, sent);
            // The camp's tavern holds the walk until it is left.
            Player.Execute("frames 2");
            Assert.Equal(0f, Time.timeScale);
            CampTests.Run("click @Tavern/Candidate0/Cancel\nframes 2");
            Assert.Equal(1f, Time.timeScale);

            WalkTo(Pass);
            Assert.True(Slot.Days > 3);
            Assert.Equal(new[] { "WM_UI_LOAD_TAVERN", "WM_UI_LOAD_LEVEL The southern pass True" }, sent);
        }

        // Before the fourth day the bandits are not at the pass yet.
        [Fact]
        public void ThePassIsQuietBeforeTheFourthDay()
        {
            NewGame();
            WalkTo(Pass);
            Assert.InRange(Slot.Days, 1, 3);
            Assert.Empty(sent);
            Assert.False(PanelOpen);
            Assert.Equal(1f, Time.timeScale);
        }

        // The guide is offered only to a party with more than 99 coins, and costs 100 for 5 more men
        // (a party that has lost some, as a new one is full).
        [Theory]
        [InlineData(1800)]
        [InlineData(50)]
        public void TheGuideIsOfferedOnlyToThoseWhoCanPay(int coins)
        {
            NewGame(coins);
            int units = Slot.UnitCount -= 5;
            WalkTo(Inn);
            Choose("Hear the news");
            if (coins < 100)
            {
                Assert.Equal(1, Choices.childCount);
                Choose("Go back");
                Assert.StartsWith("An inn stands", Dialogue);
                Choose("Leave");
            }
            else
            {
                Assert.Equal(2, Choices.childCount);
                Choose("Pay for a guide (100 coins)");
                Assert.Equal((coins - 100, units + 5), (Slot.Coins, Slot.UnitCount));
            }
            Assert.False(PanelOpen);
        }

        // From the main menu's Campaign map: the inn's tavern and market open the camp's panels (the
        // guide's coins and men show in the camp's bar once the market closes), and the bandits' brief
        // starts their battle with the hired hero, readied there, which comes back to the map with the level's coins.
        [Fact]
        public void TheMenuLeadsToTheMapWhoseInnOpensTheCampsPanelsAndWhoseBattleComesBack()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/CampaignMap\nwait 1");
            Assert.Equal(Scenes.CampaignMap, SceneManager.GetActiveScene().name);
            int units = Slot.UnitCount -= 5;

            // The tavern: a bow troop is hired (the first draw after the seed).
            WalkTo(Inn);
            Random.InitState(2);
            Choose("Visit the tavern");
            Assert.True(GameFixture.Shown(CampTests.C + "Tavern"));
            CampTests.Run("click @Tavern/Candidate0/HireSwitch/Hire");
            var hero = Assert.Single(Slot.ListHeroes);
            Assert.Equal("Body_Bow", hero.UnitType);

            // Out and back in: the guide, then the market.
            WalkTo(Vector3.zero);
            WalkTo(Inn);
            int coins = Slot.Coins;
            Choose("Hear the news");
            Choose("Pay for a guide (100 coins)");
            WalkTo(Vector3.zero);
            WalkTo(Inn);
            Choose("Visit the market");
            Assert.True(GameFixture.Shown(CampTests.C + "MarketPlace"));
            CampTests.Run("click @MarketPlace/Close");
            Assert.Equal(((coins - 100).ToString(), $"{units + 5}/{Slot.MaxUnitCount}"), (CampTests.Text("Top/Coins"), CampTests.Text("Top/Units")));

            // The bandits' brief and its battle, won, back on the map.
            WalkTo(Pass);
            Assert.Equal("第1关 The southern pass", GameFixture.Text("Camp/LevelBrief/Title"));
            CampTests.Run("click @Heroes/List/Hero(Clone)/Toggle\nclick @HeroTabs/Tabs/Properties/Ready\nclick Camp/LevelBrief/Battle\nwait 1");
            Assert.Equal(Scenes.CampBattle, SceneManager.GetActiveScene().name);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            foreach (var troop in ResultTests.Troops(Scenes.EnemyGroup)) ResultTests.Kill(troop);
            GameFixture.Run("wait 16");
            Assert.Equal(Scenes.CampaignMap, SceneManager.GetActiveScene().name);
            // The level's bonus reached the slot once: its 300 coins, and the survivors' experience.
            Assert.Equal(coins - 100 + 300, Slot.Coins);
            Assert.True(hero.Experience > 0);
            Assert.False(PanelOpen);
        }

        // The bandits' brief opened (as their place does past the third day) with the only hero already
        // readied: no hero is left to pick, so none is selected; its Escape closes it and a click on a
        // panel's background clears the selection again.
        [Fact]
        public void TheBriefWithEveryHeroReadySelectsNoneAndItsEscapeFreesTheBackground()
        {
            NewGame();
            WalkTo(Inn);
            Choose("Visit the tavern");
            CampTests.Run("click @Tavern/Candidate0/HireSwitch/Hire\nclick @Heroes/List/Hero(Clone)/Toggle\nclick @HeroTabs/Tabs/Properties/Ready");
            Assert.Same(Assert.Single(Slot.ListHeroes), CampTests.Camp.CurrentHero);
            Slot.Days = 4;
            GameObject.Find("Bandits").GetComponent<Game_CampaignMapEventTrigger>().MapEvent.OnTriggered(null);
            Assert.True(GameFixture.Shown("Camp/LevelBrief"));
            Assert.Null(CampTests.Camp.CurrentHero);

            Player.Execute("click Camp/LevelBrief/Escape");
            Assert.False(GameFixture.Shown("Camp/LevelBrief"));
            var selections = new List<object>();
            Share<MessageCenter>.shared.Register("WM_UI_HERO_SELECTION_CHANGE", (w, l) => selections.Add(w));
            var background = new GameObject("Background").AddComponent<UI_PanelBackground>();
            background.hasLock = false;
            background.OnButtonClick();
            Assert.Equal(new object[] { -1 }, selections);
            // The ready hero stays out of the battles of the other tests.
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;
        }
    }
}
