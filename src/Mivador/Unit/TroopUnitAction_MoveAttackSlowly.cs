/*
 * Runs the same steering loop as the move action toward the unit's troop slot, but without pausing
 * after setting a destination, so the check repeats every frame. The loop ends when the unit is
 * within the squared tolerance, which calls FinishAction, or when the unit dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopUnitAction_MoveAttackSlowly : TroopUnitActionBase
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
            var destination = (Vector3)wParam;
            // lParam must be a boxed float holding a squared distance.
            var sqrTolerance = (float)lParam;

            if (null == agent)
            {
                yield break;
            }

            while (null != tu && tu.IsUnitAlive)
            {

                // The goal is recomputed every frame from the troop destination plus the unit's
                // offset, so wParam only needs to pass the cast.
                destination = tu.ParentTroop.Destination + tu.PositionOffsetInTroop;

                if ((tu.transform.position - destination).sqrMagnitude < sqrTolerance)
                {
                    FinishAction(isSubAction);
                    yield break;
                }

                // Wait for the agent to determine a path.
                if (agent.pathPending)
                {
                    yield return null;
                    continue;
                }

                bool needSetDestination = false;
                if (agent.hasPath)
                {
                    // Small shifts of the troop destination, within the tolerance, keep the
                    // existing path instead of triggering a new path request.
                    needSetDestination = (agent.destination - destination).sqrMagnitude > sqrTolerance;
                }
                else
                {
                    needSetDestination = true;
                }

                if(needSetDestination)
                {
                    // No wait follows, so the next frame checks pathPending again before any
                    // further change.
                    agent.destination = destination;
                }                

                yield return null;

            }
        }

    }
}
