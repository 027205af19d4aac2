using System.Linq;
using Host;
using Mivador;
using Mivador.Game;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameFixture;

namespace Game.Tests
{
    // The end of a battle: the level's conditions decide who won, the result screen pays the level's
    // bonus and the survivors' experience into the save slot, and fallen heroes meet their fate.
    [Collection("Game")]
    public class ResultTests
    {
        const string Panel = "Canvas/Statistic/Panel";

        internal static Troop[] Troops(int group) => Singleton<TroopMgr>.shared.AllTroops.Where(t => t.GroupID == group).ToArray();
        internal static Troop Troop(HeroKeys.HeroType type) => Troops(0).Single(t => t.TroopUnitType == type);

        // Every soldier of the troop falls to a blow, as the fight deals them.
        internal static void Kill(Troop troop)
        {
            foreach (var unit in troop.Units.ToArray()) unit.TakeDamage(100000, null);
        }

        // A save slot whose ready heroes the level deploys (the level's own bonus applies).
        static HeroSaveData[] Slot(params HeroKeys.HeroType[] types)
        {
            GameData.shared.LevelBonusConfig = null;
            var slot = GameSaveMgr.shared.CurrentGameSaveSlot = GameSaveSlot.CreateNewSlot();
            foreach (var type in types)
            {
                var hero = new HeroSaveData { IsReadyForBattle = true };
                hero.InitData(HeroKeys.GetKeyByType(type), 0, 0);
                slot.ListHeroes.Add(hero);
            }
            return slot.ListHeroes.ToArray();
        }


        [Fact]
        public void DefeatingTheEnemyWinsAndTheResultScreenPaysTheBonusAndTheSurvivorsExperience()
        {
            var heroes = Slot(HeroKeys.HeroType.Shield, HeroKeys.HeroType.Bow);
            var slot = GameSaveMgr.shared.CurrentGameSaveSlot;
            int coins = slot.Coins;
            BattleTests.Deploy();

            // The archers shoot at the enemy; the shields are sent at it to finish it off.
            var enemy = CommandTests.Enemy;
            CommandTests.Select(Troop(HeroKeys.HeroType.Shield));
            CommandTests.Mouse(enemy.transform.position, 1);
            for (int i = 0; i < 40 && enemy != null; i++) GameFixture.Run("wait 0.5");
            GameFixture.Run("wait 1");
            Assert.Contains("Game End, Game result: 1 ", GameFixture.Log.ToString());
            // The screen shows after its settle delay.
            Assert.False(Shown(Panel));
            GameFixture.Run("wait 5");
            Assert.True(Shown(Panel + "/Result/Win"));
            Assert.False(Shown(Panel + "/Result/Lose"));
            // The level's bonus: 100 experience shared by the surviving troops (the catapult's too),
            // each adding what it earned, half as much again for a rested hero; 200 coins.
            foreach (var hero in heroes)
            {
                var troop = Troops(0).Single(t => t.Data.TheHeroSaveData == hero);
                Assert.True(troop.ExpGain > 0);
                Assert.Equal(Mathf.RoundToInt((100 + troop.ExpGain) * 1.5f / 3), hero.HeroStatisticExperience);
                Assert.Equal(HeroSaveData.HeroStatusEnum.Normal, hero.HeroStatus);
            }
            Assert.Equal(coins + 200, slot.Coins);
            // The coins count up to it.
            GameFixture.Run("wait 1.5");
            Assert.Equal((coins + 200).ToString(), Player.Find(Panel + "/Coins").GetComponent<Text>().text);
            Assert.True(Shown(Panel + "/Heroes/HeroStat(Clone)/Presence/Win/Portrait"));
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
        }

        [Fact]
        public void LosingTheOwnTroopLosesAndTheFallenHeroIsWoundedAndGoneWithoutReward()
        {
            var hero = Assert.Single(Slot(HeroKeys.HeroType.Shield));
            var slot = GameSaveMgr.shared.CurrentGameSaveSlot;
            int coins = slot.Coins;
            BattleTests.Deploy();

            // The catapult left does not keep the player in the game.
            Kill(Troop(HeroKeys.HeroType.Shield));
            GameFixture.Run("wait 6");
            Assert.Contains("Game End, Game result: 10 ", GameFixture.Log.ToString());
            Assert.True(Shown(Panel + "/Result/Lose"));
            Assert.NotEqual(HeroSaveData.HeroStatusEnum.Normal, hero.HeroStatus);
            Assert.Contains(hero.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects, s => s is HeroNegativeStatusWound);
            Assert.Equal(hero.HeroStatus == HeroSaveData.HeroStatusEnum.Missing, slot.ListEvent.Any(e => e.getEventStr() == "Hero" + hero.HeroID));
            Assert.Equal(0, hero.HeroStatisticExperience);
            Assert.Equal(coins, slot.Coins);
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
        }

        [Fact]
        public void AHeroStandingWhenTheLevelIsLostIsPaidNoneOfTheLevelsExperience()
        {
            var hero = Assert.Single(Slot(HeroKeys.HeroType.Shield));
            GameUtility.Clear();
            GameFixture.Load(Scenes.Siege);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            // The siege is lost with its supplies, the shields still standing.
            var supplies = GameObject.Find("Supplies").GetComponent<TroopUnitBuilding>();
            supplies.TakeDamage(supplies.Health.MaxHP + 50);
            GameFixture.Run("wait 6");
            Assert.True(Shown(Panel + "/Result/Lose"));
            var troop = Troop(HeroKeys.HeroType.Shield);
            Assert.True(troop.Survival);
            int total = GameHeroMgr.current.ListTroopSurvial.Count + GameHeroMgr.current.ListTroopEvacuated.Count;
            Assert.Equal(Mathf.RoundToInt(troop.ExpGain * troop.ExpGainedRatio / total), hero.HeroStatisticExperience);
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
        }

        [Fact]
        public void AHeroFallenOnTheWinningSideComesBackInjured()
        {
            var heroes = Slot(HeroKeys.HeroType.Shield, HeroKeys.HeroType.Spear);
            var slot = GameSaveMgr.shared.CurrentGameSaveSlot;
            BattleTests.Deploy();
            var fallen = Troops(0).Single(t => t.Data.TheHeroSaveData == heroes[1]);
            Kill(fallen);
            GameFixture.Run("wait 1");
            Assert.NotEqual(HeroSaveData.HeroStatusEnum.Normal, heroes[1].HeroStatus);

            Kill(Assert.Single(Troops(Scenes.EnemyGroup)));
            GameFixture.Run("wait 6");
            Assert.True(Shown(Panel + "/Result/Win"));
            Assert.Equal(HeroSaveData.HeroStatusEnum.Injured, heroes[1].HeroStatus);
            Assert.DoesNotContain(slot.ListEvent, e => e.getEventStr() == "Hero" + heroes[1].HeroID);
            // Only the survivors share the experience (the shields and the catapult).
            Assert.Equal((75, 0), (heroes[0].HeroStatisticExperience, heroes[1].HeroStatisticExperience));
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
        }

        [Fact]
        public void NothingIsDecidedBeforeTheStartAndBothSidesFallingTogetherIsNoOnesWin()
        {
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
            GameFixture.Load(Scenes.Battle);
            GameFixture.Run("wait 1");
            // Before the deploy the game has not started: the enemy's fall decides nothing.
            var enemy = Assert.Single(Troops(Scenes.EnemyGroup));
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy\nwait 2");
            foreach (var troop in Singleton<TroopMgr>.shared.AllTroops.ToArray()) Kill(troop);
            GameFixture.Run("wait 6");
            Assert.Contains("Game End, Game result: 0 ", GameFixture.Log.ToString().Substring(log));
            Assert.True(Shown(Panel + "/Result/Lose"));
        }
    
        [Fact]
        public void OnTheSecondLevelHoldingOutUntilTheCountdownEndsWinsWhateverTheEnemyDoes()
        {
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
            GameFixture.Load(Scenes.Battle2);
            var dial = Player.Find("Canvas/Countdown").GetComponent<Mivador.UI.TimerDisplay>();
            Assert.False(dial.gameObject.activeSelf);
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy\nwait 30");
            Assert.True(dial.gameObject.activeSelf);
            Assert.InRange(dial.Percent, 0.45f, 0.5f);
            Assert.Equal(-dial.Percent * 360, dial.WatchHand.localEulerAngles.z - 360, 3);
            Assert.DoesNotContain("Game End", GameFixture.Log.ToString().Substring(log));
            GameFixture.Run("wait 31");
            Assert.Contains("Game End, Game result: 1 ", GameFixture.Log.ToString().Substring(log));
            Assert.False(dial.gameObject.activeSelf);
        }


        [Fact]
        public void ALevelStartedFromTheMenuShowsItsMatchStatisticsOnTheResultsSecondPage()
        {
            MainMenuTests.OpenMenu();
            GameFixture.Run("click Canvas/Menu/Campaign\nclick Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)\nframes 3");
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Levels/Detail/Confirm\nwait 1\nclick Canvas/Deploy\nwait 2");
            var enemy = CommandTests.Enemy;
            CommandTests.Select(Troop(HeroKeys.HeroType.Shield));
            CommandTests.Mouse(enemy.transform.position, 1);
            for (int i = 0; i < 40 && enemy != null; i++) GameFixture.Run("wait 0.5");
            int lost = Troops(0).Sum(t => t.Casualty);
            GameFixture.Run("wait 8");

            // The level's profile turns the statistics on: the result screen pages on to them.
            Assert.True(Shown(Panel + "/NextPage"));
            GameFixture.Run($"click {Panel}/NextPage\nwait 3");
            Assert.False(Shown(Panel));
            const string Row = "Canvas/MatchResult/Overall/Teams/Team(Clone)/Players/Player(Clone)";
            Assert.True(Shown(Row + "/Combat"));
            // The enemy's ten: nine footmen and its hero; the player's own losses.
            Assert.Equal(("9", "1", lost.ToString()), (Text(Row + "/Combat/Footmen/Value"), Text(Row + "/Combat/Heroes/Value"), Text(Row + "/Combat/Dead/Value")));
            GameFixture.Run("click Canvas/MatchResult/Overall/NextPage\nwait 3");
            Assert.True(Shown(Row + "/Management"));
            Assert.False(Shown(Row + "/Combat"));
            // The coins the kills paid (two a footman, twenty the hero); the score: 25 a footman
            // more than those lost, 150 a hero, a twentieth of the coins.
            Assert.Equal("38", Text(Row + "/Management/Coins/Value"));
            Assert.Equal(((int)(System.Math.Max(9 - lost, 0) * 25 + 150 + 38 * 0.05f)).ToString(), Text(Row + "/Management/Score/Value"));
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }
    }
}
