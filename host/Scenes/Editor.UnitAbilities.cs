// The unit manager's abilities: a unit's card shows its active and passive abilities (UI_UnitManagement_AbilitySlot),
// its editor lists the chosen ones with a button each kind that opens the ability tab (UI_UnitManagement_TabAbility),
// where the abilities its type may learn are picked into the slots and confirmed. Also the set editor's sliding panel
// (UI_UnitManagement_FoldTab).
using System.Collections.Generic;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        const int UnitAbilitySlots = 3;

        static void UnitDetailAbilities(UI_UnitManagement_UnitDetail detail, Transform basic)
        {
            detail.SlotAbilityPreview = AbilitySlot("Abilities", detail.GOPanelPreview.transform, false, TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility);
            detail.SlotPassiveAbilityPreview = AbilitySlot("Passives", detail.GOPanelPreview.transform, true, TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility, TroopAbilityBase.TroopAbilityTypeEnum.Trait);

            detail.BtnEditAbility = Build.Button("EditAbilities", basic);
            detail.ListAbilityEdit = AbilityRow("Abilities", basic, out detail.GOIconNewAbility);
            detail.BtnEditPassiveAbility = Build.Button("EditPassives", basic);
            detail.ListPassiveAbilityEdit = AbilityRow("Passives", basic, out detail.GOIconNewPassive);

            var tab = Build.UI<UI_UnitManagement_TabAbility>("AbilityList", detail.GOPanelEdit.transform);
            tab.ImgIcon = Build.Image("Icon", tab.transform);
            tab.AbilitySlots = new List<UI_UnitManagement_AbilityItem>();
            tab.PrefabAbilitySlotItem = Build.Prefab(() => AbilityButton("Slot", null).gameObject);
            tab.GOAbilitySlotContainer = Build.UI("Slots", tab.transform);
            tab.ListAbilityItem = new List<UI_UnitManagement_AbilityItem>();
            tab.PrefabAbilityItem = Build.Prefab(() => AbilityButton("Ability", null).gameObject);
            tab.GOAbilityContainer = Build.UI("Pool", tab.transform);
            tab.ListCurrentAbilities = new List<Mivador.AbilitySaveData>();
            // The tip over an ability under the pointer: its title and description.
            var tip = Build.UI<TroopAbilityTipsInstance>("Tip", tab.transform);
            tip.gameObject.AddComponent<CanvasGroup>();
            tip.TxtTitle = Build.Text("Title", tip.transform);
            tip.TxtContent = Build.Text("Content", tip.transform);
            tip.Layout = tip.gameObject.AddComponent<UnityEngine.UI.LayoutElement>();
            tip.gameObject.SetActive(false);
            tab.TipsInstance = tip;
            tab.BtnConfirm = Build.Button("Confirm", tab.transform);
            tab.BtnCancel = Build.Button("Cancel", tab.transform);
            detail.TabAbility = tab;
            detail.ListPanels.Add(new UI_UnitManagement_UnitDetail.UnitDetailPanelItem { Target = tab.gameObject, EnumPanel = UI_UnitManagement_UnitDetail.EnumEditPanel.ABILITY });
        }

        // A unit's abilities of those kinds, one shown a slot (empty slots hidden if toggled).
        static UI_UnitManagement_AbilitySlot AbilitySlot(string name, Transform parent, bool toggleActive, params TroopAbilityBase.TroopAbilityTypeEnum[] kinds)
        {
            var slot = Build.UI<UI_UnitManagement_AbilitySlot>(name, parent);
            slot.AbilityTypeFilter = new List<TroopAbilityBase.TroopAbilityTypeEnum>(kinds);
            slot.ToggleActive = toggleActive;
            slot.IncludeCannotRestore = true;
            slot.ListSlots = AbilityItems("Slot", slot.transform);
            return slot;
        }

        // The chosen abilities in the unit's editor, and the mark shown while one more may be chosen.
        static List<UI_UnitManagement_AbilityItem> AbilityRow(string name, Transform parent, out GameObject newMark)
        {
            var row = Build.UI(name, parent).transform;
            var items = AbilityItems("Ability", row);
            newMark = Build.UI("New", row);
            return items;
        }

        static List<UI_UnitManagement_AbilityItem> AbilityItems(string name, Transform parent)
        {
            var items = new List<UI_UnitManagement_AbilityItem>();
            for (int i = 0; i < UnitAbilitySlots; i++)
            {
                items.Add(AbilityButton(name, parent));
                items[i].GOSelected.SetActive(false);
            }
            return items;
        }

        // A set editor's panel that slides open to its width when its tab is chosen and shut when another is.
        static UI_UnitManagement_FoldTab SlidingPanel(GameObject panel)
        {
            var fold = panel.AddComponent<UI_UnitManagement_FoldTab>();
            fold.RTScrollMask = panel.GetComponent<RectTransform>();
            fold.SetScrollMaskRange = new Vector2(400, 0);
            return fold;
        }

        // The abilities the editor offers a unit type: the troop abilities each type's heroes may learn, without the
        // heroes' own (no troop ability answers their names).
        static GameObject EditorUnitAbilities(GameObject heroAbilities) => Build.Prefab(() =>
        {
            var loader = Build.Object<HeroAbilityDataLoader>("UnitAbilities");
            loader.ListHeroSpecificAbility = heroAbilities.GetComponent<HeroAbilityDataLoader>().ListHeroSpecificAbility;
            return loader.gameObject;
        });
    }
}
