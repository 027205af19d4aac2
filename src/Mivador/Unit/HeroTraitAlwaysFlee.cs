/*
 * When a troop is created, tags it with the HERO_TRAIT_ALWAYS_FLEE property after the base
 * creation step.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长： 总是顺
    /// </summary>
    public class HeroTraitAlwaysFlee : HeroTraitBase
    {
        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.AddProperty("HERO_TRAIT_ALWAYS_FLEE");
        }
    }
}
