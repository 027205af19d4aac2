/*
 * When a troop is created, stores RecoveryDurationPercent, 0.5 by default, as the troop property
 * Tent_Recovery_Duration_modifier.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长: 物品治疗 
    /// </summary>
    public class HeroTraitHeal : HeroTraitBase
    {
        public float RecoveryDurationPercent = 0.5f;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.AddProperty("Tent_Recovery_Duration_modifier", RecoveryDurationPercent);
        }
    }
}
