/*
 * Moves the unit to its troop slot with a MOVE sub-action using a squared tolerance of 0.01, then
 * marks the command finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAction_Guard : TroopUnitActionBase
    {

        protected override void OnRegisterCustomData(TroopUnit tu)
        {

        }

        public override IEnumerator DoAction(bool isSubAction, object wParam, object lParam)
        {
            if (!isSubAction)
            {
                yield return null;
            }

            var tu = _troopUnit;
            var agent = tu?.Agent;
            // Both parameters are unboxed, so wParam must be a Vector3 and lParam a float even
            // though the tolerance read here is not passed on.
            var destination = (Vector3)wParam;
            var tolerance = (float)lParam;

            // MOVE recomputes its goal each frame from the troop destination plus the unit's
            // offset, so the point passed here does not steer the unit.
            yield return _mgr.DoAction(TroopCommandEnum.MOVE, true, destination, 0.01f);

            tu.TroopCommandFinished = true;
        }
    }
}
