/*
 * Steers the agent to the unit's troop slot each frame until it is within the squared tolerance or
 * the unit dies. The destination is reset only when the agent has no path or its current goal is
 * off by more than the tolerance. Each reset is followed by a 0.2-second pause. Reaching the slot
 * calls FinishAction, which flags a top-level command as done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopUnitAction_Move : TroopUnitActionBase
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
            // The cast requires a boxed Vector3, but the value is replaced inside the loop.
            var destination = (Vector3)wParam;
            // Squared distance as a boxed float, e.g. 0.01 means within 0.1 units.
            var sqrTolerance = (float)lParam;

            if (null == agent)
            {
                yield break;
            }

            while (null != tu && tu.IsUnitAlive)
            {

                // Recomputed every frame so the unit follows changes to the troop's destination.
                destination = tu.ParentTroop.Destination + tu.PositionOffsetInTroop;

                if ((tu.transform.position - destination).sqrMagnitude < sqrTolerance)
                {
                    FinishAction(isSubAction);
                    yield break;
                }

                // Wait for the agent to determine a path.
                if (agent.pathPending)
                {
                    // While a path is still being calculated, setting a new destination would
                    // replace the pending request, so the loop waits a frame.
                    yield return null;
                    continue;
                }

                bool needSetDestination = false;
                if (agent.hasPath)
                {
                    needSetDestination = (agent.destination - destination).sqrMagnitude > sqrTolerance;
                }
                else
                {
                    needSetDestination = true;
                }

                if(needSetDestination)
                {
                    agent.destination = destination;
                    // The pause gives the agent time to compute and start the new path before the
                    // next check.
                    yield return new WaitForSeconds(0.2f);
                }                

                yield return null;

            }
        }

    }
}
