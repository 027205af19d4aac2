/*
 * Goods built in visual scripts rather than as assets, plus the rule objects that gate their
 * purchase. MarketGoodsItemForBolt holds its text, price and icon in fields. It validates a troop
 * by running every ItemValidCheck against it, and on purchase it instantiates a Target prefab that
 * carries out the effect. Purchase levels use the same troop property key as MarketGoodsItemBase,
 * so an asset goods and a visual-script goods with the same key share one counter. ItemValidCheck
 * compares one troop or group condition against an integer or string parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    [IncludeInSettings( true )]
    public class MarketGoodsItemForBolt : IMarketGoods
    {
        public string ItemKey = "";
        
        public string ItemTitle = "";

        public string ItemDescription = "";

        public int ItemPrice;

        public Sprite ItemIcon;

        public int ItemMaxCount;

        public EnumGoodsShareType ItemShareType;

        /// <summary>
        /// Returned by CheckValid once every rule passes, so a visual script can mark the goods
        /// unavailable outright.
        /// </summary>
        public EnumGoodsValidStatus ValidStatus;

        public GameObject Target;

        public List<ItemValidCheck> ListValidCheck;

        /// <summary>
        /// Passed to the spawned trigger on purchase and read back through GetCustomProperty.
        /// </summary>
        public Dictionary<string,object> DictProperties;

        string IMarketGoods.Key => GetKey();

        int IMarketGoods.MaxCount => ItemMaxCount;

        EnumGoodsShareType IMarketGoods.ShareType => ItemShareType;

        string IMarketGoods.Title => GetTitle();

        string IMarketGoods.Description => GetDescription();

        Sprite IMarketGoods.GoodsIcon => GetIcon();

        public virtual bool RequireTroopSelection => false;
        
        public virtual int OwnCount
        {
            get => 0;
        }


        public EnumGoodsValidStatus CheckValid( Mivador.Unit.Troop t )
        {
            if (ListValidCheck != null)
            {
                foreach( var item in ListValidCheck )
                {
                    var res = item.CheckValid(t);
                    // A rule blocks the purchase when its result differs from its IsValid flag.
                    // IsValid false with a true result, or IsValid true with a false result, both
                    // give OTHER, and the first mismatch returns.
                    if(res == true && item.IsValid == false)
                    {
                        return EnumGoodsValidStatus.OTHER;
                    }
                    if(res == false && item.IsValid == true)
                    {
                        return EnumGoodsValidStatus.OTHER;
                    }
                }
            }
            return this.ValidStatus;
        }

        public object GetCustomProperty( string key )
        {
            if (DictProperties == null)
            {
                return null;
            }
            // A missing dictionary or a missing key both give null, unlike the asset base class,
            // which returns an empty string.
            if (!DictProperties.TryGetValue(key, out var res))
            {
                return null;
            }
            return res;
        }

        /// <summary>
        /// Uses the same key as MarketGoodsItemBase.GetCurrentLevel and returns 0 for a missing
        /// troop.
        /// </summary>
        public int GetCurrentLevel( Mivador.Unit.Troop t )
        {
            if (!t)
            {
                return 0;
            }
            return t.Property( MarketGoodsItemBase.ITEM_PROPERTY_PREFIX + GetKey(), 0 );
        }

        protected virtual void UpdateCurrentLevel( Mivador.Unit.Troop t )
        {
            if (t == null)
            {
                return;
            }
            int currentLevel = GetCurrentLevel( t );
            t.AddProperty( MarketGoodsItemBase.ITEM_PROPERTY_PREFIX + GetKey() , currentLevel + 1);
        }

        
        public void GetItem( Mivador.Unit.Troop t )
        {
            if( Target == null )
            {
                return;
            }
            Transform parent = null;
            if (t != null)
            {
                // With no troop, the copy is created at the scene root.
                parent = t.transform;
            }
            
            GameObject itemBoltTarget = GameObject.Instantiate( Target, parent);

            // Activated explicitly so it runs even if the Target prefab is stored inactive.
            itemBoltTarget.SetActive( true );
            var itemTroopEffect = itemBoltTarget.GetComponent<Mivador.BoltFunctionTrigger_TroopAction>();
            if (itemTroopEffect != null)
            {
                // Hands over the same dictionary object, not a copy, so the trigger sees this
                // goods' properties.
                itemTroopEffect.DictProperties = this.DictProperties;
                itemTroopEffect.TargetTroop = t;
            }

            // Update level
            UpdateCurrentLevel( t);
        }

        /// <summary>
        /// Price ignores the troop; there are no per-unit-type overrides here.
        /// </summary>
        public int GetPrice( Mivador.Unit.Troop t )
        {
            return ItemPrice;
        }

        public string GetDescription()
        {
            return "";
        }

        public Sprite GetIcon()
        {
            return ItemIcon;
        }

        public string GetTitle()
        {
            return ItemTitle;
        }

        public string GetKey()
        {
            // Turns a null key into an empty string.
            if (String.IsNullOrEmpty(ItemKey))
            {
                return "";
            }
            return ItemKey;
        }

    }


    /// <summary>
    /// One purchase rule: CheckType picks the condition and Param0 supplies its operand, parsed as
    /// an int in every numeric case.
    /// </summary>
    [Serializable]
    [Inspectable]
    [IncludeInSettings( true )]
    public class ItemValidCheck
    {
        [Inspectable]
        public EnumValidCheckType CheckType;

        [Inspectable]
        [Header("(勾选时)满足条件时允许购买/(非勾选时)满足条件时不允许购买")]
        public bool IsValid;

        [Inspectable]
        public string Param0;

        public bool CheckValid( Mivador.Unit.Troop t )
        {
            if (!t && this.CheckType != EnumValidCheckType.TROOP_GREATER_THAN)
            {
                return true;
            }
            switch( this.CheckType )
            {
                case EnumValidCheckType.TROOP_GREATER_THAN:
                    {
                        int num;
                        // An unparseable Param0 falls through to break and the final return true,
                        // as in every numeric case; with IsValid false, that blocks the purchase.
                        if (int.TryParse(this.Param0, out num))
                        {
                            int troopCount = 0;
                            // A null troop falls back to the local player's group; the other cases
                            // count a null troop as true.
                            int groupID = t ? t.GroupID : Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
                            List<Mivador.Unit.Troop> list = Singleton<Mivador.Unit.TroopMgr>.shared.TroopsOfGroup(groupID);
                            // Troops with no units at all are removed and never counted.
                            list.RemoveAll((Mivador.Unit.Troop i) => !i.Units.Any());
                            foreach( var item in list )
                            {
                                // 扣除俘虏、工兵、运输队的数量
                                var aliveUnit = item.Units.FirstOrDefault(m => m.IsUnitAlive == true);
                                // A troop whose units are all dead has no alive unit and adds
                                // nothing.
                                if( aliveUnit )
                                {
                                    switch(aliveUnit.TroopUnitType)
                                    {
                                        // A carrier or siege troop is counted through its
                                        // Operator, and only when that operator is alive and not
                                        // already in the list, so no troop is counted twice.
                                        case Unit.TroopUnit.TroopUnitTypeEnum.CARRIER:
                                        case Unit.TroopUnit.TroopUnitTypeEnum.SIEGE:
                                            // 计算运输队主体的数量
                                            if (item.Operator != null && item.Operator.IsTroopAlive == true && list.Contains(item.Operator) == false)
                                            {
                                                troopCount++;
                                            }
                                            break;
                                        default:// 计算此为主体单位
                                            troopCount++;
                                            break;
                                    }
                                }                                
                            }
                            
                            // Example: Param0 3, with three combat troops and one carrier whose
                            // operator is among them, counts 3, and 3 > 3 is false.
                            return troopCount > num;
                        }
                    }
                    break;
                case EnumValidCheckType.UNIT_FULL:
                    if(t.Data == null)
                    {
                        return true;
                    }
                    // True only when the troop has exactly its initial unit count; missing data
                    // counts as full.
                    return t.Units.Count == t.Data.InitUnitCount;
                case EnumValidCheckType.UNIT_GREATER_THAN:
                    {
                        int num;
                        if (int.TryParse(this.Param0, out num))
                        {
                            return t.Units.Count > num;
                        }
                    }
                    break;
                case EnumValidCheckType.UNIT_LESS_THAN:
                    {
                        int num;
                        if (int.TryParse(this.Param0, out num))
                        {
                            return t.Units.Count < num;
                        }
                    }
                    break;
                case EnumValidCheckType.LEVEL_GREATER_THAN:
                    {
                        int num;
                        if(int.TryParse(this.Param0, out num))
                        {
                            return t.TroopLevel > num;
                        }
                    }
                    break;
                case EnumValidCheckType.LEVEL_LESS_THAN:
                    {
                        int num;
                        if (int.TryParse(this.Param0, out num))
                        {
                            return t.TroopLevel < num;
                        }
                    }
                    break;
                case EnumValidCheckType.UNIT_TYPE_IS:
                    // Ordinal, case-sensitive string comparison of TroopUnitKey against Param0.
                    return t.TroopUnitKey == Param0;
                case EnumValidCheckType.HAS_HERO:
                    return t.HeroUnit != null;
                case EnumValidCheckType.GROUP_IS:
                    {
                        int num;
                        if (int.TryParse(this.Param0, out num))
                        {
                            return t.GroupID == num;
                        }
                    }
                    break;
                case EnumValidCheckType.TEAM_IS:
                    {
                        int num;
                        if (int.TryParse(this.Param0, out num))
                        {
                            // Maps the troop's group to a team through TroopTeamMgr before
                            // comparing it with the parsed number.
                            return TroopTeamMgr.GetTeamByGroupID(t.GroupID) == num;
                        }
                    }
                    break;
            }
            // Reached by unparseable parameters and by unlisted check types, both counting as a
            // met condition.
            return true;
        }
    }
}
