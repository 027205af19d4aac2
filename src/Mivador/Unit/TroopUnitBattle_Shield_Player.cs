using Mivador.Emotion;
using Rewired;
using Rewired.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Cinemachine.CinemachineFreeLook;
using static Mivador.Unit.TroopUnit;
using static UnityEngine.GraphicsBuffer;
namespace Mivador.Unit
{
    /// <summary>
    /// Shield soldier combat loop: alternates a randomized stalemate circling phase with a
    /// lunge-and-strike phase, raises the shield against ranged attackers when no unit is within
    /// ListShiledRange, and lowers it when an enemy gets that close.
    /// </summary>
    [System.Obsolete("Use TroopUnitBattle_Shield_PlayerV2 instead")]
    public class TroopUnitBattle_Shield_Player : TroopUnitBattleMelee, IUnitHasShield
    {
        //遭受远程攻击,并且(ListShiledRange)米距离内没有其他敌人,盾兵将高举盾牌
        [Header("遭受远程攻击,并且(ListShiledRange)米距离内没有其他敌人,盾兵将高举盾牌")]
        public float ListShiledRange = 4;
        //攻击距离
        [Header("攻击距离")]
        public float AttackRange = 0.3f;
        protected float _shieldDirection;
        protected float _curShieldDirection;
        LORVIRA.LORVIRAEase _easeUnderRangeAttack = new LORVIRA.LORVIRAEase();
        /// <summary>
        /// 是否持有盾
        /// </summary>
        public bool HasShield
        {
            get;
            set;
        } = true;
        protected bool _lastAttack;
        protected override void OnAwake()
        {
        }
        #region private methods
        public string DebugInfo;
        private void Update()
        {
            if (!IsInit()) return;
            if (TroopUnitReference != null) TroopUnitReference.UpdateRotation = true;
            if (_nearestUnits != null && _nearestUnits.Count > 0 && _nearestUnits[0] != null)
            {
                //检测敌人是否在盾牌范围,如果有则放弃举盾,
                var v2 = GameUtility.HorizonOffset(transform.position, _nearestUnits[0].transform.position);
                // Compared squared so no square root is needed; with ListShiledRange 4 any nearest
                // enemy within 4 horizontal units (16 squared) drops the shield target to 0.
                if (v2.sqrMagnitude <= ListShiledRange * ListShiledRange)
                {
                    _shieldDirection = 0;
                }
            }

            // While the troop is disabled the soldier only eases its rotation toward the troop's
            // facing each frame and skips targeting and the shield blend below.
            if (!TroopUnitReference.ParentTroop.TroopEnabled)
            {
                TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2f * Time.deltaTime);
                return;
            }

            // With no path and no valid target the unit faces its troop or the troop's nearest
            // target; otherwise it faces a candidate within 5 units and turns off
            // TroopUnitReference rotation so the two turns do not fight.
            if (!Agent.hasPath && !IsTargetValid)
            {
                LookAtTroopOrTroopNearestTarget(720);
            }
            else
            {
                var target = DetectMgr.Candidate(transform.position, 5);
                if (target != null)
                {
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject, target.gameObject, 720);
                    TroopUnitReference.UpdateRotation = false;
                }
            }

            if (HasShield)
            {
                // The animator value chases _shieldDirection at rate 3 per second, so raising (1)
                // or lowering (0) blends in over several frames instead of snapping.
                _curShieldDirection = Mathf.Lerp(_curShieldDirection, _shieldDirection, Time.deltaTime * 3);
                _anim.SetFloat("ShieldDirection", _curShieldDirection);
            }

        }

        protected override void OnUnitCommonEvent(string eventName, object w, object l)
        {
            if (eventName == "DropEnd")
            {
                // Random.Range with floats spans 0 to 100, so roughly 30% of DropEnd events show
                // the Angry emotion for 3 seconds.
                if (UnityEngine.Random.Range(0f, 100f) > 70)
                {
                    Share<EmotionMgr>.Instance("Shield").ShowEmotion(TroopUnitReference, "Angry", null, 3);
                }
            }
        }
        //通知队友撑起盾牌
        protected void NotifyMatesLiftShield()
        {
            var units = TroopUnitReference.ParentTroop.Units;
            // Skips itself and any squadmate whose battle component is not this shield type, since
            // only those carry _shieldDirection and the ease timer.
            foreach (var item in units)
            {
                if (item == TroopUnitReference)
                {
                    continue;
                }
                var shieldBattle = item.TroopUnitBattle as TroopUnitBattle_Shield_Player;
                if (shieldBattle == null)
                {
                    continue;
                }

                //远离近战时,提前顶盾
                if (shieldBattle._nearestUnits != null && shieldBattle._nearestUnits.Count > 0
                    && shieldBattle._nearestUnits[0] != null)
                {
                    // A mate whose nearest enemy is within ListShiledRange of this soldier is left
                    // alone, keeping melee-engaged mates from raising their shields.
                    if (Vector3.Distance(shieldBattle._nearestUnits[0].transform.position, TroopUnitReference.transform.position) < ListShiledRange)
                    {
                        continue;
                    }
                }

                this.ListShield(shieldBattle);
            }
        }

        protected void ListShield(TroopUnitBattle_Shield_Player battle)
        {
            if (battle == null)
            {
                return;
            }
            // 1 is the raised target for the ShieldDirection blend; the 5 second ease is what
            // CoBattle checks before letting the shield drop once no target remains.
            battle._shieldDirection = 1f;

            battle._easeUnderRangeAttack.StartEasing(5, LORVIRA.LORVIRAEase.EaseType.linear);
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
            // Messages are ignored while this unit is already mid-strike, so an incoming attack
            // never interrupts TARGET_ATTACK.
            if (msg == "WILLUNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                // Assumes w is always a TroopUnit; any other sender makes attacker null and the
                // type check throws.
                var attacker = w as TroopUnit;
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = attacker;
                    // Both branches set DODGE, so a melee attacker always makes this unit retarget
                    // onto it and dodge.
                    if (UnityEngine.Random.Range(0, 100) > 50)
                    {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                    else
                    {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                }
                else if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE)
                {
                    //检测一下是否需要盾兵盾兵,盾兵范围内没有士兵,则将盾兵
                    var list = Singleton<TroopUnitMgr>.shared.NearestUnits(TroopUnitReference, ListShiledRange, Vector2.zero);
                    // Raises the shield only when nobody is within ListShiledRange; otherwise the
                    // target drops to 0 so the soldier can fight in close.
                    if (list.Count == 0)
                    {
                        ListShield(this);
                        //根据距离，队友将去顶盾
                        NotifyMatesLiftShield();
                    }
                    else
                    {                                  //否则放下盾          
                        _shieldDirection = 0;
                    }


                }

            }
            //无视远近,格挡对方攻击
            if (msg == "UNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                var attacker = w as TroopUnit;
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = attacker;
                    if (UnityEngine.Random.Range(0, 100) > 50)
                    {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                    else
                    {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                }

            }

        }
      
        private bool ShouldChangeTarget(float distance)
        {
            if (_nearestUnits != null && _nearestUnits.Count > 0)
            {
                var firstUnit = _nearestUnits[0];
                if (firstUnit != null && firstUnit.IsUnitAlive)
                {
                    // Offset points from the nearest unit to this soldier, so the dot with forward
                    // compares the facing against the direction away from that unit.
                    var direction = GameUtility.HorizonOffset(firstUnit.transform.position, transform.position).normalized;
                    var dirDot = Vector3.Dot(direction, transform.forward);
                    // 0.707 is cos 45 degrees; the switch is considered only when the dot falls
                    // below that threshold.
                    if (dirDot < 0.707f)//夹角45度,追击防角度超过45,则追击
                    {
                        //新的聚集地目标,到敌对角离得更近则不切换
                        if (TargetWithinDistance(firstUnit, distance))
                        {
                            TargetSeeking = firstUnit;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        protected override WaitForTimeOut MoveToTarget(float duration, float interval, float moveSpeed, float stopDistance, System.Action timeout = null)
        {

            WaitForTimeOut move2Target = new WaitForTimeOut(duration, interval);
            if (timeout != null)
            {
                move2Target.OnTimeOut += timeout;
            }

            move2Target.CallbackInterval += () =>
            {
                // Returning false ends the wait early without a timeout, which CoBattleAttack
                // treats as arrival and goes on to strike.
                if (ShouldChangeTarget(AttackRange))
                {
                    return false;
                }
                if (!IsTargetValid)
                {
                    return false;
                }

                // Off-mesh link traversal must not have its destination or speed rewritten, so the
                // wait just continues.
                if (Agent.isOnOffMeshLink)
                {
                    return true;
                }
                if (moveSpeed > 0)
                {
                    Agent.speed = moveSpeed;
                }
                var direction = (Agent.transform.position - TargetSeeking.AgentPosition).normalized;
                // Aims at the point on the target's radius facing this unit, not its centre, so
                // the agent stops at the target's edge.
                Agent.destination = TargetSeeking.AgentPosition + direction * TargetSeeking.Radius;

                return true;
            };

            move2Target.CallbackEveryFrame += () =>
            {
                if (Agent.isOnOffMeshLink)
                {
                    return true;
                }
                if (!IsTargetValid)
                {
                    // Runs the interval check at once so a target switch can happen this frame
                    // rather than at the next 0.1 second tick.
                    move2Target.CallbackInterval();
                }
                if (!IsTargetValid)
                {
                    return false;
                }
                // Stops once centre distance is within both radii plus the stop gap, e.g. radii
                // 0.5 and 0.5 with AttackRange 0.3 stops at 1.3.
                float sumRadius = TroopUnitReference.Radius + TargetSeeking.Radius + stopDistance;

                if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).sqrMagnitude <= sumRadius * sumRadius)
                {
                    return false;
                }

                return true;
            };

            return move2Target;
        }

        protected IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            // Cleared every attack so CanSkiplStalemeate only sees a hit from the most recent
            // strike.
            _lastAttack = false;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            // When ShouldChangeTarget already picked a close target, the approach is skipped and
            // the strike begins at once.
            if (!ShouldChangeTarget(AttackRange))
            {
                var move2Target = MoveToTarget(2, 0.1f, -1, AttackRange);
                yield return move2Target;
                if (move2Target.IsTimeOut)
                {
                    yield break;
                }
            }

            if (!IsTargetValid)
            {
                yield break;
            }

            // Warns the target before the hit lands so its own OnBattleMsg can dodge or raise a
            // shield during the wind-up.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);

            DebugInfo = "攻击动画";
            TroopUnitReference.AgentResetPath();

            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);

            // Cached because TargetSeeking may change during the wait; the hit is judged against
            // whoever the swing began on.
            var lastTarget = TargetSeeking;

            yield return new WaitForSeconds(0.3f);

            if (lastTarget != null && lastTarget.IsUnitAlive)
            {
                float distance = (TroopUnitReference.transform.position - lastTarget.transform.position).magnitude;
                // Hit lands only within both radii plus 0.4, slightly more than the 0.3 default
                // approach gap, so small drift during the wind-up still connects.
                if (distance <= TroopUnitReference.Radius + lastTarget.Radius + 0.4f)
                {
                    _lastAttack = true;
                    BattleUtility.BattleMsg(lastTarget.gameObject, "UNDERATTACK", TroopUnitReference);

                    lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.NONE);
                }
                else
                {
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                    _anim.SetTrigger("Idle");
                }
            }
            else
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                _anim.SetTrigger("Idle");
            }
            yield return new WaitForSeconds(0.3f);
            DebugInfo = "攻击动画结束";
        }
        protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
        {
            DebugInfo = $"对峙开始 distance {distance} - speed {stalemateSpeed} ";
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
            UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
            // Velocity updates from pathfinding stay off during the stalemate so the agent drives
            // the circling; restored at the end.
            pathfinding.UpdateVelocity = false;
            Animator anim = TroopUnitReference.GetComponent<Animator>();
            float orgDistance = distance;
            float detectInterval = 0.01f;
            yield return new WaitForTimeOut(duration, detectInterval, () =>
            {
                DetectTargets();
                if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive) { return false; };
                // Any state other than lock or dodge, such as one set by a new message, ends the
                // stalemate early.
                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    return false;
                }

                // Keeps circling distance at least both radii plus 0.3 so the random distance can
                // never put the units overlapping.
                distance = Mathf.Max(orgDistance, TargetSeeking.Radius + TroopUnitReference.Agent.radius + 0.3f);
                //与聚集地保持一定距离
                if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE)
                {
                    if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                    {
                        Agent.speed = DodgeSpeed;
                    }
                    else
                    {
                        Agent.speed = stalemateSpeed;
                    }
                    // Under a move order the soldier heads for its formation slot rather than
                    // circling the enemy.
                    BattleUtility.DirectlyCloseToTarget(TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop, 0, 0, Agent);
                }
                else
                {
                    if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                    {
                        BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance + 0.5f, stalemateAngle, Agent);
                        Agent.speed = DodgeSpeed;
                    }
                    else
                    {
                        BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance, stalemateAngle, Agent);
                        Agent.speed = stalemateSpeed;
                    }
                }
                TroopUnitReference.UpdateRotation = false;
                // Floor of 0.5 keeps the walk animation playing while circling slowly; dividing by
                // scale matches stride to the unit's size.
                anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);
                return true;
            });
            DebugInfo = "对峙结束";
            pathfinding.UpdateVelocity = true;
            yield return null;
        }
        protected bool CanSkiplStalemeate()
        {
            // A stalemate is skipped after a missed or failed strike, or when the target is
            // ranged, so the soldier re-engages immediately.
            if (!_lastAttack) { return true; }
            if (IsTargetValid)
            {
                if (TargetSeeking.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE)
                {
                    return true;
                }
            }
            return false;
        }

        protected override IEnumerator CoBattle()
        {
            //等待战斗单位初始话完成
            while (!IsInit())
            {
                yield return null;
            }

            float durationWithoutTarget = 0;
            bool inTroopFormation = true;
            while (true)
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                DetectTargets();
                if (!IsTargetValid)
                {
                    // Shield stays up until the 5 second ease from the last ranged warning has
                    // finished.
                    if (_easeUnderRangeAttack.IsFinished)
                    {
                        _shieldDirection = 0;
                    }

                    durationWithoutTarget += Time.deltaTime;
                    // Runs once per lost engagement; without reissuing the troop destination the
                    // soldier would walk back to its old spot.
                    if (!inTroopFormation)
                    {
                        inTroopFormation = true;
                        //重新设置目的地,否则盾兵会回原地
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true);
                    }
                    yield return null;
                }
                else
                {
                    inTroopFormation = false;
                    if (!CanSkiplStalemeate())
                    {
                        float stalemateDistance = UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y);
                        // Both bounds are AttackInterval, so the stalemate always lasts exactly
                        // AttackInterval.
                        float stalemateDuration = UnityEngine.Random.Range(AttackInterval, AttackInterval);
                        float speed = StalemateSpeed * UnityEngine.Random.Range(0.9f, 1.1f);
                        float stalemeateAngle = UnityEngine.Random.Range(-1f, 1f);
                        yield return StartCoroutine(CoBattleStalemate(stalemateDistance, stalemateDuration, speed, stalemeateAngle));
                    }
                    yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
                }
            }
        }
        protected void DetectTargets()
        {
            _nearestUnits = DetectMgr.DetectTargets(false);
            TargetSeeking = _nearestUnits.Count > 0 ? _nearestUnits[0] : null;
        }

        protected override void OnUnitNavigation()
        {
            base.OnUnitNavigation();
            // Navigation changes invalidate cached detection results, so they are cleared after
            // the base handling.
            DetectMgr.ClearCache();
        }
        protected override TroopUnit DispatchEnemies()
        {
            TroopUnit oldSeeking = TargetSeeking;
            base.DispatchEnemies();
            if (oldSeeking != null && oldSeeking.IsUnitAlive && IsTargetValid)
            {
                float oldDistance = (oldSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude;
                // Keeps the old target unless the new one is at most twice as far (4 on squared
                // distances), avoiding flicker between similar targets.
                if ((TargetSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude > 4 * oldDistance)
                {
                    TargetSeeking = oldSeeking;
                }
            }
            return TargetSeeking;
        }

        protected override void OnUnitDeath(Vector3 velocity)
        {
            base.OnUnitDeath(velocity);
            if (TroopUnitReference != null && TroopUnitReference.ParentTroop != null)
            {
                // Formation is rebuilt after death so the remaining units fill the gap.
                TroopUnitReference.ParentTroop.UpdateTroopFormation();
            }
        }
        protected override void OnUnitHit()
        {
            base.OnUnitHit();
        }


        #endregion


    }

}
