/*
 * Builds PlayMaker machines in code from the game's own actions, chains their states through
 * FINISHED transitions, runs frames, and checks the active state along with its effect on troops
 * and doors. The first test instead runs the siege level's machine, which comes with the level,
 * and follows it from Wait through Form, March, Open and Sally. Machine creates a GameObject
 * carrying a PlayMakerFSM and hands back its Fsm. Target points an action at a given object. Each
 * local Until helper runs single frames up to a cap and then asserts the state by name, so a stuck
 * machine fails with the state it was expected to reach instead of hanging.
 */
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
    // Level scripts as PlayMaker state machines of the game's actions: the siege level's, started from
    // the menu, and machines run in the battle scene for the actions' own rules.
    [Collection("Game")]
    public class PlayMakerTests
    {
        // A door of the level: a gate that opens and closes by its animator.
        static GateAnimationControl Door(Vector3 position)
        {
            // An Animator is added so the OpenDoor and CloseDoor bools that the door actions set
            // can be read back in the assertions.
            var door = Build.Object<GateAnimationControl>("Door");
            door.transform.position = position;
            door._anim = door.gameObject.AddComponent<Animator>();
            return door;
        }

        /// <summary>
        /// The action acts on this given GameObject instead of on the machine's owner.
        /// </summary>
        static FsmOwnerDefault Target(GameObject go) =>
            new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = go } };

        [Fact]
        public void TheSiegeLevelsMachineRaisesThePosternGuardAtTheStartFormsItOpensThePosternAndSendsItOut()
        {
            // Clears game state before starting the level from the main menu.
            GameUtility.Clear();
            MainMenuTests.StartLevel(2);
            var postern = Player.Find("Castle/Postern").GetComponent<GateAnimationControl>();
            var fsm = Player.Find("Castle/PosternGuard").GetComponent<PlayMakerFSM>().Fsm;
            GameFixture.Run("frames 10");
            // Before deployment the machine sits in Wait, and no troop with the guard's name
            // exists yet.
            Assert.Equal("Wait", fsm.ActiveState.Name);
            Assert.DoesNotContain(Singleton<TroopMgr>.shared.AllTroops, t => t.TroopReadableName == Scenes.PosternGuard);

            GameFixture.Run("click Canvas/Deploy");
            void Until(string state)
            {
                // At most 1200 frames. The loop stops on the frame the state becomes active.
                for (int i = 0; i < 1200 && fsm.ActiveState.Name != state; i++) EngineHost.RunFrames(1);
                Assert.Equal(state, fsm.ActiveState.Name);
            }
            Until("Form");
            var guard = Singleton<TroopMgr>.shared.AllTroops.Single(t => t.TroopReadableName == Scenes.PosternGuard);
            // One tuple check covers the group, the six soldiers and the group name of the raised
            // troop.
            Assert.Equal((Scenes.EnemyGroup, 6, "Garrison"), (guard.GroupID, guard.Units.Count, guard.TroopReadableGroupName));
            // Two ranks of three that keep their ranks, on the march to the postern, which opens
            // on the frame it arrives.
            Until("March");
            // Two distinct x offsets and three distinct z offsets mean a grid of two by three.
            Assert.Equal((2, 3), (guard.Units.Select(u => u.PositionOffsetInTroop.x).Distinct().Count(), guard.Units.Select(u => u.PositionOffsetInTroop.z).Distinct().Count()));
            Assert.True(guard.ContainsProperty(Troop.KEEP_FORMATION));
            Assert.True(guard.ContainsProperty(Troop.MOVE_TO_NEAREST_ENEMY));
            Assert.False(postern.IsDoorOpen);
            Until("Open");
            // On reaching Open, the guard stands within 1 m of a point 2.5 m along z from the
            // postern.
            Assert.True(GameUtility.HorizonOffset(guard.transform.position, Scenes.PosternPosition + new Vector3(0, 0, 2.5f)).magnitude < 1f);
            Assert.True(postern.IsDoorOpen);
            Assert.True(postern._anim.GetBool("OpenDoor"));

            // Out on an attack march before the castle; the postern shuts behind it.
            Until("Sally");
            Assert.Equal(TroopCommandEnum.MOVEATTACK, guard.TroopCommand.Command);
            // The destination is compared within one grid cell, not exactly.
            Assert.True(GameUtility.HorizonOffset(guard.Destination, Scenes.SallyPosition).magnitude < GameUtility.GridSize.x);
            // After five and a half seconds the postern is shut again.
            GameFixture.Run("wait 5.5");
            Assert.False(postern.IsDoorOpen);
        }

        static Fsm Machine(string name)
        {
            var machine = Build.Object<PlayMakerFSM>(name);
            return machine.Fsm;
        }

        /// <summary>
        /// A move order for the given troop to a fixed point. The tests read its end from the
        /// FINISHED transition.
        /// </summary>
        static TroopCommandMove March(FsmOwnerDefault troop, Vector3 to) =>
            new TroopCommandMove { GameObjectTroopSelected = troop, targetPosition = new FsmVector3 { Value = to } };

        [Fact]
        public void AMarchEndsAtOnceWithoutATroopAndWhenThePlayerGivesTheTroopAnotherOrderWhichStands()
        {
            BattleTests.Deploy();
            var shields = CommandTests.Shields;
            var lone = Machine("NoTroop");
            // An empty FsmOwnerDefault names no troop, so this march ends on its first frames and
            // the machine reaches Done.
            lone.AddState("March", March(new FsmOwnerDefault(), new Vector3(0, 0, 20))).Transitions["FINISHED"] = "Done";
            lone.AddState("Done");
            var guard = Machine("Guard");
            guard.AddState("March", March(Target(shields.gameObject), new Vector3(-10, 0, -20))).Transitions["FINISHED"] = "Done";
            guard.AddState("Done");

            GameFixture.Run("frames 3");
            Assert.Equal("Done", lone.ActiveState.Name);
            // With a troop, the state stays in March while the troop holds a MOVE command.
            Assert.Equal("March", guard.ActiveState.Name);
            Assert.Equal(TroopCommandEnum.MOVE, shields.TroopCommand.Command);

            // The player's new order for the same troop ends the march state within two frames.
            // The MOVEATTACK order is not replaced, and the troop reaches the player's point.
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
            // Each state spawns three spear units into the Patrol group under the given troop
            // name. SpawnPos is empty.
            FsmState Create(string name) => fsm.AddState(name, new TroopCreate
            {
                Unit = new FsmGameObject { Value = Resources.Load<GameObject>("Game/Units/Unit_Spear") },
                UnitCount = new FsmInt { Value = 3 },
                GroupID = Scenes.EnemyGroup,
                TroopName = new FsmString { Value = name },
                TroopGroupName = new FsmString { Value = "Patrol" },
                SpawnPos = new FsmGameObject(),
            });
            // Named variables with UseVariable set, so the actions store their results into these
            // objects and the test can read them afterwards.
            var first = new FsmGameObject { Name = "First", UseVariable = true };
            var all = new FsmArray { Name = "All", UseVariable = true };
            // Starts out holding the machine's own GameObject, so the null check later shows that
            // a lookup with no names overwrote it, not that it left it unset.
            var nothing = new FsmGameObject { Name = "Nothing", UseVariable = true, Value = fsm.GameObject };
            // North is created, then South, then all three lookups run together in Find.
            Create("North").Transitions["FINISHED"] = "South";
            Create("South").Transitions["FINISHED"] = "Find";
            fsm.AddState("Find",
                new GetTroopByName { TroopGroupName = new FsmString { Value = "Patrol" }, StoreValue = first },
                new GetMultiTroopByName { TroopGroupName = new FsmString { Value = "Patrol" }, StoreValue = all },
                new GetTroopByName { StoreValue = nothing });
            GameFixture.Run("frames 10");

            var patrol = CommandTests.Troops.AllTroops.Where(t => t.TroopReadableGroupName == "Patrol").ToArray();
            // AllTroops keeps creation order, so patrol[0] is North and is the one the single
            // lookup returned.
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
            // One FsmBool set to true is shared by every opening action.
            var open = new FsmBool { Value = true };
            var keeper = Machine("Keeper");
            keeper.AddState("Open", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = open }).Transitions["FINISHED"] = "Wait";
            keeper.AddState("Wait", new WaitForGameStart()).Transitions["FINISHED"] = "Close";
            // A fresh FsmBool is false, so this state closes the door.
            keeper.AddState("Close", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = new FsmBool() });
            var passer = Machine("Passer");
            // This opening closes itself after one second, while the keeper's opening stays in
            // force.
            passer.AddState("Open", new DoorOpenClose { DoorGameObject = Target(door.gameObject), IsOpen = open, AutoCloseDoorDelay = 1 }).Transitions["FINISHED"] = "Wall";
            // A wall has no door to open; the machine goes on.
            passer.AddState("Wall", new DoorOpenClose { DoorGameObject = Target(Build.Object("Wall")), IsOpen = open }).Transitions["FINISHED"] = "Done";
            passer.AddState("Done");

            // After two seconds the passer has finished and its auto-close delay has passed, yet
            // the door is still open because the keeper has not closed it.
            GameFixture.Run("wait 2");
            Assert.Equal("Done", passer.ActiveState.Name);
            Assert.Equal("Wait", keeper.ActiveState.Name);
            Assert.True(door.IsDoorOpen);

            // Deploying starts the game, so the keeper moves on to Close. With no opener left, the
            // door shuts and its CloseDoor bool is set.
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
            // Inner radius 3, with rings 1 m apart and units 1 m apart.
            fsm.AddState("Circle", new TroopCommandChange2CircleFormation { GameObjectTroopSelected = troop, InnerRadius = 3, RadiusIncrement = 1, UnitGap = 1 }).Transitions["FINISHED"] = "Rows";
            fsm.AddState("Rows", new TroopCommandChangeFormation { GameObjectTroopSelected = troop, Row = new FsmInt { Value = 2 }, Column = new FsmInt { Value = 5 } }).Transitions["FINISHED"] = "Ranks";
            fsm.AddState("Ranks",
                new TroopCommandKeepFormation { GameObjectTroopSelected = troop, KeepFormation = new FsmBool { Value = true } },
                new TroopPropertyAutoMoveToNearestEnemy { GameObjectTroopSelected = troop, AuoMove = new FsmBool { Value = true } }).Transitions["FINISHED"] = "Attack";
            fsm.AddState("Attack", new TroopCommandAttackMove { GameObjectTroopSelected = troop, targetPosition = new FsmVector3 { Value = new Vector3(0, 0, 2) } });

            void Until(string state)
            {
                // ActiveState may be null before a new machine starts, hence the null-conditional
                // check. The cap is 600 frames.
                for (int i = 0; i < 600 && fsm.ActiveState?.Name != state; i++) EngineHost.RunFrames(1);
                Assert.Equal(state, fsm.ActiveState.Name);
            }

            // Ten soldiers on a ring of three metres.
            Until("Circle");
            // Each unit's slot lies 3 m from the troop centre, to two decimal places.
            Assert.All(shields.Units, u => Assert.Equal(3f, u.PositionOffsetInTroop.magnitude, 2));
            // Once they stand on it, two files of five; the machine goes on when they stand in them.
            Until("Rows");
            // With precision 0, the distance only has to round to 3 m.
            Assert.All(shields.Units, u => Assert.Equal(3f, GameUtility.HorizonOffset(u.transform.position, shields.transform.position).magnitude, 0));
            Until("Ranks");
            // Two rows by five columns give two distinct x offsets and five distinct z offsets.
            Assert.Equal((2, 5), (shields.Units.Select(u => u.PositionOffsetInTroop.x).Distinct().Count(), shields.Units.Select(u => u.PositionOffsetInTroop.z).Distinct().Count()));
            // Each soldier stands within 0.3 m of his slot before Ranks is entered.
            Assert.All(shields.Units, u => Assert.True(GameUtility.HorizonOffset(u.transform.position, shields.transform.position + u.PositionOffsetInTroop).magnitude < 0.3f));
            Until("Attack");
            Assert.True(shields.ContainsProperty(Troop.KEEP_FORMATION));
            Assert.True(shields.ContainsProperty(Troop.MOVE_TO_NEAREST_ENEMY));
            Assert.Equal(TroopCommandEnum.MOVEATTACK, shields.TroopCommand.Command);
            // The destination is compared to within one grid cell.
            Assert.True(GameUtility.HorizonOffset(shields.Destination, new Vector3(0, 0, 2)).magnitude < GameUtility.GridSize.x);
        }
    }
}
