/*
 * Passive, unlockable ability that raises a hero's unit stats. Per-level data gives increments to
 * HP, attack, knock-down chance and knock-down resistance, plus a dog tag cost. OnLearn adds one
 * level's increments to the hero's Enhanced values. Once a hero owner is set, by OnTrigger from
 * the troop's save data or by OnLearn, the level limits come from that hero's unit type. MaxLevel
 * is the length of that type's data list. CurrentMaxLevel comes from a custom hero entry, or
 * otherwise from the list's InitialMaxLevel, and falls back to MaxLevel on any error.
 */
using UnityEngine;
using System;

namespace Mivador.Unit
{
    public class TroopAbilityUnitAttribute : TroopAbilityUpgradableT<TroopAbilityUnitAttribute.DataType>
    {
        public override int CurrentMaxLevel
        {
            get
            {
                if (HeroOwner == null)
                {
                    return base.CurrentMaxLevel;
                }
                else
                {
                    var content = string.Empty;
                    try
                    {
                        // A custom value overrides the list and is parsed with Convert.ToInt32. A
                        // non-numeric value throws and ends up in the catch.
                        if (HeroOwner.DictCustom.Dict.TryGetValue("TroopAbilityUnitAttribute_MaxLevel", out content))
                        {
                            return Convert.ToInt32(content);
                        }

                        // FindIndex returns -1 when no entry matches the unit type, and clamping
                        // to 0 makes the first list entry the default.
                        var listIndex = Mathf.Max(0,
                            ListData.FindIndex((e) =>
                            {
                                return e.Key == HeroOwner.UnitType;
                            })

                        );

                        return ListData[listIndex].InitialMaxLevel;
                    }
                    catch
                    {
                        // Any failure falls back to MaxLevel, which is the number of level entries
                        // for the hero's unit type.
                        return MaxLevel;
                    }
                }
            }
        }

        public override int MaxLevel
        {
            get
            {
                if (HeroOwner == null)
                {
                    return base.MaxLevel;
                }
                else
                {
                    return ListDataByKey(HeroOwner.UnitType).ArrayData.Count;
                }
            }
        }

        public override int DogTagsByLevelStartFrom1(int level)
        {
            // The cost is that level's DogTagsCost, which defaults to 1.
            return DataByLevelStartFrom1(level).DogTagsCost;
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            string ret = "";
            // A failing lookup leaves an empty description, or one built only up to the failing
            // step. The four lines list the four increments.
            try
            {
                var data = DataByLevelStartFrom1(level);

                ret = string.Format("士兵生命提升 {0}", data.HPInc);
                ret += string.Format("\n士兵攻击力提升 {0}", data.AtkInc);
                ret += string.Format("\n士兵击倒对方几率提升 {0} 点", data.KnockDownRatioInc);
                ret += string.Format("\n士兵被对方击倒几率降低 {0} 点", data.ResistKnockDownRatioInc);
            }
            catch
            {
            }

            return ret;
        }

        public override bool NeedUnlock => true;

        [Serializable]
        public class DataType
        {
            public string Title;

            /// <summary>
            /// 提升队员生命
            /// </summary>
            public int HPInc;

            /// <summary>
            /// 加强队员攻击力
            /// </summary>
            public int AtkInc;

            /// <summary>
            /// 击倒对方几率（单位：点）
            /// </summary>
            public float KnockDownRatioInc;

            /// <summary>
            /// 抑制对方击倒我方几率（单位：点）
            /// </summary>
            public float ResistKnockDownRatioInc;

            public int DogTagsCost = 1;
        }

        public override void OnTrigger(Troop t)
        {
            if (null != t && null != t.Data)
            {
                // Only records the hero; triggering applies no stats.
                HeroOwner = t.Data.TheHeroSaveData;
            }
        }

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            HeroOwner = hero;
            if (HeroOwner == null)
            {
                return;
            }

            // Adds only this level's increments on top of earlier ones. For example, an HPInc of
            // 10 at level 1 and 15 at level 2 adds up to +25 once both are learned.
            var data = DataByLevelStartFrom1(levelStartFrom1);
            HeroOwner.UnitHP.Enhanced += data.HPInc;
            HeroOwner.UnitAtk.Enhanced += data.AtkInc;
            HeroOwner.UnitKnockDown.Enhanced += data.KnockDownRatioInc;
            HeroOwner.UnitKnockDownResist.Enhanced += data.ResistKnockDownRatioInc;
        }

        public override string Title
        {
            get { return DataByLevelStartFrom1(AbilityLevel).Title; }
            // The setters ignore values; the title always follows the current level's data.
            set { }
        }

        public override TroopAbilityBase.TroopAbilityTypeEnum AbilityType
        {
            get { return TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility; } set { }
        }
    }
}
