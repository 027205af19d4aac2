/*
 * When a troop is created, sets its HERO_TRAIT_UNIT_AFFECTED_BY_HEROFATIGUE property to false
 * after the base creation step.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 不受英雄体力影响
    /// </summary>
    public class HeroTraitNotAffectedByFatigue : HeroTraitBase
    {
        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.AddProperty("HERO_TRAIT_UNIT_AFFECTED_BY_HEROFATIGUE", false);
        }
    }
}
