using System.Linq;
using Host;
using Mivador.UI;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.CampTests;

namespace Game.Tests
{
    // Portraits drawn from parts: the tavern's heroes and the camp's portrait editor.
    [Collection("Game")]
    public class PortraitTests
    {
        [Fact]
        public void TheEditorStepsThroughPartsAndAClosedHelmetLeavesNoHairToChoose()
        {
            NewGame();
            Run("click @Menu/Portrait");
            var edit = Player.Find(C + "PortraitEditor").GetComponent<UI_PortraitEdit>();
            string Part(string key) => edit.TargetData.ListParts.Find(p => p.Key == key)?.Value;
            var hair = Player.Find(C + "PortraitEditor/Parts/Part(Clone)[1]").GetComponent<UI_PortraitEditPartItem>();

            // The target names no helmet, so the editor starts on the last one, a closed helmet.
            Assert.Equal("Helmet_Closed", Part("Helmet"));
            Assert.Equal(("---", false), (hair.TxtPartName.text, hair.BtnNext.interactable));
            Assert.NotNull(edit.TargetData.TPortrait);

            Run("click @PortraitEditor/Parts/Part(Clone)[0]/Next");
            Assert.Equal("Helmet_Open", Part("Helmet"));
            Assert.True(hair.BtnNext.interactable);
            Assert.StartsWith("Hair_", Part("Hair"));
            Assert.Equal("Open helmet", Player.Find(C + "PortraitEditor/Parts/Part(Clone)[0]/Name").GetComponent<Text>().text);
            Run("click @PortraitEditor/Close");
        }

        [Fact]
        public void AHiredHerosPortraitIsDrawnFromThePartsTheTavernDrew()
        {
            NewGame();
            var hero = Hire(0);
            var parts = hero.CustomizedPortrait.ListParts;
            Assert.Equal(("Body", hero.UnitType), (parts[0].Key, parts[0].Value));
            Assert.All(parts.Skip(1), p => Assert.Contains(p.Key, new[] { "Helmet", "Hair", "Beard" }));
            // The hero list draws the portrait and the avatars it shows.
            Assert.NotNull(hero.CustomizedPortrait.TPortrait);
            Assert.NotNull(hero.CustomizedPortrait.TAvatar);
            Assert.Same(hero.CustomizedPortrait.TAvatar, Player.Find(C + "Heroes/List/Hero(Clone)/Toggle/Normal").GetComponent<Image>().sprite.texture);
        }
    }
}
