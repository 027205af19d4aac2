/*
 * Learning this trait trades hero strength for troop size: UnitCount gains a flat amount, while
 * hero HP and attack lose a share of their base values.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 领导, 但是会降低英雄攻击力与生命值
    /// </summary>
    public class HeroTraitLeaderButLoseHPAtk : HeroTraitBase
    {
        [Header("增加的士兵数量")]
        public int UnitCountIncrease = 5;

        [Header("指挥官血量减少百分比，小数形式")]
        public float HeroHPDecreasePercent = 0.5f;

        [Header("指挥官攻击力减少百分比，小数形式")]
        public float HeroAtkDecreasePercent = 0.5f;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            hero.UnitCount.Enhanced += UnitCountIncrease;
            // The cut is based on Org, the base value, not the boosted total; HeroHP.Org 300 at
            // 0.5 lowers Enhanced by 150.
            hero.HeroHP.Enhanced -= Mathf.RoundToInt(hero.HeroHP.Org * HeroHPDecreasePercent);
            hero.HeroAtk.Enhanced -= Mathf.RoundToInt(hero.HeroAtk.Org * HeroAtkDecreasePercent);
        }
    }
}
