/*
 * Two goods lists behind IMarketGoodsList: an asset listing MarketGoodsItemBase goods, and a
 * visual-script list that can be edited at runtime.
 */
using System;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Market/商品列表", fileName = "New GoodsList")]
    public class MarketGoodsList : ScriptableObject ,IMarketGoodsList
    {
        public Sprite Icon;

        public List<MarketGoodsItemBase> ListGoods;

        /// <summary>
        /// Builds a new list on every read, so callers can change it without touching ListGoods; a
        /// null ListGoods gives an empty list.
        /// </summary>
        public List<IMarketGoods> ListIGoods
        {
            get
            {
                var list = new List<IMarketGoods>();
                if(ListGoods != null)
                {
                    foreach(var item in ListGoods)
                    {
                        list.Add(item);
                    }
                }
                return list;
            }


        }
    }
    

    [Serializable]
    [IncludeInSettings( true )]
    public class MarketGoodsListForBolt : IMarketGoodsList
    {
        public List<IMarketGoods> ListGoods = new List<IMarketGoods>();

        public List<IMarketGoods> ListIGoods
        {
            get
            {
                // The empty list made here is detached, so items added to it are lost. Otherwise
                // the live ListGoods is returned, and edits to it show up in this object.
                if(this.ListGoods == null)
                {
                    return new List<IMarketGoods>();
                }
                return ListGoods;
            }
        }

        public void AddItem(IMarketGoods item)
        {
            if (ListGoods == null)
            {
                ListGoods = new List<IMarketGoods>();
            }
            ListGoods.Add( item );
        }

        public void RemoveItem(string itemKey)
        {
            if(this.ListGoods != null)
            {
                for(int i=0;i< this.ListGoods.Count;i++)
                {
                    if(this.ListGoods[i] != null)
                    {
                        // Removes only the first goods whose Key matches, skipping null entries;
                        // no match leaves the list unchanged.
                        if(this.ListGoods[i].Key == itemKey)
                        {
                            this.ListGoods.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        public void ClearList()
        {
            // Replaces the list rather than clearing it, so a list obtained earlier from
            // ListIGoods keeps its old items.
            this.ListGoods = new List<IMarketGoods>();
        }
    }
}
