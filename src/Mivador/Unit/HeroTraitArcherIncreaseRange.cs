/*
 * When a troop is created, records RangeIncrease, measured in grids and 2 by default, as the
 * troop's HeroTraitArcherIncreaseRange property.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄专长- 弓兵射程增加
    /// </summary>
    public class HeroTraitArcherIncreaseRange : HeroTraitBase
    {
        [Header("Increase attack range by RangeIncrease grids")]
        public float RangeIncrease = 2;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.AddProperty("HeroTraitArcherIncreaseRange", RangeIncrease);
        }
    }
}
