/*
 * Once a troop's units are ready, turns off knock-down for every unit in it, the hero included.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄专长: 不屈
    /// 
    /// </summary>
    public class HeroTraitUnyielding : HeroTraitBase
    {
        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);

            foreach (var e in t.Units)
            {
                e.IsSupportKnockDown = false;
            }
        }
    }
}
