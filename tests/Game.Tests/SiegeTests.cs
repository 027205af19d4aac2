using System.Linq;
using Host;
using Mivador;
using Mivador.Building;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game.Tests.AbilityTests;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // Building in battle: traps and mines dug where the troop is sent, ladders carried against the
    // enemy's wall, siege towers that carry a troop onto it, the player's gate opened and shut.
    [Collection("Game")]
    public class SiegeTests
    {
        static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

        // The siege level, entered as after leaving a battle (the game clears what a battle left,
        // such as the ground a fallen wall took down).
        static void DeploySiege()
        {
            GameUtility.Clear();
            GameFixture.Load(Scenes.Siege);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
        }

        // The mouse over a point, long enough for the path indicator under it to follow.
        static void Hover(Vector3 world)
        {
            Mouse(world);
            GameFixture.Run("frames 1");
        }

        // Sends the troop to build with the ability at a point.
        static void BuildAt(Troop troop, TroopAbilityConstructBase ability, Vector3 site)
        {
            Select(troop);
            Key(ability);
            Hover(site);
            Mouse(site, 0);
        }

        [Fact]
        public void AMineIsDugWhereTheTroopIsSentAndGoesOffOnceUnderTheEnemy()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var mine = Ability<AbilityMine>(troop);
            var site = new Vector3(0, 0, -5);
            BuildAt(troop, mine, site);
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, State);

            // The troop walks there and digs, holding only the ability to call it off meanwhile.
            GameFixture.Run("wait 3");
            Assert.Equal(1, All<BuildConstructing>().Single().State);
            Assert.IsType<TroopAbilityCancelConstruct>(Assert.Single(troop.CurrentListAbility));
            GameFixture.Run("wait 3");
            var placed = Assert.Single(All<TrapBase>());
            Assert.Equal(site, placed.transform.position);
            Assert.Empty(All<BuildConstructing>());
            Assert.Same(troop.ListAbility, troop.CurrentListAbility);

            // Out of the way, then the enemy marches over it: it bursts once, hurting the enemies
            // in its range (and no one of its own side).
            Select(troop);
            Mouse(new Vector3(6, 0, -10), 1);
            GameFixture.Run("wait 3");
            var inRange = placed._tuInEffectRange;
            Enemy.ExecuteCommandToPostion(new Vector3(0, 0, -9), TroopCommandEnum.MOVE);
            GameFixture.Run("wait 7");
            Assert.Empty(All<TrapBase>());
            Assert.NotEmpty(inRange);
            Assert.All(inRange, u => Assert.Equal(Scenes.EnemyGroup, u.GroupID));
            Assert.All(inRange, u => Assert.True(u.Health.HP < u.Health.MaxHP));
        }

        [Fact]
        public void CallingOffABuildLeavesNoSiteAndGivesTheTroopItsAbilitiesBack()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var trap = Ability<AbilityTrap>(troop);
            BuildAt(troop, trap, new Vector3(0, 0, -5));
            GameFixture.Run("wait 2");

            Select(troop);
            Assert.False(Player.Find("Canvas/Selected/Abilities").activeInHierarchy);
            GameFixture.Run("click Canvas/AbilitySubMenu/Ability(Clone)");
            GameFixture.Run("wait 5");
            Assert.Empty(All<BuildConstructing>());
            Assert.Empty(All<TrapBase>());
            Assert.Same(troop.ListAbility, troop.CurrentListAbility);
            Assert.True(troop.enabled);
        }

        [Fact]
        public void NothingIsBuiltOnACellABuildingStandsOn()
        {
            DeploySiege();
            var troop = Shields;
            var gate = Scenes.CampGatePosition;
            var trap = Ability<AbilityTrap>(troop);
            Select(troop);
            Key(trap);

            // Before the gate the preview is white, on the gate's cell red, and a click there
            // places nothing.
            var preview = Object.FindObjectsOfType<MeshRenderer>().Single(r => r.name.StartsWith("Trap_Preview"));
            Hover(gate + new Vector3(0, 0, 2.5f));
            Assert.Equal(Color.white, preview.sharedMaterial.color with { a = 1 });
            Hover(gate);
            Assert.Equal(Color.red, preview.sharedMaterial.color with { a = 1 });
            Mouse(gate, 0);
            Assert.Equal(BattleFSMController.BattleStateType.Construct, State);
            Assert.Empty(All<BuildConstructing>());
            GameFixture.Run("key Escape");
        }

        [Fact]
        public void ALadderIsCarriedToTheWallSetAgainstItAndLetGoWhenTheWallFalls()
        {
            DeploySiege();
            var troop = Shields;
            var wall = All<TroopUnitBuildingWall>().Single();
            var point = wall.GetComponentInChildren<BuildingAttacher>();
            BuildAt(troop, Ability<AbilityLadderConstructV2>(troop), new Vector3(5, 0, -7.5f));
            GameFixture.Run("wait 6");

            // The captain carries it, and the troop can only drop it.
            var carried = All<LadderWhenCarrying>().Single();
            Assert.Same(troop.CaptainUnit, carried.TroopUnitCarrying);
            Assert.IsType<TroopAbilityDiscardLadder>(Assert.Single(troop.CurrentListAbility));

            // Sent at the wall, he sets it on the wall's ladder point.
            Select(troop);
            var face = wall.transform.position + new Vector3(0, 1.5f, -1.3f);
            Hover(face);
            Mouse(face, 1);
            GameFixture.Run("wait 4");
            var ladder = All<LadderSimple>().Single();
            Assert.Same(ladder.transform, point.Attachment);
            Assert.Same(point, ladder.Attacher);
            Assert.Empty(All<LadderWhenCarrying>());
            Assert.Same(troop.ListAbility, troop.CurrentListAbility);

            // Brought down, the wall lets go of it.
            wall.TakeDamage(wall.Health.MaxHP + 50);
            GameFixture.Run("frames 2");
            Assert.False(wall.IsUnitAlive);
            Assert.Null(point.Attachment);
            Assert.Null(ladder.Attacher);
            Assert.False(ladder.GetComponentInChildren<NavMeshLink>(true).gameObject.activeSelf);
        }

        [Fact]
        public void AScriptWaitingForALadderGoesOnAsFailedWhenItsCarrierIsHeldFarFromTheWall()
        {
            DeploySiege();
            var troop = Shields;
            BuildAt(troop, Ability<AbilityLadderConstructV2>(troop), new Vector3(5, 0, -7.5f));
            GameFixture.Run("wait 6");
            Send(troop, new Vector3(5, 0, -17.5f));
            GameFixture.Run("wait 5");
            var graph = GameObject.Find(Scenes.LevelScript).GetComponent<ScriptMachine>();
            var place = graph.AddUnit(new BoltTroopPlaceLadder());
            Scenes.Inline(place.Troop, troop);
            Scenes.Inline(place.DestinationWallBuilding, All<TroopUnitBuildingWall>().Single().gameObject);
            Scenes.Inline(place.IsWait, true);
            var failed = graph.AddUnit(new BoltMessageSender());
            Scenes.Inline(failed.MsgID, "WM.TEST.LADDERFAILED");
            place.ExitIfFailed.ConnectToValid(failed.Enter);
            bool heard = false;
            System.Action<object, object> hear = (w, l) => heard = true;
            Share<MessageCenter>.shared.Register("WM.TEST.LADDERFAILED", hear);

            // Sent at the wall with its carrier held far from it, the script gives up on it.
            Flow.New(graph.reference).StartCoroutine(place.Enter);
            GameFixture.Run("wait 0.5");
            troop.CaptainUnit.AgentIsStopped = true;
            GameFixture.Run("wait 15");
            Share<MessageCenter>.shared.UnRegister("WM.TEST.LADDERFAILED", hear);
            Assert.True(GameUtility.HorizonOffset(troop.CaptainUnit.transform.position, Scenes.WallPosition).magnitude > 3 * GameUtility.GridSize.x);
            Assert.True(heard);
        }

        // The archers build a siege tower before the wall's ladder point; they board it as soon as
        // it stands.
        static TroopUnitSiegeTowerForAbility BuildTower()
        {
            BuildAt(Archers, Archers.ListAbility.OfType<TroopAbilityConstructBase>().Single(a => a.AbilityID == "Ability_SiegeTower"), new Vector3(5, 0, -7.5f));
            GameFixture.Run("wait 7");
            return All<TroopUnitSiegeTowerForAbility>().Single();
        }

        // The troop, sent at a point with a right click.
        static void Send(Troop troop, Vector3 point)
        {
            Select(troop);
            Hover(point);
            Mouse(point, 1);
        }

        [Fact]
        public void ASiegeTowerPushedToTheWallLowersItsBridgeLetsItsTroopOutOnTopAndRaisesItAgain()
        {
            DeploySiege();
            var archers = Archers;
            var tower = BuildTower();
            var point = All<TroopUnitBuildingWall>().Single().GetComponentInChildren<BuildingAttacher>();
            Assert.Same(archers, Assert.Single(tower.ListPassengerTroop));
            Assert.All(archers.Units, u => Assert.Same(tower.PlatformPos, u.transform.parent));

            // Sent at the wall, it rolls to the ladder point, turns its bridge down onto the wall
            // and lets the archers out on top.
            Send(tower.ParentTroop, Scenes.WallPosition + new Vector3(0, 1.5f, -1.3f));
            GameFixture.Run("wait 6");
            Assert.Same(tower.transform, point.Attachment);
            Assert.Equal(3, tower.bridgeController.bridgeStateNow);
            Assert.Empty(tower.ListPassengerTroop);
            Assert.Equal(Scenes.WallPosition + Vector3.up * 2.5f, archers.Destination);
            Assert.All(archers.Units, u => Assert.True(u.transform.parent == null && Mathf.Approximately(u.transform.position.y, 2.5f)));

            // Its one ability then (in the bar's sub-menu) raises the bridge: up again, the tower
            // lets go of the wall.
            Assert.IsType<SiegeTowerAbilityRetractBridge>(Assert.Single(tower.ParentTroop.CurrentListAbility));
            Select(tower.ParentTroop);
            GameFixture.Run("click Canvas/AbilitySubMenu/Ability(Clone)");
            GameFixture.Run("wait 2.5");
            Assert.Equal(0, tower.bridgeController.bridgeStateNow);
            Assert.Null(point.Attachment);
            Assert.True(tower.Agent.enabled);
            Assert.IsType<TroopUnitSiegeTowerUnloadPassenger>(Assert.Single(tower.ParentTroop.CurrentListAbility));
        }

        [Fact]
        public void AFullTowerTakesNoOtherTroopKeepsItsTroopAwayFromAWallAndUnloadsItAtItsFoot()
        {
            DeploySiege();
            var archers = Archers;
            var shields = Shields;
            var tower = BuildTower();

            // The shields sent onto it only walk up to it.
            Send(shields, tower.transform.position);
            GameFixture.Run("wait 2");
            Assert.Same(archers, Assert.Single(tower.ListPassengerTroop));
            Assert.Null(shields.CarrierPlatform);

            // Sent to open ground, it keeps its bridge up and its troop aboard.
            var open = new Vector3(0, 0, -5);
            Send(tower.ParentTroop, open);
            GameFixture.Run("wait 5");
            Assert.Equal(open, tower.transform.position);
            Assert.False(tower.bridgeController.deploy);
            Assert.Same(archers, Assert.Single(tower.ListPassengerTroop));
            Assert.All(archers.Units, u => Assert.True(Vector3.Distance(u.transform.position, tower.PlatformPos.position) < 1.5f));

            // Its unload ability lets them down beside it, and they stay off.
            Select(tower.ParentTroop);
            Key(Assert.IsType<TroopUnitSiegeTowerUnloadPassenger>(Assert.Single(tower.ParentTroop.CurrentListAbility)));
            GameFixture.Run("wait 2");
            Assert.Empty(tower.ListPassengerTroop);
            Assert.Null(archers.CarrierPlatform);
            Assert.All(archers.Units, u => Assert.True(u.transform.parent == null && u.transform.position.y == 0));

            // Empty, it takes the shields.
            Send(shields, tower.transform.position);
            GameFixture.Run("wait 3");
            Assert.Same(shields, Assert.Single(tower.ListPassengerTroop));
            Assert.All(shields.Units, u => Assert.Same(tower.PlatformPos, u.transform.parent));
        }

        [Fact]
        public void AScriptHasATowerBuiltBoardsTheShieldsAndGoesOnOnceTheTowerAtTheWallHasLetThemOut()
        {
            DeploySiege();
            var graph = GameObject.Find(Scenes.LevelScript).GetComponent<ScriptMachine>();
            var shields = Shields;
            var wall = All<TroopUnitBuildingWall>().Single();
            // The archers build the tower and stay off it; the shields board it, and it is sent to the wall.
            var site = Resources.Load<GameObject>(Prefabs.AbilityPath + "AbilitySiegeTower").GetComponent<TroopAbilityConstructBase>();
            var build = graph.AddUnit(new BoltTroopConstruct());
            Scenes.Inline(build.Troop, Archers);
            Scenes.Inline(build.Destination, new Vector3(5, 0, -7.5f));
            Scenes.Inline(build.Prefab, site.PrefabReadyConstruct);
            Scenes.Inline(build.VisualIndicator, site.PrefabSemiTransparentBuilding);
            Scenes.Inline(build.AutoBoarding, false);
            var tower = graph.AddUnit(new SiegeTowerExtract());
            build.Building.ConnectToValid(tower.GameObj);
            var board = graph.AddUnit(new BlotSiegeTower());
            Scenes.Inline(board.PassengerTroop, shields);
            tower.SiegeTowerTroopUnit.ConnectToValid(board.SiegeTower);
            var bridge = graph.AddUnit(new BoltSiegeTowerBridge());
            board.TroopOutPut.ConnectToValid(bridge.Troop);
            Scenes.Inline(bridge.GoBuilding, wall.gameObject);
            var done = graph.AddUnit(new BoltMessageSender());
            Scenes.Inline(done.MsgID, "WM.TEST.ONTHEWALL");
            build.Exit.ConnectToValid(board.Enter);
            board.Exit.ConnectToValid(bridge.Enter);
            bridge.Exit.ConnectToValid(done.Enter);

            bool onTheWall = false;
            System.Action<object, object> heard = (w, l) => onTheWall = true;
            Share<MessageCenter>.shared.Register("WM.TEST.ONTHEWALL", heard);
            Flow.New(graph.reference).StartCoroutine(build.Enter);
            GameFixture.Run("wait 9");
            var built = All<TroopUnitSiegeTowerForAbility>().Single();
            Assert.Same(shields, Assert.Single(built.ListPassengerTroop));
            Assert.Null(Archers.CarrierPlatform);
            Assert.False(onTheWall);
            GameFixture.Run("wait 6");
            Share<MessageCenter>.shared.UnRegister("WM.TEST.ONTHEWALL", heard);
            Assert.True(onTheWall);
            Assert.Empty(built.ListPassengerTroop);
            Assert.Equal(Scenes.WallPosition + Vector3.up * 2.5f, shields.Destination);
        }

        [Fact]
        public void ATentTakesTheTroopInAndTenSecondsLaterLetsItOutWhole()
        {
            BattleTests.Deploy();
            var troop = Shields;
            foreach (var u in troop.Units.Skip(4).ToList()) u.TakeDamage(u.Health.MaxHP + 1);
            troop.Units[1].TakeDamage(50);
            GameFixture.Run("wait 1");
            Assert.Equal(4, troop.Units.Count);

            // Pitched where the troop stands, the soldiers go in.
            Select(troop);
            Key(Ability<TroopAbilityTent>(troop));
            GameFixture.Run("key Escape\nwait 1");
            Assert.Single(All<TroopUnitBuildingTent>());
            Assert.Empty(troop.Units);
            Assert.False(troop.enabled);

            GameFixture.Run("wait 10");
            Assert.Empty(All<TroopUnitBuildingTent>());
            Assert.True(troop.enabled);
            Assert.Equal(troop.Data.InitUnitCount, troop.Units.Count);
            Assert.All(troop.Units, u => Assert.Equal(u.Health.MaxHP, u.Health.HP));
        }

        [Fact]
        public void TheCampGateOpensAndShutsByHandOnlyInManualMode()
        {
            DeploySiege();
            var gateTroop = Singleton<TroopMgr>.shared.AllPlayerTroops.Single(t => t.CaptainUnit is TroopUnitBuildingGate);
            var gate = gateTroop.Units[0].GetComponentInChildren<GateController>();
            var mode = Ability<Ability_GateModeToggle>(gateTroop);
            var hand = Ability<Ability_GateManuallyControl>(gateTroop);
            Assert.Equal(GateController.GateModeEnum.Auto, gate.GateMode);

            // In auto mode the bar has no open button.
            Select(gateTroop);
            Assert.DoesNotContain(Object.FindObjectsOfType<Mivador.UI.TroopAbilityUIBtn>(), b => b.Ability == hand && b.isActiveAndEnabled);
            Key(mode);
            Assert.Equal(GateController.GateModeEnum.Manual, gate.GateMode);
            Assert.Contains(Object.FindObjectsOfType<Mivador.UI.TroopAbilityUIBtn>(), b => b.Ability == hand && b.isActiveAndEnabled);

            // Opened, it lets troops through and cannot be hurt; by hand it stays open.
            Key(hand);
            Assert.True(gate.IsDoorOpen);
            Assert.False(gate.NavObstacle.activeSelf);
            Assert.False(gateTroop.Units[0].CanBeDetected);
            GameFixture.Run("wait 10");
            Assert.True(gate.IsDoorOpen);

            Select(gateTroop);
            Key(hand);
            Assert.False(gate.IsDoorOpen);
            Assert.True(gate.NavObstacle.activeSelf);
        }

        // The siege level started from the menu, the deploy button left to the test.
        static void OpenSiegeFromMenu()
        {
            GameUtility.Clear();
            MainMenuTests.StartLevel(2);
            Assert.Equal(Scenes.Siege, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        static T Named<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

        [Fact]
        public void TheCastleOpensItsGateAtTheStartKeepsItOpenOnceTheWallFallsSendsWavesAndIsTakenWithItsKeep()
        {
            OpenSiegeFromMenu();
            var main = Named<TroopUnitBuildingGate>("MainGate");
            var keepGate = Named<TroopUnitBuildingGate>("KeepGate");
            var zone = GameObject.Find("DeployZone");
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy");
            for (int i = 0; i < 600 && !GameServiceMgr.current.GameStartStatus; i++) EngineHost.RunFrames(1);
            GameFixture.Run("wait 0.5");
            Assert.False(zone.activeSelf);
            Assert.Null(GameObject.Find("Barricade"));
            Assert.False(main.IsDoorOpen);
            // Three seconds into the battle the main gate opens; the wall falls, the keep's gate
            // opens too, the main gate is made firm and stays open past its twenty seconds.
            GameFixture.Run("wait 2.6");
            Assert.True(main.IsDoorOpen);
            Assert.False(keepGate.IsDoorOpen);
            var wall = All<TroopUnitBuildingWall>().Single();
            wall.TakeDamage(wall.Health.MaxHP + 50);
            GameFixture.Run("frames 2");
            Assert.True(keepGate.IsDoorOpen);
            Assert.Equal(TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT, main.TroopUnitType);
            GameFixture.Run("wait 21");
            Assert.True(main.IsDoorOpen);

            // Half a minute in, the first wave comes out of the keep's gate for the city square.
            var before = Troops.AllTroops.ToArray();
            GameFixture.Run("wait 9");
            var wave = Troops.AllTroops.Except(before).Single();
            Assert.Equal((Scenes.EnemyGroup, 6), (wave.GroupID, wave.Units.Count));
            Assert.True(GameUtility.HorizonOffset(wave.Destination, Scenes.CityPosition).magnitude < GameUtility.GridSize.x);

            // The keep falls: the castle is taken and the game ends, won.
            var keep = Named<TroopUnitBuilding>("Keep");
            keep.TakeDamage(keep.Health.MaxHP + 50);
            GameFixture.Run("wait 2");
            Assert.Contains("Game End, Game result: 1 ", GameFixture.Log.ToString().Substring(log));
        }

        [Fact]
        public void ATroopOfOneEnteringTheKeepsHallEntersItWhole()
        {
            DeploySiege();
            var troop = Shields;
            foreach (var u in troop.Units.Skip(1).ToList()) u.TakeDamage(u.Health.MaxHP + 1);
            GameFixture.Run("wait 1");
            Assert.Single(troop.Units);
            Troop whole = null;
            System.Action<object, object> heard = (w, l) => whole = w as Troop;
            Share<MessageCenter>.shared.Register("WM.AreaTrigger.WholeTroop.Enter", heard);
            troop.ExecuteCommandToPostion(Scenes.KeepHallPosition, TroopCommandEnum.MOVE);
            for (int i = 0; i < 40 && whole == null; i++) GameFixture.Run("wait 0.5");
            Share<MessageCenter>.shared.UnRegister("WM.AreaTrigger.WholeTroop.Enter", heard);
            Assert.Same(troop, whole);
        }

        // The siege opened after the first two levels were won: the keep's fall shows the victory,
        // records the level, and with the first campaign done the menu opens the second.
        [Fact]
        public void TheKeepsFallWinsTheLevelAndOpensTheSecondCampaign()
        {
            const string Campaigns = "Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)";
            GameUtility.Clear();
            MainMenuTests.OpenFirstCampaign("{\"LevelList\":[{\"LevelID\":\"Level_01\",\"Completed\":true},{\"LevelID\":\"Level_02\",\"Completed\":true}]}");
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Levels/List/LevelItem(Clone)[2]\nclick Canvas/Levels/Detail/Confirm\nwait 1\nclick Canvas/Deploy\nwait 3");
            Assert.Equal(Scenes.Siege, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            var keep = Named<TroopUnitBuilding>("Keep");
            keep.TakeDamage(keep.Health.MaxHP + 50);
            GameFixture.Run("wait 6");
            Assert.True(GameFixture.Shown("Canvas/Statistic/Panel/Result/Win"));
            Assert.False(GameFixture.Shown("Canvas/Statistic/Panel/Result/Lose"));
            Assert.True(UI_MenuLevelSelectController.LevelProgress.GetLevelStatus("Level_03"));

            GameFixture.Run("click Canvas/Statistic/Panel/MainMenu\nwait 1");
            Assert.True(Player.Find(Campaigns + "[1]").GetComponent<UnityEngine.UI.Toggle>().interactable);
            MainMenuTests.OpenFirstCampaign(null);
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }

        [Fact]
        public void LosingTheSuppliesTheLevelProtectsLosesIt()
        {
            OpenSiegeFromMenu();
            var supplies = Named<TroopUnitBuilding>("Supplies");
            Assert.Same(supplies, Assert.Single(PlayerProtectionTargetList.current.ListTargets));
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy\nwait 2");
            Assert.DoesNotContain("Game End", GameFixture.Log.ToString().Substring(log));
            supplies.TakeDamage(supplies.Health.MaxHP + 50);
            GameFixture.Run("frames 5");
            Assert.Contains("Game End, Game result: 10 ", GameFixture.Log.ToString().Substring(log));
        }
    }
}
