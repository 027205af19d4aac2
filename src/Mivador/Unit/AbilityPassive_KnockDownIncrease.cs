/*
 * A passive, levelled ability that raises hero and unit knock-down values from a table of
 * per-level values; only the first ListData entry is read. Init and Description show the value for
 * the current AbilityLevel, and DescriptionByLevelStartFrom1 previews any level. OnLearn adds the
 * step between consecutive levels to the saved hero.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mivador.Unit
{
    [System.Serializable]
    public class AbilityPassive_KnockDownIncreaseData
    {
        public string Key;
        public List<float> ListEffectValues = new List<float>();

    }
    public class AbilityPassive_KnockDownIncrease : TroopAbilityPassiveBase
    {
        public List<AbilityPassive_KnockDownIncreaseData> ListData = new List<AbilityPassive_KnockDownIncreaseData>();
        /// <summary>
        /// Value for the current level, filled by Init and substituted for {0} in Description.
        /// </summary>
        protected float _effectValue;
        protected override object[] GetDescriptionParams()
        {
            return new object[] { _effectValue};
        }
        /// <summary>
        /// AbilityLevel starts at 1: level 1 reads the first effect value; levels past the
        /// list leave the value and title as they were.
        /// </summary>
        public override void Init()
        {
            base.Init();
            var start0 = Mathf.Max(0, AbilityLevel - 1);

            // After Max, start0 cannot be negative, so only the upper bound filters; AbilityLevel
            // 0 and 1 both read index 0.
            if (start0 >= 0 && start0 < ListData[0].ListEffectValues.Count)
            {
                _effectValue = ListData[0].ListEffectValues[start0];

                Title = LocalizedDataTitle() + PasssiveAbilityLevelTitle(start0 + 1);
            }
        }
        public override bool IsUpgradable => true;

        /// <summary>
        /// 根据等级获取改变之后的描述
        /// </summary>
        public override string DescriptionByLevelStartFrom1(int level)
        {
            string ss = "";
            try
            {
                string desc = LocalizedDataDescription();
                // Clamping keeps previews in range: with three values, level 9 reads the third.
                // Any exception leaves an empty string.
                level = Mathf.Clamp(level - 1, 0, ListData[0].ListEffectValues.Count - 1);
                ss = desc.Replace("{0}", FormatColor(ListData[0].ListEffectValues[level].ToString(), "#FF0000" ));
            }
            catch { }
            return ss;
        }
        public override string Description
        {
            get => LocalizedDataDescription().Replace("{0}", _effectValue.ToString());
            set => DataDescription = value;
        }

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {

            try
            {
                // Values are cumulative per level. Learning level 3 of 0.1, 0.3, 0.6 adds 0.3,
                // while learning level 1 adds 0.1.
                float effectValue = ListData[0].ListEffectValues[levelStartFrom1 - 1];
                if (levelStartFrom1 > 1)
                {
                    effectValue -= ListData[0].ListEffectValues[levelStartFrom1 - 2];
                }
                hero.HeroKnockDown.Enhanced += effectValue;
                hero.UnitKnockDown.Enhanced += effectValue;

            }
            catch
            {

            }

        }
        public override void OnTrigger(Troop t)
        { }
    }
}
