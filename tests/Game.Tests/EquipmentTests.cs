using System.Linq;
using Host;
using LORVIRA.Equipment;
using Mivador;
using Mivador.UI;
using Xunit;
using static Game.Tests.CampTests;

namespace Game.Tests
{
    // The camp's equipment panel: a hero's slots, the inventory it takes gear from, and the stats before
    // and after.
    [Collection("Game")]
    public class EquipmentTests
    {
        const string Combat = "Equipment/Combat/";

        static UI_EquipmentInventoryItem Item(string name) =>
            Player.Find(C + Combat + "Inventory/List").GetComponentsInChildren<UI_EquipmentInventoryItem>().First(i => i.ItemName.text == name);

        static void Pick(string name)
        {
            int n = Player.Find(C + Combat + "Inventory/List").GetComponentsInChildren<UI_EquipmentInventoryItem>().ToList().IndexOf(Item(name));
            Run($"click @{Combat}Inventory/List/Item(Clone)[{n}]/Toggle");
        }

        [Fact]
        public void ASpearTakesBothHandSlotsOfTheSelectedHeroAndRaisesItsAttack()
        {
            NewGame();
            var hero = Hire(0);
            Select(0);
            int atk = hero.UnitAtk.Value;
            Run("click @Menu/Equipment\nclick @Equipment/Overall/Slots/Hand0/Toggle");
            Assert.True(Player.Find(C + Combat).activeSelf);

            // The preview compares the troop's attack before and after.
            Pick("Spear");
            Assert.Equal(("+12", (atk + 12).ToString()), (Text(Combat + "Attributes/Atk/Texts/Compare"), Text(Combat + "Attributes/Atk/Texts/After")));
            Run("click @Equipment/Combat/Slots/Hand0/TakeOnOff/TakeOn");

            var saved = Assert.Single(hero.EquipmentSlotSaveDatas);
            Assert.Equal("Weapon_Spear_Spear01", saved.EquipmentID);
            Assert.Equal(new[] { 0, 1 }, saved.PlaceHolderDatas.Select(p => p.HolderSlotIndex));
            Assert.All(saved.PlaceHolderDatas, p => Assert.Equal(EquipmentBase.EquipmentSlotType.Hand, p.HolderSlotType));
            Assert.Equal(atk + 12, hero.UnitAtk.Value);
            Assert.Equal("98/99", Item("Spear").ItemCount.text);

            // The hand slot stays selected; a helmet picked under the helmet filter leaves the spear on.
            Run($"click @{Combat}Inventory/Filters/Helmet\nclick @{Combat}Inventory/Filters/Helmet");
            Pick("Helmet");
            Assert.Equal(("0", (atk + 12).ToString()), (Text(Combat + "Attributes/Atk/Texts/Compare"), Text(Combat + "Attributes/Atk/Texts/After")));
            Run("click @Equipment/Close");
        }

        [Fact]
        public void GearIsSavedWithTheHerosOtherEditsAndLoadedBack()
        {
            NewGame();
            var hero = Hire(0);
            Select(0);
            int atk = hero.UnitAtk.Value, hp = hero.HeroHP.Value;
            // An edit to the camp's working copy of the hero, then gear put straight on the hero.
            Run("click @HeroTabs/Tabs/Properties/HPUp\nclick @Menu/Equipment\nclick @Equipment/Overall/Slots/Hand0/Toggle");
            Pick("Spear");
            Run("click @Equipment/Combat/Slots/Hand0/TakeOnOff/TakeOn\nclick @Equipment/Close");

            // Saving copies the working copy back on the hero; both the edit and the gear are kept.
            Run("click @Menu/Save\nclick @PanelSaveLoad/Slots/Slot (4)/Button\ntype @PanelSaveLoad/PanelInputName/Name Geared\nclick @PanelSaveLoad/PanelInputName/OK");
            Run("click @Menu/NewGame\nframes 2\nclick @Menu/Load\nclick @PanelSaveLoad/Slots/Slot (4)/Button");
            var loaded = Assert.Single(Slot.ListHeroes);
            Assert.Equal("Weapon_Spear_Spear01", Assert.Single(loaded.EquipmentSlotSaveDatas).EquipmentID);
            Assert.Equal((atk + 12, hp + 200), (loaded.UnitAtk.Value, loaded.HeroHP.Value));

            // Taken off and saved again, the gear's bonus goes with it.
            Select(0);
            Run("click @Menu/Equipment\nclick @Equipment/Overall/Slots/Hand0/Toggle\nclick @Equipment/Combat/Slots/Hand0/TakeOnOff/TakeOff\nclick @Equipment/Close\nclick @Menu/Save");
            Assert.Equal((0, atk), (loaded.EquipmentSlotSaveDatas.Count, loaded.UnitAtk.Value));
            Run("click @Menu/DeleteAll\nclick @SimpleDialog/Buttons/Button(Clone)[1]");
        }

        [Fact]
        public void AStackableItemPreviewedOntoASlotHoldingOneOfItCountsTwoAndOntoAnEmptiedSlotOne()
        {
            NewGame();
            Hire(0);
            Select(0);
            Run("click @Menu/Equipment\nclick @Equipment/Overall/Slots/Hand0/Toggle\nclick @Equipment/Combat/Slots/Accessory0/Toggle");
            var slot = Player.Find(C + Combat + "Slots/Accessory0").GetComponent<UI_EquipmentSlot>();
            var banner = UnityEngine.ScriptableObject.CreateInstance<EquipmentAccessoryData_Flag>();
            // A banner that stacks up to three, taking one accessory slot.
            Build.Set(banner, "_EquipmentUniqueMark", "Banners01");
            Build.Set(banner, "_Type", new System.Collections.Generic.List<EquipmentBase.EquipmentType> { EquipmentBase.EquipmentType.Accessory });
            Build.Set(banner, "_SlotType", EquipmentBase.EquipmentSlotType.Accessory);
            Build.Set(banner, "_SlotNumber", 1);
            Build.Set(banner, "_Stackable", true);
            Build.Set(banner, "_MaxStackNumber", 3);
            Assert.True(slot.EquipToSlot(banner, new System.Collections.Generic.List<UI_EquipmentSlot> { slot }));

            // The banners the hero compared would hold, with one more previewed onto the slot.
            int Previewed()
            {
                HeroSaveData compared = null;
                System.Action<object, object> heard = (w, l) => compared = (HeroSaveData)w;
                Share<MessageCenter>.shared.Register("WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE", heard);
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_PREVIEW", banner);
                Share<MessageCenter>.shared.UnRegister("WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE", heard);
                return compared.EquipmentSlotSaveDatas.Single(s => s.EquipmentID == banner.EquipmentID).EquipmentCount;
            }
            Assert.Equal(2, Previewed());

            // A stack of two taken off: a banner previewed onto the emptied slot is one again.
            Assert.True(slot.EquipToSlot(banner, new System.Collections.Generic.List<UI_EquipmentSlot> { slot }));
            Assert.True(slot.RemoveFromSlot());
            Assert.Equal(1, Previewed());
            Run("click @Equipment/Close");
        }

        [Fact]
        public void GearGoesToItsOwnSlotTypeAndTakingItOffReturnsItToTheInventory()
        {
            NewGame();
            var hero = Hire(0);
            Select(0);
            Run("click @Menu/Equipment\nclick @Equipment/Overall/Slots/Head0/Toggle");

            // With the head slot selected, the weapons filter (off, then on again) adds weapons to the
            // helmets listed, and a sword picked there still goes into a hand slot.
            Run($"click @{Combat}Inventory/Filters/Weapon\nclick @{Combat}Inventory/Filters/Weapon");
            Pick("Sword");
            Run("click @Equipment/Combat/Slots/Head0/TakeOnOff/TakeOn");
            var saved = Assert.Single(hero.EquipmentSlotSaveDatas);
            Assert.Equal(EquipmentBase.EquipmentSlotType.Hand, saved.PlaceHolderDatas.Single().HolderSlotType);
            Assert.False(Player.Find(C + Combat + "Slots/Head0").GetComponent<UI_EquipmentSlot>().HasEquipment);

            Run("click @Equipment/Combat/Slots/Hand0/Toggle\nclick @Equipment/Combat/Slots/Hand0/TakeOnOff/TakeOff");
            Assert.Empty(hero.EquipmentSlotSaveDatas);
            Assert.Equal("99/99", Item("Sword").ItemCount.text);
            Run("click @Equipment/Close");
        }
    }
}
