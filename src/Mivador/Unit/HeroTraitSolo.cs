/*
 * Makes the troop the hero alone, and makes up for it with large bonuses to hero HP and attack.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 单挑
    /// </summary>
    public class HeroTraitSolo : HeroTraitBase
    {
        [Header("生命值提升百分比， 小数形式")]
        public float HPIncrease = 3.0f;
        [Header("攻击力提升百分比， 小数形式")]
        public float AttackIncrease = 3.0f;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            // Resets the unit count to exactly one, discarding any Enhanced unit-count bonus
            // learned earlier, such as Leader's; HeroHP.Org 200 at 3.0 then adds 600.
            hero.UnitCount.Org = 1;
            hero.UnitCount.Enhanced = 0;
            hero.HeroHP.Enhanced += Mathf.RoundToInt(hero.HeroHP.Org * HPIncrease);
            hero.HeroAtk.Enhanced += Mathf.RoundToInt(hero.HeroAtk.Org * AttackIncrease);
        }
    }
}
