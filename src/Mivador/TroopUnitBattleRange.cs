/*
 * Ranged troop-unit battle behaviour holding Inspector data (command and ammo icons, an ammo
 * count, shooting and melee sound profiles), an aim-offset hook and a formation rule.
 * ShouldKeepFormation combines the parent troop's hold radius, the unit's position and a troop
 * property. CoBattleFirstStalemate is a coroutine that waits until the target is near and level,
 * locks onto it, runs a short scaled back-off step and then marks the unit
 * FIRST_STALEMATE_BACKWARD_END.
 */
using LORVIRA;
using System;
using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        public class TroopUnitBattleRange : TroopUnitBattleBase
        {
            [UnityEngine.SerializeField]
            protected Sprite cmdIcon;
            [UnityEngine.SerializeField]
            protected Sprite ammoIcon;

            public IArtillery Artillery { get; protected set; }

            [SerializeField]
            protected int ammoCount = 999;

            [Header("放箭音效P3")]
            public TroopUnitSoundProfile SEShooting = new TroopUnitSoundProfile("Unit_GJS", "Unit_GJS_Atk_Arrow");

            [Header("近战音效P3")]
            public TroopUnitSoundProfile SEMelee = new TroopUnitSoundProfile("Unit_Common_Atk", "Unit_Common_Atk_Whoosh_3D");

            /// <summary>
            /// The base version adds no offset; a subclass can override it to shift the aim point
            /// for a given target.
            /// </summary>
            protected virtual Vector3 AIAimingTargetPosFix(TroopUnit target_unit)
            {
                return Vector3.zero;
            }
            protected bool ShouldKeepFormation
            {
                get
                {
                    // Example: HoldRadius 1.0 returns true at once; HoldRadius 3 keeps formation
                    // while the unit is outside the hold area and otherwise falls back to the
                    // troop property; HoldRadius 0 or below goes straight to the property.
                    if (TroopUnitReference.ParentTroop.HoldRadius > 0)
                    {
                        // * 按兵种差异, 小于1.25的hold在holdmode里面控制
                        if (TroopUnitReference.ParentTroop.HoldRadius <= 1.25f)
                        {
                            return true;
                        }
                        // * 超出hold半径的时候, 还是保持阵型
                        if (!PositionWithinHoldRadius(TroopUnitReference.transform.position))
                        {
                            return true;
                        }
                    }
                    // * 部队的强制阵型
                    return (TroopUnitReference.ParentTroop?.ContainsProperty("KeyAbilityKeepFormation") ?? false);
                }
            }

            protected System.Collections.IEnumerator CoBattleFirstStalemate(float stalemateSpeed, float stalemateDistance)
            {
                // The wait loop ends below this horizontal distance only if the height difference
                // is also under 0.5, so a target 3.5 away but 0.6 higher keeps it waiting.
                float distance = 4;
                float distanceToTarget = 0;
                // With no target at the start, the coroutine ends without yielding.
                if (TargetSeeking != null)
                {
                    while (true)
                    {
                        yield return null;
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

                    // Applies only when the commander is nearer the target than this unit. The
                    // ratio shrinks with this unit's distance from the commander: 0.5 away gives 1
                    // - 0.4 = 0.6 and a backDistance of 0.24, while 1.0 away gives 0.2, which is
                    // clamped to 0.5 and yields 0.2.
                    if (commanderDistanceToTarget > 0 && distanceToTarget > 0 && commanderDistanceToTarget < distanceToTarget)
                    {
                        ratio = Mathf.Clamp(1 - (TroopUnitReference.transform.position - TroopUnitReference.ParentTroop.transform.position).magnitude * 0.8f, 0.5f, 1);
                        backDistance = ratio * backDistance;
                    }

                    // Returns false once the target is invalid or any unit of the troop has
                    // reached FIRST_STALEMATE_BACKWARD_END, and true otherwise. While the unit is
                    // within backDistance of pos, pos becomes the target's position at the unit's
                    // height, so later calls measure from the target rather than the start point.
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

                    // Other units of the same troop running this coroutine see this status in
                    // their actFn, which then returns false.
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END;

                    yield return null;
                }
            }
        }
    }
}
