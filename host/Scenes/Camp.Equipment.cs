// The camp's equipment panel (overview, combat and siege pages with slots, inventory, stat compare and the siege item's info)
// and the portrait editor the map editor's unit panels use.
using System.Collections.Generic;
using LORVIRA.Equipment;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // Starts shown: its pages make their slots, then it hides itself until opened.
        static UI_Panel_Equipment EquipmentPanel(Transform canvas)
        {
            var panel = Build.UI<UI_Panel_Equipment>("Equipment", canvas);
            var t = panel.transform;

            // The overview page is read-only, has no inventory view, and shows every slot kind.
            panel.Rect_Overall = Build.UI("Overall", t).GetComponent<RectTransform>();
            panel.SlotMgrView_Overall = SlotManager(panel.Rect_Overall, null, true, AllSlots);

            panel.Rect_Combat = Build.UI("Combat", t).GetComponent<RectTransform>();
            panel.InventoryView_Combat = EquipmentInventory(panel.Rect_Combat);
            // Hand is listed twice, as it is in AllSlots. The shown kinds are only tested with
            // Array.Exists by name prefix, so the repeat changes nothing.
            panel.SlotMgrView_Combat = SlotManager(panel.Rect_Combat, panel.InventoryView_Combat, false,
                EquipmentBase.EquipmentSlotType.Hand, EquipmentBase.EquipmentSlotType.Hand, EquipmentBase.EquipmentSlotType.Head,
                EquipmentBase.EquipmentSlotType.Body, EquipmentBase.EquipmentSlotType.Mount, EquipmentBase.EquipmentSlotType.Accessory);
            // The combat page also gets the stat compare, while the siege page gets the item info
            // instead.
            AttributeCompare(panel.Rect_Combat);

            panel.Rect_Siege = Build.UI("Siege", t).GetComponent<RectTransform>();
            panel.InventoryView_Siege = EquipmentInventory(panel.Rect_Siege);
            panel.SlotMgrView_Siege = SlotManager(panel.Rect_Siege, panel.InventoryView_Siege, false, EquipmentBase.EquipmentSlotType.SiegeWeapon);
            EquipmentInfo(panel.Rect_Siege);

            // Back returns from a page to the overview; Close calls the panel's CloseTab.
            panel.Btn_Back = Build.Button("Back", t, panel.BackToOverAllPanel);
            Build.Button("Close", t, panel.CloseTab);
            return panel;
        }

        /// <summary>
        /// The two Hand entries make two hand slots. Every manager builds all seven slots: Hand0,
        /// Hand1, Head0, Body0, Mount0, Accessory0 and SiegeWeapon0.
        /// </summary>
        static readonly EquipmentBase.EquipmentSlotType[] AllSlots =
        {
            EquipmentBase.EquipmentSlotType.Hand, EquipmentBase.EquipmentSlotType.Hand, EquipmentBase.EquipmentSlotType.Head,
            EquipmentBase.EquipmentSlotType.Body, EquipmentBase.EquipmentSlotType.Mount, EquipmentBase.EquipmentSlotType.Accessory,
            EquipmentBase.EquipmentSlotType.SiegeWeapon
        };

        // Slots named by type and number ("Hand0", "Hand1", "Head0", ...), of every kind, as a page loads and
        // saves the hero's whole loadout; it shows the kinds given. Every troop shows them all but the mount,
        // which only the riders have.
        static UI_EquipmentSlotMgrView SlotManager(Transform page, UI_EquipmentInventoryView inventory, bool readOnly, params EquipmentBase.EquipmentSlotType[] shown)
        {
            var view = Build.UI<UI_EquipmentSlotMgrView>("Slots", page);
            view.EquipmentView = inventory;
            // With allowSwitchOff, every slot toggle of the page may be off at once.
            view.SlotToggleGroup = view.gameObject.AddComponent<ToggleGroup>();
            view.SlotToggleGroup.allowSwitchOff = true;
            var all = new List<UI_EquipmentSlot>();
            // Every kind is always built, whatever is shown. The name takes the group's count
            // before the add, so the first Hand gives Hand0 and the second gives Hand1.
            foreach (var type in AllSlots)
            {
                var group = SlotGroup(view, type);
                var slot = EquipmentSlot(type.ToString() + group.Count, view.transform, view.SlotToggleGroup, readOnly);
                group.Add(slot);
                all.Add(slot);
            }
            // There is one entry per HeroType value, so a new troop type gets an entry without any
            // change here.
            foreach (HeroKeys.HeroType hero in System.Enum.GetValues(typeof(HeroKeys.HeroType)))
            {
                // Only Knight, KnightSpear and HorseArcher heroes count as riders and see the
                // mount slot.
                bool rider = hero == HeroKeys.HeroType.Knight || hero == HeroKeys.HeroType.KnightSpear || hero == HeroKeys.HeroType.HorseArcher;
                // A slot is shown when it is not a mount slot, or the hero rides, and its name
                // starts with a shown kind. On the combat page a foot hero gets Hand0, Hand1,
                // Head0, Body0 and Accessory0, and a Knight also gets Mount0; on the siege page
                // every hero gets SiegeWeapon0 only.
                view.DynamicSlotDataList.Add(new UI_EquipmentSlotMgrView.DynamicSlotData
                {
                    HeroType = hero,
                    ShowingSlots = all.FindAll(s => (rider || !s.name.StartsWith("Mount")) && System.Array.Exists(shown, k => s.name.StartsWith(k.ToString()))),
                });
            }
            return view;
        }

        /// <summary>
        /// Maps a kind to the manager's list. Any kind not named, SiegeWeapon included, falls
        /// through to SlotSiegeWeapon.
        /// </summary>
        static List<UI_EquipmentSlot> SlotGroup(UI_EquipmentSlotMgrView view, EquipmentBase.EquipmentSlotType type)
        {
            switch (type)
            {
                case EquipmentBase.EquipmentSlotType.Hand: return view.SlotHand;
                case EquipmentBase.EquipmentSlotType.Head: return view.SlotHead;
                case EquipmentBase.EquipmentSlotType.Body: return view.SlotBody;
                case EquipmentBase.EquipmentSlotType.Mount: return view.SlotMount;
                case EquipmentBase.EquipmentSlotType.Accessory: return view.SlotAccessory;
                default: return view.SlotSiegeWeapon;
            }
        }

        static UI_EquipmentSlot EquipmentSlot(string name, Transform parent, ToggleGroup group, bool readOnly)
        {
            var slot = Build.UI<UI_EquipmentSlot>(name, parent);
            var t = slot.transform;
            // Slots are read-only only on the overview page; the combat and siege pages pass
            // false.
            slot.ReadOnlySlot = readOnly;
            slot.SlotToggle = Build.Toggle("Toggle", t, group);
            // Turning the slot's toggle calls SelectSlot; all slots of one manager share its
            // ToggleGroup.
            Build.OnValueChanged(slot.SlotToggle, slot, nameof(UI_EquipmentSlot.SelectSlot));
            slot.SlotEquipmentImage = Build.Image("Equipment", t);
            slot.SlotStatusImage = Build.Image("Status", t);
            slot.SlotCountText = Build.Text("Count", t);
            slot.IconContainer_Empty = Build.UI("StackEmpty", t).GetComponent<RectTransform>();
            slot.IconContainer_Fill = Build.UI("StackFill", t).GetComponent<RectTransform>();
            // Both stack marks start hidden.
            slot.SlotCountIcon_Empty = Build.Image("StackEmptyMark", t);
            slot.SlotCountIcon_Empty.gameObject.SetActive(false);
            slot.SlotCountIcon_Fill = Build.Image("StackFillMark", t);
            slot.SlotCountIcon_Fill.gameObject.SetActive(false);
            // The take-on and take-off buttons sit on a panel that starts hidden, and they call
            // the slot's own handlers.
            slot.Rect_TakeOnAndOff_Panel = Build.UI("TakeOnOff", t).GetComponent<RectTransform>();
            slot.Btn_TakeOn = Build.Button("TakeOn", slot.Rect_TakeOnAndOff_Panel, slot.SlotTakeOn);
            slot.Btn_TakeOff = Build.Button("TakeOff", slot.Rect_TakeOnAndOff_Panel, slot.SlotTakeOff);
            slot.Rect_TakeOnAndOff_Panel.gameObject.SetActive(false);
            // White marks an equipped slot and gray an empty one.
            slot.EquipColor = Color.white;
            slot.EmptyColor = Color.gray;
            return slot;
        }

        static UI_EquipmentInventoryView EquipmentInventory(Transform page)
        {
            var view = Build.UI<UI_EquipmentInventoryView>("Inventory", page);
            var t = view.transform;
            // hasLock is set to false here, as it is in the hero properties view.
            view.hasLock = false;
            view.LayoutType = UI_EquipmentInventoryView.InventoryLayoutType.Vertical;
            // The cap of 6 matches the list layout below.
            view.MaxCountOnListPanel = 6;
            var filters = Build.UI("Filters", t).transform;
            // The filter toggles join no group and all start on, so each one turns on and off by
            // itself.
            view.ToggleAll = Build.Toggle("All", filters, null, true);
            view.ToggleWeapon = Build.Toggle("Weapon", filters, null, true);
            view.ToggleHelmet = Build.Toggle("Helmet", filters, null, true);
            view.ToggleBodyArmor = Build.Toggle("BodyArmor", filters, null, true);
            view.ToggleMount = Build.Toggle("Mount", filters, null, true);
            view.ToggleAccessory = Build.Toggle("Accessory", filters, null, true);
            view.ToggleSiegeWeapon = Build.Toggle("SiegeWeapon", filters, null, true);
            var list = Build.UI("List", t);
            view.t_InventoryListPanel = list.transform;
            view.rect_InventoryListPanel = list.GetComponent<RectTransform>();
            // The panel is 300 by 660, with cells of 300 by 100 and 10 between rows: six rows take
            // 6 × 100 + 5 × 10 = 650, which fits.
            view.rect_InventoryListPanel.sizeDelta = new Vector2(300, 660);
            view.LayoutGroupInventoryList = list.AddComponent<GridLayoutGroup>();
            view.LayoutGroupInventoryList.cellSize = new Vector2(300, 100);
            view.LayoutGroupInventoryList.spacing = new Vector2(0, 10);
            // The list's group lets one item be picked, or none.
            view.ToggleGroupInventoryList = list.AddComponent<ToggleGroup>();
            view.ToggleGroupInventoryList.allowSwitchOff = true;
            // These four buttons get no handler here.
            view.BtnPrevious = Build.Button("Previous", t);
            view.BtnNext = Build.Button("Next", t);
            view.BtnTakeOn = Build.Button("TakeOn", t);
            view.BtnTakOff = Build.Button("TakeOff", t);
            // Each inventory row has an Animator, an icon, name and count texts, and a toggle that
            // calls SelectItem. The toggle joins no group in the prefab.
            view.InventoryItemPrefab = Build.Prefab(() =>
            {
                var item = Build.UI<UI_EquipmentInventoryItem>("Item", null);
                var it = item.transform;
                item.Anim_Item = item.gameObject.AddComponent<Animator>();
                item.ItemSprite = Build.Image("Icon", it);
                item.Rect_TextContainer = Build.UI("Texts", it).GetComponent<RectTransform>();
                item.ItemName = Build.Text("Name", item.Rect_TextContainer);
                item.ItemCount = Build.Text("Count", item.Rect_TextContainer);
                item.Image_CountNormal = Build.Image("CountNormal", it);
                item.Image_CountHighlight = Build.Image("CountHighlight", it);
                item.ItemToggle = Build.Toggle("Toggle", it);
                item.RectItemToggle = item.ItemToggle.GetComponent<RectTransform>();
                Build.OnValueChanged(item.ItemToggle, item, nameof(UI_EquipmentInventoryItem.SelectItem));
                item.Image_ToggleNormal = Build.Image("ToggleNormal", it);
                item.Image_ToggleHighlight = Build.Image("ToggleHighlight", it);
                item.Image_ShadeNormal = Build.Image("ShadeNormal", it);
                item.Image_ShadeHighlight = Build.Image("ShadeHighlight", it);
                return item.gameObject;
            });
            return view;
        }

        // The picked item's name, description and, for siege gear, its rows (build time, HP, speed, attack).
        static UI_EquipmentInfo EquipmentInfo(Transform page)
        {
            var info = Build.UI<UI_EquipmentInfo>("Info", page);
            var t = info.transform;
            // All three panels are on. The name panel's one RectTransform also serves as its
            // layout rect and its size-fitter rect.
            info.EnableNamePanel = info.EnableDescPanel = info.EnableAttributeTextPanel = true;
            info.Rect_NamePanel = info.Rect_Layout_Name = info.Rect_SizeFitter_Name = Build.UI("NamePanel", t).GetComponent<RectTransform>();
            info.Text_Name = Build.Text("Name", info.Rect_NamePanel);
            info.Rect_IconPanel = Build.UI("IconPanel", t).GetComponent<RectTransform>();
            info.Rect_DescPanel = Build.UI("DescPanel", t).GetComponent<RectTransform>();
            info.Text_Desc = Build.Text("Description", info.Rect_DescPanel);
            info.Rect_AttributeIconPanel = Build.UI("AttributeIcons", t).GetComponent<RectTransform>();
            info.Rect_AttributeTextPanel = Build.UI("Attributes", t).GetComponent<RectTransform>();
            // Five attribute rows are built hidden and kept in AttributeUnitList in creation
            // order.
            for (int i = 0; i < 5; i++)
            {
                var row = Build.UI<UI_EquipmentInfo_AttributeUnit>("Attribute" + i, info.Rect_AttributeTextPanel);
                // The title is shown as text, though a TitleIcon rect is still given.
                row.UseTextTitle = true;
                var title = Build.Text("Title", row.transform);
                // The row's title and value fields are set by name through Build.Set, so these
                // strings must match UI_EquipmentInfo_AttributeUnit's field names.
                Build.Set(row, "rect_attribute_title_text", title.GetComponent<RectTransform>());
                Build.Set(row, "text_attribute_title", title);
                var value = Build.Text("Value", row.transform);
                Build.Set(row, "rect_attribute_value", value.GetComponent<RectTransform>());
                Build.Set(row, "text_attribute_value", value);
                Build.Set(row, "rect_attribute_title_icon", Build.UI("TitleIcon", row.transform).GetComponent<RectTransform>());
                row.gameObject.SetActive(false);
                info.AttributeUnitList.Add(row);
            }
            return info;
        }

        static void AttributeCompare(Transform page)
        {
            var view = Build.UI<UI_AttributeCompareView>("Attributes", page);
            // Troop and hero stats are two toggles in one group, with the troop one on at the
            // start.
            var group = view.gameObject.AddComponent<ToggleGroup>();
            view.Toggle_UnitStatus = Build.Toggle("Troop", view.transform, group, true);
            view.Toggle_HeroStatus = Build.Toggle("Hero", view.transform, group);
            // Seven compare rows are made, each named by the stat it stands for.
            view.AttributeHP = AttributeRow("HP", view.transform);
            view.AttributeAtk = AttributeRow("Atk", view.transform);
            view.AttributeKnockDown = AttributeRow("KnockDown", view.transform);
            view.AttributeKnockDownResist = AttributeRow("KnockDownResist", view.transform);
            view.AttributeSpeed = AttributeRow("Speed", view.transform);
            view.AttributeConstruct = AttributeRow("Construct", view.transform);
            view.AttributeClimb = AttributeRow("Climb", view.transform);
        }

        static UI_AttributeCompareUnit AttributeRow(string name, Transform parent)
        {
            var row = Build.UI<UI_AttributeCompareUnit>(name, parent);
            // The row's name text is the stat name as given.
            row.AttributeNameText = Build.Text("Name", row.transform, name);
            row.TextContainer = Build.UI("Texts", row.transform).GetComponent<RectTransform>();
            row.IconContainer = Build.UI("Icons", row.transform).GetComponent<RectTransform>();
            // The empty, fill-back and fill-front roots and the three marks all live in the icon
            // container, which starts hidden; the before, after and compare texts live in the text
            // container.
            row.IndicatorEmptyRoot = Build.UI("Empty", row.IconContainer).GetComponent<RectTransform>();
            row.IndicatorFillBackRoot = Build.UI("FillBack", row.IconContainer).GetComponent<RectTransform>();
            row.IndicatorFillFrontRoot = Build.UI("FillFront", row.IconContainer).GetComponent<RectTransform>();
            row.Image_Empty = Build.Image("EmptyMark", row.IconContainer);
            row.Image_Fill = Build.Image("FillMark", row.IconContainer);
            row.Image_Compare = Build.Image("CompareMark", row.IconContainer);
            row.IndicatorText = Build.Text("Amount", row.IconContainer);
            row.IconContainer.gameObject.SetActive(false);
            row.Text_Before = Build.Text("Before", row.TextContainer);
            row.Text_After = Build.Text("After", row.TextContainer);
            row.Text_Compare = Build.Text("Compare", row.TextContainer);
            // SingleIndicatorValue is set to 1.
            row.SingleIndicatorValue = 1;
            // These are the text keys given for true and false values.
            row.TextKey_True = "General_Yes";
            row.TextKey_False = "General_No";
            // Lower is red, same is white and higher is green, alike for text and icons.
            row.TextColor_Lower = row.IconColor_Lower = Color.red;
            row.TextColor_Same = row.IconColor_Same = Color.white;
            row.TextColor_Higher = row.IconColor_Higher = Color.green;
            return row;
        }

        // A portrait editor, on a shield bearer to begin with: each part steps through its options,
        // or all are drawn at random; it makes its own generator from Resources when it wakes.
        static UI_PortraitEdit PortraitParts(Transform parent)
        {
            var edit = Build.UI<UI_PortraitEdit>("PortraitEditor", parent);
            edit.ImgPortraitContainer = Build.Image("Portrait", edit.transform);
            edit.GOPartItemContainer = Build.UI("Parts", edit.transform);
            // The part names match the ConfigName of the generator's Helmet, Hair and Beard
            // orders.
            edit.ListParts = new List<string> { "Helmet", "Hair", "Beard" };
            edit.ListPartItem = new List<UI_PortraitEditPartItem>();
            // The part row template has previous and next buttons and a name, and is built hidden.
            edit.PrefabPartItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_PortraitEditPartItem>("Part", null);
                item.BtnPrevious = Build.Button("Previous", item.transform);
                item.BtnNext = Build.Button("Next", item.transform);
                item.TxtPartName = Build.Text("Name", item.transform);
                item.gameObject.SetActive(false);
                return item.gameObject;
            });
            // The starting data is a character named Recruit whose Body part is Body_Shield, one
            // of BodyKeys.
            edit.TargetData = new PortraitData { CharacterName = "Recruit" };
            edit.TargetData.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", "Body_Shield"));
            // The Random button calls SetRandomPortrait.
            Build.Button("Random", edit.transform, edit.SetRandomPortrait);
            return edit;
        }
    }
}
