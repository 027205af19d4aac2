/*
 * Holds the unit at its troop slot while the command stays HOLD_POSITION and fights from there. On
 * each frame spent in the slot, it detects targets, picks the nearest living one, turns toward it,
 * and starts an ATTACK sub-action once the target is in range and the interval has passed. The
 * loop ends when the command is no longer HOLD_POSITION or its CommandID changes. CoUpdateData,
 * started once, shrinks the agent's radius and adjusts its avoidance priority while the command
 * lasts, then sets fixed values back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAction_Hold : TroopUnitActionBase
    {
        /// <summary>
        /// Compared against a squared distance after squaring, e.g. 0.4 becomes 0.16.
        /// </summary>
        [Header("Unit can not move, however, unit can attack enemy within the given range(AttackRange)")]
        public float AttackRange = 0.4f;
        [Header("Attack enemy every {AttackInterval} seconds")]
        public float AttackInterval = 1;
        public float SqrHoldPosTolerance = 0.01f;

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
            var troop = tu?.ParentTroop;

            var destination = (Vector3)wParam;

            string cmdID = troop?.TroopCommand.CommandID;
            // Starting at 0 allows the first attack as soon as Time.time reaches AttackInterval.
            float lastAttackTime = 0;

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
                    yield return _mgr.DoAction(TroopCommandEnum.MOVE, true, destination, SqrHoldPosTolerance);
                }

                // A new command or command ID ends this action without touching the finished flag.
                if (!StillHold(troop) || troop.TroopCommand.CommandID != cmdID)
                {
                    yield break;
                }

                tu.TroopCommandFinished = true;

                var ts = _troopUnit.DetectMgr.DetectTargets(false);
                TroopUnit target = null;

                // Order: alive units first, then the closest
                if (ts.Count > 0)
                {
                    ts.Sort((TroopUnit a, TroopUnit b) =>
                    {
                        // Dead units sort after living ones, and living units sort by squared
                        // distance to this unit.
                        if (!a.IsUnitAlive)
                            return 1;
                        if (!b.IsUnitAlive)
                            return -1;
                        var distA = (a.transform.position - _troopUnit.transform.position).sqrMagnitude;
                        var distB = (b.transform.position - _troopUnit.transform.position).sqrMagnitude;
                        return distA == distB ? 0 : distA < distB ? -1 : 1;
                    });
                    // ts[0] is the nearest living unit when any are alive; otherwise it is a dead
                    // unit, which the alive check below filters out.
                    target = ts[0];
                    if (null != battle)
                    {
                        battle.TargetSeeking = target;
                    }
                }

                if (PrimitiveTypeExtensions.IsNotNull(target) && target.IsUnitAlive)
                {
                    // Turns at 720 degrees per second and switches off agent rotation, so the
                    // NavMeshAgent does not undo the turn.
                    BattleUtility.FaceTarget(_troopUnit.gameObject, target.gameObject, 720);
                    _troopUnit.Agent.updateRotation = false;

                    var sqrDistTarget = (_troopUnit.AgentPosition - target.AgentPosition).sqrMagnitude;
                    if ((Time.time - lastAttackTime) >= AttackInterval && sqrDistTarget <= AttackRange * AttackRange)
                    {
                        // The timestamp is taken before the attack runs, so the interval counts
                        // from the start of each swing.
                        lastAttackTime = Time.time;
                        // The tuple matches the shape the melee action unpacks, with index 0
                        // selecting the first config; yielding waits for the swing to finish.
                        yield return _mgr.DoAction(TroopCommandEnum.ATTACK, true, (target.gameObject, target.transform.position, 0, (object)null), null);
                    }
                }

                yield return null;
            }
        }

        static protected bool StillHold(Troop t)
        {
            return (int)TroopCommandEnum.HOLD_POSITION == (int?)t?.TroopCommand.Command;
        }

        protected IEnumerator CoUpdateData(TroopUnit tu, string commandID)
        {
            while (tu.IsUnitAlive && tu.ParentTroop.TroopCommand.CommandID == commandID)
            {
                // In NavMeshAgent a lower value means higher priority: a unit with a path gets 0,
                // so stationary holders at 10 give way to it.
                tu.Agent.avoidancePriority = tu.Agent.hasPath ? 0 : 10;
                tu.Agent.radius = 0.1f;
                yield return null;
            }

            // Restores fixed values of radius 0.4 and priority 50, not the values the agent had
            // before.
            tu.Agent.radius = 0.4f;
            tu.Agent.avoidancePriority = 50;
        }

    }
}
