/*
 * Drives a melee troop unit's AI combat loop and its player-controlled attack. CoBattle repeatedly
 * detects targets and lets pending commands delay it. With no valid target it walks back to the
 * troop destination; otherwise it may run a stalemate phase and then an attack coroutine. The
 * attack coroutine closes in on TargetSeeking, plays the attack animation, and deals damage only
 * if the target is still in reach after a short wind-up. The _lastAttack flag it leaves decides
 * whether the next round circles the target first, while Update handles facing and battle messages
 * can switch the unit into DODGE.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit {
    public class TroopUnitBattle_FlagMan : TroopUnitBattleMelee {
        /// <summary>
        /// Hit box used only by the possessed attack; the AI attack measures distance to the target
        /// instead.
        /// </summary>
        [Header("近战攻击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection MeeleWeaponDetection;

        [Header("攻击距离")]
        public float AttackRange = 0.3f;
        LORVIRA.LORVIRAEase _easeFlag = new LORVIRA.LORVIRAEase();
        /// <summary>
        /// True only when the most recent attack dealt damage; cleared at the start of each attack
        /// and read by CanSkilStalemeate.
        /// </summary>
        protected bool _lastAttack;
        /// <summary>
        /// Free-text label of the current phase, overwritten by the coroutines as they start and
        /// end.
        /// </summary>
        public string DebugInfo;

        protected override void OnAwake() {
            // When this ease finishes, the battle loop is restarted from scratch, but only for a
            // living unit whose agent is enabled.
            _easeFlag.OnFinish+=()=>{
                if (TroopUnitReference != null && TroopUnitReference.IsUnitAlive && TroopUnitReference.Agent.enabled) {
                    // StopAllCoroutines ends any running attack or stalemate first, so the old
                    // loop does not keep running beside the new one.
                    StopAllCoroutines();
                    TroopUnitReference.Agent.isStopped = false;
                    StartBattle();
                }
            };
        }
        private void Update() {
            if (!IsInit()) return;
            UpdateSpeed();
            // AI-driven unit: it faces its target while attacking, locked or dodging, and when it
            // has no path and no valid target it turns toward the troop or the nearest target,
            // with a turn rate of 720.
            if (!TroopUnitReference.IsPossess) {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK ||
                    TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK ||
                    TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE
                ) {
                    LookAtTroopUnitTarget(720f);
                }

                if (!TroopUnitReference.AgentHasPath && !IsTargetValid) {
                    LookAtTroopOrTroopNearestTarget(720f);
                }

                UpdateSpeed();
            }
            else {
                // Possessed unit: only while aiming does the controller sync the tracking angle,
                // at the faster rate of 1800.
                if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
                    CurrentBaseT<LORVIRA.PossessController>.current.SyncTrackingAngle(1800f);
            }
        }

        /// <summary>
        /// A WILLUNDERATTACK or UNDERATTACK message from a melee attacker makes that attacker the
        /// target and puts the unit into DODGE, unless it is already mid-attack; attackers of other
        /// types leave it unchanged.
        /// </summary>
        protected override void OnBattleMsg(string msg, object w, object l) {
            // 开始战斗的时候会先来回踱步，这是躲避的逻辑；
            if (msg == "WILLUNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK) {
                TroopUnit w_troopUnit = w as TroopUnit;
                if (w_troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE) {
                    TargetSeeking = w_troopUnit;
                    float rand = UnityEngine.Random.Range(0, 100);
                    if (rand > 50f) {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                    else {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                }
            }

            if (msg == "UNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK) {
                TroopUnit w_troopUnit = w as TroopUnit;
                // if the target is melee troop unit
                if (w_troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE) {
                    TargetSeeking = w_troopUnit;
                    float rand = UnityEngine.Random.Range(0, 100);
                    if (rand > 50f) {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                    else {
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                }
            }
        }

        protected IEnumerator CoBattleAttack(float attackMoveSpeed) {
            // Cleared before the approach, so an approach that is aborted or times out leaves
            // _lastAttack false and the next round skips the stalemate.
            _lastAttack = false;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            Vector3 currentPosition = TroopUnitReference.transform.position;
            // Approach predicate: it re-picks the target, steps the agent straight toward it and
            // returns false once the target is invalid or within the reach of both radii plus 0.3,
            // otherwise true to keep approaching for up to 2 seconds.
            var move2Target = new WaitForTimeOut(2.0f, 0.1f, () => {
                DispatchEnemies();
                if (!IsTargetValid)
                    return false;
                NavMeshPath path = new NavMeshPath();
                NavMesh.CalculatePath(TroopUnitReference.transform.position, TargetSeeking.AgentPosition, Agent.areaMask, path);
                BattleUtility.DirectlyCloseToTarget(TargetSeeking.AgentPosition, 0.1f, 0f, Agent);
                bool close = (TroopUnitReference.transform.position - TargetSeeking.AgentPosition).magnitude <=
                             TroopUnitReference.Radius + TargetSeeking.Radius + 0.3f;
                if (close)
                    return false;
                return true;
            });

            yield return move2Target;
            // The attack runs only if the target survived and the approach did not time out, so
            // UNDERATTACK is sent only for swings that actually start.
            if (!IsTargetValid || move2Target.IsTimeOut) yield break;
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference, null);
            DebugInfo = "攻击开始";

            // Clearing the path keeps the unit standing still while the swing plays.
            TroopUnitReference.AgentResetPath();
            var animator = Agent.GetComponentInParent<Animator>();
            animator.SetTrigger("Attack");
            animator.SetInteger("AttackIndex", 1);
            // Captured now because TargetSeeking may change during the 0.3-second wind-up.
            TroopUnit lastTarget = TargetSeeking;
            yield return new WaitForSeconds(0.3f);
            // The hit check allows 0.5 of slack instead of the approach's 0.3: with radii 0.4 and
            // 0.5 the approach stops at 1.2 and the hit still lands up to 1.4.
            bool close = lastTarget != null && lastTarget.IsUnitAlive &&
                         (TroopUnitReference.transform.position - lastTarget.AgentPosition).magnitude <=
                         TroopUnitReference.Radius + lastTarget.Radius + 0.5f;
            if (close) {
                _lastAttack = true;
                lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform);
            }
            else {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                animator.SetTrigger("Idle");
            }

            // Leash: if the swing left the unit more than two grid cells from its troop
            // destination, it is sent back to its formation slot and given one second to return.
            if (!TroopUnitReference.IsWithinTroopDestination(GameUtility.GridSize.x * 2.0f)) {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                TroopUnitReference.Agent.SetDestination(TroopUnitReference.ParentTroop.Destination +
                                                        TroopUnitReference.PositionOffsetInTroop);
                // 等待拉扯回来
                yield return new WaitForSeconds(1.0f);
            }

            DebugInfo = "攻击结束";
        }

        /// <summary>
        /// Circles the target until the duration ends, the target dies or is lost, or something
        /// moves the status off TARGET_LOCK and DODGE.
        /// </summary>
        protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle) {
            DebugInfo = string.Format("缠着开始 distance {0} - speed {1} ", distance, stalemateSpeed);
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;

            UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
            // Velocity updates from pathfinding are switched off for the whole stalemate and
            // switched back on after the wait.
            pathfinding.UpdateVelocity = false;
            var anim = TroopUnitReference.GetComponent<Animator>();
            var origDist = distance;
            float timeout = 0.5f; // When target null, timeout and then dispatch new targets.
            yield return new WaitForTimeOut(duration, timeout, () => {
                DetectTargets();
                if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive)
                    return false;
                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                    && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                    return false;
                // The circling distance never goes below touching range: with radii 0.4 and 0.5
                // and a requested 1.0, it becomes max(1.0, 1.2) = 1.2.
                distance = Mathf.Max(origDist, TargetSeeking.Radius + TroopUnitReference.Radius + 0.3f);
                // Within one grid cell of the troop destination the unit circles at the distance
                // plus up to 0.1 of jitter; farther out it heads back to its formation slot
                // instead.
                if (TroopUnitReference.IsWithinTroopDestination(GameUtility.GridSize.x * 1.0f)) {
                    TroopUnitReference.Agent.SetDestination(SuggestStalementDestination(TargetSeeking, distance + UnityEngine.Random.Range(0f, 0.1f)));
                }
                else {
                    TroopUnitReference.Agent.SetDestination(TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop);
                }
                Agent.updateRotation = false;
                // The animation speed has a floor of 0.5 so a standing unit still animates, and
                // dividing by the x scale compensates for enlarged or shrunken units.
                anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);
                return true;
            });

            DebugInfo = "缠着结束";
            pathfinding.UpdateVelocity = true;
            yield return null;
        }

        /// <summary>
        /// Possessed attack: instead of checking distance it waits the weapon's detection delay and
        /// damages whatever the attack box reports, then sends UNDERATTACK to the victim.
        /// </summary>
        public override IEnumerator PossessAttack() {
            _lastAttack = false;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            DebugInfo = "攻击开始";

            TroopUnitReference.AgentResetPath();
            var animator = Agent.GetComponentInParent<Animator>();
            animator.SetTrigger("Attack");
            animator.SetInteger("AttackIndex", 1);

            yield return new WaitForSeconds(MeeleWeaponDetection.WeaponDetectionDelay);
            var target = MeeleWeaponDetection.CheckAttackBox();
            if (target != null && target.IsUnitAlive) {
                _lastAttack = true;
                target.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform);
                BattleUtility.BattleMsg(target.gameObject, "UNDERATTACK", TroopUnitReference, null);
            }

            DebugInfo = "攻击结束";
        }

        public override IEnumerator PossessAimingAttack() {
            // Aiming and plain attacks are identical for this unit; the caller waits until the
            // whole swing has finished.
            yield return StartCoroutine(PossessAttack());
        }

        /// <summary>
        /// Returns true when the last attack missed or the current target is ranged; only a landed
        /// hit on a non-ranged target makes CoBattle circle before the next attack.
        /// </summary>
        protected bool CanSkilStalemeate() {
            if (!_lastAttack)
                return true;
            if (IsTargetValid && TargetSeeking.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE) {
                return true;
            }

            return false;
        }

        protected override IEnumerator CoBattle() {
            while (!IsInit()) yield return null;
            float durationWithoutTarget = 0f;
            bool inTroopFormation = true;
            while (true) {
                // Status is reset to NONE each pass, so a state left by the previous attack does
                // not carry over.
                SetUnitStatus(TroopUnit.TroopUnitStatusEnum.NONE);
                DetectTargets();

                // A positive delay means a command is being handled; the loop waits it out and
                // starts over without touching targets.
                float commandDelay = HandleCommand(0.010000001f);
                if (commandDelay > 0f) {
                    yield return new WaitForSeconds(commandDelay);
                    continue;
                }
                if (!IsTargetValid) {
                    durationWithoutTarget += Time.deltaTime;
                    // inTroopFormation makes the return to the troop destination a single
                    // SetDestination when the target is lost, rather than one per frame.
                    if (!inTroopFormation) {
                        inTroopFormation = true;
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                    }
                    yield return null;
                    continue;
                }
                inTroopFormation = false;
                if (!CanSkilStalemeate()) {
                    // Each stalemate gets a random distance from CurStalemateDistance and a speed
                    // within 10 percent of StalemateSpeed.
                    float distance = Random.Range(CurStalemateDistance.x, CurStalemateDistance.y);
                    float speed = StalemateSpeed * Random.Range(0.9f, 1.1f);
                    float angle = Random.Range(-1f, 1f);
                    yield return StartCoroutine(CoBattleStalemate(distance, Random.Range(this.AttackInterval, this.AttackInterval), speed, angle));
                }
                yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
            }
        }

        protected override void OnUnitNavigation() {
            base.OnUnitNavigation();
            DetectMgr.ClearCache();
        }
        /// <summary>
        /// Sticks with the old target unless the newly picked one is at most twice as far: old at 3
        /// gives 9, so a new one at 7 (49 &gt; 36) is rejected and one at 5 (25) is kept.
        /// </summary>
        protected override TroopUnit DispatchEnemies() {
            TroopUnit oldTarget = TargetSeeking;
            base.DispatchEnemies();
            if (oldTarget != null && oldTarget.IsUnitAlive && IsTargetValid) {
                var dist2 = (oldTarget.transform.position - TroopUnitReference.transform.position).sqrMagnitude;
                if((TargetSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude > dist2 * 4f) {
                    TargetSeeking = oldTarget;
                }
            }
            return TargetSeeking;
        }

        protected override void OnUnitDeath(Vector3 velocity) {
            base.OnUnitDeath(velocity);
            // After a death, the parent troop recomputes its formation; the check covers units
            // already detached from a troop.
            if (TroopUnitReference != null && TroopUnitReference.ParentTroop != null) {
                TroopUnitReference.ParentTroop.UpdateTroopFormation();
            }
        }
        protected override void OnUnitHit() {
            base.OnUnitHit();
        }

    }
}
