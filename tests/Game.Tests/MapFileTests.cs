/*
 * Checks the editor's map files on disk and in storage. It covers saving under a name, quick save,
 * save as and delete, and the load panel's list. It also covers name checking, leaving unreadable
 * files out of the list, loading the Base64 editor save, and the single unnamed campaign file.
 * OpenWithoutSavedMaps deletes the map folder before opening the template, so file counts and
 * listings see only files made in the same test. Listed opens the load panel and reads its item
 * names.
 */
using System.IO;
using System.Linq;
using Host;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MapFileTests
    {
        /// <summary>
        /// The persistent data path with the save manager's relative map path appended.
        /// </summary>
        static string MapFolder => Application.persistentDataPath + MapEditSaveDataMgr._MapDataPath;

        // The plain template in the editor, with no saved maps yet.
        static TestTiledMapEdit OpenWithoutSavedMaps()
        {
            // The recursive delete removes the folder with all its files; it is skipped when the
            // folder is not there.
            if (Directory.Exists(MapFolder)) Directory.Delete(MapFolder, true);
            return Sandbox.OpenTemplate();
        }

        static void RaiseRock(int x, int z)
        {
            Sandbox.PickBrush(2);
            Sandbox.Click(x, 0, z);
        }

        static void SaveAs(string name) => GameFixture.Run("click Canvas/Editor/Toolbar/Save\ntype Canvas/Editor/SaveMap/Name " + name + "\nclick Canvas/Editor/SaveMap/Confirm");

        // The saved maps the load panel lists, by name.
        static string[] Listed()
        {
            GameFixture.Run("click Canvas/Editor/Toolbar/Open");
            // Reads each item's TxtMapName in the order the panel holds them.
            return Player.Find("Canvas/Editor/LoadMap").GetComponentsInChildren<UI_MapEditSaveDataItem>().Select(i => i.TxtMapName.text).ToArray();
        }

        [Fact]
        public void AMapSavedUnderANameIsListedAndLoadsBackAsItWas()
        {
            OpenWithoutSavedMaps();
            RaiseRock(2, 2);
            SaveAs("Hill");
            // Saved maps are written as Map_*.sws files; one save gives one file.
            Assert.Single(Directory.GetFiles(MapFolder, "Map_*.sws"));
            // This rock comes after the save, so the loaded map must not have it.
            RaiseRock(4, 4);

            Assert.Equal(new[] { "Hill" }, Listed());
            GameFixture.Run("click Canvas/Editor/LoadMap/Pages/Page-0/MapItem(Clone)/Select\nclick Canvas/Editor/LoadMap/Load\nwait 0.5");
            Assert.Equal("Hill", TestTiledMapEdit.current.CurrentMapData.MapDataName);
            Assert.Equal(new[] { "rock_top_001", "empty" }, new[] { Sandbox.Tile(2, 1, 2), Sandbox.Tile(4, 1, 4) });
            // Loading closes the load panel.
            Assert.False(Player.Find("Canvas/Editor/LoadMap").activeSelf);
        }

        [Fact]
        public void SavingAgainOverwritesWhileSaveAsAddsAFileAndDeleteRemovesOne()
        {
            OpenWithoutSavedMaps();
            SaveAs("First");
            RaiseRock(2, 2);
            GameFixture.Run("click Canvas/Editor/Toolbar/QuickSave");
            // QuickSave writes over the First file, so the folder still holds one file.
            Assert.Single(Directory.GetFiles(MapFolder));
            SaveAs("Second");
            // The names are sorted, so the check does not depend on list order.
            Assert.Equal(new[] { "First", "Second" }, Listed().OrderBy(n => n));

            // Deleting the second listed item leaves one map in the list and one file on disk.
            GameFixture.Run("click Canvas/Editor/LoadMap/Pages/Page-0/MapItem(Clone)[1]/Delete");
            Assert.Single(Listed());
            Assert.Single(Directory.GetFiles(MapFolder));
        }

        [Fact]
        public void ANameMustBeGivenAndPassTheWordFilter()
        {
            OpenWithoutSavedMaps();
            GameFixture.Run("click Canvas/Editor/Toolbar/Save");
            var confirm = Player.Find("Canvas/Editor/SaveMap/Confirm").GetComponent<Button>();
            GameFixture.Run("type Canvas/Editor/SaveMap/Name badword");
            // The filter refuses the name, so Confirm is disabled and IllegalName is shown. An
            // accepted name enables Confirm again.
            Assert.False(confirm.interactable);
            Assert.True(Player.Find("Canvas/Editor/SaveMap/IllegalName").activeSelf);
            GameFixture.Run("type Canvas/Editor/SaveMap/Name Hill");
            Assert.True(confirm.interactable);
        }

        [Fact]
        public void ACorruptFileOrOneHoldingAnotherKindOfDataIsLeftOutOfTheList()
        {
            OpenWithoutSavedMaps();
            SaveAs("Good");
            // Six raw bytes, and below a BinaryFormatter file of a string list, both under map
            // file names.
            File.WriteAllBytes(MapFolder + "Map_Corrupt.sws", new byte[] { 0, 1, 2, 3, 4, 5 });
            using (var file = File.Create(MapFolder + "Map_Foreign.sws"))
#pragma warning disable SYSLIB0011
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new System.Collections.Generic.List<string> { "{}" });
#pragma warning restore SYSLIB0011

            // Only the map saved by the editor is listed.
            Assert.Equal(new[] { "Good" }, Listed());
        }

        // The editor's save kept in Base64 (as SaveDataToStr keeps it) loads back when the text to load is empty.
        [Fact]
        public void TheEditorsBase64SaveLoadsBackWhenNoTextIsGiven()
        {
            var editor = OpenWithoutSavedMaps();
            var storage = Singleton<GameSaveMgr>.shared.Storage;
            var before = storage.Load("TEST_MAP_EDITOR_SAVE_DATA");
            // Base64 of a small JSON map whose FloorSize is 6, 2, 4, stored under the editor's
            // save key.
            var kept = System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("{\"FloorSize\":{\"x\":6,\"y\":2,\"z\":4}}"));
            storage.Save("TEST_MAP_EDITOR_SAVE_DATA", System.Text.Encoding.UTF8.GetBytes(kept));
            try
            {
                // An empty text with true loads from that stored key, as the floor size below
                // shows.
                editor.LoadDataFromStr("", true);
                Assert.Equal(new Vector3Int(6, 2, 4), editor.SaveData.FloorSize);
            }
            // The save put back as it was, so the load panel lists no temporary save for the tests after.
            finally { storage.Save("TEST_MAP_EDITOR_SAVE_DATA", before ?? new byte[0]); }
        }

        [Fact]
        public void AnUnnamedCampaignIsKeptInOneFileThatEachSaveReplaces()
        {
            var files = Singleton<MapEditSaveDataMgr>.shared;
            // A null name and an empty name both go to the same file, and the second save replaces
            // the first one's text.
            var first = files.SaveCampaignData("{\"Round\":1}", null);
            var second = files.SaveCampaignData("{\"Round\":2}", "");
            Assert.Equal(first.FullName, second.FullName);
            Assert.Equal("{\"Round\":2}", files.GetCampaignData(second));
            // Empty data is not saved, and null comes back.
            Assert.Null(files.SaveCampaignData("", "Empty"));
        }
    }
}
