/*
 * Abstract asset base for market goods. It implements IMarketGoods explicitly, routing each
 * interface member to an overridable method. It keeps a per-troop purchase level as a troop
 * property named ITEM_PROPERTY_PREFIX plus the goods key, and it can price goods per troop unit
 * type. The defaults are empty text, no icon and OTHER validity, so subclasses override what they
 * sell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public abstract class MarketGoodsItemBase : ScriptableObject,IMarketGoods
    {
        public static readonly string ITEM_PROPERTY_PREFIX = "MarketGoods_Item_";

        public string ItemKey;

        public int ItemPrice;

        public int ItemMaxCount;

        public EnumGoodsShareType ItemShareType;

        public int GetCurrentLevel(Mivador.Unit.Troop t)
        {
            if(!t)
            {
                return 0;
            }
            // Example: key Ram reads property MarketGoods_Item_Ram, giving 0 until it is first
            // set.
            return t.Property( ITEM_PROPERTY_PREFIX + GetKey(), 0 );
        }

        protected virtual void UpdateCurrentLevel( Mivador.Unit.Troop t )
        {
            if (t == null)
            {
                return;
            }
            int currentLevel = GetCurrentLevel( t );
            // Read then write: a level of 2 becomes 3 for each purchase recorded.
            t.AddProperty( ITEM_PROPERTY_PREFIX + GetKey() , currentLevel + 1);
        }

        [Serializable]
        public class OverridePriceItem
        {
            public Mivador.Unit.HeroKeys.HeroType UnitType;

            public  int OverridePrice;
        }

        public List<OverridePriceItem> ListOverridePrice;

        public virtual string GetTitle()
        {
            return "";
        }

        public virtual string GetKey()
        {
            if(String.IsNullOrEmpty(ItemKey))
            {
                // An empty ItemKey falls back to the asset name, so two assets share a level
                // counter only when their keys match.
                return this.name;
            }
            return ItemKey;
        }

        public virtual string GetDescription()
        {
            return "";
        }

        public virtual Sprite GetIcon()
        {
            return null;
        }

        public virtual EnumGoodsValidStatus CheckValid( Mivador.Unit.Troop t )
        {
            return EnumGoodsValidStatus.OTHER;
        }

        public virtual void GetItem( Mivador.Unit.Troop t )
        {

        }

        public virtual int GetPrice( Mivador.Unit.Troop t )
        {
            if (t != null)
            {
                // The first override whose UnitType matches the troop wins; a null troop or no
                // match uses ItemPrice.
                var overridePriceItem = ListOverridePrice.Find(
                    (OverridePriceItem i) =>
                    {
                        return i.UnitType == t.TroopUnitType;
                    }
                    );
                if(overridePriceItem != null)
                {
                    return overridePriceItem.OverridePrice;
                }
            }
            return ItemPrice;
        }

        public virtual System.Object GetCustomProperty(string key)
        {
            return "";
        }

        /// <summary>
        /// These explicit members are reachable only through an IMarketGoods reference.
        /// </summary>
        string IMarketGoods.Key => GetKey();

        int IMarketGoods.MaxCount => ItemMaxCount;

        EnumGoodsShareType IMarketGoods.ShareType => ItemShareType;

        string IMarketGoods.Title => GetTitle();

        string IMarketGoods.Description => GetDescription();

        Sprite IMarketGoods.GoodsIcon => GetIcon();
        
        public virtual bool RequireTroopSelection  => true;
        
        public virtual int OwnCount
        {
            get => 0;
        }
        
    }
}
