/*
 * Builds visual-scripting graphs at run time by adding units to a scene's ScriptMachine, wiring
 * their ports, running a control port through a Flow and then checking troops, resources or the
 * messages the graph sends. Set fixes an input to a value in place of a connection, and Say adds a
 * message-sending unit whose messages a Heard list records, in order, while it is registered with
 * the shared MessageCenter. Run runs a port plainly, while StartCoroutine is used where a unit
 * waits, as moving with IsWait does. Most tests first load or deploy the battle through
 * BattleTests, so the level graph is live before units are added to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using Mivador;
using Mivador.Campaign;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // Level scripts of the game's visual-scripting units: the second level's, started from the menu,
    // and graphs built on the battle's level graph for the units' own rules.
    [Collection("Game")]
    public class ScriptTests
    {
        /// <summary>
        /// Looked up on each read, so after a new scene is loaded it gives that scene's level
        /// graph, and units added to it run on the live level.
        /// </summary>
        static ScriptMachine Graph => GameObject.Find(Scenes.LevelScript).GetComponent<ScriptMachine>();
        /// <summary>
        /// An input given a value here needs no connection; a connected output, where one is wired
        /// later, supplies the value instead.
        /// </summary>
        static void Set(ValueInput port, object value) => Scenes.Inline(port, value);

        // A unit of the graph that sends a message (the test listens to it).
        static BoltMessageSender Say(ScriptMachine graph, string id)
        {
            // The unit sends its id with its two parameters; a parameter left unconnected reaches
            // the listener as null, as the expected lists of the logic, network and node-map tests
            // show.
            var send = graph.AddUnit(new BoltMessageSender());
            Set(send.MsgID, id);
            return send;
        }

        // The messages a graph sends while the test listens: ID, then the two parameters.
        sealed class Heard : List<(string id, object w, object l)>, IDisposable
        {
            /// <summary>
            /// Each registered delegate is kept with its id so that Dispose can unregister that
            /// same delegate; a new lambda would not match the one registered.
            /// </summary>
            readonly List<(string, Action<object, object>)> handlers = new List<(string, Action<object, object>)>();

            public Heard(params string[] ids)
            {
                foreach (var id in ids)
                {
                    // Each handler captures the id of its own pass through the loop, so every
                    // record names the message it came from, and records are appended in the order
                    // messages arrive.
                    Action<object, object> h = (w, l) => Add((id, w, l));
                    Share<MessageCenter>.shared.Register(id, h);
                    handlers.Add((id, h));
                }
            }

            public void Dispose()
            {
                // The tests hold a Heard with `using`, so this runs when the test ends and later
                // messages with the same ids add nothing to a list no one reads.
                foreach (var (id, h) in handlers) Share<MessageCenter>.shared.UnRegister(id, h);
            }
        }

        // A condition input of an All/Any unit, by index.
        static ValueInput Condition(BoltConditionBase unit, int i) =>
            ((List<ValueInput>)unit.GetType().GetField("List", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(unit))[i];

        /// <summary>
        /// Runs on the level graph found by Graph; the other overload serves a graph found
        /// elsewhere, such as the node map's.
        /// </summary>
        static void Run(ControlInput port) => Run(Graph, port);
        /// <summary>
        /// A fresh flow runs the port plainly, at once, and an exception from a unit reaches the
        /// caller, which is how the wait-for-arrival test catches one.
        /// </summary>
        static void Run(ScriptMachine graph, ControlInput port) => Flow.New(graph.reference).Run(port);

        [Fact]
        public void TheSecondLevelsScriptBringsRaidersTellsTheirStoryAndSprintsThemToTheFordWhereThePlayerLoses()
        {
            // Starts the level at index 1 from the menu; the scene that opens must be the ford.
            MainMenuTests.StartLevel(1);
            Assert.Equal(Scenes.Ford, SceneManager.GetActiveScene().name);
            int Coins() => InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, 0);
            int coins = Coins();
            // The log's length now is kept so the later checks, through Substring, read only what
            // was logged after this point.
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy\nwait 3");

            // The banner, the raiders with their hero and their shout, and the story, which holds
            // the script until the player has read it.
            Assert.Equal("Hold the ford", GameFixture.Text("Canvas/Banner(Clone)/Message"));
            // Single fails the test if no troop, or more than one, is named Raiders.
            var raiders = CommandTests.Troops.AllTroops.Single(t => t.TroopReadableName == "Raiders");
            Assert.Equal((Scenes.EnemyGroup, 6), (raiders.GroupID, raiders.Units.Count));
            Assert.Same(raiders.Units[0], raiders.HeroUnit);
            Assert.Equal("To the ford!", Mivador.UI.DialogBubbleMgr.current.GetView(raiders).TxtBubbleContent.text);
            Assert.Equal("The ford is ours by nightfall.", GameFixture.Text("Canvas/StoryDialogue/Right/Text/Container/Content"));
            // Kept before the story is read, to compare with the sprint's one and a half times
            // afterwards.
            float speed = raiders.Agent.speed;
            // While the story holds the script, the raiders are still headed somewhere more than
            // ten away from the ford.
            Assert.True(GameUtility.HorizonOffset(raiders.Destination, Scenes.FordPosition).magnitude > 10);

            // Read, the notice pops up and the raiders, taught the sprint, race to the ford.
            GameFixture.Run("key Space\nkey Space");
            Assert.False(GameFixture.Shown("Canvas/StoryDialogue"));
            Assert.DoesNotContain("Exception", GameFixture.Log.ToString().Substring(log));
            Assert.Equal("Raiders sighted at the ford!", GameFixture.Text("Canvas/Popup/Notification(Clone)/Label"));
            Assert.Equal(speed * 1.5f, raiders.Agent.speed);
            Assert.True(GameUtility.HorizonOffset(raiders.Destination, Scenes.FordPosition).magnitude < GameUtility.GridSize.x);
            var services = GameServiceMgr.current;
            Assert.False(services.GameFinishStatus);
            // Up to 600 frames, stopping on the first frame the game reports finished; if it never
            // does, the checks below fail.
            for (int i = 0; i < 600 && !services.GameFinishStatus; i++) EngineHost.RunFrames(1);
            Assert.True(GameUtility.HorizonOffset(raiders.transform.position, Scenes.FordPosition).magnitude < 0.5f);
            // The trailing space keeps a result that merely begins with 10, such as 100, from
            // matching.
            Assert.Contains("Game End, Game result: 10 ", GameFixture.Log.ToString().Substring(log));
            // The ford's toll came every five seconds meanwhile.
            Assert.True(Coins() >= coins + 10);
        }

        // A troop AI: a graph that, when an enemy comes within the troop's radar, sends the troop at it.
        static GameObject ChargeAI() => Build.Prefab(() =>
        {
            // The charge graph is built on this object together with the enemy-enter event
            // component; the test shows the troop reacting once an enemy is within its radar.
            var ai = Build.Object("AI_Charge");
            ai.AddComponent<TroopEvent_OnEnemyEnter>();
            var graph = ai.AddComponent<ScriptMachine>();
            // The custom event is named OnEnemyEnter, and its trigger is the only start of this
            // graph's flow.
            var sighted = graph.AddUnit(new CustomEvent());
            Set(sighted.name, "OnEnemyEnter");
            // With no control port, the nearest-enemy unit is read only when the attack unit pulls
            // its Destination.
            var nearest = graph.AddUnit(new BoltTroopNearestEnemy { HasControlPort = false });
            var attack = graph.AddUnit(new BoltTroopMoveAttackTo());
            // Data: the nearest enemy's position becomes the attack's destination; control: the
            // event's trigger enters the attack.
            nearest.PosTroopEnemy.ConnectToValid(attack.Destination);
            sighted.trigger.ConnectToValid(attack.Enter);
            return ai;
        });

        [Fact]
        public void ATroopSpawnedWithAnAIGraphChargesTheEnemyThatEntersItsRadar()
        {
            // Loaded, not deployed, so the start receiver and the creation unit are in the graph
            // before Deploy is clicked below.
            BattleTests.Load();
            var graph = Graph;
            var start = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.GAME.START" });
            var create = graph.AddUnit(new BoltTroopCreate());
            Set(create.Unit, Resources.Load<GameObject>("Game/Units/Unit_Spear"));
            Set(create.Group, Scenes.EnemyGroup);
            // The ambush stands at (-20, 0, 0), away from the player's troops, so nothing is
            // within its radar at first.
            Set(create.SpawnPosition, new Vector3(-20, 0, 0));
            Set(create.TroopName, "Ambush");
            Set(create.TroopAI, ChargeAI());
            start.trigger.ConnectToValid(create.Enter);
            GameFixture.Run("click Canvas/Deploy\nwait 3");

            var ambush = CommandTests.Troops.AllTroops.Single(t => t.TroopReadableName == "Ambush");
            Assert.Equal("AI_Charge", ambush.AIMgr.CurAI.name);
            Assert.True(ambush.AIMgr.CurAI.activeSelf);
            GameFixture.Run("wait 2");
            // Two seconds with no enemy near: the troop has not been sent to attack.
            Assert.NotEqual(TroopCommandEnum.MOVEATTACK, ambush.TroopCommand.Command);

            // The player's shields march past the ambush: when they come within its radar's twelve
            // metres, it is sent at them.
            var shields = CommandTests.Shields;
            CommandTests.Select(shields);
            // The point (-14, 0, -2) lies about 6.3 from the ambush at (-20, 0, 0), well inside
            // the twelve metres.
            CommandTests.Mouse(new Vector3(-14, 0, -2), 1);
            // Seen keeps the shields' position from the frame before the command changed, so the
            // destination is compared with where they stood when the ambush was sent.
            var seen = shields.transform.position;
            for (int i = 0; i < 600 && ambush.TroopCommand.Command != TroopCommandEnum.MOVEATTACK; i++)
            {
                seen = shields.transform.position;
                EngineHost.RunFrames(1);
            }
            Assert.Equal(TroopCommandEnum.MOVEATTACK, ambush.TroopCommand.Command);
            // The destination must lie within one grid cell, horizontally, of that position.
            Assert.True(GameUtility.HorizonOffset(ambush.Destination, seen).magnitude < GameUtility.GridSize.x);
        }
    
        [Fact]
        public void ASelectionThatMatchesNoTroopLeavesByItsEmptyExitAndOfTheMatchesTheLargestTroopIsPicked()
        {
            BattleTests.Deploy();
            var graph = Graph;
            // Both patrols share the group name Patrol and set no troop name, differing only in
            // size and place.
            BoltTroopCreate Patrol(int count, Vector3 at)
            {
                var create = graph.AddUnit(new BoltTroopCreate());
                Set(create.Unit, Resources.Load<GameObject>("Game/Units/Unit_Spear"));
                Set(create.Count, count);
                Set(create.Group, Scenes.EnemyGroup);
                Set(create.SpawnPosition, at);
                Set(create.TroopGroupName, "Patrol");
                return create;
            }
            var small = Patrol(3, new Vector3(10, 0, 0));
            var large = Patrol(5, new Vector3(15, 0, 0));
            // Chained, so running the small patrol's Enter creates both troops.
            small.Exit.ConnectToValid(large.Enter);

            var select = graph.AddUnit(new BoltTroopSelectByName());
            // The matching troops go to the largest-troop unit, which hands on the one with the
            // most units, while the selection's count of matches goes out as the message's second
            // parameter.
            var largest = graph.AddUnit(new SelectTroopByMaxUnitCount());
            select.Troops.ConnectToValid(largest.TroopArray);
            select.Exit.ConnectToValid(largest.Enter);
            var picked = Say(graph, "WM.TEST.PICKED");
            largest.TroopOutput.ConnectToValid(picked.Parameter1);
            select.Count.ConnectToValid(picked.Parameter2);
            largest.Exit.ConnectToValid(picked.Enter);
            // With no match, flow leaves by ExitIfEmpty and only the NONE message is sent.
            select.ExitIfEmpty.ConnectToValid(Say(graph, "WM.TEST.NONE").Enter);

            using var heard = new Heard("WM.TEST.PICKED", "WM.TEST.NONE");
            Set(select.TroopGroupName, "Patrol");
            // Before either patrol exists, nothing matches the group name.
            Run(select.Enter);
            Assert.Equal("WM.TEST.NONE", Assert.Single(heard).id);

            Run(small.Enter);
            Run(select.Enter);
            var (id, troop, count) = heard.Last();
            Assert.Equal("WM.TEST.PICKED", id);
            // Two troops matched; the picked one is the five-unit patrol, not the three.
            Assert.Equal(2, count);
            Assert.Equal(5, ((Troop)troop).Units.Count);

            // A name and a group name must both match.
            Set(select.TroopName, "Scouts");
            Run(select.Enter);
            Assert.Equal("WM.TEST.NONE", heard.Last().id);
        }

        [Fact]
        public void AllIsTrueOnlyWhenEveryConditionIsAndAnyWhenOneIsNeitherWithoutConditions()
        {
            BattleTests.Load();
            var graph = Graph;
            // This reads false before deploying and true after, and it feeds the first condition
            // of both All and Any.
            var started = graph.AddUnit(new BoltIsGamesStart());
            var all = graph.AddUnit(new BoltAll { ConditionCount = 2 });
            started.IsTrue.ConnectToValid(Condition(all, 0));
            // All's second condition is fixed true, so All follows the start state alone.
            Set(Condition(all, 1), true);
            // Any's second condition is left unset; before the start Any is heard as false, so the
            // unset input does not make it true.
            var any = graph.AddUnit(new BoltAny { ConditionCount = 2 });
            started.IsTrue.ConnectToValid(Condition(any, 0));
            // An All with no condition count set: its IsTrue is heard as false both before and
            // after the start.
            var none = graph.AddUnit(new BoltAll());
            var say = Say(graph, "WM.TEST.LOGIC");
            all.IsTrue.ConnectToValid(say.Parameter1);
            any.IsTrue.ConnectToValid(say.Parameter2);
            var sayNone = Say(graph, "WM.TEST.NONE");
            none.IsTrue.ConnectToValid(sayNone.Parameter1);
            say.Exit.ConnectToValid(sayNone.Enter);

            using var heard = new Heard("WM.TEST.LOGIC", "WM.TEST.NONE");
            // Run once before deploying and once after: expected false, false then true, true,
            // with the conditionless All false both times.
            Run(say.Enter);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            Run(say.Enter);
            Assert.Equal(new (string, object, object)[]
            {
                ("WM.TEST.LOGIC", false, false), ("WM.TEST.NONE", false, null),
                ("WM.TEST.LOGIC", true, true), ("WM.TEST.NONE", false, null),
            }, heard);
        }

        [Fact]
        public void AnOrderToWaitForArrivalFailsOutsideACoroutineFlowAfterGivingTheOrder()
        {
            BattleTests.Deploy();
            var shields = CommandTests.Shields;
            var move = Graph.AddUnit(new BoltTroopMoveTo());
            Set(move.Troop, shields);
            Set(move.Destination, new Vector3(-6, 0, -10));
            Set(move.IsWait, true);

            // Run plainly, not as a coroutine, the unit throws because IsWait is set.
            var error = Assert.Throws<Exception>(() => Run(move.Enter));
            Assert.StartsWith("Event's coroutine should set to true if IsWait is set to true", error.Message);
            // The move order was given before the throw, so the shields are already moving.
            Assert.Equal(TroopCommandEnum.MOVE, shields.TroopCommand.Command);
        }

        [Fact]
        public void OfflineAScriptTakesTheSinglePlayerAndMasterBranchesSeesOnePlayerOfGroupZeroAndItsNetworkCallsComeBack()
        {
            BattleTests.Load();
            var graph = Graph;
            // Offline the plain Exit is taken, so MULTIPLAYER is never heard.
            var multi = graph.AddUnit(new BoltMultiplayerBranch());
            multi.ExitMultiplayer.ConnectToValid(Say(graph, "WM.TEST.MULTIPLAYER").Enter);
            // Offline this side is the master: ExitMaster is taken and CLIENT is never heard.
            var master = graph.AddUnit(new BoltMasterBranch());
            multi.Exit.ConnectToValid(master.Enter);
            master.Exit.ConnectToValid(Say(graph, "WM.TEST.CLIENT").Enter);

            var group = graph.AddUnit(new BoltGetLocalGroupID());
            var players = graph.AddUnit(new BoltGetMultiPlayerCount());
            var observer = graph.AddUnit(new BoltIsObserver());
            // Pulled when the name message reads it; HasColor false makes the heard name equal the
            // nickname as it stands.
            var name = graph.AddUnit(new BoltGetPlayerNameByGroupID { HasControlPort = false });
            Set(name.HasColor, false);
            group.GroupID.ConnectToValid(name.GroupID);
            var sayPlayers = Say(graph, "WM.TEST.PLAYERS");
            players.PlayerCount.ConnectToValid(sayPlayers.Parameter1);
            observer.IsObserver.ConnectToValid(sayPlayers.Parameter2);
            var sayName = Say(graph, "WM.TEST.NAME");
            name.PlayerName.ConnectToValid(sayName.Parameter1);

            // The master keeps a shared value and sends a message to every client.
            var store = graph.AddUnit(new BoltSetNetworkValue());
            Set(store.Key, "Wave");
            Set(store.Value, 3);
            var read = graph.AddUnit(new BoltGetNetworkValue());
            Set(read.Key, "Wave");
            var send = graph.AddUnit(new BoltNetworkMessageSender());
            Set(send.MsgID, "WM.TEST.NETWORK");
            read.ValueInt.ConnectToValid(send.Parameter1);
            // Order on the master path: player count and observer flag, then the name, then
            // storing Wave and sending the network message.
            master.ExitMaster.ConnectToValid(sayPlayers.Enter);
            sayPlayers.Exit.ConnectToValid(sayName.Enter);
            sayName.Exit.ConnectToValid(store.Enter);
            store.Exit.ConnectToValid(send.Enter);

            using var heard = new Heard("WM.TEST.MULTIPLAYER", "WM.TEST.CLIENT", "WM.TEST.PLAYERS", "WM.TEST.NAME", "WM.TEST.NETWORK");
            Run(multi.Enter);
            // Two frames run before checking, giving the network message time to reach the local
            // listener.
            GameFixture.Run("frames 2");
            // The player's name is the one the game gave the local player (group 0).
            var nick = Singleton<SWSNetworkManager>.shared.PlayerNickName;
            Assert.False(string.IsNullOrEmpty(nick));
            // One player, not an observer; the name of group 0; and 3, the value just stored under
            // Wave and read back as an int.
            Assert.Equal(new (string, object, object)[]
            {
                ("WM.TEST.PLAYERS", 1, false), ("WM.TEST.NAME", nick, null), ("WM.TEST.NETWORK", 3, null),
            }, heard);
        }
    
        [Fact]
        public void AScriptRenamesATroopOnlyWhereToldPaysItsSoldiersNotItsHeroAndItsSizeNeverDropsBelowNone()
        {
            BattleTests.Deploy();
            var graph = Graph;
            var create = graph.AddUnit(new BoltTroopCreate());
            Set(create.Unit, Resources.Load<GameObject>("Game/Units/Unit_Spear"));
            Set(create.Hero, Resources.Load<GameObject>("Game/Units/Hero_Spear"));
            Set(create.Count, 4);
            Set(create.Group, Scenes.EnemyGroup);
            Set(create.SpawnPosition, new Vector3(10, 0, 0));
            Set(create.TroopName, "Raiders");
            Set(create.TroopGroupName, "Band");
            var rename = graph.AddUnit(new BoltTroopSetName());
            // The new troop feeds each of the three units below, which run in turn after creation.
            create.Troop.ConnectToValid(rename.TargetTroopObject);
            Set(rename.UpdateTroopName, true);
            Set(rename.NewTroopName, "Vanguard");
            // The group name given here is not applied: the troop is found below by its old group
            // name, Band.
            Set(rename.NewTroopGroupName, "Ignored");
            var coins = graph.AddUnit(new BoltTroopSetKillCoin());
            create.Troop.ConnectToValid(coins.Troop);
            Set(coins.TargetValue, 7);
            // With ChangeUnit set, the soldiers' kill coins change as well as the troop data's.
            Set(coins.ChangeUnit, true);
            var shrink = graph.AddUnit(new BoltTroopModifyMaxUnitCountBy());
            create.Troop.ConnectToValid(shrink.Troop);
            // A troop of 4 changed by -10 would reach -6; the check below expects 0.
            Set(shrink.DeltaUnitCount, -10);
            create.Exit.ConnectToValid(rename.Enter);
            rename.Exit.ConnectToValid(coins.Enter);
            coins.Exit.ConnectToValid(shrink.Enter);
            Run(create.Enter);

            var troop = CommandTests.Troops.AllTroops.Single(t => t.TroopReadableGroupName == "Band");
            Assert.Equal("Vanguard", troop.TroopReadableName);
            var hero = troop.HeroUnit;
            Assert.NotNull(hero);
            // Every soldier but the hero carries 7; the hero keeps its own value.
            Assert.All(troop.Units.Where(u => u != hero), u => Assert.Equal(7, u.UnitKillCoin));
            Assert.NotEqual(7, hero.UnitKillCoin);
            Assert.Equal(7, troop.Data.UnitKillCoin);
            Assert.Equal(0, troop.Data.InitUnitCount);
        }

        [Fact]
        public void AScriptLoadsTheCatapultAndWithoutAMachineGoesOn()
        {
            BattleTests.Deploy();
            // The first player troop with an operator; its captain unit is the catapult that
            // carries the ammo.
            var machine = CommandTests.Troops.AllPlayerTroops.First(t => t.TroopOperator != null).CaptainUnit;
            var graph = Graph;
            var load = graph.AddUnit(new BoltSetAmmo());
            Set(load.TroopUnit, machine.gameObject);
            Set(load.AmmoArray, new AotList { 1 });
            var none = graph.AddUnit(new BoltSetAmmo());
            // A second load with no unit, to show the flow still goes on to the message.
            Set(none.TroopUnit, null);
            Set(none.AmmoArray, new AotList { 9 });
            load.Out.ConnectToValid(none.In);
            none.Out.ConnectToValid(Say(graph, "WM.TEST.LOADED").Enter);

            var battle = (TroopUnitBattle_Catapult)machine.BattleMgr.CurrentBattle;
            // The first ammo count must not already be 1, or loading it would show no change.
            Assert.NotEqual(1, battle.Artillery.Ammos.First().Count);
            using var heard = new Heard("WM.TEST.LOADED");
            Run(load.In);
            Assert.Equal(1, battle.Artillery.Ammos.First().Count);
            // One message: both loads ran through and the flow reached the sender once.
            Assert.Single(heard);
        }

        // Gear put on a troop for its looks only: the slots and the appearance change, the soldiers' stats
        // do not; without the flag the spear's damage is added.
        [Fact]
        public void GearForTheLooksOnlyLeavesTheSoldiersStatsAsTheyWere()
        {
            BattleTests.Deploy();
            // Inactive while the database field is set, since Unity runs the component's Awake
            // only once the object is activated, by which time the field is filled.
            var store = new GameObject("Equipment");
            store.SetActive(false);
            Build.Set(store.AddComponent<EquipmentInventoryMgr>(), "EquipmentDataDB", Resources.Load<LORVIRA.Equipment.EquipmentDataDB>("Game/Equipment/EquipmentDB"));
            store.SetActive(true);
            var spear = Resources.Load<LORVIRA.Equipment.EquipmentWeaponData>("Game/Equipment/Items/Weapon_Spear_Spear01");
            var graph = Graph;
            BoltTroopUpdateEquipmentArray Equip(Troop troop, bool looksOnly)
            {
                // A troop data of its own, so the level's shared asset keeps no gear.
                troop.Data = ScriptableObject.CreateInstance<TroopData>();
                var equip = graph.AddUnit(new BoltTroopUpdateEquipmentArray());
                Set(equip.Troop, troop);
                Set(equip.ArrayEquip, new LORVIRA.Equipment.EquipmentBaseData[] { spear });
                Set(equip.UpdateHero, true);
                Set(equip.UpdateUnits, true);
                Set(equip.AppearanceOnly, looksOnly);
                return equip;
            }
            var shields = CommandTests.Shields;
            var archers = CommandTests.Archers;
            // Both troops' damage before any gear, to compare afterwards.
            var damage = (shields.Units[0].DefaultDamage, archers.Units[0].DefaultDamage);

            // The shields take the spear for looks only; the archers take it in full.
            Run(Equip(shields, true).Enter);
            Run(Equip(archers, false).Enter);
            Assert.Equal("Weapon_Spear_Spear01", Assert.Single(shields.Data.TheHeroSaveData.UnitAppearanceSlotSaveDatas).EquipmentID);
            Assert.Equal("Weapon_Spear_Spear01", Assert.Single(shields.Data.TheHeroSaveData.HeroAppearanceSlotSaveDatas).EquipmentID);
            // Shields keep their damage; archers gain exactly the spear's weapon damage.
            Assert.Equal((damage.Item1, damage.Item2 + spear.WeaponDamage), (shields.Units[0].DefaultDamage, archers.Units[0].DefaultDamage));

            // Another client, given the same change over the network, keeps its stats too.
            var enemy = CommandTests.Enemy;
            // A fresh troop data here too, so the appearance change lands on an asset of its own.
            enemy.Data = ScriptableObject.CreateInstance<TroopData>();
            float enemyDamage = enemy.Units[0].DefaultDamage;
            // Calls, directly, the handler another client runs for this change, with the spear
            // wrapped as that message carries it.
            enemy.Internal_PunRpcOthersClientUpdateEquip(enemy.CreateEquipmentPhotonData(
                new List<EquipmentBaseDataWrapper> { new EquipmentBaseDataWrapper { BaseData = spear } }, true, true, true));
            Assert.Equal("Weapon_Spear_Spear01", Assert.Single(enemy.Data.TheHeroSaveData.UnitAppearanceSlotSaveDatas).EquipmentID);
            Assert.Equal(enemyDamage, enemy.Units[0].DefaultDamage);
        }

        // A unit of a logic process as the map editor's logic builder makes one: its parameters, its
        // trigger and its graph, which sends the message its "Message" parameter names and hands on.
        static BoltFunctionTrigger LogicUnit(string name, Transform loader, string message)
        {
            var go = Build.Object(name, loader);
            var unit = go.AddComponent<MapEditLogicUnit>();
            // The single string parameter Message holds the id the unit's graph will send.
            unit.ListParams = new List<UnitParamItem> { new UnitParamItem { ParamName = "Message", ParamType = EnumParamType.STRING, ParamValue = message } };
            var trigger = go.AddComponent<BoltFunctionTrigger>();
            var graph = go.AddComponent<ScriptMachine>();
            var invoked = graph.AddUnit(new BoltTriggerByFunc());
            // Read when the sender pulls its MsgID, so the message sent is whatever this unit's
            // Message parameter holds.
            var param = graph.AddUnit(new BoltGetParamFromLogicUnit { HasControlPort = false });
            Set(param.ParamName, "Message");
            var say = graph.AddUnit(new BoltMessageSender());
            param.ParamValue.ConnectToValid(say.MsgID);
            // After sending, control hands on to the trigger's next unit, which the caller sets
            // through TriggerNext.
            var next = graph.AddUnit(new BoltTriggerNext());
            invoked.trigger.ConnectToValid(say.Enter);
            say.Exit.ConnectToValid(next.Enter);
            return trigger;
        }

        [Fact]
        public void ACustomLogicTriggerRunsACopyOfItsProcessUnitByUnitWhichIsGoneWhenItEnds()
        {
            BattleTests.Load();
            var trigger = Build.Object<MapEditLogicTrigger_Custom>("Logic");
            // Empty lists are given to the trigger and loader in place of nulls.
            trigger.ListParams = new List<UnitParamItem>();
            var loader = Build.Object<LogicUnitBootLoader>("Process", trigger.transform);
            trigger.BootLoader = loader;
            loader.ListLocalParams = new List<MapEditParamUnit>();
            loader.ListParamReference = new List<LogicUnitBootLoader.LocalParamReferenceItem>();
            var first = LogicUnit("Warn", loader.transform, "WM.TEST.WARN");
            var second = LogicUnit("Attack", loader.transform, "WM.TEST.ATTACK");
            // The first unit hands on to the second, and the process starts from the first through
            // InitTrigger.
            first.TriggerNext = second;
            loader.ListUnits = new List<MapEditLogicUnit> { first.LogicUnit, second.LogicUnit };
            loader.InitTrigger = first;

            var graph = Graph;
            var start = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.GAME.START" });
            var fire = graph.AddUnit(new BoltCustomLogicTrigger());
            Set(fire.Trigger, trigger);
            start.trigger.ConnectToValid(fire.Enter);

            using var heard = new Heard("WM.TEST.WARN", "WM.TEST.ATTACK");
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            // Both units ran, in the chained order.
            Assert.Equal(new[] { "WM.TEST.WARN", "WM.TEST.ATTACK" }, heard.Select(h => h.id));
            // After the run only the loader built here is left under the trigger: the copy that
            // ran is gone.
            Assert.Same(loader, Assert.Single(trigger.GetComponentsInChildren<LogicUnitBootLoader>()));

            // Fired again, the process runs both units once more, giving four messages in all.
            Run(fire.Enter);
            Assert.Equal(4, heard.Count);
        }
    
        [Fact]
        public void ANodeMapScriptKeepsTheDayInACampaignVariableReadBackAsANumberAndAnUnknownKeyReadsNothing()
        {
            GameFixture.Load(Scenes.MainMenu);
            // The node map is opened by its profile, and three frames let the scene switch finish.
            UI_SceneSwitcher.current.LoadSceneByProfile(Resources.Load<MenuLevelSelectProfile>("Network/Profile/NodeMap_01"));
            EngineHost.RunFrames(3);
            Assert.Equal(Scenes.NodeMap, SceneManager.GetActiveScene().name);
            var graph = GameObject.Find("NodeMapGraph").GetComponent<ScriptMachine>();
            var status = graph.AddUnit(new BoltNodeMapStatus());
            var save = graph.AddUnit(new BoltSaveVariable());
            Set(save.VariableType, BoltSaveVariable.EnumVariableType.Integer);
            Set(save.VariableKey, "Day");
            // The round count is saved as an integer under the key Day.
            status.RoundCount.ConnectToValid(save.VariableValue);
            BoltGetVariable Read(string key)
            {
                var read = graph.AddUnit(new BoltGetVariable { HasControlPort = false });
                Set(read.VariableType, BoltGetVariable.EnumVariableType.Integer);
                Set(read.VariableKey, key);
                return read;
            }
            var say = Say(graph, "WM.TEST.DAY");
            Read("Day").VariableValue.ConnectToValid(say.Parameter1);
            // Day is read back after saving, and Night, a key never saved, is read too.
            Read("Night").VariableValue.ConnectToValid(say.Parameter2);
            save.Exit.ConnectToValid(say.Enter);

            using var heard = new Heard("WM.TEST.DAY");
            Run(graph, save.Enter);
            // The campaign keeps the value as the string "1"; read back as an integer it is 1,
            // while the unknown key gives null.
            Assert.True(MapNodeMgr.GetCustomString("Day", out var kept));
            Assert.Equal("1", kept);
            Assert.Equal(("WM.TEST.DAY", (object)1, (object)null), Assert.Single(heard));
        }
    
        [Fact]
        public void ALevelTimerPaysTheEnemyEveryFiveSecondsOfGameTimeAndStopsWhileItsGraphIsOff()
        {
            BattleTests.Deploy();
            var graph = Graph;
            var timer = graph.AddUnit(new BoltCustomTimer());
            // A timer of five seconds paying the enemy group 10 coins on each tick.
            Set(timer.Interval, 5f);
            var pay = graph.AddUnit(new BoltGivePlayerCoin());
            Set(pay.GroupID, Scenes.EnemyGroup);
            Set(pay.TargetValue, 10);
            timer.trigger.ConnectToValid(pay.Enter);
            int Coins() => InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, Scenes.EnemyGroup);
            int coins = Coins();

            GameFixture.Run("wait 4.9");
            Assert.Equal(coins, Coins());
            // 4.9 seconds pays nothing; 0.2 more, 5.1 in all, pays once.
            GameFixture.Run("wait 0.2");
            Assert.Equal(coins + 10, Coins());

            // Picking a troop slows the battle to a fifth: five seconds pass as one of game time.
            CommandTests.Select(CommandTests.Shields);
            // Five seconds at a fifth of the speed are one second of game time, so nothing is
            // paid.
            GameFixture.Run("wait 5");
            Assert.Equal(coins + 10, Coins());
            // Escape puts the time scale back to one.
            GameFixture.Run("key Escape");
            Assert.Equal(1f, Time.timeScale);
            // About 0.1 + 1 + 4.1 = 5.2 game seconds have passed since the last payment, so the
            // second one comes.
            GameFixture.Run("wait 4.1");
            Assert.Equal(coins + 20, Coins());

            // With its graph off the timer pays nothing for ten seconds.
            graph.enabled = false;
            GameFixture.Run("wait 10");
            Assert.Equal(coins + 20, Coins());
            // Back on, it counts its five seconds afresh.
            graph.enabled = true;
            GameFixture.Run("wait 4.9");
            Assert.Equal(coins + 20, Coins());
            GameFixture.Run("wait 0.2");
            Assert.Equal(coins + 30, Coins());
        }
    
        [Fact]
        public void ParallelBranchesOfACoroutineScriptWaitEachForItsOwnTroop()
        {
            BattleTests.Deploy();
            var graph = Graph;
            // Two outputs, each entering its own move-and-wait branch.
            var both = graph.AddUnit(new BoltParallel { OutputCount = 2 });
            void March(int branch, Troop troop, Vector3 to, string arrived)
            {
                var move = graph.AddUnit(new BoltTroopMoveTo());
                Set(move.Troop, troop);
                Set(move.Destination, to);
                Set(move.IsWait, true);
                var say = Say(graph, arrived);
                both.multiOutputs[branch].ConnectToValid(move.Enter);
                move.Exit.ConnectToValid(say.Enter);
            }
            var shields = CommandTests.Shields;
            var spears = CommandTests.Enemy;
            // The shields walk 20 along x and the enemy 5 along z, so the near branch finishes
            // first.
            March(0, shields, shields.transform.position + new Vector3(-20, 0, 0), "WM.TEST.FAR");
            March(1, spears, spears.transform.position + new Vector3(0, 0, 5), "WM.TEST.NEAR");

            using var heard = new Heard("WM.TEST.FAR", "WM.TEST.NEAR");
            // Started as a coroutine, since the moves wait for arrival.
            Flow.New(graph.reference).StartCoroutine(both.Enter);
            GameFixture.Run("wait 4");
            // After four seconds only the near troop has arrived; the shields are still moving.
            Assert.Equal("WM.TEST.NEAR", Assert.Single(heard).id);
            Assert.Equal(TroopCommandEnum.MOVE, shields.TroopCommand.Command);
            GameFixture.Run("wait 6");
            // Six seconds later the far troop has arrived too, after the near one.
            Assert.Equal(new[] { "WM.TEST.NEAR", "WM.TEST.FAR" }, heard.Select(h => h.id));
        }
    
        [Fact]
        public void ASkillATroopHasNotLearntFailsUntilTheScriptTeachesItThenTheTroopsSprintForFiveSeconds()
        {
            BattleTests.Deploy();
            var graph = Graph;
            var archers = CommandTests.Archers;
            // Flow: the first cast fails, because the archers have not learnt the sprint, and goes
            // to FAILED, then learning, a second cast and the shields' race, then CAST.
            var sprint = Resources.Load<GameObject>(Prefabs.AbilityPath + "AbilityRace");
            BoltTroopTriggerAbility Cast()
            {
                var cast = graph.AddUnit(new BoltTroopTriggerAbility());
                Set(cast.Troop, archers);
                Set(cast.AbilityPrefab, sprint);
                return cast;
            }
            var first = Cast();
            var failed = Say(graph, "WM.TEST.FAILED");
            var learn = graph.AddUnit(new BoltTroopLearnAbility());
            Set(learn.Troop, archers);
            Set(learn.Prefab, sprint);
            var again = Cast();
            // The shields have the sprint from their troop data; its own unit finds it by name.
            var shields = CommandTests.Shields;
            var race = graph.AddUnit(new BoltTroopTriggerRace());
            Set(race.Troop, shields);
            var cast = Say(graph, "WM.TEST.CAST");
            first.Exit.ConnectToValid(cast.Enter);
            // A successful first cast would go straight to CAST; here it fails.
            first.ExitIfFail.ConnectToValid(failed.Enter);
            failed.Exit.ConnectToValid(learn.Enter);
            learn.Exit.ConnectToValid(again.Enter);
            again.Exit.ConnectToValid(race.Enter);
            race.Exit.ConnectToValid(cast.Enter);

            using var heard = new Heard("WM.TEST.FAILED", "WM.TEST.CAST");
            float speed = archers.Agent.speed;
            // Both troops start at the same speed, so one figure serves both checks.
            Assert.Equal(speed, shields.Agent.speed);
            Run(first.Enter);
            // FAILED once, then CAST once, by way of learning.
            Assert.Equal(new[] { "WM.TEST.FAILED", "WM.TEST.CAST" }, heard.Select(h => h.id));
            Assert.Equal((speed * 1.5f, speed * 1.5f), (archers.Agent.speed, shields.Agent.speed));
            GameFixture.Run("wait 4.9");
            // Still sprinting at 4.9 seconds; compared to three decimal places.
            Assert.Equal(speed * 1.5f, archers.Agent.speed, 3);
            GameFixture.Run("wait 0.2");
            // At 5.1 seconds both are back to their first speed.
            Assert.Equal((speed, speed), (archers.Agent.speed, shields.Agent.speed));
        }
    
        [Fact]
        public void AScriptHasATroopManTheCatapultAndGoesOnWhenItOperatesItATroopThatIsNoMachineFails()
        {
            BattleTests.Deploy();
            var graph = Graph;
            var shields = CommandTests.Shields;
            var enemy = CommandTests.Enemy;
            // The player troop with an operator, as in the ammo test.
            var catapult = CommandTests.Troops.AllPlayerTroops.First(t => t.TroopOperator != null);
            BoltTroopOperateSiegeMachine Man(Troop machine)
            {
                var man = graph.AddUnit(new BoltTroopOperateSiegeMachine());
                Set(man.Troop, shields);
                Set(man.SiegeMachine, machine);
                man.Exit.ConnectToValid(Say(graph, "WM.TEST.MANNED").Enter);
                man.ExitIfFailed.ConnectToValid(Say(graph, "WM.TEST.FAILED").Enter);
                return man;
            }
            // The enemy is no siege machine, so this attempt fails.
            var notAMachine = Man(enemy);
            // The escort goes there ready to fight: the enemy first withdraws out of its reach.
            var withdraw = graph.AddUnit(new BoltTroopMoveTo());
            Set(withdraw.Troop, enemy);
            Set(withdraw.Destination, new Vector3(0, 0, 30));
            var man = Man(catapult);
            withdraw.Exit.ConnectToValid(man.Enter);

            using var heard = new Heard("WM.TEST.FAILED", "WM.TEST.MANNED");
            // Started as a coroutine; within three frames the failure is heard.
            Flow.New(graph.reference).StartCoroutine(notAMachine.Enter);
            GameFixture.Run("frames 3");
            Assert.Equal("WM.TEST.FAILED", Assert.Single(heard).id);

            // The enemy first withdraws to (0, 0, 30), then the shields are sent to man the
            // catapult.
            Flow.New(graph.reference).StartCoroutine(withdraw.Enter);
            GameFixture.Run("frames 3");
            // Three frames on, nothing new: the manning unit waits until the machine is operated.
            Assert.Single(heard);
            // Up to 600 frames, stopping once a second message arrives.
            for (int i = 0; i < 600 && heard.Count == 1; i++) EngineHost.RunFrames(1);
            Assert.Equal("WM.TEST.MANNED", heard.Last().id);
            Assert.True(catapult.HasOperators);
            // The catapult now has the shields as its operator.
            Assert.Same(shields, catapult.Operator);
        }

        // Run plainly (no coroutine), a unit that can fail leaves by its failure port: the shields
        // carry no ladder to place.
        [Fact]
        public void ATroopWithNoLadderToPlaceFailsWhenTheScriptRunsPlainly()
        {
            BattleTests.Deploy();
            var graph = Graph;
            var place = graph.AddUnit(new BoltTroopPlaceLadder());
            Set(place.Troop, CommandTests.Shields);
            place.Exit.ConnectToValid(Say(graph, "WM.TEST.PLACED").Enter);
            place.ExitIfFailed.ConnectToValid(Say(graph, "WM.TEST.FAILED").Enter);

            using var heard = new Heard("WM.TEST.FAILED", "WM.TEST.PLACED");
            // Run plainly, the unit leaves by its failure port at once.
            Run(place.Enter);
            Assert.Equal("WM.TEST.FAILED", Assert.Single(heard).id);
        }

        // A script's burning arrows: every archer of the troop shoots its two rounds at the point.
        [Fact]
        public void AScriptsBurningArrowsAreShotByEveryArcherOfTheTroop()
        {
            BattleTests.Deploy();
            var graph = Graph;
            var archers = CommandTests.Archers;
            // Six units ahead, along z, of the archers' captain.
            var target = archers.CaptainUnit.transform.position + new Vector3(0, 0, 6);
            var fire = graph.AddUnit(new BoltTroopTriggerArcherFireArrowV2());
            Set(fire.Troop, archers);
            Set(fire.TargetPosition, target);
            Run(fire.Enter);
            var landed = new HashSet<Transform>();
            // Twelve half-second waits, six seconds in all; the set counts an arrow seen in
            // several samples once, and only arrows within five of the target count.
            for (int i = 0; i < 12; i++)
            {
                GameFixture.Run("wait 0.5");
                landed.UnionWith(UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "ArrowInGround(Clone)" && Vector3.Distance(t.position, target) < 5));
            }
            // At least two landed arrows for each archer of the troop.
            Assert.True(landed.Count >= 2 * archers.Units.Count);
        }
    }
}
