/*
 * When a troop is created, tags it with the HERO_TRAIT_WILL_NOT_BE_KILLED property after the base
 * creation step.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄专长： 死不了的
    /// </summary>
    public class HeroTraitWillNotBeKilled : HeroTraitBase
    {
        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.AddProperty("HERO_TRAIT_WILL_NOT_BE_KILLED");
        }
    }
}
