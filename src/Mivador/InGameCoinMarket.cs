/*
 * Coin-priced market whose goods come from an asset list or an override list. Per-good purchase
 * limits live in a dictionary shared over the network under RemainCountSyncKey. Purchase checks
 * the troop requirement and the local player's coin balance, gives the item to the troop, lowers
 * the good's remaining count and writes the smaller coin balance back. GetRemainCount reads the
 * count records and creates them when absent, choosing a per-troop, per-group, per-team or shared
 * bucket from the good's share type. Every change is made on the fetched dictionary and then
 * assigned back through DictMarketGoodsRemain to publish it.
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
    [Unity.VisualScripting.IncludeInSettingsAttribute(true)]
    public class InGameCoinMarket : IInGameMarket
    {

        public MarketGoodsList GoodsList;
        /// <summary>
        /// When set, this list takes precedence over GoodsList for the goods shown; see IGoodsList.
        /// </summary>
        public IMarketGoodsList OverrideGoodsList;
        public bool Neutral = false;
        /// <summary>
        /// Key of the shared remaining-count dictionary. Markets given the same key share their
        /// purchase limits.
        /// </summary>
        public string RemainCountSyncKey = "DEFAULT";
        public bool RequireTroop = true;

        public IMarketGoodsList IGoodsList
        {
            get
            {
                if (null != OverrideGoodsList)
                {
                    return OverrideGoodsList;
                }
                return GoodsList;
            }
        }

        public bool RequireTroopSelectd { get { return RequireTroop; } }

        #region 剩余数量
        /// <summary>
        /// An empty key falls back to "DEFAULT". When a network variable set exists, a missing
        /// dictionary is created empty and published at once. Without one, each read returns a new
        /// empty dictionary, so counts recorded then are not kept.
        /// </summary>
        private DictGoodsRemain DictMarketGoodsRemain
        {
            get
            {
                if (string.IsNullOrEmpty(RemainCountSyncKey))
                {
                    RemainCountSyncKey = "DEFAULT";
                }
                if (NetworkSceneVariableSet.current != null)
                {
                    var dict = NetworkSceneVariableSet.current.TryGet<DictGoodsRemain>(RemainCountSyncKey, null);
                    if (dict == null)
                    {
                        dict = new DictGoodsRemain();
                        NetworkSceneAssistCurrent.Pun_SetNetworkValue(RemainCountSyncKey, dict);
                    }
                    return dict;
                }
                else
                {
                    return new DictGoodsRemain();
                }
            }
            set
            {
                NetworkSceneAssistCurrent.Pun_SetNetworkValue(RemainCountSyncKey, value);
            }
        }
        #endregion
        /// <summary>
        /// Taken from GoodsList even when OverrideGoodsList is set.
        /// </summary>
        public Sprite Icon
        {
            get
            {
                return GoodsList.Icon;
            }
        }
        public void Clear()
        {
            // Empties the records for every good and every share bucket, then assigns the
            // dictionary back so the emptied table is published.
            var dict = DictMarketGoodsRemain;
            dict.Dict.Clear();
            DictMarketGoodsRemain = dict;
        }
        /// <summary>
        /// 预算
        /// </summary>
        /// <returns></returns>
        public int GetBudget()
        {
            return InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin);
        }

        /// <summary>
        /// 获取所有的商品
        /// </summary>
        /// <returns></returns>
        public List<IMarketGoods> GetGoodsList()
        {
            // When neither list is set, the result is an empty list.
            if (IGoodsList != null)
            {
                return IGoodsList.ListIGoods;
            }
            var list = new List<IMarketGoods>();
            if (GoodsList != null)
            {
                foreach (var goods in GoodsList.ListGoods)
                {
                    list.Add(goods);
                }
            }
            return list;
        }


        /// <summary>
        /// 判断此单位是否能购买该商品,以及可购买次数
        /// </summary>
        /// <param name="t"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetRemainCount(Troop t, IMarketGoods item)
        {
            return GetRemainCount(t, item, false);
        }
        /// <summary>
        /// 判断此单位是否能购买该商品,以及可购买次数
        /// </summary>
        /// <param name="t"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetRemainCount(Troop t, IMarketGoods item, bool purchase)
        {
            var dict = DictMarketGoodsRemain;
            if (item == null)
            {
                return 0;
            }
            var shareType = item.ShareType;
            var key = "SHARE";
            // A per-troop good that needs a troop cannot be counted without one.
            if (shareType == EnumGoodsShareType.SELF && t == null && item.RequireTroopSelection)
            {
                return 0;
            }

            // Bucket keys: SELF uses the troop's instance ID, or NONE without a troop. GROUP uses
            // the local player's group ID, TEAM uses that group's team, and any other share type
            // uses the common "SHARE" bucket. Team keys reuse the GROUP_ prefix.
            switch (shareType)
            {
                case EnumGoodsShareType.SELF:
                    {
                        var troopKey = t != null ? string.Format("{0}", t.GetInstanceID()) : "NONE";
                        key = $"TROOP_{troopKey}";
                    }
                    break;
                case EnumGoodsShareType.GROUP:
                    key = $"GROUP_{Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID}";
                    break;
                case EnumGoodsShareType.TEAM:
                    key = $"GROUP_{TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID)}";
                    break;
            }
            var reduce = purchase;

            var remainCount = item.MaxCount;
            // A MaxCount of 0 yields -1 and records nothing. This is the value the skill-point
            // market returns for every good.
            if (remainCount == 0)
            {
                return -1;
            }
            if (purchase)
            {
                remainCount--;
            }
            // An existing record replaces MaxCount as the starting value. Creating a record sets
            // reduce, so the new entry is published even on a plain read.
            if (dict.Dict.TryGetValue(item.Key, out var goodsInfo))
            {
                if (goodsInfo.Dict.TryGetValue(key, out var c))
                {
                    remainCount = c;
                    if (purchase)
                    {
                        remainCount -= 1;
                        goodsInfo.Dict[key] = remainCount;
                    }
                }
                else
                {
                    goodsInfo.Dict.Add(key, remainCount);
                    reduce = true;
                }
            }
            else
            {
                goodsInfo = new SerializationDictionaryStringInt();
                goodsInfo.Dict.Add(key, remainCount);
                dict.Dict.Add(item.Key, goodsInfo);
                reduce = true;
            }
            // Writing back only when something changed keeps plain reads from resending the table.
            if (reduce)
            {
                DictMarketGoodsRemain = dict;
            }
            return remainCount;
        }
        #region 普通市场
        /// <summary>
        /// 是否可以购买
        /// </summary>
        /// <param name="t"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Purchase(Troop t, IMarketGoods item)
        {
            // Returns true once the item is granted. The remaining count is lowered here but not
            // checked, and GetItem runs before the coins are written back.
            if (item == null)
            {
                return false;
            }
            if (t == null && item.RequireTroopSelection)
            {
                return false;
            }
            // The coins are the local player's, read fresh from the networked resource store.
            var budget = InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin);
            var cost = item.GetPrice(t);
            if (budget < cost)
            {
                return false;
            }
            item.GetItem(t);
            budget -= cost;
            GetRemainCount(t, item, true);
            InGamePlayerResourcesMgr.SetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, budget);

            return true;
        }

        #endregion

    }
}
