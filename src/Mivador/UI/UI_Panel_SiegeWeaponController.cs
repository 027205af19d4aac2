/*
 * Runs the siege-weapon equip panel, which has two lists. The market list shows the player's
 * inventory entries that match construct abilities, and the stash list shows the temporary hero's
 * Constructing abilities. Both lists are drawn from pooled item prefabs whose toggles keep at most
 * one weapon selected across the two lists, and the selected item is held in _currentWeapontem.
 * The shared button either equips a market weapon, raising the hero's ability count and changing
 * inventory by -1, or unequips a stash one in reverse. It then redraws both lists, the button and
 * the parent scene, and sends WM_UI_DIRTYDATA. Tab activation and the hero revert and selection
 * messages clear the selection and redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mivador.Unit;

namespace Mivador.UI{
    public class UI_Panel_SiegeWeaponController : MonoBehaviour, IUITabItem, IMVCCallback
    {
        [MVCMember] private UI_Panel_SiegeWeaponView _view;

        /// <summary>
        /// Parent scene that supplies CurrentSlot, with its inventory, and CurrentHeroTmp, the hero
        /// being edited; it is found in OnMVCReady, so every method that reads it needs that call
        /// first.
        /// </summary>
        private UI_Scene_HeroConfigure _USHCF;
        /// <summary>
        /// The item whose toggle is on in either list, or null when none is; the button handler and
        /// UpdatePurchaseBtn act on it.
        /// </summary>
        private UI_Panel_SiegeWeaponItem _currentWeapontem;
        /// <summary>
        /// One toggle per pooled item, in the same order as the view's item lists; these lists are
        /// used to switch off the other list's toggles, since each ToggleGroup only spans its own
        /// root.
        /// </summary>
        private List<Toggle> _listMarketPlaceToggles = new List<Toggle>();
        private List<Toggle> _listStashToggles = new List<Toggle>();
        private ToggleGroup _tgMarketPlace = null;
        private ToggleGroup _tgStash = null;
        void IMVCCallback.OnMVCReady()
        {
            _USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();
            _tgMarketPlace = _view.RootMarketPlace.GetComponent<ToggleGroup>();
            _tgStash = _view.RootStash.GetComponent<ToggleGroup>();
            // Exceptions from any step inside are caught and discarded, and steps already done
            // stay applied.
            _view.BtnPurchase.onClick.AddListener(() =>
            {
                try
                {
                    if (_currentWeapontem == null)
                    {
                        return;
                    }
                    // The market branch equips one unit of the weapon, but only while the
                    // inventory still contains it.
                    if (_currentWeapontem.IsMarketPlace)
                    {
                        if (_USHCF.CurrentSlot.Inventory.ContainItem(_currentWeapontem.SiegeWeaponName))
                        {
                            var ability = _USHCF.CurrentHeroTmp.AbilityByName(_currentWeapontem.SiegeWeaponName);
                            if (ability != null)
                            {
                                // Stacking is capped, so at MAX_SIEGEMACHINE_COUNT the count stays
                                // where it is.
                                ability.Count = Mathf.Min(ability.Count + 1, GameSaveMgr.MAX_SIEGEMACHINE_COUNT);
                            }
                            else
                            {
                                // The first copy of a weapon becomes a new level-1 ability with
                                // count 1 on the temporary hero.
                                ability = new AbilitySaveData();
                                ability.Level = 1;
                                ability.Count = 1;
                                ability.AbilityName = _currentWeapontem.SiegeWeaponName;
                                ability.AbilityType = _currentWeapontem.AbilityType.ToString();
                                _USHCF.CurrentHeroTmp.ListHeroAbility.Add(ability);
                            }
                            // The count argument is -1 here and 1 in the unequip branch, mirroring
                            // the change to the hero's ability.
                            _USHCF.CurrentSlot.Inventory.AddItem(_currentWeapontem.SiegeWeaponName, _currentWeapontem.SiegeWeaponName, "", -1);
                        }
                    }
                    else
                    {
                        // The stash branch unequips one unit: the count drops by one, floored at
                        // 0, and an ability that reaches 0 is removed from the hero.
                        var ability = _USHCF.CurrentHeroTmp.AbilityByName(_currentWeapontem.SiegeWeaponName);
                        if (ability != null)
                        {
                            ability.Count = Mathf.Max(ability.Count - 1, 0);
                            if (ability.Count <= 0)
                            {
                                _USHCF.CurrentHeroTmp.ListHeroAbility.Remove(ability);
                            }
                        }
                        _USHCF.CurrentSlot.Inventory.AddItem(_currentWeapontem.SiegeWeaponName, _currentWeapontem.SiegeWeaponName, "", 1);
                        // Once the weapon is gone from the hero, its stash row will be hidden by
                        // the redraw, so the selection is cleared first; if a count remains, the
                        // item stays selected.
                        if (_USHCF.CurrentHeroTmp.AbilityByName(_currentWeapontem.SiegeWeaponName) == null)
                        {
                            DeselectAllSiegeWeaponItem();
                        }
                    }
                    // UpdateItems refreshes counts and row visibility before UpdatePurchaseBtn
                    // checks the item's activeInHierarchy and the hero's counts.
                    UpdateItems();
                    UpdatePurchaseBtn(_currentWeapontem);

                    Share<MessageCenter>.shared.SendMessage("WM_UI_DIRTYDATA");
                    _USHCF.UpdateUI();
                }catch (Exception e)
                {
                }
            });
            // Fills both lists once at setup, after the toggle groups that the item toggles bind
            // to have been found.
            UpdateItems();
        }

        void IUITabItem.OnTabActive()
        {
            // The selection is cleared before the lists are rebuilt, so no toggle from the
            // previous visit stays on.
            DeselectAllSiegeWeaponItem();
            UpdateItems();
            gameObject.SetActive(true);
        }

        void IUITabItem.OnTabDeactive()
        {
            gameObject.SetActive(false);
        }

        protected virtual void UpdateStashItems()
        {
            // Only hero abilities that AbilityMgr resolves by name and whose type is Constructing
            // appear in the stash, in the hero's list order.
            var listAbilities = new List<TroopAbilityBase>();
            foreach (var heroAbility in _USHCF.CurrentHeroTmp.ListHeroAbility)
            {
                var siegeWeapon = AbilityMgr.current.AbilityByName(heroAbility.AbilityName);
                if (siegeWeapon == null || siegeWeapon.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                {
                    continue;
                }
                listAbilities.Add(siegeWeapon);
            }
            UpdateSiegeWeaponMarketplaceItems(_view.RootStash, listAbilities, _view.ListGoStash, _listStashToggles, false);
        }

        protected virtual void UpdateShopItems()
        {
            var playerItems = _USHCF.CurrentSlot.Inventory.ListData;
            // Construct abilities are keyed by object name, and ToDictionary throws on duplicate
            // names. Inventory entries whose InstID matches a key become market rows in inventory
            // order; other entries are skipped.
            var dictCache = AbilityMgr.current.ListConstrucAbilities.ToDictionary(key => key.name, value => value);
            List<TroopAbilityBase> listMarketPlaceItems = playerItems.Where(e => dictCache.ContainsKey(e.InstID)).Select(e => dictCache[e.InstID]).ToList();
            UpdateSiegeWeaponMarketplaceItems(_view.RootMarketPlace, listMarketPlaceItems, _view.ListGoMarketPlace, _listMarketPlaceToggles, true);
        }

        protected virtual void UpdateItems()
        {
            UpdateShopItems();
            UpdateStashItems();
        }

        void UpdateSiegeWeaponMarketplaceItems(
            RectTransform root,
            List<TroopAbilityBase> Abilities,
            List<UI_Panel_SiegeWeaponItem> ListItem,
            List<Toggle> listToggle,
            bool isMarketPlace)
        {
            // The pool only grows. Clones are added while there are more abilities than items, and
            // surplus items are hidden at the end rather than destroyed. For example, 2 items and
            // 5 abilities create 3 clones, and a later call with 1 ability hides items 1 to 4.
            if (ListItem.Count < Abilities.Count)
            {
                for (var i = ListItem.Count; i < Abilities.Count; i++)
                {
                    GameObject clone = Instantiate(_view.PrefabSiegeWeapon);
                    var item = clone.GetComponent<UI_Panel_SiegeWeaponItem>();
                    // IsMarketPlace is fixed when the item is created, so each pool only ever
                    // holds items of its own kind.
                    item.IsMarketPlace = isMarketPlace;
                    ListItem.Add(item);
                    clone.transform.SetParent(root);
                    clone.transform.localScale = Vector3.one;
                    var toggle = clone.GetComponentInChildren<Toggle>();
                    listToggle.Add(toggle);
                    toggle.group = root.GetComponent<ToggleGroup>();
                    // Switching a toggle on clears every toggle in the other list, so at most one
                    // weapon is selected across both. Switching one off hides the button only when
                    // neither group still has a toggle on.
                    toggle.onValueChanged.AddListener((isOn) =>
                    {
                        if (isOn)
                        {
                            if (item.IsMarketPlace)
                            {
                                foreach (var otherToggle in _listStashToggles) {
                                    if (otherToggle.isOn)
                                    {
                                        otherToggle.isOn = false;
                                    }
                                }
                            }
                            else
                            {
                                foreach (var otherToggle in _listMarketPlaceToggles) {
                                    if (otherToggle.isOn)
                                    {
                                        otherToggle.isOn = false;
                                    }
                                }
                            }
                            _currentWeapontem = item;
                            UpdatePurchaseBtn(item);
                        }
                        else
                        {
                            if (!_tgMarketPlace.AnyTogglesOn() && !_tgStash.AnyTogglesOn())
                            {
                                _view.BtnPurchase.gameObject.SetActive(false);
                                _currentWeapontem = null;
                            }
                        }
                    });
                }
            }
            for (var i = 0; i < Abilities.Count; i++)
            {
                try
                {
                    // An exception while setting the icon is caught, so the rest of the row is
                    // still filled.
                    MivadorTextureUtility.UpdateImage(ListItem[i].Img, Abilities[i].UIIcon.texture, false);
                }
                catch (Exception e)
                {
                }
                if (isMarketPlace)
                {
                    var inventoryItem = _USHCF.CurrentSlot.Inventory.ListData.Find(e => e.InstID == Abilities[i].name);
                    ListItem[i].SiegeWeaponName = Abilities[i].gameObject.name;
                    ListItem[i].AbilityTipContent = Abilities[i].Description;
                    ListItem[i].AbilityTipTitle = Abilities[i].DataTitle;

                    // In market rows, cost holds the weapon's inventory count, and a count of 0
                    // hides the row. For example, an entry with Count 3 shows "3" and stays
                    // visible.
                    ListItem[i].cost = inventoryItem != null ? inventoryItem.Count : 0;
                    ListItem[i].TxtSiegeWeaponCount.text = ListItem[i].cost.ToString();
                    ListItem[i].gameObject.SetActive(ListItem[i].cost > 0);       
                }
                else
                {
                    // Stash rows show the hero's count, with a (Max) suffix once it reaches
                    // MAX_SIEGEMACHINE_COUNT.
                    var heroAbility = _USHCF.CurrentHeroTmp.ListHeroAbility.Find(e => e.AbilityName == Abilities[i].gameObject.name);
                    ListItem[i].SiegeWeaponName = Abilities[i].gameObject.name;
                    ListItem[i].AbilityTipContent = Abilities[i].Description;
                    ListItem[i].AbilityTipTitle = Abilities[i].DataTitle;
                    ListItem[i].TxtSiegeWeaponCount.text = heroAbility.Count.ToString() + (heroAbility.Count >= GameSaveMgr.MAX_SIEGEMACHINE_COUNT ? "(Max)" : "");
                    ListItem[i].gameObject.SetActive(true);
                }
            }
            for (var i = Abilities.Count; i < ListItem.Count; i++)
            {
                ListItem[i].gameObject.SetActive(false);
            }
        }

        void UpdatePurchaseBtn(UI_Panel_SiegeWeaponItem item)
        {
            // A missing or hidden item gets no button, which also covers a selection whose row the
            // last redraw hid.
            if (item == null || !item.gameObject.activeInHierarchy)
            {
                _view.BtnPurchase.gameObject.SetActive(false);
                return;
            }
            // Counts the hero's Constructing abilities as entries, not their stacked Count; six or
            // more switches the stash label to its full-state text.
            var barkCount = 0;
            if (_USHCF.CurrentHeroTmp.ListHeroAbility != null)
            {
                foreach (var heroAbility in _USHCF.CurrentHeroTmp.ListHeroAbility)
                {
                    var siegeWeapon = AbilityMgr.current.AbilityByName(heroAbility.AbilityName);
                    if (siegeWeapon != null && siegeWeapon.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                    {
                        barkCount += 1;
                    }
                }
            }
            if (barkCount >= 6)
            {
                _view.TxtStash.text = "装备栏已满";
            }
            else
            {
                _view.TxtStash.text = "装备栏";
            }
            if (item.IsMarketPlace)
            {
                _view.TxtPurchase.text = "装备";
                // Reads _currentWeapontem rather than item; every caller sets the field to that
                // same item before calling, so the two agree.
                var ability = _USHCF.CurrentHeroTmp.AbilityByName(_currentWeapontem.SiegeWeaponName);
                if (ability == null || ability.Count < GameSaveMgr.MAX_SIEGEMACHINE_COUNT)
                {
                    _view.TxtPurchase.color = Color.white;
                    _view.BtnPurchase.gameObject.SetActive(true);
                }
                else
                {
                    _view.BtnPurchase.gameObject.SetActive(false);
                }
                // A full stash blocks a new weapon type but still lets an equipped one stack. For
                // example, with six Constructing abilities, a market weapon the hero lacks hides
                // the button, while one held at count 1 below the cap keeps it.
                if (barkCount >= 6 && ability == null)
                {
                    _view.BtnPurchase.gameObject.SetActive(false);
                    return;
                }
            }
            else
            {
                // Unequipping is always offered for a visible stash item.
                _view.TxtPurchase.text = "卸下装备";
                _view.TxtPurchase.color = Color.white;
                _view.BtnPurchase.gameObject.SetActive(true);
            }
        }

        void DeselectAllSiegeWeaponItem()
        {
            // Cleared before the toggles are switched off, because each toggle's off listener
            // hides the button once no toggle is left on.
            _currentWeapontem = null;
            try
            {
                foreach (var toggle in _listStashToggles)
                {
                    if (toggle.isOn)
                    {
                        toggle.isOn = false;
                    }
                }
                foreach (var toggle in _listMarketPlaceToggles)
                {
                    if (toggle.isOn)
                    {
                        toggle.isOn = false;
                    }
                }
            }
            catch(Exception e)
            {
            }
        }


        /*MESSAGE*/
        #region MESSAGE
        [OnMessage("WM_UI_HERO_REVERTDATA")]
        void OnMsgRevertHeroData(object w, object l)
        {
            try
            {
                // Ignored while hidden; OnTabActive clears and redraws on the next show.
                if (gameObject.activeInHierarchy)
                {
                    DeselectAllSiegeWeaponItem();
                    UpdateItems();
                }
            }
            catch (Exception e)
            {
            }
        }

        [OnMessage("WM_UI_HERO_SELECTION_CHANGE")]
        void OnMsgHeroSelectionChanged(object w, object l)
        {
            try
            {
                // w is unboxed as an int; a negative index still clears the selection and hides
                // the button but does not repopulate the lists.
                int HeroSelectedIndex = (int)w;
                DeselectAllSiegeWeaponItem();
                _view.BtnPurchase.gameObject.SetActive(false);
                if (HeroSelectedIndex >= 0)
                {
                    UpdateItems();
                }
            }
            catch (Exception e)
            {
            }
        }

        #endregion

    }
}
