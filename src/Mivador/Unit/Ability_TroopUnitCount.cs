/*
 * A passive, unlockable ability that raises a hero's troop-size cap. OnLearn adds the difference
 * between the chosen level's UnitCount and the count from the level already learnt to the hero's
 * UnitCount.Enhanced. Level bounds depend on the owning hero: MaxLevel counts the data entries for
 * the hero's unit type, and CurrentMaxLevel comes from a custom dictionary value or the configured
 * InitialMaxLevel. OnTrigger and OnLearn set HeroOwner, which these properties and the description
 * read.
 */
using System;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_TroopUnitCount : TroopAbilityUpgradableT<Ability_TroopUnitCount.Data>
    {
        [System.Serializable]
        public class Data
        {
            public int UnitCount;        // 增加的兵数
            public string Title;
            /// <summary>
            /// Dog-tag cost of this level, returned by DogTagsByLevelStartFrom1; defaults to 1.
            /// </summary>
            public int DogTagsCost = 1;
        }

        // 技能描述
        protected override object[] GetDescriptionParams()
        {
            Data data = DataByLevelStartFrom1(AbilityLevel);
            return new object[] { data.UnitCount };
        }


        public override bool NeedUnlock
        {
            get
            {
                return true;
            }
        }

        public override int CurrentMaxLevel
        {
            get
            {
                // With no owner hero, the base class decides.
                if (null == HeroOwner)
                    return base.CurrentMaxLevel;
                try
                {
                    string value = string.Empty;
                    // A per-hero custom value wins over configured data; a non-numeric string
                    // throws and falls through to MaxLevel below.
                    if (HeroOwner.DictCustom.Dict.TryGetValue("AbilityTroopUnitCount_MaxLevel", out value))
                    {
                        return Convert.ToInt32(value); // 自定义值
                    }
                    else
                    {
                        // FindIndex returns -1 when no entry matches the hero's unit type, and
                        // clamping to 0 then falls back to the first entry.
                        int indexDataList = Mathf.Max(0, ListData.FindIndex(e => e.Key == HeroOwner.UnitType));
                        return ListData[indexDataList].InitialMaxLevel; // 默认设定值
                    }
                }
                catch
                {
                }
                // Reached only after an exception, for example an empty ListData or a bad custom
                // value.
                return MaxLevel;
            }
        }

        public override int MaxLevel
        {
            get
            {
                try
                {
                    if (null == HeroOwner)
                        return base.MaxLevel;
                    // Number of level entries configured for the hero's unit type; any failure
                    // gives 0.
                    return ListDataByKey(HeroOwner.UnitType).ArrayData.Count;
                }
                catch
                {
                }
                return 0;
            }
        }

        public override int DogTagsByLevelStartFrom1(int level)
        {
            return DataByLevelStartFrom1(level).DogTagsCost;
        }

        public override void OnTrigger(Troop t)
        {
            if (null != t && null != t.Data)
            {
                // Only records the owner; the cap bonus itself is applied in OnLearn.
                HeroOwner = t.Data.TheHeroSaveData;
            }
        }

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            HeroOwner = hero;
            if (null == HeroOwner)
                return;

            // Count already granted by the previously learnt level, or 0 if none was learnt.
            int curValUnitCountPart = DataHeroHasLearnt(hero)?.UnitCount ?? 0;

            // 兵力上限加成可同时适用于所有兵种
            HeroOwner.UnitCount.Enhanced += DataByLevelStartFrom1(levelStartFrom1).UnitCount - curValUnitCountPart;
        }

        // ITroopAbility implementing
        public override TroopAbilityBase.TroopAbilityTypeEnum AbilityType
        {
            get
            {
                return TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility;
            }
            set
            {

            }
        }

        public override string Title { get => DataByLevelStartFrom1(AbilityLevel).Title; set { } }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            string _result = "";
            try
            {
                if (null == HeroOwner)
                {
                    // With no owner, shows the raw increase for the requested level.
                    _result = string.Format("士兵数量上限增加 {0} 人",
                        DataByLevelStartFrom1(level)?.UnitCount ?? 0);
                }
                else
                {

                    // With an owner, shows the resulting cap: the current value minus the learnt
                    // level's share plus the requested level's share, e.g. 12 - 2 + 5 = 15.
                    int curValUnitCountPart = DataHeroHasLearnt()?.UnitCount ?? 0;
                    _result = string.Format("士兵数量上限增加到 {0} 人",
                        (HeroOwner.UnitCount.Value - curValUnitCountPart
                        + (DataByLevelStartFrom1(level)?.UnitCount ?? 0)));
                }
            }
            catch (Exception ex)
            {
            }
            // Empty if any step above threw.
            return _result;

        }
    }
}
