/*
 * Adds ActiveSkillCDReduction to the HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION float value in two
 * places: the hero's custom dictionary when the trait is learned, and each troop when it is
 * created.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长： 技能冷却时间减少
    /// </summary>
    public class HeroTraitActiveSkillCDReduction : HeroTraitBase
    {
        [Header("小队特技准备时间（CD）减少百分比，小数形式")]
        public float ActiveSkillCDReduction = 0.5f;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            // Any exception from the dictionary update is swallowed, so learning still completes
            // without the bonus.
            try
            {
                hero.DictCustom.IncreaseFloatProperty("HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION", ActiveSkillCDReduction);
            }
            catch
            {
            }
        }

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.IncreaseFloatProperty("HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION", ActiveSkillCDReduction);
        }
    }
}
