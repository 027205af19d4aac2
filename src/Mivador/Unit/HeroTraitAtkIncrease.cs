/*
 * When learned, adds the flat UnitAtkInc, 100 by default, to the hero's UnitAtk.Enhanced, and each
 * learn call adds it again.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 士兵攻击力增加
    /// </summary>
    public class HeroTraitAtkIncrease : HeroTraitBase
    {
        [Header("单位攻击力增加(绝对值)")]
        public int UnitAtkInc = 100;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            hero.UnitAtk.Enhanced += UnitAtkInc;
        }
    }
}
