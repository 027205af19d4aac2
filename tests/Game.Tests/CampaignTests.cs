using Host;
using Mivador;
using Mivador.Campaign;
using Mivador.UI;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameFixture;

namespace Game.Tests
{
    // The campaign node map of Campaign_01: Camp (Node_1, the player's piece, 2 AP) - Village (Node_2,
    // an optional event) - Ford (Node_3) - Hill fort (Node_4, the enemy's piece), in a row from west
    // to east.
    [Collection("Game")]
    public class CampaignTests
    {
        static MapNodeMgr Mgr => Share<MapNodeMgr>.shared;
        static MapNodeMgr.ItemMapChesspiece Piece(string id) => Mgr._dictChessPieces.Dict.TryGetValue(id, out var p) ? p : null;
        static GameSaveSlot Slot => Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        static bool NodeShows(string node, string child) => MapNodeMgr.NodeByKey(node).transform.Find(child).gameObject.activeSelf;

        // Starts the campaign as the level detail's Start button does, from the main menu with the
        // level profile that names the node map scene (the second campaign's one level).
        static void StartCampaign()
        {
            GameFixture.Load(Scenes.MainMenu);
            UI_SceneSwitcher.current.LoadSceneByProfile(Resources.Load<MenuLevelSelectProfile>("Network/Profile/NodeMap_01"));
            EngineHost.RunFrames(3);
            Assert.Equal(Scenes.NodeMap, SceneManager.GetActiveScene().name);
        }

        // Day 1: three steps east with 2 AP stop at the ford; day 2: the last step meets the enemy.
        static void MarchToTheFort()
        {
            GameFixture.Run("key D\nkey D\nkey D\nkey Space\nwait 3\nkey Q\nwait 8\nkey Space\nwait 3");
        }

        [Fact]
        public void ThePieceMarchesWithItsActionPointsAndMeetingTheEnemyStartsTheFortsBattle()
        {
            // Through the menu: the second campaign (opened with Ctrl+A) and its level.
            CrossSceneEnvironmentVariables.Current?.ListMainMenuPanelStat?.Clear();
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/Campaign\nkey LeftControl+A\n" +
                "click Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)[1]\nframes 3\n" +
                "click Canvas/Levels/Detail/Confirm\nframes 3");
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
            Assert.Equal(Scenes.NodeMap, SceneManager.GetActiveScene().name);
            Assert.Equal("001日", Text("Canvas/Round/Day"));
            Assert.Equal(("Node_1", 2), (Piece("Chess_Player").CurrentNodeID, Piece("Chess_Player").RemainAP));

            // The cursor walks east to the fort; the last step is past the piece's AP.
            GameFixture.Run("key D\nkey D\nkey D");
            Assert.True(NodeShows("Node_3", "State/Highlighted"));
            Assert.False(NodeShows("Node_3", "State/Invalid"));
            Assert.True(NodeShows("Node_4", "State/Invalid"));
            Assert.Equal(("Hill fort", "The enemy holds the fort."), (Text("Canvas/NodeDetail/Title"), Text("Canvas/NodeDetail/Detail")));

            GameFixture.Run("key Space\nwait 3");
            Assert.Equal(("Node_3", 0), (Piece("Chess_Player").CurrentNodeID, Piece("Chess_Player").RemainAP));

            // The enemy passes its turn; the second day gives fresh AP for the last step.
            GameFixture.Run("key Q\nwait 8");
            Assert.Equal("002日", Text("Canvas/Round/Day"));
            Assert.Equal(2, Piece("Chess_Player").RemainAP);
            GameFixture.Run("key Space\nwait 3");
            Assert.Equal("Node_4", Piece("Chess_Player").CurrentNodeID);
            Assert.Equal("Hill fort", Text("Canvas/EventDialog/Panel/Title"));
            Assert.True(Shown("Canvas/EventDialog/Panel/Battle"));

            Player.Execute("click Canvas/EventDialog/Panel/Battle");
            EngineHost.RunFrames(3);
            Assert.Equal(EnumCampaignStatus.Battle, MapNodeMgr.CurrentStatus);
            Assert.Equal("Battle_HillFort", CrossSceneEnvironmentVariables.Current.StrLevelID);
            Assert.Equal(100, Singleton<GameData>.shared.LevelBonusConfig.Experiences);
            Assert.Equal(Scenes.NodeMap, CrossSceneEnvironmentVariables.Current.PreviousSceneName);
            Assert.Equal(30, Slot.UnitCount);
        }

        // The fort's battle, fought out: the result screen's Continue goes back to the node map
        // (keeping the campaign's slot, where the battle recorded its result) and the event goes on
        // from it: a win takes the fort's loot and wins the campaign, a loss sends the piece back
        // to the ford. The piece keeps the soldiers who came back.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BackFromTheBattleTheEventEndsByItsResult(bool won)
        {
            StartCampaign();
            MarchToTheFort();
            Player.Execute("click Canvas/EventDialog/Panel/Battle");
            EngineHost.RunFrames(5);
            Assert.Equal(Scenes.NodeBattle, SceneManager.GetActiveScene().name);
            int coins = Slot.Coins, results = Slot.BattleStatistic.Count, log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            if (!won) foreach (var troop in ResultTests.Troops(0)) ResultTests.Kill(troop);
            for (int i = 0; i < 90 && !Shown("Canvas/Statistic/Panel"); i++) GameFixture.Run("wait 1");
            Assert.True(Shown(won ? "Canvas/Statistic/Panel/Result/Win" : "Canvas/Statistic/Panel/Result/Lose"));
            Assert.Equal(results + 1, Slot.BattleStatistic.Count);
            Assert.Equal(won, Slot.BattleStatistic[results]);
            int units = Slot.StatisticUnitCount;

            Player.Execute("click Canvas/Statistic/Panel/Continue");
            EngineHost.RunFrames(5);
            Assert.Equal(Scenes.NodeMap, SceneManager.GetActiveScene().name);
            GameFixture.Run("wait 2\nkey Return\nwait 3");
            Assert.Equal(EnumCampaignStatus.Idle, MapNodeMgr.CurrentStatus);
            Assert.Equal(units, Piece("Chess_Player").ChessUnits);
            if (won)
            {
                Assert.Equal(coins + 500, Slot.Coins);
                Assert.Null(Piece("Chess_Enemy"));
                Assert.Contains("Team 0 Wins", GameFixture.Log.ToString().Substring(log));
                Assert.Equal("The road is open", Text("Canvas/Statistic/Panel/Title"));
            }
            else
            {
                Assert.Equal(coins, Slot.Coins);
                Assert.Equal("Node_3", Piece("Chess_Player").CurrentNodeID);
                Assert.Equal("Node_4", Piece("Chess_Enemy").CurrentNodeID);
                Assert.Contains("Team 0 Loses", GameFixture.Log.ToString().Substring(log));
                Assert.False(Shown("Canvas/Statistic/Panel"));
            }
        }

        // Entering the village offers its event; inside, buying ends it with the loot, asking leads
        // to the next page of the event, and leaving keeps the event on the node.
        [Theory]
        [InlineData("Option_0", "", true)]
        [InlineData("Option_1", "Rumour", false)]
        [InlineData("Option_2", "", false)]
        public void TheVillagesChoicesGiveLootLeadOnOrLeaveTheEventOpen(string choice, string nextTitle, bool bought)
        {
            StartCampaign();
            int coins = Slot.Coins, food = Slot.Supply;
            GameFixture.Run("key D\nkey Space\nwait 3");
            Assert.Equal("进入", Text("Canvas/NodeOptions/Option_0/Text"));
            Assert.Equal("忽略", Text("Canvas/NodeOptions/Option_1/Text"));
            Player.Execute("click Canvas/NodeOptions/Option_0");
            Assert.Equal("Village", Text("Canvas/EventDialog/Panel/Title"));
            Assert.Equal("Buy supplies", Text("Canvas/EventDialog/Panel/Options/Option_0/Text"));

            Player.Execute("click Canvas/EventDialog/Panel/Options/" + choice);
            GameFixture.Run("wait 2\nkey Return\nwait 1.5\nkey Return\nwait 2");
            if (nextTitle != "")
            {
                Assert.Equal(nextTitle, Text("Canvas/EventDialog/Panel/Title"));
                Player.Execute("click Canvas/EventDialog/Panel/Options/Option_0");
                EngineHost.RunFrames(3);
            }
            Assert.False(Shown("Canvas/EventDialog/Panel"));
            Assert.Equal(EnumCampaignStatus.Idle, MapNodeMgr.CurrentStatus);
            Assert.Equal(bought ? (coins - 100, food + 50) : (coins, food), (Slot.Coins, Slot.Supply));
            Assert.Equal(!bought, NodeShows("Node_2", "Marker/Optional"));
        }

        // Passing the village by keeps its event; once the fort is taken its first page is another.
        [Fact]
        public void TheVillagesEventOpensOnTheFreedPageOnceTheFortIsTaken()
        {
            StartCampaign();
            GameFixture.Run("key D\nkey Space\nwait 3\nclick Canvas/NodeOptions/Option_1");
            Assert.Equal(EnumCampaignStatus.Idle, MapNodeMgr.CurrentStatus);
            Assert.True(NodeShows("Node_2", "Marker/Optional"));

            new MapNodeEventCondition { ConditionKey = "Enemy_Defeated", ConditionValue = true }.SetCondition();
            Assert.Equal("Freed village", MapNodeMgr.EventByKey("Event_Village").GetFirstEvent().EventTitle);
        }

        // The day turns only when every team has had its turn, and a round cannot be ended while a
        // piece moves or another team acts.
        [Fact]
        public void TheDayTurnsOnlyAfterTheEnemysTurn()
        {
            StartCampaign();
            GameFixture.Run("key D\nkey Space\nframes 5\nkey Q");
            Assert.Equal((1, 0), (Mgr.RoundCount, Mgr.CurrentTeam.TeamID));
            GameFixture.Run("wait 3\nclick Canvas/NodeOptions/Option_1");
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("key Q\nwait 3");
            Assert.False(Player.Find("Canvas/Round/EndRound").GetComponent<Button>().interactable);
            Assert.Equal(1, Mgr.RoundCount);
            GameFixture.Run("key Q\nwait 6");
            Assert.Equal((2, 0), (Mgr.RoundCount, Mgr.CurrentTeam.TeamID));
            string turns = GameFixture.Log.ToString().Substring(log);
            Assert.True(turns.IndexOf("Round of team 1 End.") < turns.IndexOf("---ROUND 1 END---"));
            Assert.Equal(turns.IndexOf("Round of team 0 End."), turns.LastIndexOf("Round of team 0 End."));
        }

        // Teams that a script registers on an empty queue in one frame take their turns in that
        // order from day 1: the first is not passed over.
        [Fact]
        public void TeamsRegisteredAnewStartDayOneWithTheFirstTeamsTurn()
        {
            StartCampaign();
            Mgr.ResetActionQueue();
            Mgr.RegisterTeam(0, true);
            Mgr.RegisterTeam(1, true);
            EngineHost.RunFrames(2);
            Assert.Equal((1, 0), (Mgr.RoundCount, Mgr.CurrentTeam.TeamID));
        }

        // A script's reveal of a node the map already shows ends at once and leaves the map idle,
        // so the piece can still march.
        [Fact]
        public void RevealingANodeAlreadyShownEndsAndThePieceStillMarches()
        {
            StartCampaign();
            var reveal = MapNodeMgr.RevealNodes(new System.Collections.Generic.List<string> { "Node_2" });
            EngineHost.RunFrames(3);
            Assert.True(reveal.IsDone);
            Assert.Equal(EnumCampaignStatus.Idle, MapNodeMgr.CurrentStatus);
            GameFixture.Run("key D\nkey Space\nwait 3");
            Assert.Equal("Node_2", Piece("Chess_Player").CurrentNodeID);
        }

        // Each new day of the player is kept in campaign slot 0; a campaign started anew can continue
        // from it.
        [Fact]
        public void ANewCampaignContinuesFromTheLastDayKept()
        {
            StartCampaign();
            GameFixture.Run("key D\nkey Space\nwait 3\nclick Canvas/NodeOptions/Option_1\nkey Q\nwait 8");
            Assert.Equal(2, Mgr.RoundCount);

            StartCampaign();
            Assert.Equal(("Node_1", 1), (Piece("Chess_Player").CurrentNodeID, Mgr.RoundCount));
            Assert.True(Player.Find("Canvas/SaveLoad/Continue").GetComponent<Button>().interactable);
            Player.Execute("click Canvas/SaveLoad/Continue");
            EngineHost.RunFrames(3);
            Assert.Equal(("Node_2", 2, 2), (Piece("Chess_Player").CurrentNodeID, Piece("Chess_Player").RemainAP, Mgr.RoundCount));
            Assert.Equal("002日", Text("Canvas/Round/Day"));
        }

        // A banner asked for while another shows opens after it closes; each runs its own callback
        // and the map is idle again.
        [Fact]
        public void ABannerAskedForWhileOneShowsOpensAfterItAndBothCallBack()
        {
            StartCampaign();
            GameFixture.Run("wait 6");
            var banner = UI_NodeMapRoundUpdateBanner.current;
            int closed = 0;
            banner.ShowRoundBanner(2, () => closed++);
            GameFixture.Run("wait 1");
            banner.ShowRoundBanner(3, () => closed++);
            GameFixture.Run("wait 8");
            Assert.Equal((2, EnumCampaignStatus.Idle), (closed, MapNodeMgr.CurrentStatus));
        }

        // A battle's additional prefabs, one already loaded and one not: each counts once, so the
        // loading shows whole, not past it, once both are in.
        [Fact]
        public void ABattlesPrefabAlreadyLoadedCountsOnceInItsLoadingProgress()
        {
            const string prefab = "Game/LevelInformation/LevelDataLoader";
            var loaded = new AssetReference(prefab);
            loaded.LoadAssetAsync<GameObject>();
            Assert.NotNull(loaded.Asset);
            var battle = new MapNodeBattleProfileItem();
            battle.ListAdditionalPrefab.Add(loaded);
            battle.ListAdditionalPrefab.Add(new AssetReference(prefab));
            var progress = battle.LoadAllAssets();
            Assert.Equal((1f, true), (progress.Progress, progress.IsDone));
        }

        // A hero given as loot, whose ability names its prefab without the prefab itself: the hero's
        // save keeps the ability by that name.
        [Fact]
        public void AHeroLootsAbilityNamedWithoutItsPrefabIsKeptInTheHerosSave()
        {
            var loot = new MapNodeLootItem.LootHeroItem
            {
                HeroName = "Scout",
                HeroLevel = 1,
                CustomEquipment = new Mivador.Unit.CustomUnitEquipments(),
                HeroApperanceEquipment = new Mivador.Unit.CustomUnitEquipments(),
                CustomPortrait = new PortraitData(),
                ListHeroAbilities = new System.Collections.Generic.List<AbilityData>
                {
                    new AbilityData { AbilityPrefabName = "Ability_ArcherFireArrow", UseCustomProperty = true, Level = 2, Count = 3 },
                },
            };
            var ability = Assert.Single(loot.GetHeroSaveData().ListHeroAbility);
            Assert.Equal(("Ability_ArcherFireArrow", 2, 3), (ability.AbilityName, ability.Level, ability.Count));
        }
    }
}
