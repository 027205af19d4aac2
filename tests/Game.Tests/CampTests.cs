using System.Linq;
using Host;
using Mivador;
using Mivador.Game;
using Mivador.Unit;
using Mivador.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The camp as the player reaches it: a new game's slot, heroes hired at the tavern, their properties,
    // level-ups and abilities, siege weapons, the market, healing, dismissal and the next day.
    [Collection("Game")]
    public class CampTests
    {
        internal const string C = "Camp/Canvas/";
        internal static GameSaveSlot Slot => Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        internal static UI_Scene_HeroConfigure Camp => Object.FindObjectOfType<UI_Scene_HeroConfigure>();
        internal static string Text(string path) => Player.Find(C + path).GetComponent<Text>().text;
        internal static void Run(string commands) => GameFixture.Run(commands.Replace("@", C));

        // The camp's own new game: the slot is dropped and the scene reloaded on a fresh one.
        internal static void NewGame()
        {
            GameFixture.Load(Scenes.Camp);
            Run("click @Menu/NewGame\nframes 2");
        }

        internal static HeroSaveData Hire(int candidate)
        {
            Run($"click @Menu/Tavern\nclick @Tavern/Candidate{candidate}/HireSwitch/Hire");
            return Slot.ListHeroes.Last();
        }

        internal static void Select(int hero) => Run($"click @Heroes/List/Hero(Clone)[{hero}]/Toggle");

        // The first hero of a save is one of five troops (the tavern draws which); this makes it a shield
        // troop, which can build siege weapons.
        internal static HeroSaveData HireShieldTroop()
        {
            int seed = 0;
            do Random.InitState(++seed); while (Random.Range(0, 5) != 0);
            Random.InitState(seed);
            var hero = Hire(0);
            Assert.Equal("Body_Shield", hero.UnitType);
            return hero;
        }

        static UI_Panel_Candidate Candidate(int i) => Player.Find(C + "Tavern/Candidate" + i).GetComponent<UI_Panel_Candidate>();

        [Fact]
        public void StartOpensTheCampOnANewSlotWhereAHiredHeroIsSelectedAndEdited()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/Start\nwait 1");
            Assert.Equal(Scenes.Camp, SceneManager.GetActiveScene().name);
            Assert.Equal(Slot.Coins.ToString(), Text("Top/Coins"));
            // A new game starts on a new slot with the common data's coins, supply and unit cap.
            Run("click @Menu/NewGame\nframes 2");
            Assert.Equal(new[] { "1800", "1", "20", "10/10" }, new[] { Text("Top/Coins"), Text("Top/Days"), Text("Top/Supply"), Text("Top/Units") });

            Run("click @Menu/Tavern");
            var candidate = Candidate(0).HeroData;
            Run("click @Tavern/Candidate0/HireSwitch/Hire");
            Assert.False(Player.Find(C + "Tavern").activeSelf);
            Assert.Equal((1800 - candidate.HiringFee).ToString(), Text("Top/Coins"));
            var hero = Assert.Single(Slot.ListHeroes);
            Assert.Equal(candidate.HeroID, hero.HeroID);
            Assert.Equal(candidate.CustomizedPortrait.CharacterName, Text("Heroes/List/Hero(Clone)/Name"));

            Select(0);
            // A new hero is at the first level, the hero table's first threshold ahead.
            Assert.Equal((hero.CustomizedPortrait.CharacterName, "1", "0/100"), (Text("HeroTabs/Tabs/Properties/Name"), Text("HeroTabs/Tabs/Properties/Level"), Text("HeroTabs/Tabs/Properties/Experience")));
            // Edits go to a working copy (HP in steps of 200) that Cancel takes back; Ready is kept at once.
            int hp = hero.HeroHP.Value;
            Run("click @HeroTabs/Tabs/Properties/HPUp");
            Assert.Equal((hp + 200).ToString(), Text("HeroTabs/Tabs/Properties/HP"));
            Assert.Equal(hp, hero.HeroHP.Value);
            Run("click @HeroTabs/Tabs/Properties/Cancel\nclick @HeroTabs/Tabs/Properties/Ready");
            Assert.Equal(hp.ToString(), Text("HeroTabs/Tabs/Properties/HP"));
            Assert.True(hero.IsReadyForBattle);
        }

        [Fact]
        public void HiringNeedsTheFeeAndTheTavernKeepsItsCandidatesUntilTheNextDay()
        {
            NewGame();
            Run("click @Menu/Tavern");
            var first = Candidate(0).HeroData;
            Slot.Coins = first.HiringFee - 1;
            Run("click @Tavern/Candidate0/HireSwitch/Hire");
            Assert.Empty(Slot.ListHeroes);
            Assert.Equal(first.HiringFee - 1, Slot.Coins);

            Run("click @Tavern/Candidate0/Cancel\nclick @Menu/Tavern");
            Assert.Equal(first.HeroID, Candidate(0).HeroData.HeroID);
            Run("click @Tavern/Candidate0/Cancel\nclick @Menu/NextDay\nclick @Menu/Tavern");
            Assert.NotEqual(first.HeroID, Candidate(0).HeroData.HeroID);
            Run("click @Tavern/Candidate0/Cancel");
        }

        [Fact]
        public void NextDayChargesEachHerosSupplyAndRestsThem()
        {
            NewGame();
            var heroes = new[] { Hire(0), Hire(1) };
            // Fresh hires (tired here as after a battle) take their daily supply from the hero table.
            foreach (var hero in heroes) hero.HeroStatusMgr.AddFatigue(40);
            Run("click @Menu/NextDay");
            Assert.Equal("2", Text("Top/Days"));
            Assert.Equal(0, Slot.Supply);
            Assert.All(heroes, h => Assert.Equal(35, h.HeroStatusMgr.Fatigue));
            Assert.Empty(Slot.ListTavernHeroes);
        }

        [Fact]
        public void ADialogWithButtonsShownWhileTheNextDaysNoticeIsUpStaysUntilAButtonIsClicked()
        {
            NewGame();
            // The next day's notice hides itself after a second; the market's refusal shown before
            // then keeps the dialog up.
            Run("click @Menu/NextDay\nclick @Menu/Market\nwait 1.5");
            Assert.True(Player.Find(C + "SimpleDialog/Dialog").activeSelf);
            Assert.Equal("无法进入市场", Text("SimpleDialog/Dialog/Title"));
            Run("click @SimpleDialog/Buttons/Button(Clone)");
            Assert.False(Player.Find(C + "SimpleDialog/Dialog").activeSelf);
        }

        [Fact]
        public void ExperienceRaisesLevelsAtTheTablesThresholdsUpToTheLastLevel()
        {
            NewGame();
            var hero = Hire(0);
            // The hero table's first threshold is 100 XP, the unit table's second 150; each unit level
            // brings a dog tag.
            hero.Experience = 99;
            hero.UnitExperience = 150;
            GameFixture.Load(Scenes.Camp);
            Assert.Equal((0, 2, 2), (hero.Level_StartsFrom0, hero.UnitLevel_StartsFrom0, hero.UnitDogTags));

            hero.Experience = 100;
            GameFixture.Load(Scenes.Camp);
            Select(0);
            Assert.Equal(("2", "1", "100/300"), (Text("HeroTabs/Tabs/Properties/Level"), Text("HeroTabs/Tabs/Properties/HeroPoints"), Text("HeroTabs/Tabs/Properties/Experience")));

            hero.Experience = 99999;
            GameFixture.Load(Scenes.Camp);
            Assert.Equal(Singleton<GameReadOnlyDataMgr>.shared.DataHeroExperience.MaxLevel, hero.Level_StartsFrom0);
        }

        [Fact]
        public void ALevelUpOffersAbilitiesAndTheChosenOneIsUnlocked()
        {
            NewGame();
            var hero = Hire(0);
            hero.Experience = 100;
            GameFixture.Load(Scenes.Camp);
            Select(0);

            Run("click @HeroTabs/Tabs/Properties/LevelUp");
            Assert.True(Player.Find(C + "LevelUpChoice/Root").activeSelf);
            Assert.Equal(3, Player.Find(C + "LevelUpChoice/Root/Choices").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
            Run("click @LevelUpChoice/Root/Choices/Choice(Clone)");
            Assert.False(Player.Find(C + "LevelUpChoice/Root").activeSelf);
            Assert.Single(hero.ListHeroAbilityUnlocked);
            Assert.Equal(0, hero.HeroPointLeft);
            Assert.Equal("0", Text("HeroTabs/Tabs/Properties/HeroPoints"));
        }

        [Fact]
        public void DogTagsLearnAndUpgradeATroopAbilityAsFarAsTheyGo()
        {
            NewGame();
            var hero = Hire(0);
            hero.UnitExperience = 150;
            GameFixture.Load(Scenes.Camp);
            Select(0);
            Run("click @HeroTabs/Tabs/Bar/SkillsTab\nclick @HeroTabs/Tabs/Skills/Passive/Ability(Clone)/Toggle");
            Assert.Equal("学习", Text("HeroTabs/Tabs/Skills/Upgrade/Text"));

            // Learning costs one tag, the next level another; with none left the button is disabled.
            Run("click @HeroTabs/Tabs/Skills/Upgrade\nclick @HeroTabs/Tabs/Skills/Upgrade\nclick @HeroTabs/Tabs/Skills/Upgrade");
            var learnt = Camp.CurrentHeroTmp.AbilityByName("AbilityResistKnockDown");
            Assert.Equal(2, learnt.Level);
            Assert.Equal(0, Camp.CurrentHeroTmp.UnitDogTags);
            Assert.False(Player.Find(C + "HeroTabs/Tabs/Skills/Upgrade").GetComponent<Button>().interactable);
            Assert.Null(hero.AbilityByName("AbilityResistKnockDown"));
        }

        [Fact]
        public void TheMarketSellsForCoinsAndBuysBackAtHalfPrice()
        {
            NewGame();
            Hire(0);
            int coins = Slot.Coins;
            Run("click @Menu/Market\nclick @MarketPlace/Market/Content/Item(Clone)[1]\nclick @MarketPlace/Buy\nclick @MarketPlace/Buy");
            Assert.Equal(coins - 2 * 150, Slot.Coins);
            var trap = Assert.Single(Slot.Inventory.ListData);
            Assert.Equal(("AbilityTrap", 2), (trap.PrefabID, trap.Count));

            // What costs more than the coins left is not offered.
            Slot.Coins = 149;
            Run("click @MarketPlace/Market/Content/Item(Clone)[0]\nclick @MarketPlace/Market/Content/Item(Clone)[1]");
            Assert.False(Player.Find(C + "MarketPlace/Buy").activeSelf);

            Run("click @MarketPlace/Inventory/Content/Item(Clone)\nclick @MarketPlace/Sell\nclick @MarketPlace/Close");
            Assert.Equal(149 + 75, Slot.Coins);
            Assert.Equal(1, trap.Count);
            Assert.Equal("224", Text("Top/Coins"));
        }

        [Fact]
        public void SiegeWeaponsGoFromTheInventoryToATroopThatBuildsUpToThreeOfAKind()
        {
            NewGame();
            var hero = HireShieldTroop();
            Run("click @Menu/Market\nclick @MarketPlace/Market/Content/Item(Clone)");
            for (int i = 0; i < 4; i++) Run("click @MarketPlace/Buy");
            Run("click @MarketPlace/Close");
            Select(0);

            Run("click @HeroTabs/Tabs/Bar/SiegeTab\nclick @HeroTabs/Tabs/Siege/Inventory/SiegeWeapon(Clone)");
            for (int i = 0; i < 4; i++) Run("click @HeroTabs/Tabs/Siege/Move");
            Assert.Equal(3, Camp.CurrentHeroTmp.AbilityByName("AbilityLadderConstructV2").Count);
            Assert.Equal(1, Slot.Inventory.ListData.Single().Count);

            Run("click @HeroTabs/Tabs/Siege/Stash/SiegeWeapon(Clone)\nclick @HeroTabs/Tabs/Siege/Move");
            Assert.Equal(2, Camp.CurrentHeroTmp.AbilityByName("AbilityLadderConstructV2").Count);
            Assert.Equal(2, Slot.Inventory.ListData.Single().Count);
            Assert.Equal("2", Text("HeroTabs/Tabs/Properties/SiegeMachines/Ability(Clone)/Level"));
        }

        [Fact]
        public void ASiegeWeaponBoughtWhileItsTabIsHiddenIsMovedToAHeroWhoTakesItIntoTheCampsBattle()
        {
            // The tab is opened once before the market, so its row is made while the tab is hidden.
            NewGame();
            var hero = HireShieldTroop();
            Select(0);
            Run("click @HeroTabs/Tabs/Bar/SiegeTab\nclick @HeroTabs/Tabs/Bar/PropertiesTab");
            Run("click @Menu/Market\nclick @MarketPlace/Market/Content/Item(Clone)\nclick @MarketPlace/Buy\nclick @MarketPlace/Close");
            Run("click @HeroTabs/Tabs/Bar/SiegeTab\nclick @HeroTabs/Tabs/Siege/Inventory/SiegeWeapon(Clone)\nclick @HeroTabs/Tabs/Siege/Move");
            Assert.Equal("1", Text("HeroTabs/Tabs/Siege/Stash/SiegeWeapon(Clone)/Count"));

            Run("click @HeroTabs/Tabs/Bar/PropertiesTab\nclick @HeroTabs/Tabs/Properties/Ready\nclick @Top/Battle\nwait 1");
            Assert.Equal(Scenes.CampBattle, SceneManager.GetActiveScene().name);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            var troop = CommandTests.Troops.AllPlayerTroops.Single(t => t.Data.TheHeroSaveData == hero);
            // His troop can build the one ladder he was given.
            Assert.Equal(1, AbilityTests.Ability<AbilityLadderConstructV2>(troop).Count);
            // The ready hero stays out of the battles of the other tests.
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;
        }

        [Fact]
        public void AnExhaustedHeroIsHealedForAHundredCoinsAStatusWhenTheCoinsSuffice()
        {
            NewGame();
            var hero = Hire(0);
            // Battles up to the Exhausted level leave the hero a negative status.
            hero.HeroStatusMgr.AddFatigue(90);
            hero.HeroStatus = HeroSaveData.HeroStatusEnum.Injured;
            Assert.Single(hero.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects);

            Slot.Coins = 99;
            Run("click @Menu/Healing");
            Assert.Equal("花费：100 治疗", Text("Healing/List/Patient(Clone)/Cost"));
            Run("click @Healing/List/Patient(Clone)/Heal");
            Assert.Equal(HeroSaveData.HeroStatusEnum.Injured, hero.HeroStatus);

            Slot.Coins = 100;
            Run("click @Healing/List/Patient(Clone)/Heal");
            Assert.Equal(HeroSaveData.HeroStatusEnum.Normal, hero.HeroStatus);
            Assert.Empty(hero.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects);
            Assert.Equal(0, Slot.Coins);
            Assert.False(Player.Find(C + "Healing/List/Patient(Clone)").activeSelf);
            Run("click @Healing/Leave");
        }

        // Two heroes of different troop types the battle has troop data for (the tavern draws which).
        static HeroSaveData[] HireTwoTroopTypes()
        {
            var kinds = new[] { "Body_Shield", "Body_Spear", "Body_Knight", "Body_Bow" };
            for (int seed = 1; ; seed++)
            {
                Random.InitState(seed);
                Run("click @Menu/Tavern");
                var (a, b) = (Candidate(0).HeroData.UnitType, Candidate(1).HeroData.UnitType);
                if (a != b && kinds.Contains(a) && kinds.Contains(b))
                {
                    Run("click @Tavern/Candidate0/HireSwitch/Hire");
                    return new[] { Slot.ListHeroes.Last(), Hire(1) };
                }
                Run("click @Tavern/Candidate0/Cancel\nclick @Menu/NextDay");
            }
        }

        [Fact]
        public void TheCampsBattleTakesItsReadyHeroesAndBringsThemBackWithExperienceDogTagsAndWounds()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/Start\nwait 1");
            Run("click @Menu/NewGame\nframes 2");
            // No hero ready: the camp refuses to march.
            Run("click @Top/Battle");
            Assert.Equal(("无法出战", Scenes.Camp), (Text("SimpleDialog/Dialog/Title"), SceneManager.GetActiveScene().name));
            Run("click @SimpleDialog/Buttons/Button(Clone)");

            var heroes = HireTwoTroopTypes();
            int days = Slot.Days;
            for (int i = 0; i < 2; i++) Run($"click @Heroes/List/Hero(Clone)[{i}]/Toggle\nclick @HeroTabs/Tabs/Properties/Ready");
            Assert.Equal("战斗测试>>" + Scenes.CampBattle, Text("Top/Battle/Text"));
            Run("click @Top/Battle\nwait 1");
            Assert.Equal(Scenes.CampBattle, SceneManager.GetActiveScene().name);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            // Each ready hero leads a troop of its own type.
            var troops = heroes.Select(h => ResultTests.Troops(0).Single(t => t.Data.TheHeroSaveData == h)).ToArray();
            Assert.Equal(heroes.Select(h => h.UnitType), troops.Select(t => HeroKeys.GetKeyByType(t.TroopUnitType)));

            // The second hero's troop falls; the enemy is beaten.
            ResultTests.Kill(troops[1]);
            GameFixture.Run("wait 1");
            ResultTests.Kill(Assert.Single(ResultTests.Troops(Scenes.EnemyGroup)));
            // Then back to the camp, a day later: the level's experience and dog tags are shared by
            // the survivors (the hero and the catapult), and the fallen hero comes back wounded.
            GameFixture.Run("wait 7");
            Assert.Equal(Scenes.Camp, SceneManager.GetActiveScene().name);
            Assert.Equal((days + 2).ToString(), Text("Top/Days"));
            Assert.Equal((100, 50), (heroes[0].Experience, heroes[0].UnitExperience));
            Assert.Equal((0, HeroSaveData.HeroStatusEnum.Injured), (heroes[1].Experience, heroes[1].HeroStatus));

            // The experience raises a level, the dog tag learns an ability, and the wound is healed.
            Select(0);
            Run("click @HeroTabs/Tabs/Properties/LevelUp\nclick @LevelUpChoice/Root/Choices/Choice(Clone)");
            Assert.Single(heroes[0].ListHeroAbilityUnlocked);
            Run("click @HeroTabs/Tabs/Bar/SkillsTab\nclick @HeroTabs/Tabs/Skills/Passive/Ability(Clone)/Toggle\nclick @HeroTabs/Tabs/Skills/Upgrade");
            Assert.Equal(1, Camp.CurrentHeroTmp.AbilityByName("AbilityResistKnockDown").Level);
            Run("click @Menu/Healing\nclick @Healing/List/Patient(Clone)/Heal\nclick @Healing/Leave");
            Assert.Equal(HeroSaveData.HeroStatusEnum.Normal, heroes[1].HeroStatus);
        }

        [Fact]
        public void DismissingRemovesTheSelectedHero()
        {
            NewGame();
            var kept = Hire(0);
            var dismissed = Hire(1);
            Select(1);
            Run("click @HeroTabs/Tabs/Properties/Dismiss");
            Assert.Equal($"Dismiss {dismissed.CustomizedPortrait.CharacterName}?", Text("DismissDialog/Content"));
            Run("click @DismissDialog/Dismiss");
            Assert.Same(kept, Assert.Single(Slot.ListHeroes));
            Assert.Single(Player.Find(C + "Heroes/List").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
        }
    }
}
