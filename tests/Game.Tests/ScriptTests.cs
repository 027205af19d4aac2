using System.Linq;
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

            // The player's shields march past the ambush.
            var shields = CommandTests.Shields;
            CommandTests.Select(shields);
            CommandTests.Mouse(new Vector3(-14, 0, -2), 1);
            GameFixture.Run("wait 4");
            Assert.Equal(TroopCommandEnum.MOVEATTACK, ambush.TroopCommand.Command);
            // at the place the shields had reached when they came within its radar's twelve metres
            Assert.True(GameUtility.HorizonOffset(ambush.Destination, shields.transform.position).magnitude < 5f);
        }
    }
}
