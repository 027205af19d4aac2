// The mobile prototype: its own scene, started as its build starts it, in a room of its own.
using System.Linq;
using Host;
using LORVIRA.Mobile;
using LORVIRA.Mobile.UI;
using Mivador;
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MobileTests : System.IDisposable
    {
        // The map editor the prototype keeps across scenes goes with it, and map loads reset the scene again;
        // so do the copies of the troop prefabs its cards keep in its scene for the network (its build never
        // leaves the scene, so nothing else drops them from the network's prefab cache).
        public void Dispose()
        {
            if (CrossSceneEnvironmentVariables.Current != null) Object.Destroy(CrossSceneEnvironmentVariables.Current.gameObject);
            TestTiledMapEdit.DontResetSceneOnMapLoad = false;
            EngineHost.RunFrame();
            NetworkTests.LeaveMultiplayer();
            PhotonNetwork.PrefabPool.ResourceCache.Clear();
            TroopDispatchUI.DragEventReceiver = null;
        }

        static Army Army => TroopMgr.shared.Army;

        static Transform Cards => Player.Find("Canvas/Troops").transform;

        static Transform Camera => Player.Find("Main Camera").transform;

        // Its build starts in this scene: nothing of the game's other scenes comes into it (the settings kept
        // across scenes, the troops a battle lists, the player's properties from the rooms before).
        static void Start()
        {
            Object.Destroy(CrossSceneEnvironmentVariables.Current.gameObject);
            GameData.shared.ListTroopData.Clear();
            PhotonNetwork.LocalPlayer.CustomProperties.Clear();
            EngineHost.RunFrame();
            GameFixture.Load(Scenes.Mobile);
            GameFixture.Run("frames 10");
        }

        // Once the map is loaded (the editor first waits out its custom-unit list, which needs an equipment
        // manager the prototype has not got), the master of the room puts the flag man at the route's start.
        static Troop FlagMan()
        {
            for (int i = 0; i < 30 && Army.GetDropRadius() == 0; i++) GameFixture.Run("wait 1");
            return Object.FindObjectOfType<TroopUnit_FlagMan>().ParentTroop;
        }

        static Vector3 Cell(Vector3Int cell) => GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(cell));

        static bool Drop(GameObject card, float x, float y)
        {
            EngineHost.SetMousePosition(new Vector3(x, y, 0));
            return EventSystem.PlayerDrag(card, null);
        }

        [Fact]
        public void TheRosterGivesACardToEachTroopThatCostsAndTheGrowingResourcesPayForThem()
        {
            Start();
            Assert.Equal((0, 10, 5f, 100), (Army.Id, Army.PlaceRadius, Army.ResGrowthRate, Army.ResMax));
            var roster = Army.TroopDataConfigurations;
            Assert.Equal(new[] { "TroopFlagMan", "Shield Bearers", "Archers", "Spearmen" }, roster.Select(c => c.Key));
            Assert.Equal(10, roster[1].Data.InitUnitCount);
            // The flag man costs nothing and leads the army; he has no card.
            Assert.Equal(new[] { "20", "30", "25" }, Cards.Cast<Transform>().Select(c => c.Find("Cost").GetComponent<Text>().text));

            // Matchmaking, once the cards are made: no room to join, so the player opens one under a drawn name.
            Assert.True(PhotonNetwork.InRoom);
            Assert.Matches("^P[0-9]+$", (string)PhotonNetwork.LocalPlayer.CustomProperties["NickName"]);
            Assert.Equal(Army.Id, PhotonNetwork.LocalPlayer.CustomProperties[SWSNetworkManager.Player_GroupID]);

            GameFixture.Run("wait 4.5");
            var costs = Cards.Cast<Transform>().Select(c => c.Find("Cost").GetComponent<Text>().color).ToArray();
            Assert.InRange(Army.Resource, 22f, 24f);
            Assert.Equal(new[] { Color.green, Color.red, Color.red }, costs);
        }

        [Fact]
        public void ADroppedTroopIsRefusedWhenItCostsTooMuchOrNoFlagManLeadsTheArmy()
        {
            Start();
            var archers = Cards.GetChild(1).gameObject;
            Assert.True(Drop(archers, 960, 540));
            GameFixture.Run("wait 6");
            Assert.True(Army.Resource >= 30f);
            var before = Army.Resource;
            Assert.True(Drop(archers, 960, 540));
            Assert.Equal(before, Army.Resource);
            Assert.Null(Object.FindObjectOfType<TroopSpawnDelayUI>());
            // The drop reached the ground: the troop's preview followed the pointer to where it hit, the map's
            // first floor under the middle of the screen.
            var preview = (Transform)typeof(TroopDispatchUI).GetField("preview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(archers.GetComponent<TroopDispatchUI>());
            Assert.True(Vector3.Distance(new Vector3(0, GameUtility.GridSize.y, 0), preview.position) < 2f, preview.position.ToString());
        }

        [Fact]
        public void ATroopDroppedNearTheFlagManIsPaidForAndMarchesOutAfterItsCountdown()
        {
            Start();
            var flagMan = FlagMan();
            Assert.Equal(Army.Id, flagMan.GroupID);
            Assert.True(Vector3.Distance(Cell(Scenes.FlagManStart), flagMan.CaptainUnit.transform.position) < 0.5f);
            Assert.True(flagMan.GetComponent<PhotonView>().IsMine);

            // Beyond the place radius around him (the screen's corner looks at the ground far off) a drop is
            // refused; beside him (the camera looks at him) it is paid.
            var shields = Cards.GetChild(0).gameObject;
            var before = Army.Resource;
            Assert.True(before >= 20f);
            Drop(shields, 5, 5);
            Assert.Equal(before, Army.Resource);
            Drop(shields, 960, 540);
            Assert.Equal(before - 20f, Army.Resource);
            Assert.NotNull(Object.FindObjectOfType<TroopSpawnDelayUI>());
            var troops = TroopMgr.shared.AllTroops.ToArray();

            GameFixture.Run("wait 1.5");
            var troop = TroopMgr.shared.AllTroops.Except(troops).Single();
            Assert.Equal((Army.Id, 10), (troop.GroupID, troop.Units.Count));
            Assert.True(Vector3.Distance(troop.transform.position, flagMan.CaptainUnit.transform.position) < Army.PlaceRadius);
            Assert.True(troop.GetComponent<PhotonView>().ViewID > 0);
        }

        // Under a placement loader the first card picked up once the map is loaded lays the placement grid over the
        // map's floor, a quad a cell, and the grid takes the drag from the aim.
        [Fact]
        public void TheFirstCardPickedUpLaysThePlacementGridOverTheMapsFloor()
        {
            Start();
            FlagMan();
            var aim = new GameObject("Aim");
            aim.SetActive(false);
            aim.AddComponent<AimDragHandler>();
            var loader = Cards.gameObject.AddComponent<MapLoader_TroopPlacement>();
            typeof(MapLoader_TroopPlacement).GetField("aimPrefab", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(loader, aim);
            Drop(Cards.GetChild(0).gameObject, 960, 540);
            var grid = Object.FindObjectOfType<TroopPlacementView>();
            Assert.Same(grid, TroopDispatchUI.DragEventReceiver);
            var floor = TestTiledMapEdit.current.CurrentMapData.FloorSize;
            Assert.Equal((floor, floor.x * floor.z * 4), (grid.MapSize, grid.GetComponent<MeshFilter>().sharedMesh.vertexCount));
        }

        [Fact]
        public void TheTouchCameraWaitsForTheFlagManThenPansUnderOneFingerAndZoomsUnderTwo()
        {
            Start();
            var start = Camera.position;
            GameFixture.Run("touch 900 500 700 500");
            Assert.Equal(start, Camera.position);

            // When the flag man comes it looks down on him (on his cell), from no nearer and no farther than it may.
            var at = FlagMan().CaptainUnit.transform.position;
            var center = Player.Find("CameraCenter").transform;
            float Radius() => Vector3.Distance(Camera.position, center.position);
            Assert.True(Vector2.Distance(new Vector2(at.x, at.z), new Vector2(center.position.x, center.position.z)) < 0.01f);
            Assert.InRange(Radius(), 15f, 40f);

            // A finger dragged left moves the view right over the ground, by the drag in a frame's time.
            var pos = Camera.position;
            var right = Camera.right;
            GameFixture.Run("touch 900 500 700 500");
            Assert.Equal(200f / 60f, Vector3.Dot(Camera.position - pos, right), 2);
            Assert.Equal(pos.y, Camera.position.y, 3);

            // Two fingers spread zoom in (by the spread's change in a frame's time), and a finger right after
            // them is not taken for a drag.
            var radius = Radius();
            var middle = center.position;
            GameFixture.Run("touch 800 540 700 540 1100 540 1200 540\ntouch 900 500 700 500");
            Assert.Equal(radius - 200f / 60f, Radius(), 2);
            Assert.Equal(middle, center.position);
        }

        // Under a locale that writes decimals with a comma, the camera keeps its settings (written with a point):
        // a finger a third of a second after two fingers moved is taken for a drag, as the settings' delay is 0.1 s.
        [Fact]
        public void UnderACommaLocaleTheCameraKeepsItsSettings()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Start();
                FlagMan();
                GameFixture.Run("touch 800 540 700 540 1100 540 1200 540\nframes 20");
                var pos = Camera.position;
                GameFixture.Run("touch 900 500 700 500");
                Assert.NotEqual(pos, Camera.position);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
