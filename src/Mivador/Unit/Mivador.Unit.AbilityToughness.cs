/*
 * Turns off attack interruption on hit for a troop's units once they are ready. When CaptainOnly
 * is set this applies to the first unit only; otherwise it applies to every unit.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityToughness : TroopAbilityPassiveBase
    {
        [Header("是否仅对队长有效")]
        public bool CaptainOnly;

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if (null == t)
            {
                return;
            }

            // The captain is taken to be the first entry in Units.
            if (CaptainOnly)
            {
                t.Units[0].InterruptAttackWhenUnderAttack = false;
            }
            else
            {
                foreach (var p in t.Units)
                {
                    p.InterruptAttackWhenUnderAttack = false;
                }
            }
        }
    }
}
