/*
 * Tests of the settings panel, which drive the game through GameFixture.Run scripts and read the
 * result from the screen, the audio listener and the saved storage. Restart clears the loaded
 * settings and sets the window, vsync, volume and language to values other than those the tests
 * choose, so a passing check after it shows that saved values were reapplied. Forget also deletes
 * the saved entry before restarting. The tests that change settings call Forget at their end, so
 * the next test starts from first-start defaults.
 */
using System.Reflection;
using Host;
using LORVIRA;
using Mivador;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tests in one xUnit collection are never run in parallel, and these share static game state
    /// and one storage.
    /// </summary>
    [Collection("Game")]
    public class SettingsTests
    {
        // The next start of the game: settings not read yet, the window, sound and language not as saved.
        internal static void Restart()
        {
            // The private static field is nulled by reflection because there is no public way to
            // make the settings count as not read yet.
            typeof(GameSettings).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            LocalizeUtil.ResetSuffix();
            // These differ from every value AssertApplied expects, so only a reload from storage
            // can make it pass afterwards.
            Screen.SetResolution(800, 600, FullScreenMode.Windowed, 60);
            QualitySettings.vSyncCount = 1;
            AudioListener.volume = 1f;
            MainMenuTests.OpenMenu();
        }

        // Back to the settings of a first start.
        internal static void Forget()
        {
            // With the key gone, the reload finds nothing saved, which is why the first test then
            // sees "en" and a width of 1920.
            GameSaveMgr.shared.Storage.DeleteKey("GameSettings");
            Restart();
        }

        internal static void OpenSettings()
        {
            MainMenuTests.OpenMenu();
            GameFixture.Run("click Canvas/Menu/Settings");
        }

        /// <summary>
        /// These are the values the first test's clicks choose, checked once while live and once
        /// after a restart; precision 3 compares the floats rounded to three decimals.
        /// </summary>
        static void AssertApplied()
        {
            Assert.Equal("de", LocalizeUtil.Suffix);
            Assert.Equal((1280, 720, FullScreenMode.Windowed), (Screen.width, Screen.height, Screen.fullScreenMode));
            Assert.Equal(0, QualitySettings.vSyncCount);
            Assert.Equal(0.8f, AudioListener.volume, 3);
            Assert.Equal(0.9f, GameSettings.GetSFXVolume(), 3);
        }

        [Fact]
        public void SettingsChosenInTheMenuAreAppliedSavedAndRestoredOnTheNextStart()
        {
            OpenSettings();
            // The OK click keeps the new size; without it the resolution prompt's countdown puts
            // the old size back, as the next test shows.
            GameFixture.Run("click Canvas/Settings/VSync/Right\nclick Canvas/Settings/BgmVolume/Left\nclick Canvas/Settings/BgmVolume/Left\n" +
                "click Canvas/Settings/SfxVolume/Left\nchoose Canvas/Settings/Resolution/Size 0\nclick MessageBox(Clone)/OK\n" +
                "choose Canvas/Settings/Resolution/WindowMode 2\nchoose Canvas/Settings/Language 9");
            AssertApplied();
            Assert.Equal("Off [de]", Player.Find("Canvas/Settings/VSync/Label").GetComponent<Text>().text);

            // Restart overwrites the live values, so the second AssertApplied can only pass on
            // values read back from storage.
            Restart();
            AssertApplied();
            Assert.Equal("Settings [de]", Player.Find("Canvas/Menu/Settings/Text").GetComponent<Text>().text);
            Forget();
            Assert.Equal(("en", 1920), (LocalizeUtil.Suffix, Screen.width));
        }

        [Fact]
        public void ANewResolutionNotKeptGoesBackWhenItsCountdownEnds()
        {
            OpenSettings();
            // No OK is clicked, so the countdown runs out: after 10.5 s in all, the old 1920 x
            // 1080 is back and the box is gone, since Player.Find throws ArgumentException when
            // nothing matches.
            GameFixture.Run("choose Canvas/Settings/Resolution/Size 1\nwait 5");
            Assert.Equal((1600, "Keep this resolution? (5)"), (Screen.width, Player.Find("MessageBox(Clone)/Text").GetComponent<Text>().text));
            GameFixture.Run("wait 5.5");
            Assert.Equal((1920, 1080), (Screen.width, Screen.height));
            Assert.Equal("1920 x 1080", Player.Find("Canvas/Settings/Resolution/Size/Caption").GetComponent<Text>().text);
            Assert.Throws<System.ArgumentException>(() => Player.Find("MessageBox(Clone)"));
            Forget();
        }

        [Fact]
        public void TheExitPromptOverAChangedSettingClosesOnItsButtonsAndCanAskAgain()
        {
            OpenSettings();
            GameFixture.Run("click Canvas/Settings/VSync/Right");
            var panel = Player.Find("Canvas/Settings").GetComponent<LORVIRA.UI.UI_Settings>();
            // The resolution switch's message box is put in as the panel's prompt prefab, so
            // CheckBeforeExit shows a box with OK and Cancel buttons.
            var box = typeof(UI_ResolustionSwitch).GetField("messageBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Player.Find("Canvas/Settings/Resolution").GetComponent<UI_ResolustionSwitch>());
            typeof(LORVIRA.UI.UI_Settings).GetField("prefab", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, box);
            panel.CheckBeforeExit();
            GameFixture.Run("wait 1.5\nclick MessageBox(Clone)/OK\nwait 1.5");
            Assert.Throws<System.ArgumentException>(() => Player.Find("MessageBox(Clone)"));
            // The closed prompt's countdown has ended, so leaving again asks again.
            panel.CheckBeforeExit();
            GameFixture.Run("click MessageBox(Clone)/Cancel\nframes 2");
            Assert.Throws<System.ArgumentException>(() => Player.Find("MessageBox(Clone)"));
            Forget();
        }

        [Fact]
        public void AnUnreadableSavedSettingsEntryIsDroppedAndTheDefaultsApply()
        {
            // Three bytes that do not load as settings; the restart has to log the failure, drop
            // the key and fall back to the defaults.
            GameSaveMgr.shared.Storage.Save("GameSettings", new byte[] { 0x0a, 0xff, 0xff });
            Restart();
            Assert.Contains("failed to load settings", GameFixture.Log.ToString());
            Assert.False(GameSaveMgr.shared.Storage.HasKey("GameSettings"));
            Assert.Equal((1920, 1080, FullScreenMode.FullScreenWindow, "en"), (Screen.width, Screen.height, Screen.fullScreenMode, LocalizeUtil.Suffix));
        }

        // The UI sounds play on the first sound manager's source for the whole game: a volume
        // chosen in a later menu reaches it.
        [Fact]
        public void TheSoundVolumeChosenInALaterMenuReachesTheUISoundsOfTheWholeGame()
        {
            // Opening the menu here and again inside OpenSettings makes the sound manager in use a
            // later one than the first.
            MainMenuTests.OpenMenu();
            OpenSettings();
            GameFixture.Run("click Canvas/Settings/SfxVolume/Left");
            // The static source is read by reflection; NotSame shows it is not the current
            // manager's own UI source, yet it still has the chosen volume.
            var ui = (CriAtomSource)typeof(AudioMgr).GetField("uiSource", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.NotSame(AudioMgr.current.CriUISound, ui);
            Assert.Equal(GameSettings.GetSFXVolume(), ui.volume, 3);
            Forget();
        }
    }
}
