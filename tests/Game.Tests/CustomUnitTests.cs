/*
 * Tests the sandbox's custom unit editor by running click-and-type scripts through GameFixture.Run
 * on its UI paths. OpenManager wipes the player's unit folder before opening the template, so each
 * test starts with only the built-in units. Each test then checks the manager's in-memory
 * DictUnits and ListUnitSet and, where a save is claimed, the files under the persistent data path
 * (UNIT_<id>.tu, SET_<id>.set), read back through MapEditSaveDataMgr. The last tests carry a unit
 * into a troop through the troop panel's selector and play the map, so editor, save and spawn are
 * covered end to end.
 */
using System.IO;
using System.Linq;
using Host;
using Mivador;
using Mivador.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one at a time, so these share the loaded scenes and
    /// the save folder without racing the other "Game" test classes.
    /// </summary>
    [Collection("Game")]
    public class CustomUnitTests
    {
        /// <summary>
        /// Root of every editor path the scripts click or type into; the unit list, unit detail and
        /// set detail all hang under it.
        /// </summary>
        const string Units = "Canvas/Editor/Units";

        /// <summary>
        /// File names are appended to this string directly, as UnitFolder + "UNIT_" + id + ".tu",
        /// so no separator is added here.
        /// </summary>
        static string UnitFolder => Application.persistentDataPath + MapEditSaveDataMgr._UnitDataPath;

        // The sandbox's unit manager, open, with no units or sets of the player's yet.
        static UI_UnitManagementBaseView OpenManager()
        {
            // Removes units and sets saved by earlier tests, which would otherwise change counts
            // such as the 12 built-in units; the Exists check is needed because Directory.Delete
            // throws on a missing folder.
            if (Directory.Exists(UnitFolder)) Directory.Delete(UnitFolder, true);
            Sandbox.OpenTemplate();
            // The short wait gives the panel time to open before the view component is fetched.
            GameFixture.Run("click Canvas/Editor/Toolbar/Units\nwait 0.3");
            return Player.Find(Units).GetComponent<UI_UnitManagementBaseView>();
        }

        /// <summary>
        /// Init/Confirm must come before the Name and HP fields are typed; HP goes in as text, so
        /// the editor's own limits decide the stored value.
        /// </summary>
        static void AddUnit(string name, string hp) => GameFixture.Run(
            "click " + Units + "/AddUnit\nclick " + Units + "/UnitDetail/Editor/Init/Confirm\n" +
            "type " + Units + "/UnitDetail/Editor/Basic/Name " + name + "\n" +
            "type " + Units + "/UnitDetail/Editor/Basic/HP/Edit/Input " + hp + "\n" +
            "click " + Units + "/UnitDetail/Editor/Confirm\nwait 0.3");

        [Fact]
        public void ANewUnitIsSavedAndListedWithTheBuiltInOnesNextTime()
        {
            var manager = OpenManager();
            // With the folder wiped, only the 12 built-in units are listed.
            Assert.Equal(12, manager.DictUnits.Count);
            AddUnit("Pikeman", "120");
            var unit = manager.DictUnits.Values.Single(u => u.CustomUnitName == "Pikeman");
            Assert.Equal(120, unit.UnitHP);
            // Confirming the editor writes the unit straight to disk under its id.
            Assert.True(File.Exists(UnitFolder + "UNIT_" + unit.UnitID + ".tu"));

            // Reopening the template reloads from disk, so 13 below is the 12 built-in units plus
            // Pikeman read back from its file.
            Sandbox.OpenTemplate();
            var loaded = CustomUnitListLoader.current.GetUnit(unit.UnitID);
            Assert.Equal(("Pikeman", 120), (loaded.CustomUnitName, loaded.UnitHP));
            Assert.Equal(13, CustomUnitListLoader.current.LoadedUnits.Count());
        }

        [Fact]
        public void ANewSetTakesInTheUnitsMovedIntoItAndIsSaved()
        {
            var manager = OpenManager();
            AddUnit("Pikeman", "120");
            // The mode switches come first, then members are picked inside EditMembers and applied
            // before the set's own Confirm; the asserts below expect the single candidate clicked
            // to be Pikeman.
            GameFixture.Run(
                "click " + Units + "/Filters/Custom\nwait 0.2\n" +
                "click " + Units + "/Modes/SET_EDIT\nwait 0.2\n" +
                "click " + Units + "/UnitList/TabSet/NewSet\n" +
                "type " + Units + "/SetDetail/Editor/Name Guards\n" +
                "click " + Units + "/SetDetail/Editor/EditMembers\n" +
                "click " + Units + "/SetDetail/Editor/Members/NotInSet/Candidate(Clone)/Select\n" +
                "click " + Units + "/SetDetail/Editor/Members/ApplyMembers\n" +
                "click " + Units + "/SetDetail/Editor/Confirm\nwait 0.3");

            var unit = manager.DictUnits.Values.Single(u => u.CustomUnitName == "Pikeman");
            var set = manager.ListUnitSet.Values.Single(s => s.SetData.SetName == "Guards");
            Assert.Equal(unit, set.ListUnit.Single().Data);
            // The set file stores member ids only, so the check compares against unit.UnitID
            // rather than the unit object.
            var saved = Singleton<MapEditSaveDataMgr>.shared.GetSetData(new FileInfo(UnitFolder + "SET_" + set.SetData.SetID + ".set"));
            Assert.Equal(new[] { unit.UnitID }, saved.ListUnitID);
        }

        // A new set begun and discarded leaves the card on the set shown before: its Edit and Delete act on that set.
        [Fact]
        public void AfterANewSetIsDiscardedTheShownSetIsEditedAndDeleted()
        {
            var manager = OpenManager();
            const string d = Units + "/SetDetail";
            // Guards is created, a second NewSet is discarded, then Edit renames the shown set to
            // Watch; Guards vanishing below shows Edit acted on the set shown before the discard,
            // not on a new one.
            GameFixture.Run("click " + Units + "/Modes/SET_EDIT\nwait 0.2\nclick " + d + "/Card/NewSet\ntype " + d + "/Editor/Name Guards\nclick " + d + "/Editor/Confirm\nwait 0.3\n" +
                "click " + d + "/Card/NewSet\nclick " + d + "/Editor/Discard\nclick " + d + "/Card/Edit\ntype " + d + "/Editor/Name Watch\nclick " + d + "/Editor/Confirm\nwait 0.3");
            Assert.Single(manager.ListUnitSet.Values, s => s.SetData.SetName == "Watch");
            Assert.DoesNotContain(manager.ListUnitSet.Values, s => s.SetData.SetName == "Guards");

            // Same order again: after a discarded NewSet, Delete must remove Watch.
            GameFixture.Run("click " + d + "/Card/NewSet\nclick " + d + "/Editor/Discard\nclick " + d + "/Card/Delete\nwait 0.3");
            Assert.DoesNotContain(manager.ListUnitSet.Values, s => s.SetData.SetName == "Watch");
        }

        [Fact]
        public void AUnitsValuesStayInTheirLimitsAndAnUnfitNameIsRefused()
        {
            var manager = OpenManager();
            AddUnit("badword", "9999");
            // The HP typed past its most (500) comes out at 500; the filtered name leaves the type's default name.
            var unit = manager.DictUnits.Values.Single(u => u.UnitID == manager.CurrentUnit.Data.UnitID);
            Assert.Equal(500, unit.UnitHP);
            Assert.NotEqual("badword", unit.CustomUnitName);
        }

        // A unit read from a soldier of the battle (its agent on the soldier itself, at a scale of one) moves as fast as it.
        [Fact]
        public void AUnitReadFromASoldierKeepsItsSpeed()
        {
            BattleTests.Deploy();
            // Units[1] is one soldier of the deployed Shields troop.
            var soldier = CommandTests.Shields.Units[1];
            // Checked first so the speed comparison runs at a scale of one.
            Assert.Equal(Vector3.one, soldier.transform.localScale);
            var unit = new CustomUnitData();
            unit.LoadFromUnitPrefab(soldier.gameObject);
            Assert.Equal(soldier.Agent.speed, unit.UnitSPD);
        }

        [Fact]
        public void DeletingAUnitRemovesItsFile()
        {
            var manager = OpenManager();
            AddUnit("Pikeman", "120");
            // The id is read while the new unit is still the editor's current one, before Delete.
            var id = manager.CurrentUnit.Data.UnitID;
            GameFixture.Run("click " + Units + "/UnitDetail/Card/Delete\nwait 0.3");
            Assert.False(manager.DictUnits.ContainsKey(id));
            Assert.False(File.Exists(UnitFolder + "UNIT_" + id + ".tu"));
        }

        // The troop panel's unit selector, opened again, shows the unit the troop was given.
        [Fact]
        public void TheUnitSelectorOpensOnTheTroopsUnit()
        {
            Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            const string selector = "Canvas/Editor/Troops/UnitSelect";
            GameFixture.Run("click Canvas/Editor/Troops/TroopUnit/Change\nwait 0.3");
            // The true argument includes inactive rows, so the index found counts the same
            // children as the Unit(Clone)[n] path.
            var rows = Player.Find(selector + "/UnitList/TabUnit/Scroll/Content").GetComponentsInChildren<UI_UnitManagement_UnitItem>(true).ToList();
            // Select then Take gives the troop the crossbow unit; Change is clicked again to
            // reopen the selector for the check.
            GameFixture.Run("click " + selector + "/UnitList/TabUnit/Scroll/Content/Unit(Clone)[" + rows.FindIndex(r => r.Data.UnitID == "BUILD_IN_Basic_CrossBow") + "]/Select\nclick " + selector + "/Take\nwait 0.2\n" +
                "click Canvas/Editor/Troops/TroopUnit/Change\nwait 0.3");
            Assert.Equal("BUILD_IN_Basic_CrossBow", Player.Find(selector).GetComponent<UI_UnitManagementBaseView>().CurrentUnit.Data.UnitID);
        }

        [Fact]
        public void AUnitsPortraitIsChangedInItsEditorAndSavedWithIt()
        {
            var manager = OpenManager();
            const string portrait = Units + "/UnitDetail/Editor/PortraitEditor";
            GameFixture.Run("click " + Units + "/AddUnit\nclick " + Units + "/UnitDetail/Editor/Init/Confirm\ntype " + Units + "/UnitDetail/Editor/Basic/Name Pikeman\nclick " + Units + "/UnitDetail/Editor/Basic/EditPortrait");
            // The new unit names no helmet: the editor starts on the closed one.
            Assert.Equal("Closed helmet", GameFixture.Text(portrait + "/Parts/Part(Clone)[0]/Name"));
            // Next steps the first part from the closed helmet to the next one; Apply closes the
            // portrait editor and Confirm saves the unit, so the file should hold Helmet_Open.
            GameFixture.Run("click " + portrait + "/Parts/Part(Clone)[0]/Next\nclick " + portrait + "/Apply\nclick " + Units + "/UnitDetail/Editor/Confirm\nwait 0.3");

            var id = manager.CurrentUnit.Data.UnitID;
            var saved = Singleton<MapEditSaveDataMgr>.shared.GetUnitData(new FileInfo(UnitFolder + "UNIT_" + id + ".tu"));
            Assert.Equal(("Pikeman", "Helmet_Open"), (saved.CustomUnitName, saved.CustomizedPortrait.ListParts.Find(p => p.Key == "Helmet").Value));
        }

        // An active ability, the largest body size and a helmet, picked in the unit's editor; the troop that is given
        // the unit (as its soldiers and its hero) is spawned with them in the played map.
        [Fact]
        public void AUnitsAbilityBodySizeAndEquipmentAreSavedAndAPlayedMapSpawnsItWithThem()
        {
            var manager = OpenManager();
            const string e = Units + "/UnitDetail/Editor";
            GameFixture.Run("click " + Units + "/AddUnit\nclick " + e + "/Init/Confirm\ntype " + e + "/Basic/Name Pikeman\nclick " + e + "/Basic/EditAbilities");
            // The first pool item's ability name is read before clicking it, so the saved ability
            // can be compared by name.
            var ability = Player.Find(e + "/AbilityList/Pool/Ability(Clone)[0]").GetComponent<UI_UnitManagement_AbilityItem>().Ability;
            // Size(Clone)[3] is the size that saves as a 1.5 scale; Equipment(Clone)[2] opens a
            // slot whose Items entry [1] saves as Helmet01.
            GameFixture.Run("click " + e + "/AbilityList/Pool/Ability(Clone)[0]\nclick " + e + "/AbilityList/Confirm\n" +
                "click " + e + "/Basic/EditBodyShape\nclick " + e + "/BodyShape/Sizes/Size(Clone)[3]/Select\nclick " + e + "/BodyShape/Apply\n" +
                "click " + e + "/Basic/Equipment/Equipment(Clone)[2]/Select\nclick " + e + "/EquipmentList/Items/Content/Equipment(Clone)[1]/Select\n" +
                "click " + e + "/EquipmentList/Apply\nclick " + e + "/Confirm\nwait 0.3");
            var id = manager.CurrentUnit.Data.UnitID;
            var saved = Singleton<MapEditSaveDataMgr>.shared.GetUnitData(new FileInfo(UnitFolder + "UNIT_" + id + ".tu"));
            // Single() also checks that exactly one ability and one piece of equipment were saved.
            Assert.Equal((ability, new Vector3(1.5f, 1.5f, 1.5f), "Helmet01"), (saved.ListUnitAbilities.Single().AbilityName, saved.UnitScaler, saved.UnitEquipment.ListEquipments.Single().Equipment.EquipmentUniqueMark));

            // A troop given the unit in the troop panel's selector, and the map played.
            GameFixture.Run("click " + Units + "/Close\nclick Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            const string selector = "Canvas/Editor/Troops/UnitSelect";
            // The same unit is given both as the troop's soldiers and as its hero.
            foreach (var item in new[] { "TroopUnit", "HeroUnit" })
            {
                GameFixture.Run("click Canvas/Editor/Troops/" + item + "/Change\nwait 0.3");
                var rows = Player.Find(selector + "/UnitList/TabUnit/Scroll/Content").GetComponentsInChildren<UI_UnitManagement_UnitItem>(true).ToList();
                // The rows of an earlier opening stay, hidden, before the list's new ones.
                GameFixture.Run("click " + selector + "/UnitList/TabUnit/Scroll/Content/Unit(Clone)[" + rows.FindIndex(r => r.Data.UnitID == id && r.gameObject.activeSelf) + "]/Select\nclick " + selector + "/Take\nwait 0.2");
            }
            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nclick Canvas/Play/Start\nwait 0.5");
            // Only one troop was placed, so the first Troop found is the one given the unit.
            var troop = Object.FindObjectOfType<Mivador.Unit.Troop>();
            Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), troop.Data.UnitScaler);
            // Its portrait in the roster picked, the troop's skill bar shows the ability's button.
            GameFixture.Run("click Canvas/Roster/Avatar(Clone)\nwait 0.2");
            // The button must be active in the hierarchy, not merely present among the skill bar's
            // children.
            Assert.Contains(Player.Find("Canvas/Selected/Abilities").GetComponentsInChildren<TroopAbilityUIBtn>(), b => b.Ability?.AbilityName == ability && b.gameObject.activeInHierarchy);
            // The helmet reaches the spawned troop through its hero's appearance slots, matched by
            // equipment id.
            Assert.Contains(troop.Data.TheHeroSaveData.UnitAppearanceSlotSaveDatas, q => q.EquipmentID == saved.UnitEquipment.ListEquipments.Single().Equipment.EquipmentID);
        }
    }
}
