/*
 * Asset holding a level table: each entry gives the experience needed to rise from that level and
 * the skill points gained. Lookups past the last entry reuse the last one, so the table can end
 * early and its final step repeats. TotalExp sums the per-level costs below the target level.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 兵种升级数据配置：配置经验值及技能点随等级递增的关系。
    /// 每次升级需要额外多少经验，可通过索引访问对应的配置。
    /// </summary>
    [CreateAssetMenu(menuName = "Utilities/Troop Upgrade Data")]
    public class TroopUpgradeData : ScriptableObject
    {

        [Header("初始技能点数")]
        public int InitSkillPoint;

        /// <summary>
        /// 经验值达到指定等级所需要的总经验
        /// </summary>
        /// <param name="targetLevel"></param>
        /// <returns></returns>
        public int TotalExp(int targetLevel)
        {
            int totalXp = 0;
            if (ListLevels.Count > 0)
            {
                // Sums levels 0 to targetLevel - 1; e.g. entries 100 and 150 with target 3 give
                // 100 + 150 + 150 = 400, and a target of 0 or below gives 0.
                for (int i = 0; i < targetLevel; i++)
                {
                    totalXp += ExpAtLevel(i);
                }
            }
            return totalXp;
        }

        /// <summary>
        /// 在指定等级升级一级所需要的经验
        /// </summary>
        /// <param name="targetLevel"></param>
        /// <returns></returns>
        public int ExpAtLevel(int targetLevel)
        {
            if (targetLevel >= 0 && ListLevels.Count > 0)
            {
                // Negative levels and an empty table give 0; levels beyond the table clamp to the
                // last entry.
                return ListLevels[Mathf.Min(targetLevel, ListLevels.Count - 1)].ExpRequired;
            }
            return 0;
        }

        /// <summary>
        /// 在指定等级升级所获得的sp
        /// </summary>
        /// <param name="targetLevel"></param>
        /// <returns></returns>
        public int SPAtLevel(int targetLevel)
        {
            if (targetLevel >= 0 && ListLevels.Count > 0)
            {
                // Same clamping as ExpAtLevel: level 7 on a three-entry table reads entry 2.
                return ListLevels[Mathf.Min(targetLevel, ListLevels.Count - 1)].SkillPointGain;
            }
            return 0;
        }

        [System.Serializable]
        [Inspectable]
        [IncludeInSettings(true)]
        public class LevelConfigItem
        {
            [Inspectable]
            [InspectorLabel("升级所需经验")]
            public int ExpRequired;
            [Inspectable]
            [InspectorLabel("升级获得SP量")]
            public int SkillPointGain = 1;
        }


        public List<LevelConfigItem> ListLevels = new List<LevelConfigItem>();

        public List<MarketGoodsItemBase> ListAbilitiesavailable = new List<MarketGoodsItemBase>();
    }
}
