/*
 * Shows the current save slot's inventory as a pool of item widgets, refreshed when the MVC link
 * is ready and each time the object is enabled. Each entry gets its count and the matching
 * ability's icon, name and tooltip, plus a sell price of half the listed cost. Widgets are created
 * as needed and never destroyed, extras are hidden, and their toggles allow only one selected
 * item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



namespace Mivador.UI
{
    /// <summary>
    /// 英雄库存的Controller
    /// </summary>
    public class UI_InventoryController : MonoBehaviour, IMVCCallback
    {
        [MVCMember] private UI_InventoryView _view;

        private float _cutOffWhenSold = 0.5f;//清仓折扣

        List<IUIMarketPlaceItem> _listInventoryItem = new List<IUIMarketPlaceItem>();
        private Toggle _lastTog;

        public void OnMVCReady()
        {
            UpdateUI();
        }

        void OnEnable()
        {
            UpdateUI();
        }

        public void UpdateUI()
        {
            if (null == _view) { return; }
            //Generate Inventory Items
            var countItem = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData.Count;
            EnsureItemCount(_listInventoryItem, _view.RootInventory, countItem);
            for (var i = 0; i < countItem; i++)
            {
                var item = _listInventoryItem[i];
                var data = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData[i];
                item.Count = data.Count; ;



                UpdateItem(item, CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(data.PrefabID), false);
            }
        }

        private void EnsureItemCount(List<IUIMarketPlaceItem> listItem, Transform parent, int countNeeded)
        {
            var group = parent.GetComponentInChildren<ToggleGroup>();

            while (listItem.Count < countNeeded)
            {
                //新建物品
                var inst = Instantiate(_view.PrefabItem);

                inst.transform.SetParent(parent);
                inst.transform.localScale = Vector3.one;

                var item = inst.GetComponent<IUIMarketPlaceItem>();
                listItem.Add(item);
                var toggle = inst.GetComponentInChildren<Toggle>();

                toggle?.SetGroup(group);
                // Turning a toggle on turns the previous one off. That runs the previous toggle's
                // own listener, whose off branch clears _lastTog, so _lastTog is set to the new
                // toggle only afterwards.
                toggle?.onValueChanged?.AddListener((isOn) =>
                {
                    if (isOn)
                    {
                        if (null != _lastTog)
                        {
                            var tmp = _lastTog;
                            _lastTog = null;
                            tmp.isOn = false;
                        }
                        _lastTog = toggle;
                    }
                    else
                    {
                        _lastTog = null;
                    }
                });
            }


            int count = 0;
            listItem.ForEach(e =>
            {
                // The post-increment marks each item by its position: with 5 pooled and 3 needed,
                // items 0 to 2 are shown and items 3 and 4 are hidden.
                e.Go.SetActive(count++ < countNeeded);
            }
            );

        }

        private void UpdateItem(IUIMarketPlaceItem item, Mivador.Unit.TroopAbilityBase ab, bool isMarket)
        {
            item.ID = ab.name;
            MivadorTextureUtility.UpdateImage(item.Icon, ab.UIIcon);

            item.Cost = Singleton<GameReadOnlyDataMgr>.shared.ItemCosts.CostByItem(ab.gameObject.name);

            // OrgCost keeps the listed cost from before the sell discount below.
            item.OrgCost = item.Cost;
            //Market
            if (isMarket)
            {
                // Market items are priced against the slot's coins, or 0 when there is no current
                // slot; sold items use their own price as the budget.
                item.Budget = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.Coins ?? 0;
            }
            else
            {
                //cut off the cost ： when sold
                item.Cost = Mathf.RoundToInt(item.Cost * _cutOffWhenSold);
                item.Budget = item.Cost;
            }


            if (isMarket)
                (item as UIMarketPlaceItem).TxtCount.text = "x \u221E";


            var tps = item.Go.GetComponentInChildren<TipsCommon>();

            if (null != tps)
            {
                tps.Title = ab.DataTitle;
                tps.Content = ab.Description;
            }
        }
    }
}
