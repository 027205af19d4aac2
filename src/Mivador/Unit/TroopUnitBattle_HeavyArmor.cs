/*
 * Runs a heavy-armored melee trooper's combat on the instance in charge of its view. The CoBattle
 * loop picks targets and, when needed, holds position around the target with CoBattleStalemate
 * before each timed CoBattleAttack strike. Update handles facing each frame and eases the
 * animator's "ShieldDirection" float toward _shieldDirection. Battle messages set _shieldDirection
 * to 1 when ranged fire arrives with no unit nearby, and the raise spreads to troop mates. A
 * nearby unit, or the finished 5-second ease while no target is valid, sets it back to 0.
 * Player-possessed attacks use a weapon hitbox instead of the distance check.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopUnitBattle_HeavyArmor : TroopUnitBattleMelee
    {
        [Header("遭受远程攻击,并且(ListShiledRange)米距离内没有其他敌人,盾兵将高举盾牌")]
        public float ListShiledRange = 4f;

        /// <summary>
        /// Restarted for 5 seconds on every raise; CoBattle lowers the shield only after it
        /// finishes, so a raised shield is held at least that long unless a unit comes within
        /// range.
        /// </summary>
        protected LORVIRA.LORVIRAEase _easeUnderRangeAttack = new LORVIRA.LORVIRAEase();
        /// <summary>
        /// Its OnFinish handler, set in OnAwake, returns a still-dodging unit to TARGET_LOCK.
        /// </summary>
        protected LORVIRA.LORVIRAEase _easeDoge = new LORVIRA.LORVIRAEase();

        public bool HasShield = true;

        [HeaderAttribute("剑近战攻击判定模块")]
        [SerializeField]
        protected TroopUnitWeaponDetection MeeleWeaponDetection;

        /// <summary>
        /// Target shield value, 0 lowered and 1 raised; _curShieldDirection is the smoothed value
        /// actually sent to the animator.
        /// </summary>
        protected float _shieldDirection;
        protected float _curShieldDirection;

        /// <summary>
        /// Set by CoBattleAttack when the strike landed; CanSkiplStalemeate and CoBattle read it to
        /// choose between stalemate and direct attack and whether to return to formation.
        /// </summary>
        protected bool _lastHitTarget;

        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            // Null data leaves the current tuning values untouched.
            if (null == data)
            {
                return;
            }
            this.AttackInterval = data.AttackInterval;
            this.StalemateDistance = data.StalemateDistance;
            // The speed range collapses to its midpoint, e.g. (2, 4) gives 3; CoBattle later
            // scales it by a random 0.9–1.1.
            this.StalemateSpeed = ((data.StalemateSpeed.x + data.StalemateSpeed.y) / 2);
            this.DodgeSpeed = data.MeleeDodgeSpeed;
            this.AttackMoveSpeed = data.MeleeAttackMoveSpeed;
        }

        protected override void OnAwake()
        {
            // A status changed to something other than DODGE before the ease ends is left alone.
            _easeDoge.OnFinish += () =>
            {
                if (TroopUnit.TroopUnitStatusEnum.DODGE == TroopUnitReference.TroopUnitStatus)
                {
                    this.TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                }
            };

            (TroopUnitReference as TroopUnitHeavyArmor).Battle_HeavyArmor = this;
        }

        private void Update()
        {
            if (!this.IsInit())
            {
                return;
            }

            // Views not in charge skip speed, facing and shield blending entirely.
            if (!this.TroopUnitReference.InChargeOfThisView)
            {
                return;
            }

            this.UpdateSpeed();

            // Horizontal distance only, e.g. a nearest unit 3 m away gives 9 <= 16 with the
            // default range and lowers the shield.
            if (_nearestUnits != null && _nearestUnits.Count > 0 && _nearestUnits[0] != null)
            {
                if (GameUtility.HorizonOffset(this.transform.position, _nearestUnits[0].transform.position).sqrMagnitude <= (ListShiledRange * ListShiledRange))
                {
                    _shieldDirection = 0f;
                }
            }

            // With the troop disabled the unit just turns toward the troop's facing, by
            // 2×deltaTime per frame, and skips targeting and shield blending.
            if (!this.TroopUnitReference.ParentTroop.TroopEnabled)
            {
                this.TroopUnitReference.transform.rotation = Quaternion.Lerp(this.TroopUnitReference.transform.rotation, this.TroopUnitReference.ParentTroop.transform.rotation, 2f * Time.deltaTime);
                return;
            }

            // While attacking, locked or dodging, the unit turns toward its target (limit 720
            // passed to FaceTarget) and agent rotation is switched off so steering does not fight
            // it.
            if ((this.TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK
                || this.TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                || this.TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                && null != this.TargetSeeking)
            {
                BattleUtility.FaceTarget(this.TroopUnitReference.gameObject, this.TargetSeeking.gameObject, 720f);
                Agent.updateRotation = false;
            }

            // Idle with no path and no valid target: face the troop's nearest target if any,
            // otherwise align with the troop.
            if (!Agent.hasPath && false == this.IsTargetValid)
            {
                if (null == this.TroopUnitReference.ParentTroop.NearestTarget)
                {
                    this.TroopUnitReference.transform.rotation = Quaternion.Lerp(this.TroopUnitReference.transform.rotation, this.TroopUnitReference.ParentTroop.transform.rotation, 2f * Time.deltaTime);
                    Agent.updateRotation = false;
                }
                else
                {
                    BattleUtility.FaceTarget(this.TroopUnitReference.gameObject, this.TroopUnitReference.ParentTroop.NearestTarget.gameObject, 720f);
                    Agent.updateRotation = false;
                }
            }

            if (this.HasShield)
            {
                // A factor of 3×deltaTime closes about 5% of the remaining gap per frame at 60
                // fps, giving a smooth rise or fall.
                _curShieldDirection = Mathf.Lerp(_curShieldDirection, _shieldDirection, Time.deltaTime * 3);
                this._anim.SetFloat("ShieldDirection", _curShieldDirection);
            }
        }

        protected void UpdateUnitSpeed()
        {

        }

        protected override void OnUnitCommonEvent(string eventName, object w, object l)
        {
            // Values above 70 out of 100 give roughly a 30% chance to show the "Angry" emotion
            // after a DropEnd event.
            if (eventName == "DropEnd" && UnityEngine.Random.Range(0f, 100f) > 70f)
            {
                Share<Emotion.EmotionMgr>.Instance("Shield").ShowEmotion(TroopUnitReference, "Angry", null, 3f);
            }
        }

        /// <summary>
        /// Raises the shield of each other heavy-armor mate in the parent troop, except mates whose
        /// nearest unit is within ListShiledRange of this unit's own position.
        /// </summary>
        protected void NotifyMatesLiftShield()
        {
            var units = TroopUnitReference.ParentTroop.Units;
            foreach (var unit in units)
            {
                if (unit == TroopUnitReference)
                {
                    continue;
                }

                // Mates with a different battle component are skipped.
                var battle = unit.TroopUnitBattle as TroopUnitBattle_HeavyArmor;

                if (battle == null)
                {
                    continue;
                }
                if (battle._nearestUnits != null && battle._nearestUnits.Count > 0 &&
                    battle._nearestUnits[0] != null &&
                    Vector3.Distance(battle._nearestUnits[0].transform.position, TroopUnitReference.transform.position) < this.ListShiledRange)
                {
                    continue;
                }
                ListShield(battle);
            }
        }

        /// <summary>
        /// Sets the shield target to raised and restarts a 5-second linear ease, which CoBattle
        /// waits on before lowering.
        /// </summary>
        protected void ListShield(TroopUnitBattle_HeavyArmor battle)
        {
            if (battle == null)
            {
                return;
            }
            
            battle._shieldDirection = 1f;
            battle._easeUnderRangeAttack.StartEasing(5f, LORVIRA.LORVIRAEase.EaseType.linear);
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
            // Only reacts while locked on; attacking or dodging units ignore the warning.
            if (msg == "WILLUNDERATTACK" && TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK)
            {
                var attacker = w as TroopUnit;

                //只要存在近战敌人，敌人是近战或者远程近战，就躲避
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE
                    || attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGEMELEE)
                {
                    // The attacker becomes the target and the unit switches to dodge speed;
                    // because of the return, RANGEMELEE attackers take this branch.
                    TargetSeeking = attacker;
                    if (Random.Range(0, 100) > 50f)
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    else
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    TroopUnitReference.SetAgentSpeed(DodgeSpeed);
                    return;
                }
                
                // Against ranged attackers the shield goes up for this unit and its mates only if
                // the sphere query finds no unit within ListShiledRange; otherwise it is lowered.
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE
                    || attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGEMELEE)
                {
                    if (Singleton<TroopUnitMgr>.shared.NearestUnits(
                            TroopUnitReference,
                            ListShiledRange, 
                            Vector2.zero,
                            false,
                            TroopUnitMgr.DetectTypeEnum.Sphere, 
                            TroopUnit.TroopUnitTypeEnum.UNITS, 
                            TroopUnitMgr.SortTypeEnum.PART,
                            null)
                        .Count == 0)
                    {
                        ListShield(this);
                        NotifyMatesLiftShield();
                    }
                    else
                    {
                        _shieldDirection = 0f;
                    }
                }
            }
        }

        /// <summary>
        /// Approaches for up to 2 seconds (stop distance 0.3), warns the target, plays the strike,
        /// and after 0.3 s damages it only if it is still alive, in front and within reach, then
        /// waits another 0.3 s.
        /// </summary>
        protected IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            // Reset first so a timed-out approach or lost target counts as a miss for
            // CanSkiplStalemeate and CoBattle.
            this._lastHitTarget = false;

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

            var move2Target = MoveToTarget(duration: 2f, interval: 0.1f, moveSpeed: -1f, stopDistance: 0.3f);
            yield return move2Target;

            if (!this.IsTargetValid || move2Target.IsTimeOut)
            {
                yield break;
            }

            // The warning gives a targeted heavy-armor unit the chance to dodge or raise its
            // shield before damage lands 0.3 s later.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", this.TroopUnitReference);

            TroopUnitReference.AgentResetPath();

            // In multiplayer the swing is mirrored to other clients, which only play the animation
            // and sound.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
                (TroopUnitReference as TroopUnitHeavyArmor).PunHeavyArmorAttack_OthersJustPlayAnimation();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);

            // Cached because TargetSeeking may change during the wait.
            var lastTarget = this.TargetSeeking;

            yield return new WaitForSeconds(0.3f);

            // A dot product above 0.3 between forward and the horizontal direction to the target
            // means within about 72.5° of facing.
            var isTargetFronting =
                lastTarget !=null &&
                Vector3.Dot((GameUtility.HorizonOffset(
                    lastTarget.transform.position,
                    TroopUnitReference.transform.position).normalized), TroopUnitReference.transform.forward) > 0.3f;

            // Reach is both radii plus 0.4, e.g. radii 0.5 and 0.6 allow hits up to 1.5 apart;
            // this distance is full 3D, not horizontal.
            if (isTargetFronting && lastTarget != null && lastTarget.IsUnitAlive &&
                (this.TroopUnitReference.transform.position - lastTarget.transform.position).magnitude <=
                (this.TroopUnitReference.Radius + lastTarget.Radius + 0.4f))
            {
                this._lastHitTarget = true;
                BattleUtility.BattleMsg(lastTarget.gameObject, "UNDERATTACK", this.TroopUnitReference);
                lastTarget.TakeDamage((int)this.TroopUnitReference.DefaultDamage, 
                    this.TroopUnitReference.transform,
                    DamageTypeEnum.SLASH);
            }
            else
            {
                // A miss sets TARGET_ATTACK_FAIL and cuts the swing with the Idle trigger.
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                this._anim.SetTrigger("Idle");
            }
            yield return new WaitForSeconds(0.3f);
        }

        /// <summary>
        /// The lambda returns false when the target is gone or dead or the status has left
        /// TARGET_LOCK/DODGE; pathfinding velocity updates stay off during the wait and are
        /// restored after it.
        /// </summary>
        protected IEnumerator CoBattleStalemate(float distance, float duration,
            float stalemateSpeed, float stalemateAngle)
        {
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
            UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
            pathfinding.UpdateVelocity = false;
            Animation.AnimatorHelper anim = TroopUnitReference._anim;

            var orgDistance = distance;
            var myMinOuterRadius = 0.5f;

            yield return new WaitForTimeOut(duration, myMinOuterRadius, () =>
            {
                DetectTargets();
                if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive)
                {
                    return false;
                }

                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                    && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    return false;
                }
                
                // The distance never drops below both radii plus 0.3, e.g. target 0.5, agent 0.4
                // and requested 0.8 gives max(0.8, 1.2) = 1.2.
                distance = Mathf.Max(orgDistance, TargetSeeking.Radius + TroopUnitReference.Agent.radius + 0.3f);
                // A dodging unit keeps its own movement and speed; only a locked unit is steered
                // to the stalemate point.
                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance, stalemateAngle, Agent);
                    TroopUnitReference.SetAgentSpeed(stalemateSpeed);
                }

                Agent.updateRotation = false;
                // Velocity sent to the animator has a floor of 0.5 and is divided by the x scale.
                anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);

                return true;
            });

            pathfinding.UpdateVelocity = true;
            yield return null;
        }

        /// <summary>
        /// Stalemate is skipped after a miss or when the target is purely ranged; it runs only
        /// after a landed hit on a non-RANGE target.
        /// </summary>
        protected bool CanSkiplStalemeate()
        {
            if (!this._lastHitTarget)
            {
                return true;
            }
            if (this.IsTargetValid && TargetSeeking.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports 0.1 for HOLD_POSITION and returns false for every other command.
        /// </summary>
        protected override bool DescendantOverrideHandleCommand(TroopCommandEnum command, out float ret)
        {
            ret = 0.0f;
            if (TroopUnitReference.UnitCommand == TroopCommandEnum.HOLD_POSITION)
            {
                ret = 0.1f;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each pass resets status to NONE and detects targets, then waits for a command, drifts
        /// back to formation with no target, or runs stalemate and attack against a valid target.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (!this.IsInit())
            {
                yield return null;
            }
            if (!this.TroopUnitReference.InChargeOfThisView)
            {
                yield break;
            }

            var durationWithoutTarget = 0f;
            var inTroopFormation = true;
            while (true)
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;

                DetectTargets();

                var ret = HandleCommand(0.01f);
                if (ret > 0.0f)
                {
                    yield return new WaitForSeconds(ret);
                }
                else if (false == this.IsTargetValid)
                {
                    // With no target, the shield drops only once the 5-second ease from the last
                    // raise has finished.
                    if (_easeUnderRangeAttack.IsFinished)
                    {
                        _shieldDirection = 0f;
                    }
                    // Formation is re-checked only when the agent has no path, with one grid cell
                    // of tolerance; otherwise the previous result stands.
                    if (!this.TroopUnitReference.AgentHasPath)
                    {
                        inTroopFormation = this.TroopUnitReference.IsWithinTroopDestination(GameUtility.GridSize.x);
                    }

                    durationWithoutTarget += Time.deltaTime;
                    if (!inTroopFormation)
                    {
                        inTroopFormation = true;
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true,true);
                    }
                    yield return null;
                }
                else
                {
                    // Cleared so that after losing the target the unit re-checks or re-enters
                    // formation.
                    inTroopFormation = false;

                    if (!CanSkiplStalemeate())
                    {
                        // Random distance within CurStalemateDistance and speed within ±10% of
                        // StalemateSpeed; the angle in [-1, 1] goes to DirectlyCloseToTarget.
                        var stalemateDistance = UnityEngine.Random.Range(this.CurStalemateDistance.x, this.CurStalemateDistance.y);
                        var stalematedSpeed = this.StalemateSpeed * UnityEngine.Random.Range(0.9f, 1.1f);

                        var stalemateAngle = UnityEngine.Random.Range(-1f, 1f);
                        yield return StartCoroutine(CoBattleStalemate(stalemateDistance, UnityEngine.Random.Range(this.AttackInterval, this.AttackInterval), stalematedSpeed, stalemateAngle));
                    }

                    yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
                    // After a miss with the target gone, the unit heads back to the troop's
                    // destination.
                    if (!_lastHitTarget)
                    {
                        if (!this.IsTargetValid)
                        {
                            this.TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true,true);
                        }
                    }
                }
            }
        }

        protected override TroopUnit DispatchEnemies()
        {
            var oldTarget = TargetSeeking;
            base.DispatchEnemies();

            //如果两次选择的目标距离差距大于 2倍的距离，就不切换，攻击上次的目标
            if (oldTarget != null && oldTarget.IsUnitAlive && IsTargetValid)
            {
                // Squared distances are compared against 4×, e.g. old at 3 m (9) and new at 7 m
                // (49 > 36) keeps the old target.
                var dis = (oldTarget.transform.position - TroopUnitReference.transform.position).sqrMagnitude;
                if (((TargetSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude) > (4f * dis))
                {
                    TargetSeeking = oldTarget;
                }
            }
            return TargetSeeking;
        }

        protected override void OnUnitDeath(Vector3 velocity)
        {
            base.OnUnitDeath(velocity);

            // Asks the parent troop to rebuild its formation once this unit dies.
            if (TroopUnitReference != null && TroopUnitReference.ParentTroop != null)
            {
                TroopUnitReference.ParentTroop.UpdateTroopFormation();
            }
        }

        protected override void OnUnitHit()
        {
            base.OnUnitHit();
        }

        /// <summary>
        /// Player-controlled strike: after the hitbox's WeaponDetectionDelay it damages whatever
        /// CheckAttackBox returns, with DamageTypeEnum.NONE rather than the SLASH used by the AI
        /// attack.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            TroopUnitReference.AgentResetPath();
            var anim = Agent.GetComponentInParent<Animator>();
            anim.SetTrigger("Attack");
            anim.SetInteger("AttackIndex", 1);

            yield return new WaitForSeconds(MeeleWeaponDetection.WeaponDetectionDelay);

            var attacker = MeeleWeaponDetection.CheckAttackBox();
            if (null != attacker && attacker.IsUnitAlive)
            {
                attacker.TakeDamage((int)this.TroopUnitReference.DefaultDamage, this.TroopUnitReference.transform, DamageTypeEnum.NONE);
                BattleUtility.BattleMsg(attacker.gameObject, "UNDERATTACK", this.TroopUnitReference);
            }
        }

        public override IEnumerator PossessAimingAttack()
        {
            // Aimed attacks reuse the plain possessed attack.
            yield return StartCoroutine(PossessAttack());
        }
    }
}
