/*
 * Singleton that, when first instanced, parses read-only tuning tables with JsonUtility from text
 * assets under Resources "Game/Data/". After parsing, the item-cost and hero-property tables build
 * key dictionaries in Init, fatigue levels receive their list position as Index, and hero status
 * data loads. The table classes then answer lookups: snapping a unit count to an upgrade step,
 * level bonus by level name, fatigue level by value, cost or properties by key, and conversions
 * between experience and level. The keyed lookups find nothing until Init has run.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Mivador.Unit;
using System.Linq;


namespace Mivador
{
    public class GameReadOnlyDataMgr : Singleton<GameReadOnlyDataMgr>
    {
        public class CommonDataClass
        {
            public int InitUnitCount;
            public int CoinsPerRecruit = 100;
            public int UnitsPerRecruit = 10;
            public int SupplyCost;
            public int SupplyQuantity;
            public int InitSupply;

            public List<int> ListMaxUnitsCountUpgradeData;

            /// <summary>
            /// Snaps a count to an entry of the ascending upgrade list. An exact match stays, a
            /// count above entry i becomes entry i+1, and the result is clamped between the first
            /// and last entries. With [10, 20, 30]: 20 gives 20, 25 gives 30, 35 gives 30 and 5
            /// gives 10. The list must not be empty.
            /// </summary>
            public int StandardlizeMaxUnitCount(int unitcount = -1 /* -1 is current unitcount */)
            {
                int last = unitcount;
                // Starting at Count-2 keeps i+1 in range; with a single entry the loop is skipped
                // and only the clamp applies.
                for (int i = ListMaxUnitsCountUpgradeData.Count - 2; i >= 0; i--)
                {
                    int leveli = ListMaxUnitsCountUpgradeData[i];
                    if (unitcount == leveli)
                    {
                        last = leveli;
                        break;
                    }
                    else if (unitcount > leveli)
                    {
                        last = ListMaxUnitsCountUpgradeData[i + 1];
                        break;
                    }
                }

                last = Mathf.Clamp(last, ListMaxUnitsCountUpgradeData[0], ListMaxUnitsCountUpgradeData.Last());
                return last;
            }
        }

        public CommonDataClass CommonData;
        public ReadOnlyDataHeroExperienceLevelUp DataHeroExperience;
        public ReadOnlyDataHeroExperienceLevelUp DataUnitExperience;
        public ReadOnlyDataLevelBonus ListLevelBonus;
        public ReadOnlyDataItemCostList ItemCosts;
        public ReadOnlyDataHeroProperties ListHeroInitProperties;
        public ReadOnlyDataHeroFatigueLevel ListHeroFatigueLevel;
        public HeroStatusDataMgrClass HeroStatusDataMgr = new HeroStatusDataMgrClass();

        private GameReadOnlyDataMgr()
        {

        }

        protected override void InitDataAfterInstance()
        {
            string parentPath = "Game/Data/";
            CommonData = JsonUtility.FromJson<CommonDataClass>(Resources.Load<TextAsset>(parentPath + "CommonData").text);
            DataHeroExperience = JsonUtility.FromJson<ReadOnlyDataHeroExperienceLevelUp>(Resources.Load<TextAsset>(parentPath + "HeroExperience").text);
            DataUnitExperience = JsonUtility.FromJson<ReadOnlyDataHeroExperienceLevelUp>(Resources.Load<TextAsset>(parentPath + "UnitExperience").text);

            ListLevelBonus = JsonUtility.FromJson<ReadOnlyDataLevelBonus>(Resources.Load<TextAsset>(parentPath + "LevelBonus").text);

            ItemCosts = JsonUtility.FromJson<ReadOnlyDataItemCostList>(Resources.Load<TextAsset>(parentPath + "ItemCost").text);
            // Fills the key dictionary; without this step CostByItem returns 0 for every key.
            if (ItemCosts != null) ItemCosts.Init();

            ListHeroInitProperties = JsonUtility.FromJson<ReadOnlyDataHeroProperties>(Resources.Load<TextAsset>(parentPath + "HeroInitProperties").text);
            if (ListHeroInitProperties != null) ListHeroInitProperties.Init();

            ListHeroFatigueLevel = JsonUtility.FromJson<ReadOnlyDataHeroFatigueLevel>(Resources.Load<TextAsset>(parentPath + "HeroFatigue").text);
            if (ListHeroFatigueLevel != null && ListHeroFatigueLevel.ListItem != null)
            {
                int index = 0;
                foreach (var item in ListHeroFatigueLevel.ListItem)
                {
                    // Index is not serialized, so it is set here from list order, starting at 0.
                    item.Index = index++;
                }
            }
            HeroStatusDataMgr.LoadData();

        }
    }

    /// <summary>
    /// 英雄关卡等级奖励数据
    /// </summary>
    [Serializable]
    public class ReadOnlyDataLevelBonus
    {
        public List<GameLevelBonusConfig> ListBonus = new List<GameLevelBonusConfig>();

        /// <summary>
        /// Returns the first entry whose non-empty LevelName equals levelName ignoring case, or
        /// null when none does.
        /// </summary>
        public GameLevelBonusConfig LevelBonusByLevelName(string levelName)
        {
            foreach (var item in ListBonus)
            {
                if (!string.IsNullOrEmpty(item.LevelName) && 0 == string.Compare(item.LevelName, levelName, true))
                    return item;

            }
            return null;
        }
    }



    [Serializable]
    public class ReadOnlyDataHeroFatigueLevel
    {
        [NonSerialized]
        protected FatigueLevel _default = new FatigueLevel();
        [Serializable]
        public class FatigueLevel
        {
            public int FatigueValue;
            [NonSerialized]
            public int Index = -1;
            public string ID;
            public float RecoverySpeed = 1;
        }

        public int MaxFatigueValue;
        public List<FatigueLevel> ListItem = new List<FatigueLevel>(); // 按疲劳度升序排列

        /// <summary>
        /// Returns the first level whose FatigueValue is at least the given value, or the last
        /// level when no earlier one is; the last entry itself is never compared. With values [20,
        /// 50, 80]: 10 gives 20, 50 gives 50, and both 60 and 95 give 80. An empty list returns the
        /// shared default.
        /// </summary>
        public FatigueLevel FatigueLevelBy(int fatigueValue)
        {
            if (ListItem.Count == 0) return _default;
            FatigueLevel fatigueLevel = ListItem[ListItem.Count - 1];
            for (int i = 0; i < ListItem.Count - 1; i++)
            {
                var item = ListItem[i];
                if (fatigueValue == item.FatigueValue)
                {
                    fatigueLevel = item;
                    break;
                }
                else if (fatigueValue < item.FatigueValue)
                {
                    fatigueLevel = item;
                    break;
                }
            }
            return fatigueLevel;
        }
    }

    //Data/HeroInitProperties
    [Serializable]
    public class ReadOnlyDataHeroProperties
    {
        [Serializable]
        public class Item
        {
            public string Key;              // 对应Asset路径最后一个目录名称
            public int InitUnitCount;       // 英雄初始携带兵数量
            public int UnitHP = 100;        // 兵初始体力值 百分比
            public int UnitAtk = 100;       // 兵初始攻击值 百分比
            public int HeroAtk = 100;       // 英雄初始攻击值 百分比
            public float UnitKnowDown;              // 兵被击倒概率
            public float UnitResistKnowDown;        // 兵减免击晕英雄的概率
            public int FatiguePerBattle;            // 战斗中每小时产生的疲劳度
            public int FatigueRecover;              // 每小时恢复的疲劳度
            public float HeroKnockDownIncrease;     // 击晕英雄概率增加
            public float HeroKnockDownResistIncrease; // 击晕英雄概率减少
            public Vector2Int InitHeroHP;           // 英雄被击碎时血量的范围
            public Vector2Int HiringFee;            // 雇佣的初始费用范围
            public int SupplyCost;                  // 伙食供应一次的开销
            public int Salary;                      // 佣金
            public bool Construct;                  // 是否可建造
            public bool Climb;                      // 是否可攀爬
        }

        public List<Item> ListItem = new List<Item>();

        private Dictionary<string, Item> _dict = new Dictionary<string, Item>();

        /// <summary>
        /// A later item with a repeated Key replaces the earlier one; a null Key makes the
        /// dictionary throw.
        /// </summary>
        public void Init()
        {
            foreach (var item in ListItem)
            {
                _dict[item.Key] = item;
            }
        }

        /// <summary>
        /// Null when the key is unknown.
        /// </summary>
        public Item InitPropertiesByKey(string key)
        {
            Item res = null;
            _dict.TryGetValue(key, out res);
            return res;
        }
    }

    //Data/ItemCost
    [Serializable]
    public class ReadOnlyDataItemCostList
    {
        [Serializable]
        public class Item
        {
            public string Key;
            public int Cost;
        }

        public List<Item> ListItem = new List<Item>();

        public void Init()
        {
            foreach (var item in ListItem)
            {
                _dict[item.Key] = item;
            }
        }

        private Dictionary<string, Item> _dict = new Dictionary<string, Item>();

        /// <summary>
        /// Unknown keys give 0, the same result as an item whose cost is 0.
        /// </summary>
        public int CostByItem(string key)
        {
            int cost = 0;
            Item item;
            _dict.TryGetValue(key, out item);
            if (item != null) cost = item.Cost;
            return cost;
        }
    }


    /// <summary>
    /// 英雄等级提升所需经验
    /// </summary>
    [Serializable]
    public class ReadOnlyDataHeroExperienceLevelUp
    {
        public List<int> ListExperience = new List<int>(); // 从0级到最高级升级所需的XP

        /// <summary>
        /// Negative levels count as 0, levels past the end use the last entry, and an empty list
        /// gives -1.
        /// </summary>
        public int XPForLevelUp(int level)
        {
            level = Mathf.Max(0, level);
            int res = -1;
            if (level >= 0 && ListExperience.Count > 0)
            {
                res = (level < ListExperience.Count) ? ListExperience[level] : ListExperience[ListExperience.Count - 1];
            }

            return res;
        }

        /// <summary>
        /// Counts entries from the start until one exceeds the experience, so it expects an
        /// ascending list. With [100, 300, 600]: 50 gives 0, 250 gives 1 and 600 gives 3.
        /// </summary>
        public int Xp2Level(int experience)
        {
            int level = 0;
            foreach (var item in ListExperience)
            {
                if (experience < item) break;
                level++;
            }
            return level;
        }

        public int Level2XP(int level)
        {
            // Levels above MaxLevel use the last entry; a negative level or an empty list throws.
            return ListExperience[Mathf.Min(level, MaxLevel)];
        }

        /// <summary>
        /// Fraction of the way from the previous threshold to the current one. With [100, 300,
        /// 600]: 250 is level 1, giving (250-100)/(300-100) = 0.75; 50 is level 0, giving 50/100 =
        /// 0.5; 700 clamps to level 2 and gives (700-300)/(600-300), about 1.33, which is not
        /// capped at 1. Any exception yields 0.
        /// </summary>
        public float XPPercent(int experience)
        {
            float res = 0;
            try
            {
                int level = Xp2Level(experience);
                level = Mathf.Clamp(level, 0, ListExperience.Count - 1);
                int low = Mathf.Clamp(level - 1, 0, ListExperience.Count - 1);
                if (low == level)
                {
                    int totalXp = ListExperience[level];
                    res = totalXp > 0 ? experience * 1f / totalXp : 0;
                }
                else
                {
                    int totalXp = ListExperience[level] - ListExperience[low];
                    res = totalXp > 0 ? (experience - ListExperience[low]) * 1f / totalXp : 0;
                }
            }
            catch
            {

            }

            return res;
        }

        /// <summary>
        /// Gives -1 for an empty list.
        /// </summary>
        public int MaxLevel { get { return ListExperience.Count - 1; } }
    }



}
