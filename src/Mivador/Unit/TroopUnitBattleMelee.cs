/*
 * Melee troop-unit battle behaviour that chooses and vets targets relative to the parent troop's
 * commander, its hold radius and its current command. DetectTargetsV2 fills _nearestUnits, passes
 * it through FilterTargetsByHoldRadius and then, depending on attack mode, whether the troop is
 * local and its command, sets TargetSeeking to a remaining unit or to null. ShouldAttackTarget and
 * CanSkipStalemate answer yes/no questions for the battle logic. WithinTroopRadiusOrCloseToSelf
 * and WithinTroopRadius supply the distance tests that both decision paths use.
 */
using UnityEngine;
using Mivador;
using System.Collections.Generic;
using UnityEngine.AI;
/// <summary>
/// 这种战斗单位可以在高水平面战地与敌方遭遇
/// 不带远程攻击，
/// </summary>
namespace Mivador.Unit
{
    public class TroopUnitBattleMelee : TroopUnitBattleBase
    {
        [Header("攻击音效P3")]
        public TroopUnitSoundProfile SEWielding = new TroopUnitSoundProfile("Atk_Sword", true);

        /// <summary>
        /// Limit on an enemy's distance from the commander, after subtracting both radii, used in
        /// DetectTargetsV2 when not in positive attack mode.
        /// </summary>
        protected float m_DetectDistanceWheninNegativeMode = 0.5f;

        /// <summary>
        /// Takes the same steps as TroopUnitBattleRange.CoBattleFirstStalemate. It waits for a
        /// target under 4 units away and under 0.5 in height difference, locks it, scales the
        /// back-off by distance from the commander, runs actFn under WaitForTimeOut, then marks the
        /// unit FIRST_STALEMATE_BACKWARD_END.
        /// </summary>
        protected System.Collections.IEnumerator CoBattleFirstStalemate(float stalemateSpeed, float stalemateDistance)
        {
            float distance = 4;
            float distanceToTarget = 0;
            if (TargetSeeking != null)
            {
                while (true)
                {
                    yield return null;
                    // Checked before the target is read, so an invalid target ends the wait and
                    // falls through to the backing-off step.
                    if (!IsTargetValid)
                    {
                        break;
                    }
                    Vector3 horizon_temp = TargetSeeking.transform.position - TroopUnitReference.transform.position;
                    horizon_temp.y = 0;
                    distanceToTarget = horizon_temp.magnitude;
                    if (distanceToTarget < distance
                        && Mathf.Abs(TargetSeeking.transform.position.y - TroopUnitReference.transform.position.y) < 0.5f)
                    {
                        break;
                    }
                }

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                Vector3 pos = TroopUnitReference.transform.position;

                float backDistance = 0.4f;
                float ratio = 1;

                Vector3 horizon_taget_from_commander = IsTargetValid ? TargetSeeking.transform.position - TroopUnitReference.ParentTroop.transform.position : Vector3.zero;
                horizon_taget_from_commander.y = 0;
                float commanderDistanceToTarget = horizon_taget_from_commander.magnitude;

                if (commanderDistanceToTarget > 0 && distanceToTarget > 0 && commanderDistanceToTarget < distanceToTarget)
                {
                    ratio = Mathf.Clamp(1 - (TroopUnitReference.transform.position - TroopUnitReference.ParentTroop.transform.position).magnitude * 0.8f, 0.5f, 1);
                    backDistance = ratio * backDistance;
                }

                System.Func<bool> actFn = () =>
                {
                    if (!IsTargetValid)
                        return false;

                    foreach (var unit in TroopUnitReference.ParentTroop.Units)
                    {
                        if (unit.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END)
                            return false;
                    }
                    Agent.speed = stalemateSpeed * ratio;
                    if ((TroopUnitReference.transform.position - pos).magnitude < backDistance)
                    {
                        pos = TargetSeeking.transform.position;
                        pos.y = TroopUnitReference.transform.position.y;
                        BattleUtility.DirectlyCloseToTarget(pos, distanceToTarget + backDistance, 0, Agent);
                        return true;
                    }
                    return true;
                };

                yield return new WaitForTimeOut(1, actFn);

                distance = stalemateDistance;

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END;

                yield return null;
            }
        }

        protected virtual bool ShouldAttackTarget(TroopUnit tu)
        {
            // A missing or dead target is refused before any mode check.
            if (null == tu || !tu.IsUnitAlive) return false;
            if (PositiveAttackMode || TroopUnitReference.TroopCommandFinished) return true;

            if (WithinTroopRadiusOrCloseToSelf(tu, TroopUnitReference.ParentTroop.HoldRadius)) return true;

            // A troop that is not local accepts any target that reached this point.
            if (!TroopUnitReference.ParentTroop.IsLocalTroop) return true;

            Vector3 commanderPos = TroopUnitReference.ParentTroop.transform.position;
            // Squared distances avoid square roots; for example, self 3 from the commander (9) and
            // a target 2.5 away (6.25) passes the second check below.
            float selfDistanceSqr = (TroopUnitReference.transform.position - commanderPos).sqrMagnitude;
            float targetDistanceSqr = (tu.transform.position - commanderPos).sqrMagnitude;

            // 4 is 2 squared, so a target within 2 units of the commander counts while the
            // commander's agent has no path.
            if (targetDistanceSqr < 4 && !TroopUnitReference.ParentTroop.Agent.hasPath) return true;
            if (targetDistanceSqr < selfDistanceSqr) return true;

            return false;
        }

        /// <summary>
        /// Returns true when the attack interval condition holds, when not in positive attack mode,
        /// or when the valid target is a RANGE unit; otherwise returns false.
        /// </summary>
        protected bool CanSkipStalemate()
        {
            if (AttackIntervalConditionMatched)
                return true;

            if (!PositiveAttackMode)
                return true;

            if (IsTargetValid)
            {
                if (TargetSeeking.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE)
                {
                    return true;
                }
            }

            return false;
        }

        protected void DetectTargetsV2(float maxDistance = -1)
        {
            if (maxDistance > 0)
            {
                DetectTargets(maxDistance);
                // With an explicit range, the first detected unit becomes the target before
                // filtering; the hold filter below may replace it.
                TargetSeeking = (_nearestUnits.Count > 0) ? _nearestUnits[0] : null;
            }
            else
            {
                DoDetectTargets();
            }

            // * 如果符合Hold条件, 过滤掉不符合的targets
            if (FilterTargetsByHoldRadius(TroopUnitReference?.ParentTroop?.HoldRadius ?? -1))
            {
                TargetSeeking = (_nearestUnits.Count > 0) ? _nearestUnits[0] : null;
                return;
            }
            // --------------------------------------------------------------------
            {
                if (PositiveAttackMode || TroopUnitReference.TroopCommandFinished)
                {
                    // A troop that is not local returns in this mode with TargetSeeking left as
                    // set above.
                    if (IsLocalTroop)
                    {
                        {
                            // The loop walks backwards so RemoveAt does not shift entries not yet
                            // visited. Buildings are kept only within the larger of two grid
                            // widths and HoldRadius of the commander's agent destination.
                            for (int i = _nearestUnits.Count - 1; i >= 0; --i)
                            {
                                var unit = _nearestUnits[i];
                                if (unit.IsBuilding && !WithinTroopRadius(unit, Mathf.Max(GameUtility.GridSize.x * 2, TroopUnitReference.ParentTroop.HoldRadius)))
                                {
                                    _nearestUnits.RemoveAt(i);
                                }
                            }
                            if (_nearestUnits.Count > 0)
                            {
                                TargetSeeking = _nearestUnits[0];
                                return;
                            }
                        }

                        TargetSeeking = null;
                    }
                    return;
                }
                // A troop that is not local and is under ATTACK, MOVEATTACK or MOVEATTACK_SLOWLY
                // drops the current list and takes DetectMgr's results instead.
                if (!TroopUnitReference.ParentTroop.IsLocalTroop)
                {
                    if (TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.ATTACK
                    || TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK
                    || TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK_SLOWLY)
                    {
                        _nearestUnits = DetectMgr.DetectTargets(false);
                        TargetSeeking = (_nearestUnits.Count > 0) ? _nearestUnits[0] : null;
                        return;
                    }
                }
                Vector3 commanderPos = TroopUnitReference.ParentTroop.transform.position;
                float distanceToCommanderSqr = (TroopUnitReference.transform.position - commanderPos).sqrMagnitude;

                // Cleared first, so the target stays null when no unit passes the scan.
                TargetSeeking = null;
                foreach (var unit in _nearestUnits)
                {
                    if (!unit.IsBuilding || WithinTroopRadius(unit, Mathf.Max(GameUtility.GridSize.x * 2, TroopUnitReference.ParentTroop.HoldRadius)))
                    {
                        // Measured from the commander, not this unit. With this unit 0.8 from the
                        // commander and radii 0.5 and 0.4, an enemy 1.3 from the commander gives
                        // 0.4 and is chosen, while one at 1.5 gives 0.6 and fails the 0.5 limit.
                        float distanceToEnemy = (unit.transform.position - commanderPos).magnitude - unit.Radius - TroopUnitReference.Radius;

                        // distanceToEnemy is a plain length, so it is compared with the root of
                        // distanceToCommanderSqr.
                        if (distanceToEnemy < m_DetectDistanceWheninNegativeMode && distanceToEnemy < Mathf.Sqrt(distanceToCommanderSqr))
                        {
                            TargetSeeking = unit;
                            return;
                        }
                    }
                }
            }
        }

        protected bool WithinTroopRadiusOrCloseToSelf(TroopUnit tu, float radius)
        {
            // * 远程兵不做高度检测
            if (TroopUnitReference.TroopUnitType != TroopUnit.TroopUnitTypeEnum.RANGE)
            {
                // For non-RANGE units, a target whose height differs from the commander's by more
                // than half a grid cell is rejected outright.
                if (Mathf.Abs(tu.transform.position.y - TroopUnitReference.ParentTroop.transform.position.y) > (GameUtility.GridSize.y / 2))
                {
                    return false;
                }
            }
            // The reference point is this unit's formation slot, the commander position plus
            // PositionOffsetInTroop; with radii 0.5 and 0.4, a target within 1.9 of the slot
            // counts as close.
            var position = GameUtility.HorizonOffset(tu.transform.position, TroopUnitReference.ParentTroop.transform.position + TroopUnitReference.PositionOffsetInTroop);
            if (position.magnitude < 1f + tu.Radius + TroopUnitReference.Radius)
            {
                return true;
            }
            
            // With no hold radius, only the close-to-slot test above can pass.
            if (radius <= 0)
            {
                return false;
            }
            // Otherwise the target must lie within radius of the commander agent's destination,
            // compared in squared form.
            if (GameUtility.HorizonOffset(tu.transform.position, TroopUnitReference.ParentTroop.Agent.destination).sqrMagnitude <= radius * radius)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like WithinTroopRadiusOrCloseToSelf without the formation-slot test, and here the
        /// height check applies to RANGE units too.
        /// </summary>
        protected bool WithinTroopRadius(TroopUnit tu, float radius)
        {
            if (radius <= 0)
                return false;

            if (Mathf.Abs(tu.transform.position.y - TroopUnitReference.ParentTroop.transform.position.y) > (GameUtility.GridSize.y / 2))
            {
                return false;
            }
            
            if (GameUtility.HorizonOffset(tu.transform.position, TroopUnitReference.ParentTroop.Agent.destination).sqrMagnitude <= radius * radius)
            { 
                return true;
            }
            
            return false;
        }

        protected bool FilterTargetsByHoldRadius(float radius)
        {
            // A negative radius filters nothing and returns false, so DetectTargetsV2 goes on to
            // its mode-based rules.
            if (radius < 0)
                return false;

            if (_nearestUnits.IsNullOrEmpty())
                return true;

            // The loop walks backwards so removals skip nothing. Null or dead units are dropped,
            // and the rest are tested against ParentTroop.HoldRadius; the radius argument only
            // decides whether filtering runs.
            for (int i = _nearestUnits.Count - 1; i >= 0; --i)
            {
                TroopUnit unit = _nearestUnits[i];

                if (null == unit || !unit.IsUnitAlive)
                {
                    _nearestUnits.RemoveAt(i);
                    continue;
                }

                if (!WithinTroopRadiusOrCloseToSelf(unit, TroopUnitReference.ParentTroop.HoldRadius))
                    _nearestUnits.RemoveAt(i);
            }
            // Returns true whenever filtering ran, even if it emptied the list.
            return true;
        }
    }
}
