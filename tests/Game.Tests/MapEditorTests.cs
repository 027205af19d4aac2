using Host;
using Mivador;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MapEditorTests
    {
        const string Rock = "rock_top_001";

        static void PickBrush(int index) => GameFixture.Run("click Canvas/Editor/Modes/Brush\nclick Canvas/Editor/Brushes/Items/Brush(Clone)[" + index + "]/Button");

        [Fact]
        public void TheBrushRaisesRockWhereTheMouseClicksAndCtrlZTakesItBack()
        {
            var editor = Sandbox.OpenTemplate();
            PickBrush(2);
            Sandbox.Click(2, 0, 2);
            Sandbox.Click(3, 0, 2);
            Assert.Equal(new[] { Rock, Rock }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(3, 1, 2) });
            Assert.NotNull(editor.GetTileDataByPos(new Vector3Int(3, 1, 2)).CollapsedGO);

            GameFixture.Run("key LeftControl+Z");
            Assert.Equal(new[] { Rock, "empty" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(3, 1, 2) });
            GameFixture.Run("key LeftControl+Z");
            Assert.Equal("empty", Sandbox.Tile(2, 1, 2));
            Assert.False(editor.ButtonUndo.interactable);
            GameFixture.Run("key LeftControl+LeftShift+Z");
            Assert.Equal(new[] { Rock, "empty" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(3, 1, 2) });
            Assert.True(editor.ButtonRedo.interactable);

            // A right click takes the top tile off; the ground floor stays.
            Sandbox.Click(2, 1, 2, 1);
            Sandbox.Click(4, 0, 4, 1);
            Assert.Equal(new[] { "empty", "ground" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(4, 0, 4) });
        }

        [Fact]
        public void AnEditAfterAnUndoDropsWhatCouldHaveBeenRedone()
        {
            var editor = Sandbox.OpenTemplate();
            PickBrush(2);
            Sandbox.Click(1, 0, 1);
            Sandbox.Click(2, 0, 1);
            GameFixture.Run("click Canvas/Editor/Toolbar/Undo");
            PickBrush(2);
            Sandbox.Click(3, 0, 1);
            Assert.False(editor.ButtonRedo.interactable);

            GameFixture.Run("click Canvas/Editor/Toolbar/Redo");
            Assert.Equal("empty", Sandbox.Tile(2, 1, 1));
            GameFixture.Run("click Canvas/Editor/Toolbar/Undo\nclick Canvas/Editor/Toolbar/Undo");
            Assert.Equal(new[] { "empty", "empty", "empty" }, new[] { Sandbox.Tile(1, 1, 1), Sandbox.Tile(2, 1, 1), Sandbox.Tile(3, 1, 1) });
        }

        [Fact]
        public void GatesAndBarracksArePlacedWithTheirRecordsAndUndoneWithThem()
        {
            var editor = Sandbox.OpenTemplate();
            PickBrush(4);
            Sandbox.Click(5, 0, 5);
            PickBrush(5);
            Sandbox.Click(6, 0, 6);
            Assert.Equal(new[] { "gate", "barrack" }, new[] { Sandbox.Tile(5, 1, 5), Sandbox.Tile(6, 1, 6) });
            Assert.Equal(new Vector3Int(5, 1, 5), editor.CurrentMapData.ListGateInfo[0].GridPos);
            Assert.Equal(new Vector3Int(6, 1, 6), editor.CurrentMapData.ListBarracksInfo[0].GridPos);

            GameFixture.Run("key LeftControl+Z");
            Assert.Equal("empty", Sandbox.Tile(6, 1, 6));
            Assert.Empty(editor.CurrentMapData.ListBarracksInfo);
            Assert.Single(editor.CurrentMapData.ListGateInfo);
        }

        [Fact]
        public void ATroopIsNotPlacedOnACellThatAlreadyHoldsOne()
        {
            var editor = Sandbox.OpenTemplate();
            const string place = "click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place";
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + place);
            Sandbox.Click(3, 0, 1);
            Assert.Single(editor.CurrentMapData.ListTroopSpawn);

            GameFixture.Run(place);
            Sandbox.Click(3, 0, 1);
            Assert.Single(editor.CurrentMapData.ListTroopSpawn);
            Sandbox.Click(4, 0, 1);
            Assert.Equal(2, editor.CurrentMapData.ListTroopSpawn.Count);
            Assert.Equal(new Vector3Int(4, 0, 1), editor.CurrentMapData.ListTroopSpawn[1].GridPosition);
        }

        // The resize panel (UI_MapEditMapResize) is not among the game's sources, so the editor is called as it would.
        [Fact]
        public void ResizingTheMapKeepsEachTileWhereItWas()
        {
            var editor = Sandbox.OpenTemplate();
            PickBrush(2);
            Sandbox.Click(2, 0, 2);

            editor.MapExpand(1, 0, 1);
            Assert.Equal(new Vector3Int(10, 3, 10), editor.CurrentMapData.FloorSize);
            Assert.Equal(Rock, Sandbox.Tile(3, 1, 3));
            Assert.Equal("empty", Sandbox.Tile(2, 1, 2));
            Assert.Equal("ground", Sandbox.Tile(0, 0, 0));

            // Shrinking stops at the rock: more than the whole map asked off leaves the rock's column.
            editor.MapShrink(new Vector3Int(20, 0, 20), new Vector3Int(20, 0, 20));
            Assert.Equal(new Vector3Int(1, 3, 1), editor.CurrentMapData.FloorSize);
            Assert.Equal(Rock, Sandbox.Tile(0, 1, 0));
        }
    }
}
