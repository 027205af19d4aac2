/*
 * Tracks a hero's fatigue and negative statuses and turns them into troop modifiers. AddFatigue
 * and RecoverFatigue change Fatigue through UpdateFatigue, which keeps StandardlizedFatigue
 * snapped to level thresholds. FatigueLevel classifies the owner's standardized value through the
 * read-only level table. The level found decides battle readiness, whether negative statuses are
 * created, and, in TakeEffect, the experience and damage ratios. The parameterless AddFatigue,
 * RecoverFatigue and FatigueLevel do nothing without Owner.
 */
using System;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 承载英雄状态属性的类别
    /// </summary>
    [System.Serializable]
    public class HeroStatusMgrClass
    {
        /// <summary>
        /// 持有对象 (原HeroSaveData)
        /// </summary>
        [System.NonSerialized]
        public HeroSaveData Owner;

        /// <summary>
        /// 疲劳度
        /// </summary>
        public int Fatigue = 0;

        /// <summary>
        /// 英雄负面状态管理
        /// </summary>
        public ListHeroStatusSerializable HeroNegativeStatusMgr = new ListHeroStatusSerializable();

        /// <summary>
        /// 影响干员部署的状态效果
        /// </summary>
        /// <param name="t"></param>
        public void TakeEffect(Mivador.Unit.Troop t)
        {
            // The debug switch skips every fatigue effect, including the negative statuses.
            if (Singleton<GameData>.shared.Debug_DisableFatigue)
                return;

            var status = FatigueLevel();
            if (status == null)
            {
                return;
            }

            // Level index 0 raises experience gain to 1.5. Index 2 and above lowers damage to
            // 0.75. Index 1 changes neither.
            if (0 == status.Index)
            {
                t.ExpGainedRatio = 1.5f;
            }
            if (2 <= status.Index)
            {
                t.CauseDamageRatio = 0.75f;
            }

            // Each negative status then applies its own effect, after the ratios.
            foreach (var e in HeroNegativeStatusMgr.ListObjects)
            {
                e.TakeEffect(t);
            }
        }

        /// <summary>
        /// 工作时指数
        /// </summary>
        public void AddFatigue()
        {
            if (Owner != null)
            {
                AddFatigue(Owner.FatiguePerBattle);
            }
        }

        /// <summary>
        /// 指数恢复
        /// </summary>
        public void RecoverFatigue()
        {
            if (Owner != null)
            {
                var status = FatigueLevel();
                // The recovery amount scales with the level's RecoverySpeed and is rounded. For
                // example, 20 × 0.5 gives 10. Without a level, the speed is 1.
                RecoverFatigue(Mathf.RoundToInt(Owner.FatigueRecover * (status == null ? 1 : status.RecoverySpeed)));

                // The negative statuses then advance one day.
                HeroNegativeStatusMgr.NextDay(Owner.CustomizedPortrait.CharacterName);
            }
        }

        /// <summary>
        /// 查询当前疲劳状态等级
        /// </summary>
        /// <returns></returns>
        public ReadOnlyDataHeroFatigueLevel.FatigueLevel FatigueLevel()
        {
            if (Owner == null) { return null; }
            return Singleton<GameReadOnlyDataMgr>.shared.ListHeroFatigueLevel.FatigueLevelBy(Owner.HeroStatusMgr.StandardlizedFatigue);
        }

        /// <summary>
        /// 根据ID获取
        /// </summary>
        /// <param name="fatigueID"></param>
        /// <returns></returns>
        public ReadOnlyDataHeroFatigueLevel.FatigueLevel FatigueLevel(string fatigueID)
        {
            var r = Singleton<GameReadOnlyDataMgr>.shared.ListHeroFatigueLevel.ListItem.Find(
                e => e.ID == fatigueID
            );

            if (r != null)
            {
                return r;
            }

            // An unknown ID yields a new default level rather than null, so callers' null checks
            // on this result always pass.
            return new ReadOnlyDataHeroFatigueLevel.FatigueLevel();
        }

        public bool IsInFatigueLevel(string fatigueID)
        {
            return FatigueLevel().ID == fatigueID;
        }

        /// <summary>
        /// Starts at -1, below any fatigue value.
        /// </summary>
        public int StandardlizedFatigue = -1;

        /// <summary>
        /// 更新指数
        /// </summary>
        /// <param name="fatigue"></param>
        protected void UpdateFatigue(int fatigue)
        {
            Fatigue = fatigue;

            // The current level is read before StandardlizedFatigue changes, so it reflects the
            // previous state.
            var currentStatus = FatigueLevel();
            var targetStatus = Singleton<GameReadOnlyDataMgr>.shared.ListHeroFatigueLevel.FatigueLevelBy(Fatigue);

            try
            {
                // With no matching level, the standardized value simply follows the raw fatigue.
                if (targetStatus == null || string.IsNullOrEmpty(targetStatus.ID))
                {
                    StandardlizedFatigue = fatigue;
                }
                else  if (currentStatus.Index != targetStatus.Index)
                {
                    if (Fatigue > StandardlizedFatigue)
                    {
                        if (Fatigue >= targetStatus.FatigueValue)
                        {
                            StandardlizedFatigue = targetStatus.FatigueValue;
                        }
                    }
                    else
                    {
                        StandardlizedFatigue = targetStatus.FatigueValue;
                    }
                }
            }
            catch
            {
                // Any exception in the comparison, such as when there is no current level, makes
                // the standardized value the raw fatigue.
                StandardlizedFatigue = fatigue;
            }
        }

        /// <summary>
        /// 增加疲劳度
        /// </summary>
        /// <param name="fatigue"></param>
        public void AddFatigue(int fatigue)
        {
            if (Singleton<GameData>.shared.Debug_DisableFatigue)
                return;

            // Fatigue is capped at the table's MaxFatigueValue.
            UpdateFatigue(Mathf.Min(Fatigue + fatigue, Singleton<GameReadOnlyDataMgr>.shared.ListHeroFatigueLevel.MaxFatigueValue));

            var currentStatus = FatigueLevel();

            var target_g_status = FatigueLevel("Exhausted");
            var target_l_status = FatigueLevel("Dying");

            // 累趴下时无法出战
            if (null != currentStatus && null != target_l_status && currentStatus.Index >= target_l_status.Index)
            {
                Owner.IsReadyForBattle = false;
            }

            // 进入负面状态条件存在
            if (null != currentStatus && null != target_g_status)
            {
                if (currentStatus.Index >= target_g_status.Index)
                {
                    // 激发一个新生成状态
                    if (HeroNegativeStatusMgr.ListObjects.Count == 0)
                    {
                        var status = Singleton<GameReadOnlyDataMgr>.shared.HeroStatusDataMgr.GenerateStatus(HeroStatusDataMgrClass.HeroStatusCategoryEnum.Negative);
                        if (status != null)
                            HeroNegativeStatusMgr.Add(status);
                    }
                    else
                    {
                        // 重置负面状态
                        foreach (var status in HeroNegativeStatusMgr.ListObjects)
                        {
                            status.ResetRecoveryProcessToZero();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 恢复疲劳度
        /// </summary>
        /// <param name="fatigue"></param>
        public void RecoverFatigue(int fatigue)
        {
            var currentStatus = FatigueLevel();
            var originalStatus = FatigueLevel("Dying");

            // #1 检查 
            bool firstCondition = false;
            // This records whether the hero was at the Dying level before recovering.
            if (null != currentStatus && null != originalStatus && currentStatus.ID == originalStatus.ID)
            {
                firstCondition = true;
            }

            // Fatigue never drops below 0.
            UpdateFatigue(Mathf.Max(0, Fatigue - fatigue));

            currentStatus = FatigueLevel();

            var target_l_status = FatigueLevel("Tired");

            // 老油条机制
            // 极度疲惫的老油条脱离极度疲惫状态时必然会回到一个疲惫状态 (防止负面缓存导致的越打越累问题)
            // 不限制 Fatigue >= 0，因为可能Fatigue很多的情况，被限制了->下一天仍然是极度疲惫->没有负面状态发生->计算出来的仍然是 原 Fatigue -恢复fatigue = 极度疲惫状态 -> 无法恢复
            if (null != originalStatus && null != target_l_status
                && firstCondition
                && currentStatus.Index != originalStatus.Index
                && currentStatus.Index >= target_l_status.Index)
            {
                // A hero who leaves Dying but lands on any other level at or above Tired is moved
                // to Tired's FatigueValue.
                UpdateFatigue(target_l_status.FatigueValue);
            }
        }

        /// <summary>
        /// 拷贝数据
        /// </summary>
        /// <param name="source"></param>
        public void CopyData(HeroStatusMgrClass source)
        {
            // Owner is shared by reference. The statuses are copied through their own CopyData.
            HeroNegativeStatusMgr.CopyData(source.HeroNegativeStatusMgr);
            Owner = source.Owner;
            Fatigue = source.Fatigue;

            StandardlizedFatigue = source.StandardlizedFatigue;
        }
    }
}
