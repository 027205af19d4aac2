/*
 * Runs a buy-and-sell screen with two lists of item tiles. The market list has one tile per
 * construction ability, and the inventory list has one tile per entry in the current save slot's
 * inventory. Tiles are built once from the view's prefab and then reused, with extra tiles hidden.
 * One selected toggle, tracked across both lists, decides whether the Buy or the Sell button
 * shows. A button press, or dragging a tile onto the other list's scroll area, goes through
 * BuyOrSell, which changes coins and inventory and then refreshes the tiles, the coin text and the
 * buttons.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UIMarketPlaceController : MonoBehaviour, IMVCCallback
    {
        [MVCMember]
        private UIMarketPlaceView _view;

        /// <summary>
        /// These tile pools are only ever grown by EnsureItemCount, so after an update tile i pairs
        /// with entry i of the matching data list.
        /// </summary>
        private List<IUIMarketPlaceItem> _listMarketPlaceItem = new List<IUIMarketPlaceItem>();
        private List<IUIMarketPlaceItem> _listInventoryItem = new List<IUIMarketPlaceItem>();

        /// <summary>
        /// This is the single selected toggle across both lists, or null. The two lists have
        /// separate toggle groups, so the toggle listener clears the previous pick itself.
        /// </summary>
        private Toggle _lastTog;

        /// <summary>
        /// This is the fraction of the table cost paid back on a sale. UpdateItem applies it to
        /// inventory tiles, so a cost of 100 becomes 50.
        /// </summary>
        private float _cutOffWhenSold = 0.5f;

        /// <summary>
        /// BuyOrSell ignores any toggle whose group differs from the one passed in. So Buy only
        /// acts on a market selection, and Sell only acts on an inventory selection.
        /// </summary>
        public void OnMVCReady()
        {
            _view.BtnSell.onClick.AddListener(() =>
            {
                BuyOrSell(_lastTog, _view.RootInventory?.GetComponentInChildren<ToggleGroup>(), -1);
            });

            _view.BtnBuy.onClick.AddListener(() =>
            {
                BuyOrSell(_lastTog, _view.RootMarketPlace?.GetComponentInChildren<ToggleGroup>(), 1);
            });

            UpdateUI();
        }

        /// <summary>
        /// Refreshes each time the panel is shown again. UpdateUI returns early while _view is not
        /// yet set.
        /// </summary>
        private void OnEnable()
        {
            UpdateUI();
        }

        /// <summary>
        /// count is +1 for a purchase and -1 for a sale, and coins change by Cost times count. For
        /// example, buying a 100-cost item with 300 coins leaves 200. Selling it from its inventory
        /// tile, whose Cost is the halved 50, brings the total to 250. The same count is passed to
        /// the inventory's AddItem.
        /// </summary>
        private void BuyOrSell(Toggle tog, ToggleGroup group, int count)
        {
            if (null == tog)
            {
                return;
            }

            if (group != tog.group)
            {
                return;
            }

            var ui = tog.GetComponentInChildren<IUIMarketPlaceItem>();

            if (null == ui)
            {
                return;
            }

            var gameSaveMgr = Singleton<GameSaveMgr>.shared;

            var gameSaveSlot = gameSaveMgr.CurrentGameSaveSlot;

            // Only buying is checked against the balance; a sale is never stopped here.
            var overdraft = count > 0
                            && gameSaveMgr.CurrentGameSaveSlot.Coins < ui.Cost;

            if (overdraft)
            {
                return;
            }

            gameSaveMgr.CurrentGameSaveSlot.Coins -= ui.Cost * count;

            if (null != gameSaveSlot)
            {
                gameSaveSlot.Inventory?.AddItem(ui.ID, ui.ID, string.Empty, count);
            }

            // Market tiles only need a new Budget, which recolours each price red or white against
            // the new balance.
            UpdateInventoryItem();
            CheckMarketPlaceItemEnoughBudget();
            UpdateResourceUI();
            UpdateButtonUI();
        }

        public void UpdateUI()
        {
            if (null == _view)
            {
                return;
            }

            UpdateInventoryItem();
            UpdateMarketPlaceItem();
            UpdateResourceUI();
            UpdateButtonUI();
        }

        /// <summary>
        /// Adds tiles from the prefab until listItem holds countNeeded of them, and wires each new
        /// tile once. Each tile joins the toggle group found under parent, and its drag-end handler
        /// trades when the drop lands on targetWhenDrag. parent and targetWhenDrag are captured per
        /// tile, so a tile keeps the role it was built with.
        /// </summary>
        private void EnsureItemCount(List<IUIMarketPlaceItem> listItem, Transform parent, Transform targetWhenDrag, int countNeeded)
        {
            var group = parent.GetComponentInChildren<ToggleGroup>();

            while (listItem.Count < countNeeded)
            {
                var go = GameObject.Instantiate(_view.PrefabItem);
                go.transform.SetParent(parent);
                go.transform.localScale = Vector3.one;
                var item = go.GetComponent<IUIMarketPlaceItem>();
                listItem.Add(item);

                var tog = go.GetComponentInChildren<Toggle>();
                tog?.SetGroup(group);

                tog?.onValueChanged?.AddListener(isOn =>
                {
                    if (isOn)
                    {
                        // _lastTog is cleared before the old toggle is switched off, and the new
                        // toggle is stored only afterwards. The old toggle's off callback, which
                        // sets _lastTog to null, therefore cannot wipe out the new selection.
                        if (null != _lastTog)
                        {
                            var toCancelTog = _lastTog;
                            _lastTog = null;
                            toCancelTog.isOn = false;
                        }

                        _lastTog = tog;
                    }
                    else
                    {
                        _lastTog = null;
                    }

                    UpdateButtonUI();
                });

                // Starting a drag drops the selection. Switching the toggle off runs the listener
                // above, which hides both buttons.
                item.AddDragBeginListener(e =>
                {
                    if (null != _lastTog)
                    {
                        _lastTog.isOn = false;
                        _lastTog = null;
                    }
                });

                item.AddDragEndListener(e =>
                {
                    if (null == e || null == e.hovered)
                    {
                        return;
                    }

                    // The trade fires when an object under the pointer at release is the other
                    // list's scroll rect. The tile's own root then decides: a market tile is
                    // bought, and an inventory tile is sold.
                    foreach (var hovered in e.hovered)
                    {
                        if (hovered.transform == targetWhenDrag)
                        {
                            if (parent == _view.RootMarketPlace)
                            {
                                BuyOrSell(tog, _view.RootMarketPlace?.GetComponentInChildren<ToggleGroup>(), 1);
                            }
                            else if (parent == _view.RootInventory)
                            {
                                BuyOrSell(tog, _view.RootInventory?.GetComponentInChildren<ToggleGroup>(), -1);
                            }
                        }
                    }
                });
            }

            // Shows the first countNeeded tiles and hides the rest. With 5 tiles and countNeeded
            // 3, tiles 0 to 2 stay active, while 3 and 4 are hidden but kept for reuse.
            var count = 0;
            listItem.ForEach(e => e.Go.SetActive(count++ < countNeeded));
        }

        /// <summary>
        /// Inventory tiles use the market root's enclosing UIMarketPlaceScrollRect as their drop
        /// target, so dragging one there sells it.
        /// </summary>
        private void UpdateInventoryItem()
        {

            var countNeeded = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData.Count;
            EnsureItemCount(_listInventoryItem, _view.RootInventory, _view.RootMarketPlace.GetComponentInParent<UIMarketPlaceScrollRect>()?.transform, countNeeded);

            for (var i = 0; i < countNeeded; i++)
            {
                var item = _listInventoryItem[i];
                var data = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData[i];

                item.Count = data.Count;
                // The ability is looked up by the stored PrefabID. UpdateItem then gives the tile
                // the reduced sale price because isMarket is false.
                var ab = AbilityMgr.current.AbilityByName(data.PrefabID);

                UpdateItem(item, ab, false);
            }
        }

        private void UpdateResourceUI()
        {
            _view?.TxtCoins?.SetText(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.Coins.ToString());
        }

        /// <summary>
        /// Sell shows only for a visible, selected inventory tile. Buy shows only for a visible,
        /// selected market tile whose Cost is at most the current coins.
        /// </summary>
        private void UpdateButtonUI()
        {
            _view.BtnSell.gameObject.SetActive(_lastTog != null
                                               && _lastTog.gameObject.activeInHierarchy
                                               && _lastTog.group == _view.RootInventory?.GetComponentInChildren<ToggleGroup>());

            var isMarketPlaceItem = _lastTog != null
                                    && _lastTog.gameObject.activeInHierarchy
                                    && _lastTog.group == _view.RootMarketPlace?.GetComponentInChildren<ToggleGroup>();

            var budgetOk = isMarketPlaceItem
                           && _lastTog?.GetComponentInChildren<IUIMarketPlaceItem>()?.Cost <= Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins;

            _view.BtnBuy.gameObject.SetActive(isMarketPlaceItem && budgetOk);
        }

        /// <summary>
        /// Market tiles follow the construction abilities in list order, and their drop target is
        /// the inventory's scroll rect, which buys them.
        /// </summary>
        private void UpdateMarketPlaceItem()
        {
            var marketList = AbilityMgr.current.ListConstrucAbilities;

            var countNeeded = marketList.Count;
            EnsureItemCount(_listMarketPlaceItem, _view.RootMarketPlace, _view.RootInventory.GetComponentInParent<UIMarketPlaceScrollRect>()?.transform, countNeeded);

            for (var i = 0; i < countNeeded; i++)
            {
                UpdateItem(_listMarketPlaceItem[i], marketList[i], isMarket: true);
            }
        }

        /// <summary>
        /// This is a lighter refresh used after a trade. It leaves IDs, icons and costs untouched
        /// and only gives each market tile the new coin balance, or 0 when there is no save slot.
        /// </summary>
        private void CheckMarketPlaceItemEnoughBudget()
        {
            var marketList = AbilityMgr.current.ListConstrucAbilities;

            var countNeeded = marketList.Count;
            EnsureItemCount(_listMarketPlaceItem, _view.RootMarketPlace, _view.RootInventory.GetComponentInParent<UIMarketPlaceScrollRect>()?.transform, countNeeded);

            for (var i = 0; i < countNeeded; i++)
            {
                _listMarketPlaceItem[i].Budget = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.Coins ?? 0;
            }
        }

        /// <summary>
        /// Cost comes from the cost table, keyed by the ability's GameObject name, and is kept in
        /// OrgCost before any discount.
        /// </summary>
        private void UpdateItem(IUIMarketPlaceItem item, TroopAbilityBase ab, bool isMarket)
        {
            item.ID = ab.name;
            MivadorTextureUtility.UpdateImage(item.Icon, ab.UIIcon, false);
            item.Cost = GameReadOnlyDataMgr.shared.ItemCosts.CostByItem(ab.gameObject.name);
            item.OrgCost = item.Cost;

            // Market tiles are judged against the player's coins. Inventory tiles get the sale
            // price and a Budget equal to it, so their price shows white and the budget check
            // never blocks their drag. A table cost of 75 becomes 38 here, because
            // Mathf.RoundToInt rounds 37.5 to the even number.
            if (isMarket)
            {
                item.Budget = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.Coins ?? 0;
            }
            else
            {
                item.Cost = Mathf.RoundToInt(item.Cost * _cutOffWhenSold);
                item.Budget = item.Cost;
            }

            // Market stock has no count, so the count text shows an infinity sign. The tile is
            // cast to the concrete class to reach TxtCount.
            if (isMarket)
            {
                (item as UIMarketPlaceItem).TxtCount.text = "x" + " ∞";
            }

            // The hover tip takes the ability's title and description when the tile carries a
            // TipsCommon.
            var tips = item.Go.GetComponentInChildren<TipsCommon>();
            if (null != tips)
            {
                tips.Title = ab.DataTitle;
                tips.Content = ab.Description;
            }
        }
    }
}
