using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using Mivador;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Level scripts built from the game's visual-scripting units on the level's graph, run by the
    // battle scene as a level runs them.
    [Collection("Game")]
    public class ScriptTests
    {
        static ScriptMachine Graph => GameObject.Find(Scenes.LevelScript).GetComponent<ScriptMachine>();
        static void Set(ValueInput port, object value) => Scenes.Inline(port, value);

        // A unit of the graph that sends a message (the test listens to it).
        static BoltMessageSender Say(ScriptMachine graph, string id)
        {
            var send = graph.AddUnit(new BoltMessageSender());
            Set(send.MsgID, id);
            return send;
        }

        // The messages a graph sends while the test listens: ID, then the two parameters.
        sealed class Heard : List<(string id, object w, object l)>, IDisposable
        {
            readonly List<(string, Action<object, object>)> handlers = new List<(string, Action<object, object>)>();

            public Heard(params string[] ids)
            {
                foreach (var id in ids)
                {
                    Action<object, object> h = (w, l) => Add((id, w, l));
                    Share<MessageCenter>.shared.Register(id, h);
                    handlers.Add((id, h));
                }
            }

            public void Dispose()
            {
                foreach (var (id, h) in handlers) Share<MessageCenter>.shared.UnRegister(id, h);
            }
        }

        // A condition input of an All/Any unit, by index.
        static ValueInput Condition(BoltConditionBase unit, int i) =>
            ((List<ValueInput>)unit.GetType().GetField("List", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(unit))[i];

        static void Run(ControlInput port) => Flow.New(Graph.reference).Run(port);

        // The battle, loaded but not started yet (the level's graph is built before the deploy click).
        static void Load()
        {
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Load(Scenes.Battle);
        }

        [Fact]
        public void AtTheStartTheLevelSpawnsReinforcementsMarchesThemAndAnnouncesTheirArrival()
        {
            Load();
            var graph = Graph;
            var start = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.GAME.START", coroutine = true });
            var create = graph.AddUnit(new BoltTroopCreate());
            Set(create.Unit, Resources.Load<GameObject>("Game/Units/Unit_Spear"));
            Set(create.Hero, Resources.Load<GameObject>("Game/Units/Hero_Spear"));
            Set(create.Group, Scenes.EnemyGroup);
            Set(create.SpawnPosition, new Vector3(25, 0, 10));
            Set(create.TroopName, "Reinforcements");
            var move = graph.AddUnit(new BoltTroopMoveTo());
            create.Troop.ConnectToValid(move.Troop);
            Set(move.Destination, new Vector3(5, 0, 10));
            Set(move.IsWait, true);
            var send = graph.AddUnit(new BoltMessageSender());
            Set(send.MsgID, "WM.LEVEL.REINFORCEMENTS");
            move.TroopOutPut.ConnectToValid(send.Parameter1);
            start.trigger.ConnectToValid(create.Enter);
            create.Exit.ConnectToValid(move.Enter);
            move.Exit.ConnectToValid(send.Enter);

            Troop arrived = null;
            Vector3 where = default;
            System.Action<object, object> heard = (w, l) => { arrived = (Troop)w; where = arrived.transform.position; };
            Share<MessageCenter>.shared.Register("WM.LEVEL.REINFORCEMENTS", heard);
            try
            {
                GameFixture.Run("click Canvas/Deploy\nwait 3");
                var troop = Singleton<TroopMgr>.shared.AllTroops.Single(t => t.TroopReadableName == "Reinforcements");
                Assert.Equal(Scenes.EnemyGroup, troop.GroupID);
                Assert.Equal(6, troop.Units.Count);
                Assert.Null(arrived);

                GameFixture.Run("wait 8");
                Assert.Same(troop, arrived);
                Assert.True(GameUtility.HorizonOffset(where, new Vector3(5, 0, 10)).magnitude < 0.5f, where.ToString());
            }
            finally
            {
                Share<MessageCenter>.shared.UnRegister("WM.LEVEL.REINFORCEMENTS", heard);
            }
        }

        // A troop AI: a graph that, when an enemy comes within the troop's radar, sends the troop at it.
        static GameObject ChargeAI() => Build.Prefab(() =>
        {
            var ai = Build.Object("AI_Charge");
            ai.AddComponent<TroopEvent_OnEnemyEnter>();
            var graph = ai.AddComponent<ScriptMachine>();
            var sighted = graph.AddUnit(new CustomEvent());
            Set(sighted.name, "OnEnemyEnter");
            var nearest = graph.AddUnit(new BoltTroopNearestEnemy { HasControlPort = false });
            var attack = graph.AddUnit(new BoltTroopMoveAttackTo());
            nearest.PosTroopEnemy.ConnectToValid(attack.Destination);
            sighted.trigger.ConnectToValid(attack.Enter);
            return ai;
        });

        [Fact]
        public void ATroopSpawnedWithAnAIGraphChargesTheEnemyThatEntersItsRadar()
        {
            Load();
            var graph = Graph;
            var start = graph.AddUnit(new BoltMessageRecv { MsgID = "WM.GAME.START" });
            var create = graph.AddUnit(new BoltTroopCreate());
            Set(create.Unit, Resources.Load<GameObject>("Game/Units/Unit_Spear"));
            Set(create.Group, Scenes.EnemyGroup);
            Set(create.SpawnPosition, new Vector3(-20, 0, 0));
            Set(create.TroopName, "Ambush");
            Set(create.TroopAI, ChargeAI());
            start.trigger.ConnectToValid(create.Enter);
            GameFixture.Run("click Canvas/Deploy\nwait 3");

            var ambush = CommandTests.Troops.AllTroops.Single(t => t.TroopReadableName == "Ambush");
            Assert.Equal("AI_Charge", ambush.AIMgr.CurAI.name);
            Assert.True(ambush.AIMgr.CurAI.activeSelf);
            GameFixture.Run("wait 2");
            Assert.NotEqual(TroopCommandEnum.MOVEATTACK, ambush.TroopCommand.Command);

            // The player's shields march past the ambush: when they come within its radar's twelve
            // metres, it is sent at them.
            var shields = CommandTests.Shields;
            CommandTests.Select(shields);
            CommandTests.Mouse(new Vector3(-14, 0, -2), 1);
            var seen = shields.transform.position;
            for (int i = 0; i < 600 && ambush.TroopCommand.Command != TroopCommandEnum.MOVEATTACK; i++)
            {
                seen = shields.transform.position;
                EngineHost.RunFrames(1);
            }
            Assert.Equal(TroopCommandEnum.MOVEATTACK, ambush.TroopCommand.Command);
            Assert.True(GameUtility.HorizonOffset(ambush.Destination, seen).magnitude < GameUtility.GridSize.x);
        }
    
        [Fact]
        public void ASelectionThatMatchesNoTroopLeavesByItsEmptyExitAndOfTheMatchesTheLargestTroopIsPicked()
        {
            BattleTests.Deploy();
            var graph = Graph;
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
            small.Exit.ConnectToValid(large.Enter);

            var select = graph.AddUnit(new BoltTroopSelectByName());
            var largest = graph.AddUnit(new SelectTroopByMaxUnitCount());
            select.Troops.ConnectToValid(largest.TroopArray);
            select.Exit.ConnectToValid(largest.Enter);
            var picked = Say(graph, "WM.TEST.PICKED");
            largest.TroopOutput.ConnectToValid(picked.Parameter1);
            select.Count.ConnectToValid(picked.Parameter2);
            largest.Exit.ConnectToValid(picked.Enter);
            select.ExitIfEmpty.ConnectToValid(Say(graph, "WM.TEST.NONE").Enter);

            using var heard = new Heard("WM.TEST.PICKED", "WM.TEST.NONE");
            Set(select.TroopGroupName, "Patrol");
            Run(select.Enter);
            Assert.Equal("WM.TEST.NONE", Assert.Single(heard).id);

            Run(small.Enter);
            Run(select.Enter);
            var (id, troop, count) = heard.Last();
            Assert.Equal("WM.TEST.PICKED", id);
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
            Load();
            var graph = Graph;
            var started = graph.AddUnit(new BoltIsGamesStart());
            var all = graph.AddUnit(new BoltAll { ConditionCount = 2 });
            started.IsTrue.ConnectToValid(Condition(all, 0));
            Set(Condition(all, 1), true);
            var any = graph.AddUnit(new BoltAny { ConditionCount = 2 });
            started.IsTrue.ConnectToValid(Condition(any, 0));
            var none = graph.AddUnit(new BoltAll());
            var say = Say(graph, "WM.TEST.LOGIC");
            all.IsTrue.ConnectToValid(say.Parameter1);
            any.IsTrue.ConnectToValid(say.Parameter2);
            var sayNone = Say(graph, "WM.TEST.NONE");
            none.IsTrue.ConnectToValid(sayNone.Parameter1);
            say.Exit.ConnectToValid(sayNone.Enter);

            using var heard = new Heard("WM.TEST.LOGIC", "WM.TEST.NONE");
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

            var error = Assert.Throws<Exception>(() => Run(move.Enter));
            Assert.StartsWith("Event's coroutine should set to true if IsWait is set to true", error.Message);
            Assert.Equal(TroopCommandEnum.MOVE, shields.TroopCommand.Command);
        }

        [Fact]
        public void OfflineAScriptTakesTheSinglePlayerAndMasterBranchesSeesOnePlayerOfGroupZeroAndItsNetworkCallsComeBack()
        {
            Load();
            var graph = Graph;
            var multi = graph.AddUnit(new BoltMultiplayerBranch());
            multi.ExitMultiplayer.ConnectToValid(Say(graph, "WM.TEST.MULTIPLAYER").Enter);
            var master = graph.AddUnit(new BoltMasterBranch());
            multi.Exit.ConnectToValid(master.Enter);
            master.Exit.ConnectToValid(Say(graph, "WM.TEST.CLIENT").Enter);

            var group = graph.AddUnit(new BoltGetLocalGroupID());
            var players = graph.AddUnit(new BoltGetMultiPlayerCount());
            var observer = graph.AddUnit(new BoltIsObserver());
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
            master.ExitMaster.ConnectToValid(sayPlayers.Enter);
            sayPlayers.Exit.ConnectToValid(sayName.Enter);
            sayName.Exit.ConnectToValid(store.Enter);
            store.Exit.ConnectToValid(send.Enter);

            using var heard = new Heard("WM.TEST.MULTIPLAYER", "WM.TEST.CLIENT", "WM.TEST.PLAYERS", "WM.TEST.NAME", "WM.TEST.NETWORK");
            Run(multi.Enter);
            GameFixture.Run("frames 2");
            // The player's name is the one the game gave the local player (group 0).
            var nick = Singleton<SWSNetworkManager>.shared.PlayerNickName;
            Assert.False(string.IsNullOrEmpty(nick));
            Assert.Equal(new (string, object, object)[]
            {
                ("WM.TEST.PLAYERS", 1, false), ("WM.TEST.NAME", nick, null), ("WM.TEST.NETWORK", 3, null),
            }, heard);
        }
    }
}
