/*
 * When learned, moves strength from the hero to the soldiers: hero HP and attack drop and unit HP
 * and attack rise, each by a share of its own base value.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 指挥官虚弱
    /// 
    /// 降低指挥官攻击力和生命值, 提升士兵攻击力和生命
    /// 
    /// </summary>
    public class HeroTraitLeaderPoorHealth : HeroTraitBase
    {
        [Header("英雄攻击力下降百分比， 小数形式")]
        public float HeroAttackDecreasePercent = 0.5f;
        [Header("英雄生命值下降百分比， 小数形式")]
        public float HeroHPDecreasePercent = 0.5f;
        [Header("单位攻击力增加百分比， 小数形式")]
        public float UnitAttackIncreasePercent = 0.5f;
        [Header("单位生命值增加百分比， 小数形式")]
        public float UnitHPIncreasePercent = 0.5f;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            // Every share uses that stat's Org and is rounded with Mathf.RoundToInt. For example,
            // UnitHP.Org 120 at 0.5 adds 60 to Enhanced, and HeroAtk.Org 80 at 0.5 removes 40.
            hero.HeroHP.Enhanced -= Mathf.RoundToInt(hero.HeroHP.Org * HeroHPDecreasePercent);
            hero.HeroAtk.Enhanced -= Mathf.RoundToInt(hero.HeroAtk.Org * HeroAttackDecreasePercent);
            hero.UnitHP.Enhanced += Mathf.RoundToInt(hero.UnitHP.Org * UnitHPIncreasePercent);
            hero.UnitAtk.Enhanced += Mathf.RoundToInt(hero.UnitAtk.Org * UnitAttackIncreasePercent);
        }
    }
}
