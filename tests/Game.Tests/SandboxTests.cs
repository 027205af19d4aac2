using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The sandbox as a test drives it: the plain template opened in the editor, the mouse on a cell.
    static class Sandbox
    {
        public static TestTiledMapEdit OpenTemplate()
        {
            GameFixture.Load(Scenes.Sandbox);
            GameFixture.Run("click Canvas/SandboxInit/Templates/Template(Clone)/Select\nclick Canvas/SandboxInit/Generate\nwait 0.5");
            Assert.True(TestTiledMapEdit.current.Initialized);
            return TestTiledMapEdit.current;
        }

        // Comes from the panels to the top of a cell, as a mouse does (off the panel, off the map, onto the cell),
        // then clicks it with that mouse button. Off the map is off the screen, where the view does not pan as it does at the edge.
        public static void Click(int x, int y, int z, int button = 0)
        {
            UnityEngine.EventSystems.EventSystem.PlayerHover(null);
            Player.Execute("mouse -100 -100");
            var p = Camera.main.WorldToScreenPoint(new Vector3(x, y + 1, z) * 2.5f);
            Player.Execute(System.FormattableString.Invariant($"mouse {p.x} {p.y}"));
            Player.Execute(System.FormattableString.Invariant($"mouse {p.x} {p.y} {button}"));
        }

        public static void PickBrush(int index) => GameFixture.Run("click Canvas/Editor/Modes/Brush\nclick Canvas/Editor/Brushes/Items/Brush(Clone)[" + index + "]/Button");

        public static string Tile(int x, int y, int z) => TestTiledMapEdit.current.GetTileDataByPos(new Vector3Int(x, y, z)).TileID;

        // Every tile of the map, floor by floor.
        public static string Tiles(TestTiledMapEdit editor) => string.Join(",", editor.CurrentMapData.FloorData.SelectMany(f => f.data).Select(t => t.TileID));
    }

    [Collection("Game")]
    public class SandboxTests
    {
        [Fact]
        public void TheMenusSandboxOpensTheStartPanelWhereGenerateMakesAPlainMapToEdit()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\ntext sandbox\nclick Canvas/Menu/Sandbox\nwait 2");
            Assert.Equal(Scenes.Sandbox, SceneManager.GetActiveScene().name);

            GameFixture.Run("click Canvas/SandboxInit/Generate\nwait 1");
            var editor = TestTiledMapEdit.current;
            Assert.True(editor.Initialized);
            // The small preset (12 x 10 x 12) with a border of one, less the margin WFC keeps, two floors above it.
            Assert.Equal(new Vector3Int(12, 11, 12), editor.CurrentMapData.FloorSize);
            Assert.All(editor.CurrentMapData.FloorData[0].data, t => Assert.Contains(t.TileID, new[] { "ground", "grass" }));
            Assert.Contains("rock_top_001", Sandbox.Tiles(editor));
            Assert.False(Player.Find("Canvas/SandboxInit").activeSelf);
            Assert.True(Player.Find("Canvas/Editor/Toolbar").activeSelf);
        }

        [Fact]
        public void AForestFromAFixedSeedGrowsTheSameEachTimeAndAnotherSeedGrowsAnother()
        {
            string Forest(int seed)
            {
                GameFixture.Load(Scenes.Sandbox);
                var wfc = Object.FindObjectOfType<WFCTiledMapGenerator>();
                wfc.UserAssignRandomSeed = true;
                wfc.RandomSeed = seed;
                Random.InitState(seed);
                GameFixture.Run("choose Canvas/SandboxInit/MapType 1\nclick Canvas/SandboxInit/Generate\nwait 1");
                return Sandbox.Tiles(TestTiledMapEdit.current);
            }

            var first = Forest(7);
            Assert.Equal(first, Forest(7));
            Assert.NotEqual(first, Forest(8));
        }

        [Fact]
        public void AChosenTemplateLoadsAsItIsUntilASizeIsTypedAfterIt()
        {
            Assert.Equal(new Vector3Int(8, 3, 8), Sandbox.OpenTemplate().CurrentMapData.FloorSize);

            GameFixture.Load(Scenes.Sandbox);
            GameFixture.Run("click Canvas/SandboxInit/Templates/Template(Clone)/Select\ntype Canvas/SandboxInit/SizeX 6\ntype Canvas/SandboxInit/SizeZ 2\nclick Canvas/SandboxInit/Generate\nwait 1");
            // A generated map of the typed size (z held at its least, 4) and the template's height (3), with the
            // border and the floor above that WFC keeps.
            Assert.Equal(new Vector3Int(6, 4, 4), TestTiledMapEdit.current.CurrentMapData.FloorSize);
        }

        [Fact]
        public void PlayHandsTheEditedMapToATestLevelAndResetGivesTheEditorBack()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);

            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nwait 0.5");
            var level = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
            Assert.NotSame(editor.CurrentMapData, level);
            Assert.Equal(new Vector3Int(3, 0, 1), level.ListTroopSpawn.Single().GridPosition);
            Assert.NotNull(Object.FindObjectOfType<Troop>());
            Assert.Same(Player.Find("Duplicated Map").transform, editor.TileContainer.transform.parent);

            GameFixture.Run("click Canvas/Editor/Toolbar/Reset\nframes 2");
            Assert.Throws<System.ArgumentException>(() => Player.Find("Duplicated Map"));
            Assert.Null(editor.TileContainer.transform.parent);
            Assert.Single(editor.CurrentMapData.ListTroopSpawn);
        }

        // A generated map's block, copied (as a saved map copies its blocks), keeps its exit and entrance where they were.
        [Fact]
        public void ACopiedMapBlockKeepsItsExitAndEntrance()
        {
            var block = new Generator_BlockInfo(new Vector3Int(6, 1, 6), new Vector3Int(5, 0, 2), new Vector3Int(12, 0, 3));
            block.Entrance = new Vector3Int(12, 0, 5);
            var copy = new Generator_BlockInfo(block);
            Assert.Equal((new Vector3Int(17, 0, 5), new Vector3Int(12, 0, 5)), (copy.Exit, copy.Entrance));
        }

        [Fact]
        public void ATroopsTypeChosenInTheUnitListAloneIsKeptAndPlayedAsThatType()
        {
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            // A built-in type (the new troop starts as a custom unit): picked in the dropdown alone, it is saved and played.
            var type = TroopDataMgr.current.ListData[9];
            GameFixture.Run("choose Canvas/Editor/Troops/Unit 9\nwait 0.2");
            Assert.Equal(type.Key, Assert.Single(editor.CurrentMapData.ListTroopSpawn)._TroopUnitPrefabID);

            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nwait 0.5");
            Assert.Equal(type.Data.TroopUnitType, Object.FindObjectOfType<Troop>().TroopUnitType);
            GameFixture.Run("click Canvas/Editor/Toolbar/Reset\nframes 2");
        }
    }
}
