/*
 * Tests portraits that are assembled from key/value part lists. The first test adds a unit in the
 * sandbox's unit manager, opens its portrait editor, and checks how stepping the helmet changes
 * the hair row. The second builds a random-portrait manager and a picker by hand, with a part kind
 * that has no parts listed. The third hires a hero through the `CampTests` helpers and compares
 * its parts and drawn textures with the tavern's hero list.
 */
using System.Linq;
using Host;
using Mivador.UI;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.CampTests;

namespace Game.Tests
{
    // Portraits drawn from parts: the tavern's heroes and the portrait editor of a unit in the sandbox's unit manager.
    [Collection("Game")]
    public class PortraitTests
    {
        [Fact]
        public void TheEditorStepsThroughPartsAndAClosedHelmetLeavesNoHairToChoose()
        {
            Sandbox.OpenTemplate();
            // `E` is the editor's path. Part rows are addressed by index: `[0]` is the helmet row
            // and `[1]` is the hair row.
            const string Units = "Canvas/Editor/Units/", E = Units + "UnitDetail/Editor/PortraitEditor";
            GameFixture.Run($"click Canvas/Editor/Toolbar/Units\nwait 0.3\nclick {Units}AddUnit\nclick {Units}UnitDetail/Editor/Init/Confirm\nclick {Units}UnitDetail/Editor/Basic/EditPortrait");
            var edit = Player.Find(E).GetComponent<UI_PortraitEdit>();
            // Returns null when no part has that key, so a missing key fails the asserts instead
            // of throwing.
            string Part(string key) => edit.TargetData.ListParts.Find(p => p.Key == key)?.Value;
            var hair = Player.Find(E + "/Parts/Part(Clone)[1]").GetComponent<UI_PortraitEditPartItem>();

            // The new unit names no helmet, so the editor starts on the last one, a closed helmet.
            Assert.Equal("Helmet_Closed", Part("Helmet"));
            // Under a closed helmet, the hair row shows "---" and its Next button is disabled.
            Assert.Equal(("---", false), (hair.TxtPartName.text, hair.BtnNext.interactable));
            Assert.NotNull(edit.TargetData.TPortrait);

            // One step on the helmet row reaches the open helmet, which re-enables hair and fills
            // in a `Hair_` value.
            GameFixture.Run($"click {E}/Parts/Part(Clone)[0]/Next");
            Assert.Equal("Helmet_Open", Part("Helmet"));
            Assert.True(hair.BtnNext.interactable);
            Assert.StartsWith("Hair_", Part("Hair"));
            Assert.Equal("Open helmet", GameFixture.Text(E + "/Parts/Part(Clone)[0]/Name"));
            GameFixture.Run($"click {E}/Back");
        }

        [Fact]
        public void APartPickerWhoseKindHasNoPartsWakesAndStepsKeepingItsLabelAndFollowsItsRandomToggle()
        {
            var mgr = new UnityEngine.GameObject("Generator").AddComponent<PortraitRandomMgr>();
            var beards = new UnityEngine.GameObject("Order_Beard").AddComponent<PortraitRandom>();
            beards.ConfigName = "Beard";
            mgr.ListGenerateOrder.Add(beards);
            var picker = new UnityEngine.GameObject("Picker");
            // The picker stays inactive until every field is set, so it wakes with them once
            // activated below.
            picker.SetActive(false);
            var tester = picker.AddComponent<PortraitTester>();
            tester.Mgr = mgr;
            tester.configName = "Beard";
            tester.txt = new UnityEngine.GameObject("Label").AddComponent<Text>();
            tester.txt.text = "---";
            tester.Randomrized = new UnityEngine.GameObject("Random").AddComponent<Toggle>();
            tester.Randomrized.isOn = true;

            picker.SetActive(true);
            // With no parts of its kind, Next then Previous leave the label at "---". The
            // manager's `Randomized` follows the toggle, which was set on.
            tester.OnRandomizedNext();
            tester.OnRandomizedPre();
            Assert.Equal("---", tester.txt.text);
            Assert.True(mgr.Randomized);
            foreach (var o in new UnityEngine.Component[] { mgr, beards, tester, tester.txt, tester.Randomrized })
                UnityEngine.Object.Destroy(o.gameObject);
        }

        [Fact]
        public void AHiredHerosPortraitIsDrawnFromThePartsTheTavernDrew()
        {
            NewGame();
            var hero = Hire(0);
            var parts = hero.CustomizedPortrait.ListParts;
            // The first part is always the body, keyed by the hero's unit type.
            Assert.Equal(("Body", hero.UnitType), (parts[0].Key, parts[0].Value));
            Assert.All(parts.Skip(1), p => Assert.Contains(p.Key, new[] { "Helmet", "Hair", "Beard" }));
            // The hero list draws the portrait and the avatars it shows.
            Assert.NotNull(hero.CustomizedPortrait.TPortrait);
            Assert.NotNull(hero.CustomizedPortrait.TAvatar);
            // Compared by reference: the list's toggle image shows the very avatar texture the
            // portrait holds.
            Assert.Same(hero.CustomizedPortrait.TAvatar, Player.Find(C + "Heroes/List/Hero(Clone)/Toggle/Normal").GetComponent<Image>().sprite.texture);
        }
    }
}
