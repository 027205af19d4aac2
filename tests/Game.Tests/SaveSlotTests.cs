/*
 * Drives the camp scene's save/load panel with scripted clicks, typing and keys, and judges each
 * slot by the camp's title, its coins and the slot buttons. Slot, SaveAs and DeleteAll build the
 * command strings that GameFixture.Run plays. Both tests share the game's stored slots, so each
 * ends with DeleteAll, and the first also clears them before its first save.
 */
using System.IO;
using System.Text;
using Host;
using Mivador;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameFixture;

namespace Game.Tests
{
    [Collection("Game")]
    public class SaveSlotTests
    {
        const string Camp = "Camp/Canvas/";
        const string Panel = Camp + "PanelSaveLoad";

        static Button Slot(int n) => Player.Find($"{Panel}/Slots/Slot ({n})/Button").GetComponent<Button>();

        static void SaveAs(int slot, string name) =>
            GameFixture.Run($"click {Panel}/Slots/Slot ({slot})/Button\ntype {Panel}/PanelInputName/Name {name}\nclick {Panel}/PanelInputName/OK");

        /// <summary>
        /// The confirming button of the dialog is its second one, index 1.
        /// </summary>
        static void DeleteAll() => GameFixture.Run($"click {Camp}Menu/DeleteAll\nclick {Camp}SimpleDialog/Buttons/Button(Clone)[1]");

        [Fact]
        public void ACampIsSavedToASlotLoadedBackStartedAnewAndAllSlotsDeleted()
        {
            MainMenuTests.OpenMenu();
            GameFixture.Run("click Canvas/Menu/Start\nwait 1");
            // No slot saved yet.
            DeleteAll();
            // Not saved yet: saving asks for a slot and a name.
            GameFixture.Run($"click {Camp}Menu/Save");
            Assert.Equal("保存游戏存档", Text($"{Panel}/Title"));
            SaveAs(3, "First camp");
            Assert.False(Player.Find(Panel).activeSelf);
            // Slot 3 is stored under the key ending in 2, and the next test writes slot 2's data
            // under the key ending in 1: a slot's key carries its number less one.
            Assert.StartsWith("Slot 3/First camp/", Text(Camp + "Top/Title"));
            // Kept in PlayerPrefs (no Steam cloud here), which are written out at once.
            Assert.Contains("\"SWS_Campaign_SaveSlots_2\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));

            // A supply bought after the save is undone by loading slot 3, which gives back 1800
            // coins; slot 1 was never saved, so its button is disabled.
            GameFixture.Run($"click {Camp}Top/BuySupply\nclick {Camp}Menu/Load");
            Assert.Equal(("读取游戏存档", "First camp", false), (Text($"{Panel}/Title"), Text($"{Panel}/Slots/Slot (3)/Name"), Slot(1).interactable));
            GameFixture.Run($"click {Panel}/Slots/Slot (3)/Button");
            Assert.Equal("1800", Text(Camp + "Top/Coins"));
            // Saved once, it saves to its slot at once.
            GameFixture.Run($"click {Camp}Top/BuySupply\nclick {Camp}Menu/Save");
            Assert.False(Player.Find(Panel).activeSelf);

            // A new camp starts at 1800 coins. Slot 3 now gives 1750, so the quick save kept the
            // 50-coin purchase made just before it.
            GameFixture.Run($"click {Camp}Menu/NewGame\nframes 2");
            Assert.Equal(("未保存", "1800"), (Text(Camp + "Top/Title"), Text(Camp + "Top/Coins")));
            GameFixture.Run($"click {Camp}Menu/Load\nclick {Panel}/Slots/Slot (3)/Button");
            Assert.Equal("1750", Text(Camp + "Top/Coins"));

            DeleteAll();
            Assert.Equal("未保存", Text(Camp + "Top/Title"));
            // The deleted slots are not listed, nor written back by the next save.
            GameFixture.Run($"click {Camp}Menu/Save");
            SaveAs(1, "Second camp");
            GameFixture.Run($"click {Camp}Menu/Load");
            Assert.Equal((true, false), (Slot(1).interactable, Slot(3).interactable));
            Assert.True(Player.Find($"{Panel}/Slots/Slot (3)/Empty").activeSelf);
            GameFixture.Run("key Escape");
            DeleteAll();
        }

        [Fact]
        public void ASlotNamedEmptyIsSavedAsNoNameAndAnUnreadableSlotLoadsAsANewCamp()
        {
            GameFixture.Load(Scenes.Camp);
            GameFixture.Run($"click {Camp}Menu/NewGame\nframes 2\nclick {Camp}Top/BuySupply\nclick {Camp}Menu/SaveAs");
            SaveAs(2, "Empty");
            Assert.StartsWith("Slot 2/NO Name/", Text(Camp + "Top/Title"));
            // Overwrites slot 2's data with JSON cut short, so the next load cannot parse it.
            GameSaveMgr.shared.Storage.Save("SWS_Campaign_SaveSlots_1", Encoding.UTF8.GetBytes("{\"Coins\": 17"));
            GameFixture.Run($"click {Camp}Menu/Load\nclick {Panel}/Slots/Slot (2)/Button");
            // The unreadable slot loads as a fresh camp, 1800 coins on day 1 rather than 1750, yet
            // the camp keeps slot 2 and its name.
            Assert.Equal(("1800", "1"), (Text(Camp + "Top/Coins"), Text(Camp + "Top/Days")));
            Assert.StartsWith("Slot 2/NO Name/", Text(Camp + "Top/Title"));
            DeleteAll();
        }
    }
}
