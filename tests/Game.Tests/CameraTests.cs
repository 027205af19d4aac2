/*
 * Drives the battle camera through simulated input and checks where it ends up. Each test first
 * deploys the battle through BattleTests.Deploy, then feeds keys, mouse moves and wheel notches
 * through EngineHost and GameFixture scripts, and reads the result back through the Camera, Pan
 * and Heading shortcuts over CameraController.current. Hold and Wheel are shared with other test
 * classes, and both let game time pass so the camera has settled before anything is asserted. The
 * tests run in the shared "Game" collection and each one asserts the start it gets from Deploy:
 * the pivot at Scenes.DeployPosition and a field of view of 60.
 */
using System.Globalization;
using Host;
using LORVIRA;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle camera: the player pans, zooms and turns it, sends it to a troop, and it keeps to the
    // level and to the state the battle is in.
    [Collection("Game")]
    public class CameraTests
    {
        /// <summary>
        /// Read again on every use, so it always goes to whichever controller is current in the
        /// battle just deployed.
        /// </summary>
        static CameraController Camera => CameraController.current;
        /// <summary>
        /// The camera's pivot on the ground, which the tests treat as the pan; the edge test shows
        /// its y at 0.
        /// </summary>
        static Vector3 Pan => Camera.Assist.position;
        /// <summary>
        /// Yaw in degrees, in the 0 to 360 range that Unity's eulerAngles gives.
        /// </summary>
        static float Heading => Camera.Cam.transform.eulerAngles.y;

        /// <summary>
        /// Presses a key, lets the game run for the given seconds, releases it and runs one more
        /// frame so the release is seen before the caller reads the camera. The seconds go through
        /// the invariant culture so the script always reads 0.5, never 0,5, whatever the machine's
        /// locale.
        /// </summary>
        internal static void Hold(KeyCode key, float seconds)
        {
            EngineHost.SetKey(key, true);
            GameFixture.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
            EngineHost.SetKey(key, false);
            EngineHost.RunFrame();
        }

        /// <summary>
        /// Scrolls by the given notches in one event, positive up and negative down, then waits
        /// half a second for the zoom to take effect.
        /// </summary>
        internal static void Wheel(float notches)
        {
            EngineHost.Scroll(new Vector2(0, notches));
            GameFixture.Run("wait 0.5");
        }

        [Fact]
        public void TheCameraPansWithKeysAndTheScreenEdgeZoomsWithKeysAndTheWheelAndTurnsWithKeys()
        {
            BattleTests.Deploy();
            Assert.Equal(Scenes.DeployPosition, Pan);
            Assert.Equal(60f, Camera.Cam.fieldOfView);

            Hold(KeyCode.D, 0.5f);
            var east = Pan;
            // Half a second of D moves the pivot more than 3 units along +x while its z stays
            // within 0.01 of the start.
            Assert.True(east.x > 3 && Mathf.Abs(east.z - Scenes.DeployPosition.z) < 0.01f);
            // The cursor at y 1079 sits on the top row of a 1080-pixel screen and pans forward
            // along +z; it is brought back to the centre so the edge pan stops.
            GameFixture.Run("mouse 960 1079\nwait 0.5\nmouse 960 540");
            Assert.True(Pan.z > east.z + 3 && Mathf.Abs(Pan.x - east.x) < 0.01f);
            // The camera keeps a fixed offset from the pivot turned by its rotation; Unity's
            // Vector3 == compares within a small tolerance, so float noise does not fail this.
            Assert.True(Pan == Camera.Cam.transform.position - Camera.Cam.transform.rotation * Camera.OverLookCameraOffset);

            GameFixture.Run("key I\nwait 0.5");
            float zoomedIn = Camera.Cam.fieldOfView;
            Assert.True(zoomedIn < 60f);
            Wheel(-1);
            Assert.True(Camera.Cam.fieldOfView > zoomedIn);

            // Turned half way round, the camera pans along its new heading.
            Hold(KeyCode.L, 1.2f);
            // 1.2 seconds of L brings the heading to 180; precision 0 compares the two rounded to
            // whole degrees.
            Assert.Equal(180f, Heading, 0);
            var before = Pan;
            Hold(KeyCode.W, 0.5f);
            // Facing 180, W moves the pivot toward -z, the opposite of what it does at the start.
            Assert.True(Pan.z < before.z - 3);
        }

        [Fact]
        public void APanStopsAtTheEdgeOfTheLevel()
        {
            BattleTests.Deploy();
            // Five seconds of each key carry the pivot far enough to reach the limits, where it
            // stops at the first components of CameraRangeX and CameraRangeZ.
            Hold(KeyCode.A, 5);
            Hold(KeyCode.S, 5);
            Assert.Equal(new Vector3(Scenes.CameraRangeX.x, 0, Scenes.CameraRangeZ.x), Pan);
        }

        [Fact]
        public void WhileASkillIsAimedTheWheelDoesNotZoomUntilTheSkillLetsGo()
        {
            BattleTests.Deploy();
            var troop = CommandTests.Shields;
            CommandTests.Select(troop);
            Player.Execute("mouse 960 540");
            // A skill that takes a target holds the camera while its indicator shows.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.ActiveAbility);
            Wheel(1);
            // The notch up is ignored: the field of view is still the starting 60.
            Assert.Equal(60f, Camera.Cam.fieldOfView);

            // Escape leaves the skill state for NoneSelect, and the same notch then zooms in to
            // between 45 and 60.
            GameFixture.Run("key Escape");
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, BattleFSMController.current.CurrentState);
            Wheel(1);
            Assert.True(Camera.Cam.fieldOfView > 45f && Camera.Cam.fieldOfView < 60f);
        }

        [Fact]
        public void TappingATroopsKeyTwiceBringsTheCameraToItAndTheShoulderCameraFollowsItsCaptain()
        {
            BattleTests.Deploy();
            var troop = CommandTests.Shields;
            CommandTests.Select(troop);
            // Shift+1 binds the selected troop to 1 and Escape clears the selection, so D can pan
            // more than 10 units away from it.
            GameFixture.Run("key LeftShift+Alpha1\nkey Escape");
            Hold(KeyCode.D, 1);
            Assert.True(Pan.x > 10);

            // A double tap of 1 puts the pivot under the captain with y dropped to 0, but does not
            // start tracking it.
            GameFixture.Run("key Alpha1\nkey Alpha1");
            var captain = troop.CaptainUnit.transform.position;
            Assert.True(new Vector3(captain.x, 0, captain.z) == Pan);
            Assert.False(Camera.isTrackingTroopUnit);

            // O switches to the shoulder camera, which rides with the captain wherever it walks.
            CommandTests.Mouse(troop.transform.position + new Vector3(-6, 0, 0), 1);
            // Cursor recentred, O switches to the shoulder camera, a double tap of 1 makes it
            // track the captain, and Escape clears the selection without ending the tracking.
            GameFixture.Run("mouse 960 540\nkey O\nkey Alpha1\nkey Alpha1\nkey Escape");
            Assert.Equal(CameraController.CameraType.ShoulderSurfingCamera, Camera.CurrentCameraType);
            Assert.True(Camera.isTrackingTroopUnit);
            GameFixture.Run("wait 3");
            captain = troop.CaptainUnit.transform.position;
            Assert.True(captain.x < -4);
            // After 3 seconds of walking, the tracker stands exactly on the captain.
            Assert.True(captain == Camera.CameraUnitTracker.transform.position);

            // A pan with the keys lets the captain go.
            Hold(KeyCode.D, 0.2f);
            Assert.False(Camera.isTrackingTroopUnit);
        }

        [Fact]
        public void ControlAndTheWheelSpeedTheGameUpInsteadOfZoomingAndZPutsTheSpeedBack()
        {
            BattleTests.Deploy();
            // With Control held, each notch changes the game speed instead of zooming: two notches
            // take the time scale from 1 to 1.2, shown as 120% in the speed label.
            EngineHost.SetKey(KeyCode.LeftControl, true);
            Wheel(1);
            Wheel(1);
            EngineHost.SetKey(KeyCode.LeftControl, false);
            Assert.Equal(60f, Camera.Cam.fieldOfView);
            Assert.Equal(1.2f, Time.timeScale, 3);
            Assert.Equal("Game speed: 120%", Player.Find("Canvas/GameSpeed/Text").GetComponent<UnityEngine.UI.Text>().text);

            // Z puts the time scale back to exactly 1.
            GameFixture.Run("key Z");
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void TheCameraKeysDoNothingWhileAChatHoldsTheCamera()
        {
            BattleTests.Deploy();
            var states = PlatformSpecificController.current;
            // StartCameraState returns true when it enters the state and false when that state is
            // already held, as the second call shows.
            Assert.True(states.StartCameraState(PlatformSpecificController.CameraControllerState.Chat));
            Assert.False(states.StartCameraState(PlatformSpecificController.CameraControllerState.Chat));
            // While Chat holds the camera, neither the D pan nor the K key moves the pivot or
            // changes the field of view.
            Hold(KeyCode.D, 0.5f);
            GameFixture.Run("key K\nwait 0.5");
            Assert.Equal(Scenes.DeployPosition, Pan);
            Assert.Equal(60f, Camera.Cam.fieldOfView);

            // Leaving Chat returns to Strategy, and D pans the camera again.
            Assert.True(states.ExitCameraState(PlatformSpecificController.CameraControllerState.Chat));
            Assert.Equal(PlatformSpecificController.CameraControllerState.Strategy, states.CurrentCameraControllerState);
            Hold(KeyCode.D, 0.5f);
            Assert.NotEqual(Scenes.DeployPosition, Pan);
        }

        [Fact]
        public void ASiegeOperatorWidensTheViewWhileItHoldsTheCameraAndGivesTheZoomBackAfter()
        {
            BattleTests.Deploy();
            // Zoomed in first, so the view can be shown to return to this value after Operator
            // ends.
            GameFixture.Run("key I\nwait 0.5");
            float zoomed = Camera.Cam.fieldOfView;
            Assert.True(zoomed < 60f);

            // What a siege engine's manual aim does as it starts and ends.
            var states = PlatformSpecificController.current;
            // As with Chat, a second start of Operator is refused.
            Assert.True(states.StartCameraState(PlatformSpecificController.CameraControllerState.Operator));
            Assert.False(states.StartCameraState(PlatformSpecificController.CameraControllerState.Operator));
            GameFixture.Run("wait 1");
            Assert.Equal(PlatformSpecificController.CameraControllerState.Operator, states.CurrentCameraControllerState);
            // After a second in Operator the field of view is back at 60 whatever the zoom was,
            // yet D still pans the camera.
            Assert.Equal(60f, Camera.Cam.fieldOfView);
            Hold(KeyCode.D, 0.5f);
            Assert.True(Pan.x > 3);

            // Operator is left through ExitOpratorMode; a second later the state is Strategy and
            // the earlier zoom is back within 3 decimal places.
            states.ExitOpratorMode();
            GameFixture.Run("wait 1");
            Assert.Equal(PlatformSpecificController.CameraControllerState.Strategy, states.CurrentCameraControllerState);
            Assert.Equal(zoomed, Camera.Cam.fieldOfView, 3);
        }
    }
}
