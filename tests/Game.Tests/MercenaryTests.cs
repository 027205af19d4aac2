using System.Linq;
using Host;
using Mivador;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Mercenary mode: level 1 is two 12x12 blocks (the second with one barrack) and offers a shield,
    // a spear and a level-2 bow hero; level 2 has three blocks; past them the infinite level follows.
    [Collection("Game")]
    public class MercenaryTests
    {
        static GameSaveSlot Slot => Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        static BlockMapSourceData Source => Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.SourceData;
        const string Candidates = "Canvas/Camp/Mercenary/Tavern/Scroll/Viewport/Candidates/";

        // A new run of the mode at a level (the slot a new game starts with).
        static void StartLevel(int levelIndex, int seed = 0)
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;
            Slot.LevelIndex = levelIndex;
            Slot.RandomSeed = seed;
            GameFixture.Load(Scenes.Mercenary, 5);
        }

        [Fact]
        public void TheLevelsMapIsGeneratedFromItsBlocksAndItsHeroesWaitInTheTavernForHire()
        {
            int log = GameFixture.Log.ToString().Length;
            StartLevel(0);
            Assert.Equal(GameSaveMgr.GameMode.Mercenary, Singleton<GameSaveMgr>.shared.CurrentGameMode);
            // Two blocks side by side, a gate between them, the player's base in the first and the
            // enemy's base and the barrack in the second.
            Assert.Equal((24, 12), (Source.MapSize.x, Source.MapSize.z));
            Assert.Equal(2, Source.ListBlocks.Count);
            Assert.NotEmpty(Source.ListGates);
            Assert.InRange(Source.PlayerBasePos.x, 0, 11);
            Assert.InRange(Source.EnemyBasePos.x, 12, 23);
            Assert.Single(Source.ListBarracks);
            Assert.Contains("time consumed", GameFixture.Log.ToString().Substring(log));
            Assert.NotNull(Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData);

            Assert.Equal(new[] { "Body_Shield", "Body_Spear", "Body_Bow" }, Slot.ListTavernHeroes.Select(h => h.UnitType));
            int coins = Slot.Coins, fee = Slot.ListTavernHeroes[0].HiringFee;
            GameFixture.Run("click Canvas/Camp/Mercenary/OpenTavern\nclick " + Candidates + "Candidate(Clone)[0]/Hired/No/Hire");
            Assert.Equal(coins - fee, Slot.Coins);
            Assert.Equal("Body_Shield", Assert.Single(Slot.ListHeroes).UnitType);
            Assert.Equal(new[] { true, false, false }, Slot.HiredStatus);
            Assert.True(Player.Find(Candidates + "Candidate(Clone)[0]/Hired/Yes").activeSelf);
        }

        // The same seed (the slot's, else the level's) gives the same map; the infinite levels past
        // the list draw a new one each time.
        [Fact]
        public void ASeedGivesTheSameMapAndTheInfiniteLevelsDoNotKeepOne()
        {
            StartLevel(1, 77);
            var generator = Object.FindObjectOfType<RandomBlockMapGenerator>();
            Assert.Equal((true, 77), (generator.UseRandomSeed, generator.RandomSeed));
            Assert.Equal(3, Source.ListBlocks.Count);
            var map = Source._Map.ToArray();
            var walls = Source._WallMap.ToArray();
            MercenaryLevelMgr.current.GenerateLevel(1);
            EngineHost.RunFrames(2);
            Assert.Equal(map, Source._Map);
            Assert.Equal(walls, Source._WallMap);

            StartLevel(0);
            generator = Object.FindObjectOfType<RandomBlockMapGenerator>();
            Assert.Equal((true, 1201), (generator.UseRandomSeed, generator.RandomSeed));
            MercenaryLevelMgr.current.GenerateLevel(5);
            Assert.False(generator.UseRandomSeed);
            Assert.Equal(3, generator.ListBlockSettings.Count);
        }

        // A won level pays the level's coins; past the list it pays 800 and 400 a level.
        [Theory]
        [InlineData(0, 600)]
        [InlineData(5, 2800)]
        public void ALevelPaysItsReward(int levelIndex, int reward)
        {
            StartLevel(levelIndex);
            int coins = Slot.Coins;
            MercenaryLevelMgr.current.CalLevelReward(levelIndex);
            Assert.Equal(coins + reward, Slot.Coins);
        }

        // Hiring needs the fee and a free place in the squad of three.
        [Theory]
        [InlineData(100, 0, 0)]
        [InlineData(5000, 3, 3)]
        public void AHeroIsNotHiredWithoutTheFeeOrPastTheSquadsSize(int coins, int squad, int hired)
        {
            StartLevel(0);
            Slot.Coins = coins;
            for (int i = 0; i < squad; i++) Slot.ListHeroes.Add(new HeroSaveData());
            GameFixture.Run("click Canvas/Camp/Mercenary/OpenTavern\nclick " + Candidates + "Candidate(Clone)[1]/Hired/No/Hire");
            Assert.Equal((coins, hired), (Slot.Coins, Slot.ListHeroes.Count));
            Assert.False(Slot.HiredStatus[1]);
        }

        // A key held down for a few frames moves the tavern's selection by one candidate, not two.
        [Fact]
        public void TheDownKeyHeldForAFewFramesSelectsTheNextCandidate()
        {
            StartLevel(0);
            const string Level = "Canvas/Camp/Mercenary/HeroProperties/TxtLevel";
            GameFixture.Run("click Canvas/Camp/Mercenary/OpenTavern\nhold S 0.05");
            Assert.Equal("1", GameFixture.Text(Level));
            GameFixture.Run("key S");
            Assert.Equal("3", GameFixture.Text(Level));
        }

        // From the main menu's Mercenary: the selected candidate's properties show in the panel, a hired
        // one cannot be hired again, and the level is played from the camp's brief, its result coming back.
        [Fact]
        public void TheMenusMercenaryHiresFromTheTavernAndPlaysTheLevelFromTheBrief()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/Mercenary\nwait 1");
            Assert.Equal(Scenes.Mercenary, SceneManager.GetActiveScene().name);
            const string Bow = Candidates + "Candidate(Clone)[2]/", Panel = "Canvas/Camp/Mercenary/HeroProperties/";
            GameFixture.Run("click Canvas/Camp/Mercenary/OpenTavern\nclick " + Bow + "Select");
            Assert.Equal(("140", "3"), (GameFixture.Text(Bow + "HP"), GameFixture.Text(Panel + "TxtLevel")));
            Assert.Equal("140", GameFixture.Text(Panel + "TxtHP"));

            int coins = Slot.Coins;
            GameFixture.Run("click " + Bow + "Hired/No/Hire");
            var hero = Assert.Single(Slot.ListHeroes);
            Assert.False(GameFixture.Shown(Bow + "Hired/No/Hire"));
            Assert.Equal(coins - hero.HiringFee, Slot.Coins);

            // Readied from the heroes' list, the hero marches from the brief and comes back a day later with
            // the level's bonus.
            int days = Slot.Days;
            GameFixture.Run("click Canvas/Camp/Heroes/List/Hero(Clone)/Toggle\nclick " + Panel + "BtnReady\nclick Canvas/Camp/Mercenary/CloseTavern\n" +
                "click Canvas/Camp/Battle\nclick Canvas/Camp/LevelBrief/Battle\nwait 1");
            Assert.Equal(Scenes.CampBattle, SceneManager.GetActiveScene().name);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            Assert.Contains(ResultTests.Troops(0), t => t.Data.TheHeroSaveData == hero);
            foreach (var troop in ResultTests.Troops(Scenes.EnemyGroup)) ResultTests.Kill(troop);
            GameFixture.Run("wait 16");
            Assert.Equal(Scenes.Mercenary, SceneManager.GetActiveScene().name);
            Assert.Equal(days + 1, Slot.Days);
            // The brief's level (Camp_01) pays its 300 coins.
            Assert.Equal(coins - hero.HiringFee + 300, Slot.Coins);
            Assert.True(hero.Experience > 0);
            Assert.Same(hero, Assert.Single(Slot.ListHeroes));
        }

        // The level played in the scene itself: the deploy button is usable once the squad is full, plays the
        // mode's map (its enemy troop of four comes out) and deploys the readied heroes' troops; picked from the
        // roster and sent at it by a right click, they fight it down, and the result screen's Continue starts a new run.
        [Fact]
        public void AFullSquadDeploysHereAndTheResultsContinueStartsANewRun()
        {
            StartLevel(0);
            const string Deploy = "Canvas/Camp/Mercenary/Deploy";
            GameFixture.Run("click Canvas/Camp/Mercenary/OpenTavern");
            for (int i = 0; i < 3; i++)
            {
                Assert.False(Player.Find(Deploy).GetComponent<Button>().interactable);
                GameFixture.Run($"click {Candidates}Candidate(Clone)[{i}]/Hired/No/Hire\nclick Canvas/Camp/Heroes/List/Hero(Clone)[{i}]/Toggle\n" +
                    "click Canvas/Camp/Mercenary/HeroProperties/BtnReady");
            }
            var slot = Slot;
            GameFixture.Run("click Canvas/Camp/Mercenary/CloseTavern\nclick " + Deploy + "\nwait 3");
            Assert.False(Player.Find("Canvas/Camp/Mercenary").GetComponent<Canvas>().enabled);
            Assert.Equal(slot.ListHeroes, ResultTests.Troops(0).Select(t => t.Data.TheHeroSaveData));
            var enemy = Assert.Single(ResultTests.Troops(Scenes.EnemyGroup));
            Assert.Equal(4, enemy.Units.Count);
            Assert.False(GameFixture.Shown("Canvas/Statistic/Panel"));
            // Each troop of the squad, picked by its portrait in the roster, is sent at the enemy by a right click.
            for (int i = 0; i < 3; i++)
            {
                GameFixture.Run($"click Canvas/Roster/Avatar(Clone)[{i}]");
                var troop = CommandTests.Troops.TroopSelected;
                Assert.Same(ResultTests.Troops(0)[i], troop);
                CommandTests.Mouse(enemy.Units[0].transform.position, 1);
                Assert.Equal(Mivador.Unit.TroopCommandEnum.MOVEATTACK, troop.TroopCommand.Command);
            }
            GameFixture.Run("wait 20");
            Assert.Empty(ResultTests.Troops(Scenes.EnemyGroup));
            Assert.Equal("Victory", GameFixture.Text("Canvas/Statistic/Panel/Result/Win"));
            Assert.True(GameFixture.Shown("Canvas/Statistic/Panel/Result/Win"));
            GameFixture.Run("click Canvas/Statistic/Panel/Continue\nwait 1");
            Assert.Equal(Scenes.Mercenary, SceneManager.GetActiveScene().name);
            Assert.NotSame(slot, Slot);
            Assert.Empty(Slot.ListHeroes);
        }
    }
}
