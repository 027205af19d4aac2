/*
 * When a troop is created, scales the speed of the first NavMeshAgent found in it, inactive ones
 * included.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长- 移动加速
    /// </summary>
    public class HeroTraitMoveFaster : HeroTraitBase
    {
        [Header("Increase unit move speed by UnitIncrease% ")]
        public float UnitMoveSpeedIncrease = 0.2f;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            try
            {
                // Speed is multiplied by 1 plus the increase, so 3.5 at 0.2 becomes 4.2; a missing
                // agent or troop throws, and the exception is silently ignored.
                t.GetComponentInChildren<NavMeshAgent>(true).speed *= 1.0f + UnitMoveSpeedIncrease;
            }
            catch
            { }
        }
    }
}
