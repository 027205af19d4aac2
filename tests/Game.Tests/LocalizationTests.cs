/*
 * Drives the running game through script commands and checks how language settings reach visible
 * text: the menu changelog's paging and its switch to a chosen language, the fallback of campaign
 * and level titles when a language lacks them, and the word filter's handling of digits. Tests
 * that change the language end with SettingsTests.Forget. The filter test puts the filter back in
 * a finally block. This keeps later tests in the shared "Game" collection from seeing a changed
 * language or word list.
 */
using System.Collections.Generic;
using System.Reflection;
using Host;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameFixture;

namespace Game.Tests
{
    [Collection("Game")]
    public class LocalizationTests
    {

        [Fact]
        public void TheChangelogShowsItsNewestPageThenTheNextInTheChosenLanguage()
        {
            MainMenuTests.OpenMenu();
            GameFixture.Run("wait 1.5");
            var log = Text("Canvas/Menu/Changelog/Content/Log");
            // Carriage returns are removed first, so the prefix check holds whether the changelog
            // uses CRLF or LF line ends.
            Assert.StartsWith("<color=yellow><i>2021-11-05</i></color>\nFixes to sieges and fire.\n", log.Replace("\r", ""));
            Assert.Contains("2021-03-20", log);
            // The first page holds some entries but not the oldest one, which only shows on the
            // next page after the pause.
            Assert.DoesNotContain("2021-02-14", log);
            // In full view (the pointer over it) the next page comes after a pause.
            GameFixture.Run("click Canvas/Menu/Changelog\nwait 3.5");
            Assert.Contains("First release.", Text("Canvas/Menu/Changelog/Content/Log"));

            // Language index 0 is the one whose entries carry the [chs] tag, as the check below
            // shows.
            GameFixture.Run("click Canvas/Menu/Settings\nchoose Canvas/Settings/Language 0\nkey Escape\nwait 1");
            Assert.Contains("Fixes to sieges and fire. [chs]", Text("Canvas/Menu/Changelog/Content/Log"));
            SettingsTests.Forget();
        }

        // Campaign texts have Simplified Chinese, English and Japanese; the level texts every language.
        [Theory]
        [InlineData(3, "Campaign 1 [jp]", "Level 1 [jp]")]
        [InlineData(1, "Campaign 1 [chs]", "Level 1 [cht]")]
        [InlineData(9, "Campaign 1", "Level 1 [de]")]
        public void TextsOfALanguageWithoutThemFallBackToAnother(int language, string campaign, string level)
        {
            SettingsTests.OpenSettings();
            GameFixture.Run($"choose Canvas/Settings/Language {language}\nkey Escape\nclick Canvas/Menu/Campaign");
            Assert.Equal(campaign, Text("Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)/TitleBackground/Title"));
            GameFixture.Run("click Canvas/Campaign/CampaignSelect/Scroll/Viewport/Pages/Page-1/CampaignItem(Clone)\nframes 3");
            Assert.Equal(level, Text("Canvas/Levels/Detail/Title"));
            SettingsTests.Forget();
        }

        // Digits are part of a word, not separators: a banned word that holds them is found and masked.
        [Fact]
        public void TheWordFilterFindsAndMasksABannedWordThatHoldsDigits()
        {
            WordFilter.Init();
            // ListMatchWord is private and static, so it is reached by reflection with a null
            // target. Adding to the returned list changes the list the filter itself reads.
            var words = (List<string>)typeof(WordFilter).GetField("ListMatchWord", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            words.Add("cheat99");
            try
            {
                // CheckStr matches the input though it differs from the added word in case and has
                // a space before the digits.
                Assert.True(WordFilter.CheckStr("Cheat 99"));
                Assert.Equal("a ******* b", WordFilter.ReplaceStr("a cheat99 b"));
            }
            finally
            {
                // Init(true) sits in finally so it runs even when an assertion fails.
                WordFilter.Init(true);
            }
        }
    }
}
