/*
 * Once its units are ready, makes a troop immune to knock-down: only the first unit when
 * CaptainOnly is set, otherwise every unit in the troop.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityImmuneKncokDown : TroopAbilityPassiveBase
    {
        [Header("是否仅对队长有效")]
        public bool CaptainOnly = false;
        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if (t == null)
            {
                return;
            }
            if (CaptainOnly)
            {
                t.Units[0].IsSupportKnockDown = false;
                return;
            }
            foreach (var tu in t.Units)
            {
                tu.IsSupportKnockDown = false;
            }
        }
    }
}
