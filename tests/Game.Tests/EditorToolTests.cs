using System.Linq;
using Host;
using Mivador;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The editor's tools beside the map: the troop area brush, a troop's unit, the unit customizer
    // and the editor's tutorials.
    [Collection("Game")]
    public class EditorToolTests
    {
        const string Place = "click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place";

        [Fact]
        public void ACellPaintedWithTheAreaBrushTakesATroopItRefusedBefore()
        {
            var editor = Sandbox.OpenTemplate();
            // The template lets troops stand on its first two rows only.
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + Place);
            Sandbox.Click(3, 0, 4);
            Assert.Empty(editor.CurrentMapData.ListTroopSpawn);

            GameFixture.Run("click Canvas/Editor/Modes/EditArea\nframes 2");
            Sandbox.Click(5, 0, 6);
            Assert.True(editor.IsPosAvailableToPlaceTroop(new Vector3Int(5, 0, 6), true));
            Assert.False(editor.IsPosAvailableToPlaceTroop(new Vector3Int(3, 0, 4), true));
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\n" + Place);
            Sandbox.Click(5, 0, 6);
            Assert.Equal(new Vector3Int(5, 0, 6), Assert.Single(editor.CurrentMapData.ListTroopSpawn).GridPosition);
        }

        // Places a troop and selects it, which opens its panel.
        static TestTiledMapEdit PlaceTroop(TestTiledMapEdit editor = null)
        {
            editor ??= Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + Place);
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            return editor;
        }

        [Fact]
        public void AUnitPickedInTheSelectorBecomesTheTroopsUnit()
        {
            var editor = PlaceTroop();
            Assert.Equal("Archer", GameFixture.Text("Canvas/Editor/Troops/TroopUnit/Name"));
            const string selector = "Canvas/Editor/Troops/UnitSelect";
            GameFixture.Run("click Canvas/Editor/Troops/TroopUnit/Change\nwait 0.3");
            const string list = selector + "/UnitList/TabUnit/Scroll/Content";
            int shield = Player.Find(list).transform.Cast<Transform>().Where(c => c.name == "Unit(Clone)").ToList()
                .FindIndex(c => c.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == "Shield Bearer"));
            GameFixture.Run("click " + list + "/Unit(Clone)[" + shield + "]/Select\nclick " + selector + "/Take\nwait 0.2");
            var troop = Assert.Single(editor.CurrentMapData.ListTroopSpawn);
            Assert.Equal(("BUILD_IN_Basic_Shield", Mivador.Unit.HeroKeys.HeroType.Shield), (troop._TroopUnitPrefabID, troop.OverrideUnitData.UnitType));
            Assert.Equal("Shield Bearer", GameFixture.Text("Canvas/Editor/Troops/TroopUnit/Name"));
            Assert.False(Player.Find(selector).activeSelf);
        }

        [Fact]
        public void AUnitMadeAndEditedInTheCustomizerIsGivenToATroop()
        {
            var editor = Sandbox.OpenTemplate();
            const string c = "Canvas/Editor/Toolbar/Customize";
            GameFixture.Run("click Canvas/Editor/Modes/CustomUnit\nclick " + c + "/New\ntype " + c + "/Unit/Name Pikeman\ntype " + c + "/Unit/HP 150\nclick " + c + "/Unit/Create");
            Assert.Equal(("Pikeman", 150), (editor.CurrentMapData.ListCustomizedUnit.Single().CustomUnitName, editor.CurrentMapData.ListCustomizedUnit.Single().UnitHP));

            // Picked from the list: a new HP, and its portrait given an open helmet.
            GameFixture.Run("click " + c + "/Units/Unit(Clone)/Select\ntype " + c + "/Unit/HP 200\nclick " + c + "/Unit/Portrait\n" +
                "click " + c + "/Unit/PortraitEditor/Parts/Part(Clone)[0]/Next\nclick " + c + "/Unit/PortraitEditor/Apply\nclick " + c + "/Unit/Apply");
            var unit = editor.CurrentMapData.ListCustomizedUnit.Single();
            Assert.Equal((200, "Helmet_Open"), (unit.UnitHP, unit.CustomizedPortrait.ListParts.Find(p => p.Key == "Helmet").Value));

            // The troop panel lists the map's units after the types; a new name saves the troop with its unit.
            PlaceTroop(editor);
            var units = Player.Find("Canvas/Editor/Troops/Unit").GetComponent<UnityEngine.UI.Dropdown>().options;
            GameFixture.Run("choose Canvas/Editor/Troops/Unit " + units.FindIndex(o => o.text == "Pikeman") + "\ntype Canvas/Editor/Troops/Name Pikes");
            var troop = Assert.Single(editor.CurrentMapData.ListTroopSpawn);
            Assert.Equal((unit.UnitID, "Pikeman"), (troop._TroopUnitPrefabID, troop.OverrideUnitData.CustomUnitName));
        }

        [Fact]
        public void TheEditorsTutorialsShowOneAtATimeAndEachEndsWithWhatItAsks()
        {
            var tutorials = Share<Mivador.UI.UI_TutorialPanelMgr>.shared;
            const string t = "Canvas/Tutorials/Tutorial(Clone)";
            tutorials.ResetTutorialStatus();
            try
            {
                // The basics come with the map: two pages, then a last word that goes by itself.
                Sandbox.OpenTemplate();
                Assert.Equal("Welcome to the map editor. Pick a mode in the mode bar to edit the map.", GameFixture.Text(t + "/Pages/Pages/1"));
                GameFixture.Run("click " + t + "/Pages/Next\nclick " + t + "/Pages/Done");
                Assert.Equal("Have fun building!", GameFixture.Text(t + "/Step"));
                GameFixture.Run("wait 2.5");
                Assert.Equal(0, Player.Find("Canvas/Tutorials").transform.childCount);
                Assert.True(tutorials.TutorialFinished("EDITOR_BASIC_CONTROL"));

                // The brush's: a tile placed, then a rock picked in Select mode.
                Sandbox.PickBrush(2);
                Assert.Equal("Pick a brush and click the map to place a tile.", GameFixture.Text(t + "/Step"));
                Sandbox.Click(2, 0, 2);
                GameFixture.Run("click Canvas/Editor/Modes/Select");
                Sandbox.Click(2, 1, 2);
                Assert.Equal(0, Player.Find("Canvas/Tutorials").transform.childCount);
                Assert.True(tutorials.TutorialFinished("EDITOR_TERRAIN_MODIFY_CONTROL"));

                // Help shows the last one again.
                GameFixture.Run("click Canvas/Editor/Toolbar/Help");
                Assert.Equal("Pick a brush and click the map to place a tile.", GameFixture.Text(t + "/Step"));
            }
            finally
            {
                tutorials.ResetTutorialStatus();
            }
        }
    }
}
