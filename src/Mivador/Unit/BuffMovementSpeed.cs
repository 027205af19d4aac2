/*
 * Buff that changes movement speed: OnActive adds MoveSpeedPercent through
 * UpdateAgentSpeedByPercent when activated and subtracts the same amount when deactivated.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class BuffMovementSpeed : IBuff
    {
        public string BuffType { get { return typeof(BuffMovementSpeed).Name; } }

        public float BuffDuration { get; set; }

        public float MoveSpeedPercent;

        public void OnActive(TroopUnit TargetingUnit, bool active)
        {
            TargetingUnit.UpdateAgentSpeedByPercent(active ? MoveSpeedPercent : -MoveSpeedPercent);
        }
    }
}
