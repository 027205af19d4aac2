/*
 * Market priced in skill points that sells the abilities listed in the currently selected troop's
 * upgrade data. The goods, their count and the budget are all read from the troop selected in
 * TroopMgr at the time of each call, and stock is not limited. Purchase charges the selected
 * troop's skill points while granting the item to the troop passed in.
 */
using System.Collections.Generic;

using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;
using LORVIRA.UI;
using UnityEngine.EventSystems;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
namespace Mivador
{
    [System.Serializable]
    public class InGameSkillPointMarket : IInGameMarket
    {

        /// <summary>
        /// 商品架数量（物欲，遗物。。。）
        /// </summary>
        /// <returns></returns>
        public int Count
        {
            get
            {
                // Zero when no troop is selected, or when the troop lacks data or upgrade data.
                var t = Singleton<TroopMgr>.shared.TroopSelected;
                if (t != null && t.Data != null)
                {
                    var upgradeData = t.Data.TroopUpgradeData;
                    if (upgradeData != null)
                    {
                        return upgradeData.ListAbilitiesavailable.Count;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// 是否需要部队被选中
        /// </summary>
        public bool RequireTroopSelectd { get { return true; } }
        #region 图标
        public Sprite Icon { get; }
        #endregion

        /// <summary>
        /// 预算
        /// </summary>
        /// <returns></returns>
        public int GetBudget()
        {
            // Zero when no troop is selected.
            int ret = 0;
            var t = Singleton<TroopMgr>.shared.TroopSelected;
            if (t != null)
            {
                ret = t.TroopSkillPoint;
            }
            return ret;
        }

        /// <summary>
        /// 获取所有的商品
        /// </summary>
        /// <returns></returns>
        public List<IMarketGoods> GetGoodsList()
        {
            // A new list is built on each call, so callers can change it without altering the
            // troop's list.
            List<IMarketGoods> ret = new List<IMarketGoods>();
            var t = Singleton<TroopMgr>.shared.TroopSelected;
            if (t != null && t.Data != null)
            {
                var upgradeData = t.Data.TroopUpgradeData;
                if (upgradeData != null)
                {
                    foreach (var item in upgradeData.ListAbilitiesavailable)
                    {
                        ret.Add(item);
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// 判断此单位是否能购买该商品,以及可购买次数
        /// </summary>
        /// <param name="t"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetRemainCount(Troop t, IMarketGoods item)
        {
            // Always -1, the same value InGameCoinMarket returns for goods with MaxCount 0. No
            // per-good limit is tracked here.
            return -1;
        }

        /// <summary>
        /// 是否可以购买
        /// </summary>
        /// <param name="t"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Purchase(Troop t, IMarketGoods item)
        {
            if (item == null)
            {
                return false;
            }
            if (t == null)
            {
                return false;
            }
            // The price is computed for t but paid from the selected troop's skill points, so both
            // troops must be present.
            var selectedTroop = Singleton<TroopMgr>.shared.TroopSelected;
            if (selectedTroop == null)
            {
                return false;
            }
            var budget = selectedTroop.TroopSkillPoint;
            var cost = item.GetPrice(t);
            if (budget < cost)
            {
                return false;
            }
            // The item is granted before the lower point total is stored.
            item.GetItem(t);
            budget -= cost;
            selectedTroop.TroopSkillPoint = budget;
            return true;
        }
    }
}
