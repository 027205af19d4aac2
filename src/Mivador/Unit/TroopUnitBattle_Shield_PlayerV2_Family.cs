/*
 * Drives a shield melee unit's battle loop as a coroutine. After init, only the unit in charge of
 * its view runs it, over and over: it detects targets, honours unit commands, drifts back to
 * formation when no target is valid, and otherwise may hold a timed stalemate before handing off
 * to an attack coroutine. DetectTargets picks targets one way for the local troop, another for a
 * remote troop under a charge command, and a third for defence. DispatchEnemies keeps the old
 * target unless the new one is much farther away. MoveToTarget and CoBattleStalemate build
 * WaitForTimeOut objects: their interval callbacks steer the nav agent, and their per-frame
 * callbacks re-detect targets and decide when to stop.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 单位战斗V2 家族类
    /// </summary>
    public class TroopUnitBattle_Shield_PlayerV2_Family : TroopUnitBattleMelee
    {
        /// <summary>
        /// 攻击距离
        /// </summary>
        [Header("攻击距离")]
        public float AttackRange = 0.30f;

        public bool HasShield { get; set; } = true;

        /// <summary>
        /// 盾牌朝向
        /// </summary>
        [HideInInspector] public float m_shieldDirection;

        /// <summary>
        /// 手动举盾时长
        /// </summary>
        [Header("手动举盾时长")]
        [SerializeField]
        protected float RiseShieldTime = 0.5f;

        /// <summary>
        /// While this ease is still running, CoBattle leaves the shield direction alone even with
        /// no valid target; once it has finished, both m_shieldDirection and m_ShieldDirection are
        /// reset to 0.
        /// </summary>
        protected LORVIRA.LORVIRAEase m_easeUnderRangeAttack = new LORVIRA.LORVIRAEase();

        protected MivadorValueChangedNotifyFloat m_curShieldDirectionNotifier = new MivadorValueChangedNotifyFloat();
        protected readonly MivadorValueChangedNotifyFloat m_ShieldDirection = new MivadorValueChangedNotifyFloat();

        /// <summary>
        /// 是最后一个攻击动画
        /// </summary>
        protected bool m_lastAttack;

        protected float _curShieldDirection;

        /// <summary>
        /// Clears m_lastAttackTime after the base start, so the cooldown in CoBattle
        /// (AttackInterval - Time.time + m_lastAttackTime) is negative once Time.time exceeds
        /// AttackInterval, and the first stalemate is skipped.
        /// </summary>
        public override void ForceStartBattle()
        {
            base.ForceStartBattle();
            m_lastAttackTime = 0;
        }

        /// <summary>
        /// Under HOLD_POSITION the command counts as handled with a 0.1 second result; any other
        /// command returns false with ret 0.
        /// </summary>
        protected override bool DescendantOverrideHandleCommand(TroopCommandEnum command, out float ret)
        {
            ret = 0;
            if (this.TroopUnitReference.UnitCommand == TroopCommandEnum.HOLD_POSITION)
            {
                ret = 0.1f;
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the stalemate can be skipped: m_lastAttack is false, the attack interval has
        /// already elapsed, or the current valid target is a ranged unit. CoBattle considers a
        /// stalemate only when all three fail.
        /// </summary>
        protected bool CanSkipStalemate()
        {
            if (!m_lastAttack) // 这个条件为相持
            {
                return true;
            }
            if (AttackIntervalConditionMatched)
            {
                return true;
            }
            if (IsTargetValid && TargetSeeking.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE) // 这个条件为相持
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 对峙
        /// </summary>
        /// <param name="distance">距离</param>
        /// <param name="duration">时长</param>
        /// <returns></returns>
        protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
        {
            // Marks the unit as locked on its target for the whole stalemate; CoBattle resets the
            // status to NONE at the top of its next pass.
            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_LOCK);

            // Passed as the interval argument of the WaitForTimeOut below, i.e. the spacing of the
            // repositioning callbacks.
            float distanceSteadyBuffer = 0.2f;
            float distanceMiniV = distance; //距离最小值
            // Under a MOVE command, the per-frame check ends the stalemate once the target is
            // within this distance and the attack interval has elapsed.
            float desiredDistance = 0.3f; //期待与对面目标的距离



            // The stalemate distance must stay inside the detection radar radius.
            Debug.Assert(distance < DetectMgr.RadarRadius);

            WaitForTimeOut wait = new WaitForTimeOut(duration, distanceSteadyBuffer);
            wait.CallbackInterval += () =>
            {
                // A missing unit, or a missing or dead target, skips repositioning for this tick
                // without returning false; ending the wait is left to the checks below and to the
                // per-frame callback.
                if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive)
                {
                    return true;
                }
                // Ends the stalemate when the target is no longer one this unit should attack.
                if (!ShouldAttackTarget(TargetSeeking))
                {
                    return false;
                }

                if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE) //对峙状态下,单位命令=移动时,回到部队目的地中自身的阵型位置
                {
                    var forwardPos = TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop;
                    TroopUnitReference.SetDestinationIfNecessary(TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop, false, 0.2f);
                }
                else if (TroopUnitReference.IsWithinTroopDestination(Mathf.Max(TroopUnitReference.ParentTroop.HoldRadius, GameUtility.GridSize.x * 2))) //对峙状态下且在个人阵型内,移动到保持队形时移动到正面
                {
                    // Inside the troop's hold area (the larger of HoldRadius and two grid cells),
                    // the unit heads for the suggested stalemate spot at the drawn distance plus
                    // up to 0.1 of random jitter.
                    TroopUnitReference.SetDestinationIfNecessary(SuggestStalementDestination(TargetSeeking, distance + UnityEngine.Random.Range(0, 0.1f)), false, 0.1f);
                }
                else //对峙状态下且不在个人阵型内,回归自己的阵型位置
                {
                    TroopUnitReference.SetDestinationIfNecessary(TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop, false, 0.1f);
                }

                return true;
            };
            wait.CallbackEveryFrame += () =>
            {
                // Targets are re-detected every frame, so TargetSeeking can change during the
                // stalemate.
                DetectTargets();
                if (!ShouldAttackTarget(TargetSeeking))
                {
                    return false;
                }

                // stop is true once the attack interval has elapsed; only then do a missing unit
                // or an invalid target end the stalemate from this callback.
                var stop = AttackIntervalConditionMatched;
                if (stop)
                {
                    if (TroopUnitReference == null || !IsTargetValid)
                    {
                        return false;
                    }
                }
                if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE) //对峙状态下单位命令为移动时,如果攻击间隔已满足并且自身与目标的距离在期望值以内,那么终止对峙
                {
                    if (stop && TargetWithinDistance(TargetSeeking, desiredDistance))
                    {
                        return false;
                    }
                }

                return true;
            };
            yield return wait;
        }

        /// <summary>
        /// Ignores all common unit events; the base implementation is not called.
        /// </summary>
        protected override void OnUnitCommonEvent(string eventName, object w, object l)
        {

        }

        /// <summary>
        /// Refreshes _nearestUnits and sets TargetSeeking in one of three modes. If
        /// FilterTargetsByHoldRadius returns true, the method stops before any mode runs. That
        /// filter gets the troop's HoldRadius, or -1 when there is no parent troop.
        /// </summary>
        protected override void DetectTargets()
        {
            if (EnableDebugging)
            {
                Debug.Log("Shield V2 TroopUnitBattle Enter Debug for Detect Targets");
            }

            DoDetectTargets();
            var floatOrNull = TroopUnitReference?.ParentTroop?.HoldRadius;
            if (FilterTargetsByHoldRadius(floatOrNull ?? -1))
                return;

            //主动进攻,逻辑和默认的兵种攻击逻辑一样
            if (PositiveAttackMode || TroopUnitReference.TroopCommandFinished)
            {
                // Only a local troop re-picks in this mode. It drops buildings farther from the
                // troop than the larger of two grid cells and HoldRadius, then takes the first
                // remaining unit, or none. A non-local troop keeps its current target here.
                if (IsLocalTroop)
                {
                    // Iterates backwards so RemoveAt does not shift entries not yet visited.
                    for (int i = _nearestUnits.Count - 1; i >= 0; i--)
                    {
                        var p = _nearestUnits[i];
                        if (p.IsBuilding && !WithinTroopRadius(p, Mathf.Max(GameUtility.GridSize.x * 2, TroopUnitReference.ParentTroop.HoldRadius)))
                        {
                            _nearestUnits.RemoveAt(i);
                        }
                    }

                    if (_nearestUnits.Count > 0)
                    {
                        TargetSeeking = _nearestUnits[0];
                    }
                    else
                    {
                        TargetSeeking = null;
                    }
                }

                return;
            }
            //被动防守(有冲锋指令的部队)
            if (!TroopUnitReference.ParentTroop.IsLocalTroop)
            {
                //如果指挥官是攻击  那么把最近的攻击者设为攻击目标
                if (TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.ATTACK || TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK || TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK_SLOWLY)
                {
                    // Remote troops under ATTACK, MOVEATTACK or MOVEATTACK_SLOWLY replace the list
                    // with a fresh detection and take its first entry.
                    _nearestUnits = DetectMgr.DetectTargets(false);
                    TargetSeeking = _nearestUnits.Count > 0 ? _nearestUnits[0] : null;
                    return;
                }
            }
            //被动防御(没有冲锋指令的,则以防守兵团为优先对象)
            {
                // Defensive mode measures from the troop's centre, and this unit's own squared
                // distance from it is the bar. The first listed unit within 2 of the centre, or
                // closer to it than this unit, becomes the target. Example: this unit is 3 away
                // (9); an enemy 2.5 away (6.25) passes, one 4 away (16) does not. With no match
                // the target stays null.
                var pos = TroopUnitReference.ParentTroop.transform.position;
                var selfPresetTarget = (TroopUnitReference.transform.position - pos).sqrMagnitude;
                //寻找防守目标
                TargetSeeking = null;
                foreach (var x in _nearestUnits)
                {
                    var otherTroop = (x.transform.position - pos).sqrMagnitude;
                    if (otherTroop < 2f * 2f) //二格以内
                    {
                        TargetSeeking = x;
                        break;
                    }
                    if (otherTroop < selfPresetTarget)
                    {
                        TargetSeeking = x;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Switches to the first nearest unit when it is alive, more than about 45 degrees off this
        /// unit's forward (dot below 0.707) and within distance; returns true only after switching.
        /// MoveToTarget ends its chase on true.
        /// </summary>
        protected bool ShouldChangeTarget(float distance)
        {
            if (this._nearestUnits != null && this._nearestUnits.Count > 0)
            {
                var target = _nearestUnits[0];
                if (target != null && target.IsUnitAlive)
                {
                    if (Vector3.Dot(GameUtility.HorizonOffset(target.AgentPosition, this.transform.position).normalized, this.transform.forward) < 0.707f)
                    {
                        if (TargetWithinDistance(target, distance))
                        {
                            TargetSeeking = target;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the chase wait. The interval callback re-aims the nav agent at the target. The
        /// per-frame callback ends the wait once the unit is close enough, and, when mustfaceTarget
        /// is set, also facing the target. The optional timeout action is attached to OnTimeOut.
        /// </summary>
        protected override WaitForTimeOut MoveToTarget(float duration, float interval, float moveSpeed, float stopDistance, Action timeout, bool mustfaceTarget)
        {
            var move2Target = new WaitForTimeOut(duration, interval);
            if (timeout != null)
            {
                move2Target.OnTimeOut += timeout;
            }

            move2Target.CallbackInterval += () =>
            {
                if (ShouldChangeTarget(AttackRange))
                {
                    return false;
                }

                if (!IsTargetValid)
                {
                    return false;
                }

                //如果在连接传送门，那么不走了
                if (this.Agent.isOnOffMeshLink)
                    return true;

                // A non-positive moveSpeed leaves the agent's speed unchanged.
                if (moveSpeed > 0) this.TroopUnitReference.SetAgentSpeed(moveSpeed); //追杀速度

                // The goal point is the target's position moved toward this unit by the target's
                // radius, i.e. the near edge of the target.
                float dis_self = (this.Agent.transform.position - TargetSeeking.AgentPosition).magnitude; //与对面单位的距离
                float dis_target = (this.Agent.destination - TargetSeeking.AgentPosition).magnitude; //当前目的地与对单位的距离
                var vec_normalized = (this.Agent.transform.position - TargetSeeking.AgentPosition).normalized; //与目的世界坐标的方向向量

                // Example: at 9 from the target with the destination 4 from it, 4 >= 3, so a new
                // destination is set; a destination 2 away is kept.
                if (dis_target >= dis_self / 3) //如果当前目的地与目标的距离不小于自身与目标距离的1/3,那么重新设置目的地
                {
                    // For the local player's group the path is computed at once and applied with
                    // SetPath; other groups just assign destination.
                    if (SWSNetworkManager.shared.LocalPlayerGroupID == TroopUnitReference.GroupID)
                    {
                        NavMeshPath path = new NavMeshPath();
                        Agent.CalculatePath(TargetSeeking.AgentPosition + vec_normalized * TargetSeeking.Radius, path);
                        Agent.SetPath(path);
                    }
                    else
                    {
                        Agent.destination = TargetSeeking.AgentPosition + vec_normalized * TargetSeeking.Radius;
                    }
                }
                return true;
            };

            move2Target.CallbackEveryFrame += () =>
            {
                DetectTargets();

                if (Agent.isOnOffMeshLink)
                {
                    return true;
                }

                // With no valid target, the interval callback runs immediately so
                // ShouldChangeTarget can pick a new one before the check below.
                if (!IsTargetValid)
                {
                    move2Target.CallbackInterval.Invoke();
                }

                if (!IsTargetValid)
                {
                    return false;
                }

                // The stop distance is both radii plus stopDistance, compared squared; e.g. radii
                // 0.3 and 0.4 with stopDistance 0.2 stop within 0.9.
                float distance = TroopUnitReference.Radius + TargetSeeking.Radius + stopDistance;
                if ((TroopUnitReference.transform.position - TargetSeeking.AgentPosition).sqrMagnitude <= distance * distance)
                {
                    // Turns at 720 degrees per second with agent rotation disabled, and ends only
                    // once the target is within about 37 degrees of forward (dot above 0.8).
                    if (mustfaceTarget)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 720f);
                        this.Agent.updateRotation = false;
                        if (Vector3.Dot(GameUtility.HorizonOffset(TargetSeeking.transform.position, this.transform.position).normalized, this.transform.forward) > 0.8f)
                            return false;
                    }
                    else
                    {
                        // Without the facing requirement, the agent is halted on the spot and the
                        // wait ends.
                        TroopUnitReference.Agent.velocity = Vector3.zero;
                        return false;
                    }
                }
                return true;
            };
            return move2Target;
        }

        /// <summary>
        /// Waits until IsInit succeeds; a unit not in charge of its view then leaves the coroutine
        /// at once.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            #region init
            while (!IsInit())
            {
                yield return null;
            }

            if (!TroopUnitReference.InChargeOfThisView)
            {
                yield break;
            }

            // Starting with m_lastAttack true lets CanSkipStalemate fall through to its timing and
            // target checks.
            m_lastAttack = true;
            #endregion

            while (true)
            {
                SetUnitStatus(TroopUnit.TroopUnitStatusEnum.NONE);
                DetectTargets();

                // A positive result waits that many seconds and skips target handling for this
                // pass.
                var ret = HandleCommand(0.01f);
                if (ret > 0)
                {
                    yield return new WaitForSeconds(ret);
                }
                else if (!IsTargetValid)
                {
                    // With no target: the shield direction is reset if the under-range ease has
                    // finished, the unit heads back to its formation slot, and the loop retries
                    // after 0.1 s.
                    if (m_easeUnderRangeAttack.IsFinished) m_ShieldDirection.Value = m_shieldDirection = 0;
                    Return2FormationPosIfNecessary(0.1f);
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    if (!CanSkipStalemate())
                    {
                        // The stalemate distance is drawn between CurStalemateDistance.x and
                        // CurStalemateDistance.y.
                        float distance = UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y);
                        float stalemateSpeed = StalemateSpeed * UnityEngine.Random.Range(0.9f, 1.1f);
                        float stalemateAngle = UnityEngine.Random.Range(-1f, 1.0f);

                        // The remaining cooldown is AttackInterval minus the time since
                        // m_lastAttackTime. Example: interval 2 and last attack at 10; at time 11
                        // this gives 1, so the stalemate runs, and at 12.5 it gives -0.5, so it is
                        // skipped.
                        if (Mathf.Min(AttackInterval - Time.time + m_lastAttackTime, AttackInterval) > 0)
                        {
                            yield return StartCoroutine(CoBattleStalemate(distance, UnityEngine.Random.Range(AttackInterval, AttackInterval), stalemateSpeed, stalemateAngle));
                        }
                    }

                    // If the target should not be attacked, only the speed is restored and the
                    // loop yields one frame.
                    if (!ShouldAttackTarget(TargetSeeking))
                    {
                        this.TroopUnitReference.SetAgentSpeed(AttackMoveSpeed);
                        yield return null;
                    }
                    else
                    {
                        // Waits for the attack coroutine and restores movement speed. If the
                        // target became invalid, the unit returns toward formation and pauses 0.2
                        // s.
                        yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
                        this.TroopUnitReference.SetAgentSpeed(AttackMoveSpeed);

                        if (!IsTargetValid)
                        {
                            Return2FormationPosIfNecessary(0.1f);
                            yield return new WaitForSeconds(0.2f);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This version ends at once, so the attack step takes no time unless a derived class
        /// overrides it.
        /// </summary>
        protected virtual IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            yield break;
        }
        public override string CanNotAimReason()
        {
            string reason = "";
            if (!TroopUnitReference.IsInKnockDownStatus && !TroopUnitReference.IsInKnockBackStatus)
            {
                if (TroopUnitReference.Chaos == true) //混乱
                {
                    return reason;
                }
            }
            return reason;
        }

        /// <summary>
        /// Aiming is refused while knocked down, knocked back or in chaos; with no unit reference
        /// it is allowed.
        /// </summary>
        public override bool CanAiming()
        {
            if (null != TroopUnitReference)
            {
                if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only local troops navigate here; after the base navigation, DetectMgr's cache is
        /// cleared.
        /// </summary>
        protected override void OnUnitNavigation()
        {
            if (!IsLocalTroop)
            {
                return;
            }

            base.OnUnitNavigation();
            DetectMgr.ClearCache();
        }

        /// <summary>
        /// Remembers the current target before the base dispatch. It restores that target when the
        /// new one is more than twice as far, tested as squared distance above 4 times the old.
        /// Example: old target 3 away (9); a new one 7 away (49 &gt; 36) loses to the old, one 5
        /// away (25) wins.
        /// </summary>
        protected override TroopUnit DispatchEnemies()
        {
            var p = TargetSeeking;

            base.DispatchEnemies();


            if (p != null && p.IsUnitAlive && IsTargetValid)
            {
                var m = (p.transform.position - TroopUnitReference.transform.position).sqrMagnitude;

                if ((TargetSeeking.AgentPosition - TroopUnitReference.transform.position).sqrMagnitude > 4 * m) //新目标远于原目标两倍以上时保留原目标
                {
                    return TargetSeeking = p;
                }
            }
            return TargetSeeking;
        }
        /// <summary>
        /// After the base death handling, asks the parent troop, if there is one, to update its
        /// formation.
        /// </summary>
        protected override void OnUnitDeath(Vector3 velocity)
        {
            base.OnUnitDeath(velocity);

            if (TroopUnitReference != null && TroopUnitReference.ParentTroop != null)
            {
                TroopUnitReference.ParentTroop.UpdateTroopFormation();
            }
        }
    }
}
