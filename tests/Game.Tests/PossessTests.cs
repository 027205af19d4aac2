/*
 * Tests possession by running key, mouse and hold commands through GameFixture, then reading
 * PossessController, the battle state, the camera state and the possessed unit's Animator.
 * PossessShields deploys and possesses a shield bearer. PossessPicked does the same for a troop
 * already moved into place. Nearly every test presses F again at its end, and the swing test does
 * so in a finally block, so inputs are released and the battle returns to the strategy view for
 * the tests that follow. The static import of CommandTests supplies Select, Shields, Archers,
 * Enemy, Troops and State.
 */
using System.Linq;
using Host;
using LORVIRA;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // Possession: the player picks a troop and becomes one of its soldiers, walks and looks with the
    // keys and mouse, swings with the mouse, calls the other troops, and gives the soldier back.
    [Collection("Game")]
    public class PossessTests
    {
        static PossessController Possess => PossessController.current;
        static PlatformSpecificController.CameraControllerState CameraState => PlatformSpecificController.current.CurrentCameraControllerState;

        // Deploys, picks the shield bearers and presses F.
        static TroopUnit PossessShields()
        {
            BattleTests.Deploy();
            return PossessPicked();
        }

        static TroopUnit PossessPicked()
        {
            Select(Shields);
            // Puts the pointer at 960, 540 before pressing F.
            GameFixture.Run("mouse 960 540\nkey F");
            return Possess.PossessUnit;
        }

        [Fact]
        public void FTakesOverASoldierWhoWalksAndLooksWithThePlayerAndFGivesHimBack()
        {
            var unit = PossessShields();
            var troop = unit.ParentTroop;
            Assert.True(unit.IsPossess && troop.HasPossessUnit);
            // While possessed, the soldier is left out of his troop's Units list.
            Assert.DoesNotContain(unit, troop.Units);
            Assert.Equal(BattleFSMController.BattleStateType.Possess, State);
            Assert.Equal(PlatformSpecificController.CameraControllerState.Possess, CameraState);
            Assert.Equal(CameraController.CameraType.ShoulderSurfingCamera, CameraController.current.CurrentCameraType);
            Assert.Null(Troops.TroopSelected);
            Assert.Equal(1f, Time.timeScale);   // no slow motion while the player fights

            // W walks the way the camera looks; the mouse turns the view, and the camera rides along.
            var start = unit.transform.position;
            // One second of W must move the soldier more than 1.5 m along z.
            CameraTests.Hold(KeyCode.W, 1);
            Assert.True(unit.transform.position.z > start.z + 1.5f);
            // Moving the pointer 200 pixels right must leave the camera heading between 30 and 90
            // degrees.
            GameFixture.Run("mouse 1160 540");
            float heading = CameraController.current.Cam.transform.eulerAngles.y;
            Assert.True(heading > 30 && heading < 90);
            start = unit.transform.position;
            CameraTests.Hold(KeyCode.W, 1);
            var walked = unit.transform.position - start;
            // The next walk must run within 15 degrees of that heading.
            Assert.True(Vector3.Angle(walked, Quaternion.Euler(0, heading, 0) * Vector3.forward) < 15);
            // The camera's unit tracker stays within 0.1 m of the soldier.
            Assert.True(Vector3.Distance(unit.transform.position, CameraController.current.CameraUnitTracker.transform.position) < 0.1f);

            GameFixture.Run("key F");
            Assert.Null(Possess.PossessUnit);
            Assert.False(unit.IsPossess || troop.HasPossessUnit);
            Assert.Same(unit, troop.CaptainUnit);   // the troop's captain was taken, and is back at its head
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, State);
            Assert.Equal(PlatformSpecificController.CameraControllerState.Strategy, CameraState);
            Assert.Equal(CameraController.CameraType.OverLookCamera, CameraController.current.CurrentCameraType);
        }

        [Fact]
        public void EachPressSwingsOnceAndASwingHurtsTheEnemyInReach()
        {
            var unit = PossessShields();
            var animator = unit.GetComponent<Animator>();
            int hits = 0;
            foreach (var enemy in Enemy.Units)
            {
                var e = enemy;
                // Counts only the hits whose damage source is the possessed soldier.
                e.OnUnitHitEvent += () => { if (e.LastDamageSourceUnit == unit) hits++; };
            }
            try
            {
                // Into the enemy line, swinging.
                EngineHost.SetKey(KeyCode.W, true);
                // Holds W for up to 600 frames, until an enemy is within 1.2 m.
                for (int i = 0; i < 600 && !Enemy.Units.Any(e => Vector3.Distance(unit.transform.position, e.transform.position) < 1.2f); i++)
                    EngineHost.RunFrame();
                // Clears any earlier trigger, so the check after the press sees only this press.
                animator.ResetTrigger("Attack");
                EngineHost.SetMouseButton(0, true);
                GameFixture.Run("frames 1");
                Assert.True(animator.GetBool("Attack"));
                // After clearing, a second of holding the button must not set the trigger again,
                // and at least one hit must have landed by then.
                animator.ResetTrigger("Attack");
                GameFixture.Run("wait 1");
                Assert.False(animator.GetBool("Attack"));   // held, it does not swing again
                Assert.True(hits >= 1);

                // Releasing the button and pressing it again fires a new swing.
                EngineHost.SetMouseButton(0, false);
                GameFixture.Run("frames 1");
                EngineHost.SetMouseButton(0, true);
                GameFixture.Run("frames 1");
                Assert.True(animator.GetBool("Attack"));
            }
            finally
            {
                // Releases W and the button and gives the soldier back even when an assertion
                // fails, so no input stays held into later tests.
                EngineHost.SetKey(KeyCode.W, false);
                EngineHost.SetMouseButton(0, false);
                GameFixture.Run("frames 1\nkey F");
            }
        }

        [Fact]
        public void ThePossessedSoldiersDeathEndsThePossessionAfterAMoment()
        {
            var unit = PossessShields();
            var troop = unit.ParentTroop;
            // A thousand damage with no source. For the first second the possession holds, and by
            // the second it has ended.
            unit.TakeDamage(1000, null, DamageTypeEnum.NONE);
            GameFixture.Run("wait 1");
            Assert.Same(unit, Possess.PossessUnit);
            GameFixture.Run("wait 1");
            Assert.Null(Possess.PossessUnit);
            Assert.False(troop.HasPossessUnit);
            // The dead soldier is not put back into his troop.
            Assert.DoesNotContain(unit, troop.Units);
            Assert.Equal(PlatformSpecificController.CameraControllerState.Strategy, CameraState);
            Assert.Equal(CameraController.CameraType.OverLookCamera, CameraController.current.CurrentCameraType);
            Assert.NotEqual(BattleFSMController.BattleStateType.Possess, State);
        }

        [Fact]
        public void HeldAimKeepsTheSoldierFacingTheViewButAKnockedBackSoldierCannotAim()
        {
            var unit = PossessShields();
            EngineHost.SetMouseButton(1, true);
            // Holding the right button while moving the pointer 100 pixels keeps the body within 5
            // degrees of the camera heading.
            GameFixture.Run("frames 1\nmouse 1060 540\nwait 0.5");
            Assert.True(Possess.IsAiming);
            Assert.True(Mathf.Abs(Mathf.DeltaAngle(CameraController.current.Cam.transform.eulerAngles.y, unit.transform.eulerAngles.y)) < 5);

            // A knockback ends aiming even though the button is still held.
            unit.PunKnockBack(Vector3.back, 1, 0.5f, false);
            GameFixture.Run("frames 2");
            Assert.False(Possess.IsAiming);
            EngineHost.SetMouseButton(1, false);
            GameFixture.Run("frames 1\nmouse 960 540\nkey F");
        }

        [Fact]
        public void APossessedArcherDrawsWhileTheRightButtonIsHeldAndLowersTheBowOnRelease()
        {
            BattleTests.Deploy();
            Select(Archers);
            // Keeps the log length, so only lines written after this point are searched for
            // exceptions.
            int logged = GameFixture.Log.ToString().Length;
            // Holds Mouse1 for one second, then runs two frames after it is let go.
            GameFixture.Run("mouse 960 540\nkey F\nhold Mouse1 1\nframes 2");
            Assert.Equal(HeroKeys.HeroType.Bow, Possess.PossessUnit.ParentTroop.TroopUnitType);
            Assert.False(Possess.IsAiming || Possess.Possess3rdPersonCameraZoom.enabled);
            // The draw and its release run to their end.
            Assert.DoesNotContain("Exception", GameFixture.Log.ToString().Substring(logged));
            GameFixture.Run("key F");
        }

        [Fact]
        public void APossessedKnightsSwingDirectionStaysANumberWithTheViewStraightAlongHim()
        {
            GameFixture.Load(Scenes.FieldLevel);
            GameFixture.Run("click Canvas/Deploy\nwait 1");
            Select(Troops.AllPlayerTroops.First(t => t.TroopUnitType == HeroKeys.HeroType.Knight));
            GameFixture.Run("mouse 960 540\nkey F");
            var unit = Possess.PossessUnit;
            Assert.Equal(HeroKeys.HeroType.Knight, unit.ParentTroop.TroopUnitType);
            CameraTests.Hold(KeyCode.W, 1);   // he walks, and so turns, straight the way the view looks
            // The parameter is read under its name as spelled in the Animator.
            Assert.False(float.IsNaN(unit.GetComponent<Animator>().GetFloat("PossessAttackDirecion")));
            GameFixture.Run("key F");
        }

        [Fact]
        public void AtTheFootOfTheLedgeEClimbsUpAndAtItsTopQClimbsDown()
        {
            BattleTests.Deploy();
            // Sends the enemy troop to another point before the shields march to the ledge's foot.
            Mivador.Core.BattleUserMove.Move(Enemy, new Vector3(60, 0, 10));
            var climb = Object.FindObjectOfType<PossessNavMeshLinkAssist>();
            var foot = climb.LowerPoint.position;
            Mivador.Core.BattleUserMove.Move(Shields, foot);
            // Up to 80 waits of a quarter second each, until the troop stands within 0.5 m of the
            // foot.
            for (int i = 0; i < 80 && GameUtility.HorizonOffset(Shields.transform.position, foot).magnitude > 0.5f; i++)
                GameFixture.Run("wait 0.25");
            var unit = PossessPicked();

            GameFixture.Run("key Q\nwait 1");   // nothing to climb down from
            Assert.True(unit.transform.position.y < 0.1f);
            GameFixture.Run("key E\nwait 1");
            // E puts the soldier within 0.1 m of the ledge's higher point, and Q then brings him
            // back to the foot.
            Assert.True(Vector3.Distance(unit.transform.position, climb.HigherPoint.position) < 0.1f);
            GameFixture.Run("key Q\nwait 1");
            Assert.True(Vector3.Distance(unit.transform.position, foot) < 0.1f);
            GameFixture.Run("key F");
        }

        [Fact]
        public void RCallsTheOtherTroopsToThePossessedSoldier()
        {
            var unit = PossessShields();
            var archers = Archers;
            // Two seconds of A moves the soldier sideways before R is pressed.
            CameraTests.Hold(KeyCode.A, 2);
            GameFixture.Run("key R");
            var dialog = Player.Find("Canvas/Possess/Dialog/Text").GetComponent<Text>();
            Assert.True(dialog.enabled);
            Assert.Equal("Everyone, move here!", dialog.text);
            // The archers' destination is exactly the soldier's position after
            // NormalizePositionV3.
            Assert.Equal(GameUtility.NormalizePositionV3(unit.transform.position), archers.Destination);
            GameFixture.Run("wait 4");
            // After four seconds the dialog text is hidden again.
            Assert.False(dialog.enabled);
            GameFixture.Run("key F");
        }
    }
}
