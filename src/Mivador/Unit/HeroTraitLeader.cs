/*
 * When learned, adds the flat UnitIncrease, 2 by default, to the hero's UnitCount.Enhanced, and
 * each learn call adds it again.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 领导
    /// </summary>
    public class HeroTraitLeader : HeroTraitBase
    {
        [Header("Increase unit count by UnitIncrease")]
        public int UnitIncrease = 2;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            hero.UnitCount.Enhanced += UnitIncrease;
        }
    }
}
