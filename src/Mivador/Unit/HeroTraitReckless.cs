/*
 * Raises soldier attack when learned, and once the troop's units exist, makes its non-hero units
 * take more damage.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄专长- 肆无忌惮
    /// 
    /// 士兵攻击力增加, 受到伤害增加
    /// </summary>
    public class HeroTraitReckless : HeroTraitBase
    {
        [Header("士兵攻击力增加百分比，小数形式")]
        public float UnitAttackIncrease = 1.0f;
        [Header("士兵遭受伤害增加百分比，小数形式")]
        public float UnitUnderAttackIncrease = 1.0f;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            // The bonus is Org times the factor, so UnitAtk.Org 50 at 1.0 adds 50, doubling the
            // base value.
            hero.UnitAtk.Enhanced += Mathf.RoundToInt(hero.UnitAtk.Org * UnitAttackIncrease);
        }

        public override void OnTroopUnitsReady(Troop t)
        {
            // Returns before the base call when the troop or its unit list is missing.
            if (null == t || null == t.Units)
            {
                return;
            }

            base.OnTroopUnitsReady(t);
            foreach (var e in t.Units)
            {
                if (false == e.IsHero)
                {
                    // Adds UnitUnderAttackIncrease, 1.0 by default, to each soldier's
                    // TakeDamageTimes; heroes keep theirs unchanged.
                    e.TakeDamageTimes += UnitUnderAttackIncrease;
                }
            }
        }
    }
}
