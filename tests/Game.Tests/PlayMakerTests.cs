using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Level scripts as PlayMaker state machines of the game's actions, run in the battle scene.
    [Collection("Game")]
    public class PlayMakerTests
    {
        // A door of the level: a gate that opens and closes by its animator.
        static GateAnimationControl Door(Vector3 position)
        {
            var door = Build.Object<GateAnimationControl>("Door");
            door.transform.position = position;
            door._anim = door.gameObject.AddComponent<Animator>();
            return door;
        }

        static FsmOwnerDefault Target(GameObject go) =>
            new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = go } };

        [Fact]
        public void TheLevelsMachineWaitsForTheStartCreatesATroopMarchesItToTheDoorAndOpensIt()
        {
            BattleTests.Load();
            var door = Door(new Vector3(-10, 0, 0));

            var machine = Build.Object<PlayMakerFSM>("Gatekeeper");
            machine.transform.position = new Vector3(-20, 0, 0);
            var fsm = machine.Fsm;
            // The troop the machine creates, a variable the later states read.
            var troopVar = new FsmGameObject { Name = "Troop", UseVariable = true };
            fsm.AddState("Wait", new WaitForGameStart()).Transitions["FINISHED"] = "Create";
            fsm.AddState("Create", new TroopCreate
            {
                Unit = new FsmGameObject { Value = Resources.Load<GameObject>("Game/Units/Unit_Shield") },
                Hero = new FsmGameObject { Value = Resources.Load<GameObject>("Game/Units/Hero_Shield") },
                UnitCount = new FsmInt { Value = 4 },
                GroupID = 0,
                TroopName = new FsmString { Value = "Gatekeepers" },
                StoreValue = troopVar,
            }).Transitions["FINISHED"] = "March";
            fsm.AddState("March", new TroopCommandMove
            {
                GameObjectTroopSelected = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = troopVar },
                targetObject = new FsmGameObject { Value = door.gameObject },
                targetPosition = new FsmVector3 { Value = new Vector3(0, 0, -2) },
            }).Transitions["FINISHED"] = "Open";
            fsm.AddState("Open", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = new FsmBool { Value = true }, AutoCloseDoorDelay = 3 });

            GameFixture.Run("frames 10");
            Assert.Equal("Wait", fsm.ActiveState.Name);
            Assert.DoesNotContain(Singleton<TroopMgr>.shared.AllTroops, t => t.TroopReadableName == "Gatekeepers");

            GameFixture.Run("click Canvas/Deploy\nwait 3");
            var troop = Singleton<TroopMgr>.shared.AllTroops.Single(t => t.TroopReadableName == "Gatekeepers");
            Assert.Same(troop.gameObject, troopVar.Value);
            Assert.Equal(0, troop.GroupID);
            Assert.Equal(4, troop.Units.Count);
            Assert.Equal("March", fsm.ActiveState.Name);
            Assert.False(door.IsDoorOpen);

            // The door opens on the frame the troop arrives.
            for (int i = 0; i < 600 && fsm.ActiveState.Name == "March"; i++) EngineHost.RunFrames(1);
            Assert.Equal("Open", fsm.ActiveState.Name);
            // The troop stands at the door's side (on the grid), and its finished order is cleared.
            Assert.True(GameUtility.HorizonOffset(troop.transform.position, new Vector3(-10, 0, -2)).magnitude < 1f);
            Assert.Equal(TroopCommandEnum.NONE, troop.TroopCommand.Command);
            Assert.True(door.IsDoorOpen);
            Assert.True(door._anim.GetBool("OpenDoor"));

            // It closes by itself after the delay.
            GameFixture.Run("wait 2.5");
            Assert.True(door.IsDoorOpen);
            GameFixture.Run("wait 1");
            Assert.False(door.IsDoorOpen);
        }
    
        static Fsm Machine(string name)
        {
            var machine = Build.Object<PlayMakerFSM>(name);
            return machine.Fsm;
        }

        static TroopCommandMove March(FsmOwnerDefault troop, Vector3 to) =>
            new TroopCommandMove { GameObjectTroopSelected = troop, targetPosition = new FsmVector3 { Value = to } };

        [Fact]
        public void AMarchEndsAtOnceWithoutATroopAndWhenThePlayerGivesTheTroopAnotherOrderWhichStands()
        {
            BattleTests.Deploy();
            var shields = CommandTests.Shields;
            var lone = Machine("NoTroop");
            lone.AddState("March", March(new FsmOwnerDefault(), new Vector3(0, 0, 20))).Transitions["FINISHED"] = "Done";
            lone.AddState("Done");
            var guard = Machine("Guard");
            guard.AddState("March", March(Target(shields.gameObject), new Vector3(-10, 0, -20))).Transitions["FINISHED"] = "Done";
            guard.AddState("Done");

            GameFixture.Run("frames 3");
            Assert.Equal("Done", lone.ActiveState.Name);
            Assert.Equal("March", guard.ActiveState.Name);
            Assert.Equal(TroopCommandEnum.MOVE, shields.TroopCommand.Command);

            CommandTests.Select(shields);
            CommandTests.Mouse(new Vector3(5, 0, -10), 1);
            GameFixture.Run("frames 2");
            Assert.Equal("Done", guard.ActiveState.Name);
            Assert.Equal(TroopCommandEnum.MOVEATTACK, shields.TroopCommand.Command);
            GameFixture.Run("wait 3");
            Assert.True(GameUtility.HorizonOffset(shields.transform.position, new Vector3(5, 0, -10)).magnitude < 1f);
        }

        [Fact]
        public void ATroopIsFoundByItsNamesTheFirstOneOrAllAndEmptyNamesFindNothing()
        {
            BattleTests.Deploy();
            var fsm = Machine("Finder");
            FsmState Create(string name) => fsm.AddState(name, new TroopCreate
            {
                Unit = new FsmGameObject { Value = Resources.Load<GameObject>("Game/Units/Unit_Spear") },
                UnitCount = new FsmInt { Value = 3 },
                GroupID = Scenes.EnemyGroup,
                TroopName = new FsmString { Value = name },
                TroopGroupName = new FsmString { Value = "Patrol" },
                SpawnPos = new FsmGameObject(),
            });
            var first = new FsmGameObject { Name = "First", UseVariable = true };
            var all = new FsmArray { Name = "All", UseVariable = true };
            var nothing = new FsmGameObject { Name = "Nothing", UseVariable = true, Value = fsm.GameObject };
            Create("North").Transitions["FINISHED"] = "South";
            Create("South").Transitions["FINISHED"] = "Find";
            fsm.AddState("Find",
                new GetTroopByName { TroopGroupName = new FsmString { Value = "Patrol" }, StoreValue = first },
                new GetMultiTroopByName { TroopGroupName = new FsmString { Value = "Patrol" }, StoreValue = all },
                new GetTroopByName { StoreValue = nothing });
            GameFixture.Run("frames 10");

            var patrol = CommandTests.Troops.AllTroops.Where(t => t.TroopReadableGroupName == "Patrol").ToArray();
            Assert.Equal(new[] { "North", "South" }, patrol.Select(t => t.TroopReadableName));
            Assert.Same(patrol[0].gameObject, first.Value);
            Assert.Equal(patrol.Select(t => t.gameObject), all.Values);
            Assert.Null(nothing.Value);
        }

        [Fact]
        public void ADoorStaysOpenUntilEveryMachineThatOpenedItHasClosedIt()
        {
            BattleTests.Load();
            var door = Door(new Vector3(-10, 0, 0));
            var open = new FsmBool { Value = true };
            var keeper = Machine("Keeper");
            keeper.AddState("Open", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = open }).Transitions["FINISHED"] = "Wait";
            keeper.AddState("Wait", new WaitForGameStart()).Transitions["FINISHED"] = "Close";
            keeper.AddState("Close", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = new FsmBool() });
            var passer = Machine("Passer");
            passer.AddState("Open", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = open, AutoCloseDoorDelay = 1 }).Transitions["FINISHED"] = "Wall";
            // A wall has no door to open; the machine goes on.
            passer.AddState("Wall", new DoorOpenClose { DoorGameObject = Target(Build.Object("Wall")), IsOpen = open }).Transitions["FINISHED"] = "Done";
            passer.AddState("Done");

            GameFixture.Run("wait 2");
            Assert.Equal("Done", passer.ActiveState.Name);
            Assert.Equal("Wait", keeper.ActiveState.Name);
            Assert.True(door.IsDoorOpen);

            GameFixture.Run("click Canvas/Deploy\nwait 3");
            Assert.Equal("Close", keeper.ActiveState.Name);
            Assert.False(door.IsDoorOpen);
            Assert.True(door._anim.GetBool("CloseDoor"));
        }
    
        [Fact]
        public void AMachineFormsATroopInACircleThenInRowsAndSendsItOnAnAttackMarchThatKeepsRanks()
        {
            BattleTests.Deploy();
            var shields = CommandTests.Shields;
            var fsm = Machine("Drill");
            var troop = Target(shields.gameObject);
            fsm.AddState("Circle", new TroopCommandChange2CircleFormation { GameObjectTroopSelected = troop, InnerRadius = 3, RadiusIncrement = 1, UnitGap = 1 }).Transitions["FINISHED"] = "Rows";
            fsm.AddState("Rows", new TroopCommandChangeFormation { GameObjectTroopSelected = troop, Row = new FsmInt { Value = 2 }, Column = new FsmInt { Value = 5 } }).Transitions["FINISHED"] = "Ranks";
            fsm.AddState("Ranks",
                new TroopCommandKeepFormation { GameObjectTroopSelected = troop, KeepFormation = new FsmBool { Value = true } },
                new TroopPropertyAutoMoveToNearestEnemy { GameObjectTroopSelected = troop, AuoMove = new FsmBool { Value = true } }).Transitions["FINISHED"] = "Attack";
            fsm.AddState("Attack", new TroopCommandAttackMove { GameObjectTroopSelected = troop, targetPosition = new FsmVector3 { Value = new Vector3(0, 0, 2) } });

            void Until(string state)
            {
                for (int i = 0; i < 600 && fsm.ActiveState?.Name != state; i++) EngineHost.RunFrames(1);
                Assert.Equal(state, fsm.ActiveState.Name);
            }

            // Ten soldiers on a ring of three metres.
            Until("Circle");
            Assert.All(shields.Units, u => Assert.Equal(3f, u.PositionOffsetInTroop.magnitude, 2));
            // Once they stand on it, two files of five; the machine goes on when they stand in them.
            Until("Rows");
            Assert.All(shields.Units, u => Assert.Equal(3f, GameUtility.HorizonOffset(u.transform.position, shields.transform.position).magnitude, 0));
            Until("Ranks");
            Assert.Equal((2, 5), (shields.Units.Select(u => u.PositionOffsetInTroop.x).Distinct().Count(), shields.Units.Select(u => u.PositionOffsetInTroop.z).Distinct().Count()));
            Assert.All(shields.Units, u => Assert.True(GameUtility.HorizonOffset(u.transform.position, shields.transform.position + u.PositionOffsetInTroop).magnitude < 0.3f));
            Until("Attack");
            Assert.True(shields.ContainsProperty(Troop.KEEP_FORMATION));
            Assert.True(shields.ContainsProperty(Troop.MOVE_TO_NEAREST_ENEMY));
            Assert.Equal(TroopCommandEnum.MOVEATTACK, shields.TroopCommand.Command);
            Assert.True(GameUtility.HorizonOffset(shields.Destination, new Vector3(0, 0, 2)).magnitude < GameUtility.GridSize.x);
        }
    }
}
