/*
 * When learned, adds the flat UnitHPInc, 100 by default, to the hero's UnitHP.Enhanced, and each
 * learn call adds it again.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 士兵HP增加
    /// </summary>
    public class HeroTraitUnitHPIncrease : HeroTraitBase
    {
        [Header("单位生命值增加(绝对值)")]
        public int UnitHPInc = 100;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            hero.UnitHP.Enhanced += UnitHPInc;
        }
    }
}
