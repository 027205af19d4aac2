/*
 * Keeps a unit at its slot in the troop while the troop's command is HOLD_POSITION, issuing MOVE
 * sub-actions whenever it drifts beyond SqrHoldPosTolerance. The slot is recomputed each frame
 * from the troop destination plus the unit's offset. The loop exits when the command stops being
 * HOLD_POSITION or its CommandID changes. On the first pass it starts CoUpdateData, which adds the
 * troop's KEEP_FORMATION property and removes it once the command ID changes, unless the new
 * command is again HOLD_POSITION.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAction_ArcherHold : TroopUnitActionBase
    {
        /// <summary>
        /// Squared distance: 0.01 allows a drift of 0.1 units.
        /// </summary>
        public float SqrHoldPosTolerance = 0.01f;

        protected override void OnRegisterCustomData(TroopUnit tu)
        {

        }

        public override IEnumerator DoAction(bool isSubAction, object wParam, object lParam)
        {
            if (!isSubAction)
            {
                // A top-level command waits one frame before starting.
                yield return null;
            }

            var tu = _troopUnit;
            var troop = tu?.ParentTroop;

            // wParam must be a boxed Vector3 or the cast throws; the loop overwrites the value
            // from the troop anyway.
            var destination = (Vector3)wParam;

            string cmdID = troop?.TroopCommand.CommandID;

            bool startCoUpdateAvoidPriority = false;

            var battle = _troopUnit.TroopUnitBattle;

            while (StillHold(troop))
            {

                destination = troop.Destination + tu.PositionOffsetInTroop;

                float sqrDist = (destination - tu.transform.position).sqrMagnitude;

                if (!startCoUpdateAvoidPriority && StillHold(_troopUnit.ParentTroop))
                {
                    startCoUpdateAvoidPriority = true;
                    StartCoroutine(CoUpdateData(_troopUnit, cmdID));
                }
                if (sqrDist > SqrHoldPosTolerance)
                {
                    // Waits on the MOVE sub-action's coroutine, which ends once the unit is within
                    // the same squared tolerance.
                    yield return _mgr.DoAction(TroopCommandEnum.MOVE, true, destination, SqrHoldPosTolerance);
                }

                if (!StillHold(troop) || troop.TroopCommand.CommandID != cmdID)
                {
                    yield break;
                }

                // Set on every frame the unit sits in its slot, while the loop keeps holding.
                tu.TroopCommandFinished = true;
                yield return null;
            }
        }

        protected static bool StillHold(Troop t)
        {
            // A null troop yields a null command, which compares unequal, so the result is false.
            return (int)TroopCommandEnum.HOLD_POSITION == (int?)t?.TroopCommand.Command;
        }

        protected IEnumerator CoUpdateData(TroopUnit tu, string commandID)
        {
            TroopUnitBattleBase battle = _troopUnit.GetComponentInChildren<TroopUnitBattleBase>();
            battle.TroopUnitReference.ParentTroop.AddProperty(Troop.KEEP_FORMATION);
            while (tu.IsUnitAlive && tu.ParentTroop.TroopCommand.CommandID == commandID)
            {
                yield return null;
            }

            // A new HOLD_POSITION command keeps the property in place.
            if (TroopCommandEnum.HOLD_POSITION == tu.ParentTroop.TroopCommand.Command)
            {
                yield break;
            }

            if (null != battle)
            {
                battle.TroopUnitReference.ParentTroop.RemoveProperty(Troop.KEEP_FORMATION);
            }
        }

    }
}
