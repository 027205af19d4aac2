/*
 * Walks the main menu into the first campaign's level list and checks level loading, saving and
 * unlocking. Progress is stored as JSON under a single storage key. OpenFirstCampaign writes or
 * deletes that key and replaces the in-memory record, so the menu reads it as on a fresh start.
 * Tests clear the cross-scene panel state list at the end; the menu uses that list to reopen at
 * the levels page.
 */
using System.Linq;
using System.Text;
using Host;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MainMenuTests
    {
        /// <summary>
        /// The storage key for level progress, which the tests read and write directly.
        /// </summary>
        const string Progress = "LEVEL_COMPLETE_SAVE_DATA";
        /// <summary>
        /// The find path of the level items; an index in brackets picks one clone.
        /// </summary>
        const string Levels = "Canvas/Levels/List/LevelItem(Clone)";

        // The main menu as the game starts it: the title page, then any key for the menu.
        internal static void OpenMenu()
        {
            // The null-conditional handles the case where no cross-scene state exists yet;
            // clearing the list makes the menu open at the title page.
            CrossSceneEnvironmentVariables.Current?.ListMainMenuPanelStat?.Clear();
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space");
        }

        // Starts a level of the first campaign from the menu (all its levels opened with Ctrl+L), the
        // pointer resting mid-screen; the menu then forgets the level, so the next opening starts at
        // the first.
        internal static void StartLevel(int index)
        {
            OpenMenu();
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Menu/Campaign\nclick Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)\nframes 3\n" +
                $"key LeftControl+L\nclick {Levels}[{index}]\nclick Canvas/Levels/Detail/Confirm\nwait 1");
            UI_MenuLevelSelectController.SetLastIndex(0);
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }

        internal static void OpenFirstCampaign(string savedProgress)
        {
            // A null argument means no progress, so the key is deleted; any other text is stored
            // as UTF-8 bytes.
            if (savedProgress == null) GameSaveMgr.shared.Storage.DeleteKey(Progress);
            else GameSaveMgr.shared.Storage.Save(Progress, Encoding.UTF8.GetBytes(savedProgress));
            // Read again, as on a start of the game.
            UI_MenuLevelSelectController.LevelProgress = new LevelProgressRecord();
            OpenMenu();
            GameFixture.Run("click Canvas/Menu/Campaign\nclick Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)\nframes 3");
        }

        /// <summary>
        /// Returns the level item at index i; GetComponent on a missing object throws.
        /// </summary>
        static UI_MenuLevelItem Level(int i) => Player.Find(Levels + "[" + i + "]").GetComponent<UI_MenuLevelItem>();

        [Fact]
        public void ALevelChosenInACampaignStartsItsSceneBehindTheLoadingBar()
        {
            OpenFirstCampaign(null);
            var detail = Player.Find("Canvas/Levels/Detail").GetComponent<UI_LevelDetailController>();
            Assert.True(detail.gameObject.activeInHierarchy);
            Assert.Equal("Chapter 1", Player.Find("Canvas/Levels/List/ChapterTitle(Clone)/Text").GetComponent<Text>().text);
            Assert.Equal(("Level 1", "Take the bridge and hold it."), (detail.TxtLevelTitle.text, detail.TxtLevelDescription.text));

            var bar = UI_SceneSwitcher.current.ProgressBar;
            GameFixture.Run("click Canvas/Levels/Detail/Confirm");
            // On confirm the bar is detached from its parent and filled to 0.9; one frame later
            // the battle scene is active, the level id is set and the bar is full; half a second
            // later the bar is destroyed.
            Assert.Null(bar.transform.parent);
            Assert.Equal(0.9f, bar.ImgProgressBar.fillAmount);
            GameFixture.Run("frames 1");
            Assert.Equal(Scenes.Battle, SceneManager.GetActiveScene().name);
            Assert.Equal("Level_01", CrossSceneEnvironmentVariables.Current.StrLevelID);
            Assert.Equal(1f, bar.ImgProgressBar.fillAmount);
            GameFixture.Run("wait 0.5");
            Assert.True(bar == null);
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }

        [Fact]
        public void AWonLevelIsSavedAndOpensTheNextOneInTheMenuAndOnTheResultScreen()
        {
            OpenFirstCampaign(null);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Levels/Detail/Confirm\nwait 1\nclick Canvas/Deploy\nwait 2");
            // The level has a single enemy troop; killing it wins, and six seconds later the
            // result panel offers Next.
            ResultTests.Kill(Assert.Single(ResultTests.Troops(Scenes.EnemyGroup)));
            GameFixture.Run("wait 6");
            Assert.True(GameFixture.Shown("Canvas/Statistic/Panel/Next"));
            // The save holds exactly the one completed level, as compact JSON.
            Assert.Equal("{\"LevelList\":[{\"LevelID\":\"Level_01\",\"Completed\":true}]}", Encoding.UTF8.GetString(GameSaveMgr.shared.Storage.Load(Progress)));

            // The main menu opens again at the levels, the next one open.
            GameFixture.Run("click Canvas/Statistic/Panel/MainMenu\nwait 1");
            Assert.Equal(("Level 2", "Level_Open"), (Level(1).TxtLevelTitle.text, Level(1).ImgLevelCompleted.sprite.name));
            // So it is on the next start of the game, read from the save.
            UI_MenuLevelSelectController.LevelProgress = new LevelProgressRecord();
            OpenMenu();
            GameFixture.Run("click Canvas/Menu/Campaign\nclick Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)\nframes 3");
            Assert.Equal("Level_Open", Level(1).ImgLevelCompleted.sprite.name);
            // Sets the progress key back to none so later tests start clean.
            OpenFirstCampaign(null);
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }

        [Fact]
        public void SavedProgressUnlocksTheLevelsAfterACompletedOneAndCampaignsAfterAllOfTheirs()
        {
            OpenFirstCampaign("{\"LevelList\":[{\"LevelID\":\"Level_01\",\"Completed\":true}]}");
            // With level 1 done: level 1 is completed, level 2 is open, and level 3 is locked and
            // titled with question marks.
            Assert.Equal(new[] { "Level 1", "Level 2", "? ? ?" }, Enumerable.Range(0, 3).Select(i => Level(i).TxtLevelTitle.text));
            Assert.Equal(new[] { "Level_Completed", "Level_Open", "Level_Locked" }, Enumerable.Range(0, 3).Select(i => Level(i).ImgLevelCompleted.sprite.name));
            // Down moves to the next level, and stops before a locked one.
            GameFixture.Run("key S\nkey S");
            var detail = Player.Find("Canvas/Levels/Detail").GetComponent<UI_LevelDetailController>();
            Assert.Equal("Level_02", detail.CurrentProfile.LevelID);
            GameFixture.Run($"click {Levels}[2]");
            Assert.Equal("Level_02", detail.CurrentProfile.LevelID);
            // Ctrl+L opens every level to choose (not the saved progress).
            EngineHost.SetKey(KeyCode.LeftControl, true);
            GameFixture.Run("key L");
            EngineHost.SetKey(KeyCode.LeftControl, false);
            Assert.True(Level(2).Toggle.interactable);

            var second = "Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)[1]";
            Assert.False(Player.Find(second).GetComponent<Toggle>().interactable);
            // With all its levels done the second campaign opens, and the level list steps back to show it.
            OpenFirstCampaign("{\"LevelList\":[{\"LevelID\":\"Level_01\",\"Completed\":true},{\"LevelID\":\"Level_02\",\"Completed\":true},{\"LevelID\":\"Level_03\",\"Completed\":true}]}");
            Assert.True(Player.Find(second).GetComponent<Toggle>().interactable);
            Assert.True(Player.Find(second).activeInHierarchy);
            OpenFirstCampaign(null);
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }

        [Fact]
        public void HoldingCtrlShiftRForFiveSecondsWipesTheLevelProgress()
        {
            OpenFirstCampaign("{\"LevelList\":[{\"LevelID\":\"Level_01\",\"Completed\":true}]}");
            var keys = new[] { KeyCode.LeftControl, KeyCode.LeftShift, KeyCode.R };
            // Holds all three keys for the given game time, releases them, and runs one frame so
            // the release is seen.
            void Hold(float seconds)
            {
                foreach (var k in keys) EngineHost.SetKey(k, true);
                EngineHost.RunFor(seconds);
                foreach (var k in keys) EngineHost.SetKey(k, false);
                EngineHost.RunFrame();
            }
            // Two holds of 4 s, each released before five seconds, leave the progress in place;
            // hold time does not add up across releases.
            Hold(4f);
            Hold(4f);
            Assert.True(UI_MenuLevelSelectController.LevelProgress.GetLevelStatus("Level_01"));
            // A 5.2 s hold passes five seconds, clears the record, saves an empty level list and
            // logs the reset.
            Hold(5.2f);
            Assert.False(UI_MenuLevelSelectController.LevelProgress.GetLevelStatus("Level_01"));
            Assert.Equal("{\"LevelList\":[]}", Encoding.UTF8.GetString(GameSaveMgr.shared.Storage.Load(Progress)));
            Assert.Contains("Reset Level Complete Save Data", GameFixture.Log.ToString());
            CrossSceneEnvironmentVariables.Current.ListMainMenuPanelStat.Clear();
        }
    }
}
