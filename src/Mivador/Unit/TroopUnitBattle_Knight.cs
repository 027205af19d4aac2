/*
 * Runs a mounted melee unit in three roles. When AI-driven, a coroutine loop picks targets and
 * runs charge attacks, and a per-frame speed controller sets the NavMeshAgent's speed and
 * acceleration from the remaining distance. In legion mode, a separate move-attack coroutine uses
 * a radar child to hit whatever it finds while riding. When the player possesses the unit, the
 * camera's horizontal angle drives an animator blend parameter, and animation events apply area
 * damage. The animator speed (raised to 3 during strikes), m_lastAttackTime and the move-attack
 * coroutine handle are shared across these paths. On views that are not in charge, the unit only
 * mirrors the networked possess direction.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using static Mivador.Unit.TroopUnit;
using LORVIRA;

namespace Mivador.Unit
{
    public class TroopUnitBattle_Knight : TroopUnitBattleMelee, ICavalryPossessMovement, IOnAbilityToggle
    {
        [SerializeField, Header("举刀音效P1")] public TroopUnitSoundProfile SEPreAttack = new TroopUnitSoundProfile("Unit_QiB", "Unit_QiB_Atk_Sword_PickUpTurn_P1");
        /// <summary>
        /// Played when a possessed strike lands, in the OnAttack handler; the AI strike path plays
        /// the inherited SEWielding instead.
        /// </summary>
        [SerializeField, Header("攻击音效P1")] public TroopUnitSoundProfile SEAttack = new TroopUnitSoundProfile("Unit_DB", "Unit_DB_Atk_Sword_Drop_P1");

        /// <summary>
        /// Whatever is assigned in the inspector is replaced in OnAwake by the first matching
        /// child, including inactive children. Its GameObject is switched on and off by the
        /// move-attack coroutine and by ActivateRadarType2.
        /// </summary>
        [Header("骑兵冲锋时使用的雷达")] public TroopUnitRadarWhenMoveAttack RaderAlternative;

        /// <summary>
        /// Read by UpdateHorseSpeed. Walk.x also divides the agent's speed when the possessed
        /// attack ratio is computed.
        /// </summary>
        [Header("行走时, x:最大速度; y:最大加速度 z:距离目的地距离，小于该距离进入行走模式")] public Vector3 Walk = Vector3.zero;
        [Header("高速冲锋时,:最大速度; y:最大加速度")] public Vector2 Rush = Vector2.zero;
        /// <summary>
        /// Brake.z is tested before Walk.z, so it only takes effect when it is smaller than Walk.z.
        /// For example, with Brake.z = 3 and Walk.z = 10, a remaining distance of 2 brakes, 5 walks
        /// and 12 rushes.
        /// </summary>
        [Header("刹车时, x:最大速度; y:最大加速度 Z:刹车距离 (推荐 y >= 2x)")] public Vector3 Brake = Vector3.zero;

        /// <summary>
        /// Indexed by attack_index - 1 in PossessAttack, so element 0 is the one used.
        /// </summary>
        [SerializeField, Header("骑兵近战攻击判定模块")] protected TroopUnitWeaponDetection[] MeeleWeaponDetection;
        /// <summary>
        /// Camera-to-unit angle range in degrees that maps onto 0..1 for the PossessAttackDirecion
        /// animator parameter.
        /// </summary>
        [SerializeField]protected Vector2 PossessAttackAngleLimit = new Vector2(-75, 75);
        [SerializeField]protected float PossessAttackAngleAdjustSpeed = 3;
        /// <summary>
        /// Source of the possessed attack's phase callbacks (PreAttack, Steady, Attack,
        /// AfterAttack), which PossessAttack wires up on every call.
        /// </summary>
        [SerializeField]
        UnitAnimationSteadyAttackEvent steady_attack_event;
        /// <summary>
        /// Cleared at the start of each CoBattleAttack and set once damage is applied, both there
        /// and in DoDamageToTarget.
        /// </summary>
        protected bool _lastAttack = false;

        public string DebugInfo;

        /// <summary>
        /// Typed view of TroopUnitReference, cached in OnAwake and used for the knight-specific
        /// network calls.
        /// </summary>
        private TroopUnitKnight TroopUnitReferenceKnight;

        /// <summary>
        /// A null item leaves the current values untouched; only the attack interval and stalemate
        /// distance are taken from the data.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if(data == null) return;

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
        }

        /// <summary>
        /// True only for the troop owned locally while PositiveAttackMode is off; this selects the
        /// move-attack behaviour in CoBattle and OnUnitNavigation.
        /// </summary>
        protected bool IsLegionMode => IsLocalTroop && false == PositiveAttackMode;
        /// <summary>
        /// Set by OnUnitNavigation and consumed in UpdateHorseSpeed once the new path has been
        /// computed.
        /// </summary>
        private bool _horseSpeedFlag;
        /// <summary>
        /// Set in UpdateHorseSpeed when a fresh path starts within Walk.z + 4 of its end, and
        /// cleared by OnUnitNavigation.
        /// </summary>
        private bool _horseWalkMode;

        /// <summary>
        /// Requires TroopUnitReference to be a TroopUnitKnight; otherwise the as-cast gives null
        /// and the next line throws. The ease's finish handler puts the animator back to speed 1
        /// after the 3x strike playback.
        /// </summary>
        protected override void OnAwake()
        {
            PositiveAttackMode = false;
            TroopUnitReferenceKnight = TroopUnitReference as TroopUnitKnight;
            TroopUnitReferenceKnight.Battle_Knight = this;

            RaderAlternative = GetComponentInChildren<TroopUnitRadarWhenMoveAttack>(true);
            m_easeAttackAnimation.OnFinish += () =>
            {
                _anim.speed = 1;
            };
        }

        /// <summary>
        /// With no nearby units, the agent auto-brakes and speed is chosen by distance band; with
        /// units nearby, it always rushes. Acceleration is at least the current speed, so the agent
        /// can shed its speed within about a second when it drops into a slower band. A troop hold
        /// radius in (0, 5] caps speed at Walk.x while the unit is inside that radius.
        /// </summary>
        void UpdateHorseSpeed()
        {
            if(null == Agent || !Agent.enabled) return;

            Agent.autoBraking = (null == _nearestUnits || 0 == _nearestUnits.Count);
            if(Agent.autoBraking)
            {
                // Runs once per navigation order, only after the path is ready, so
                // remainingDistance belongs to the new path.
                if(_horseSpeedFlag && !Agent.pathPending && Agent.hasPath)
                {
                    if(Agent.remainingDistance < Walk.z + 4) _horseWalkMode = true;
                    _horseSpeedFlag = false;
                }
                Agent.updateRotation = true;
                if (Agent.remainingDistance < Brake.z)
                {
                    Agent.speed = Brake.x;
                    Agent.acceleration = Mathf.Max(Brake.y, Agent.velocity.magnitude);
                }
                else if(Agent.remainingDistance < Walk.z)
                {
                    Agent.speed = Walk.x;
                    Agent.acceleration = Mathf.Max(Walk.y, Agent.velocity.magnitude);
                }
                else
                {
                    Agent.speed = Rush.x;
                    Agent.acceleration = Mathf.Max(Rush.y, Agent.velocity.magnitude);
                }
            }
            else
            {
                Agent.speed = Rush.x;
                Agent.acceleration = Rush.y;
            }

            if(TroopUnitReference.ParentTroop.HoldRadius > 0 && TroopUnitReference.ParentTroop.HoldRadius <= 5 
                && WithinTroopRadius(TroopUnitReference, TroopUnitReference.ParentTroop.HoldRadius))
            {
                Agent.speed = Walk.x;
            }
        }

        /// <summary>
        /// Splits three ways: views not in charge only mirror the network direction, AI-controlled
        /// units steer and face targets, and possessed units turn the camera angle into an attack
        /// direction.
        /// </summary>
        void Update()
        {
            if (!IsInit()) return;

            if (!TroopUnitReference.InChargeOfThisView)
            {
                if (TroopUnitReferenceKnight.NetworkIsPossessMode)
                {
                    // Eases toward the networked value at 15 * deltaTime per frame, so remote
                    // views follow without snapping between updates.
                    _anim.SetFloat("PossessAttackDirecion", 
                        Mathf.Lerp(_anim.GetFloat("PossessAttackDirecion")
                        , TroopUnitReferenceKnight.NetworkPossessAttackDirection, Time.deltaTime * 15));
                }
                return;
            }

            if (!TroopUnitReference.IsPossess)
            {
                UpdateHorseSpeed();
                // While the troop is disabled, the unit turns toward the troop's facing at 2 *
                // deltaTime and skips target facing.
                if(!TroopUnitReference.ParentTroop.TroopEnabled)
                {
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2 * Time.deltaTime);
                    return;
                }
                if (TroopUnitReference.TroopUnitStatus == TroopUnitStatusEnum.TARGET_ATTACK
                    || TroopUnitReference.TroopUnitStatus == TroopUnitStatusEnum.TARGET_LOCK
                    || TroopUnitReference.TroopUnitStatus == TroopUnitStatusEnum.DODGE)
                {
                    if (TargetSeeking != null)
                    {
                        // Faces the target only when speed is 1 or less, since sqrMagnitude <= 1.
                        // Agent rotation is switched off so the agent does not turn the unit back.
                        if (TroopUnitReference.Agent.velocity.sqrMagnitude <= 1)
                        {
                            BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 720);
                            Agent.updateRotation = false;
                        }
                    }
                }
                // Reached when idle without a valid target: at the end of the path (or with no
                // path), the unit looks toward its troop or its nearest target.
                if ((!Agent.hasPath || Agent.remainingDistance < 0.1f) && !IsTargetValid)
                {
                    LookAtTroopOrTroopNearestTarget(720);
                }
            }
            else
            {
                var cam_forward = CurrentBaseT<CameraController>.current.Cam.transform.forward;
                var troop_forward = TroopUnitReference.transform.forward;
                var cam_f = new Vector2(cam_forward.x, cam_forward.z);
                var t_f = new Vector2(troop_forward.x, troop_forward.z);
                // Z-component of the 2D cross product; its sign tells which side of the unit's
                // forward the camera points.
                var cross = t_f.x * cam_f.y - t_f.y * cam_f.x;
                // Signed angle in degrees from the unit's forward to the camera's forward on the
                // ground plane, mapped into 0..1 across PossessAttackAngleLimit. With limits
                // -75..75, an angle of 0 gives 0.5, +75 gives 1 and -75 gives 0. The sign comes
                // from the sign of cross; when cross is exactly zero (camera straight ahead or
                // straight behind) it counts as positive.
                var ratio = Mathf.Clamp01((Mathf.Acos(Mathf.Clamp((cam_f.x * t_f.x + cam_f.y * t_f.y) / (cam_f.magnitude * t_f.magnitude), -1f, 1f)) * Mathf.Rad2Deg * (cross < 0 ? -1f : 1f) - PossessAttackAngleLimit.x) / (PossessAttackAngleLimit.y- PossessAttackAngleLimit.x));
                // Eased at PossessAttackAngleAdjustSpeed per second, so the blend follows camera
                // turns smoothly.
                var directionTemp = Mathf.Lerp(_anim.GetFloat("PossessAttackDirecion"), ratio, Time.deltaTime * PossessAttackAngleAdjustSpeed);
                _anim.SetFloat("PossessAttackDirecion", directionTemp);
                // Sends the direction to others at most every 0.08 s, about every fifth frame at
                // 60 fps. The timer uses unscaled time, so time scale changes do not alter the
                // send rate.
                if (m_lastReportAttackDirectionTimer >= 0.08f)
                {
                    TroopUnitReferenceKnight.PunKnightPossess_OthersUpdatePossessAttackDirection(directionTemp);
                    m_lastReportAttackDirectionTimer = 0f;
                }
                m_lastReportAttackDirectionTimer += Time.unscaledDeltaTime;
            }
        }

        /// <summary>
        /// Seconds since the possessed attack direction was last sent; reset to 0 after each send.
        /// </summary>
        float m_lastReportAttackDirectionTimer = 0f;

        protected override void OnUnitCommonEvent(string eventName, object w, object l)
        {
             if (eventName == "DropEnd")
            {
                float r = Random.Range(0f, 100f);
            }
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
        }

        /// <summary>
        /// One charge pass. If the troop's TargetSeekingFactor is about 0, the unit does not chase;
        /// otherwise MoveToTarget runs for up to 2 s, polling every 0.1 s, with speed left
        /// unchanged (-1) and a stop distance of 1. The pass gives up unless the target ends within
        /// the sum of both radii plus 1. A hit needs the target within 60 degrees of forward and
        /// the attack interval ready. The unit then rides on rather than stopping.
        /// </summary>
        protected IEnumerator CoBattleAttack()
        {
            _lastAttack = false;
            TroopUnitReference.TroopUnitStatus = TroopUnitStatusEnum.TARGET_ATTACK;
            if (Mathf.Approximately(TroopUnitReference.ParentTroop.TargetSeekingFactor, 0))
            {
                if (!IsTargetValid) yield break;
            }
            else
            {
                var move2target = MoveToTarget(2, 0.1f, -1, 1);
                yield return move2target;
                if (!IsTargetValid || move2target.IsTimeOut) yield break;
            }

            if (TroopUnitReference.Radius + TargetSeeking.Radius + 1 < (TroopUnitReference.AgentPosition - TargetSeeking.AgentPosition).magnitude)
            {
                yield break;
            }

            // Heading at the moment of contact; it is reused as the ride-through direction after
            // the strike.
            Vector3 dir = TroopUnitReference.Agent.velocity.normalized;

            TroopUnitReference.UnitSound.PlaySound(SEWielding);
            bool alreadyChangeDestination = false;

            TroopUnit beforeAttack = TargetSeeking;
            if (null != beforeAttack && beforeAttack.IsUnitAlive
                && TroopUnitReference.Radius + beforeAttack.Radius + 1 >= (TroopUnitReference.AgentPosition - beforeAttack.AgentPosition).magnitude)
            {
                dir = TroopUnitReference.Agent.velocity.normalized;
                if (!beforeAttack.IsBuilding)
                {
                    // Pushes the destination 4 units ahead along the current heading so the knight
                    // keeps moving through a unit target; buildings are excluded.
                    TroopUnitReference.SetDestination(transform.position + dir * 4, false, false, true);
                }

                Vector3 toTarget = (beforeAttack.AgentPosition - TroopUnitReference.AgentPosition).normalized;
                // A dot product above 0.5 means the target lies within 60 degrees of the knight's
                // forward.
                if (Vector3.Dot(TroopUnitReference.transform.forward, toTarget) > 0.5f && AttackIntervalConditionMatched)
                {
                    BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
                    (TroopUnitReference as TroopUnitKnight).PunKnightAttack_OthersJustPlayAnimation();
                    DebugInfo = "攻击动画";
                    _anim.SetTrigger("Attack");
                    _anim.SetInteger("AttackIndex", 1);
                    // Plays the swing at triple speed; the ease started next finishes into the
                    // OnAwake handler, which sets speed back to 1.
                    _anim.speed = 3;
                    m_easeAttackAnimation.StartEasing(0.1f);
                    yield return new WaitForSeconds(DamageUnitDelayTimeAfterAttackAnimation);

                    // Rechecked after the delay because the target may have died during the swing.
                    if (null != beforeAttack && beforeAttack.IsUnitAlive)
                    {
                        m_lastAttackTime = Time.time;
                        _lastAttack = true;
                        BattleUtility.BattleMsg(beforeAttack.gameObject, "UNDERATTACK", TroopUnitReference);

                        var v = Agent.velocity;
                        float s = v.magnitude;
                        // Knockback follows the knight's heading with a magnitude of at least 4:
                        // at speed 2 it is 4, at speed 9 it is 9. A stopped agent gives a zero
                        // direction.
                        beforeAttack.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, Agent.velocity.normalized * Mathf.Max(s, 4), DamageTypeEnum.SLASH);
                        alreadyChangeDestination = true;
                    }
                }
            }
            else
            {
                TroopUnitReference.TroopUnitStatus = TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
            }

            // Units holding a radius skip the follow-through and end after one frame.
            if (TroopUnitReference.ParentTroop.HoldRadius > 0)
            {
                yield return null;
                yield break;
            }
            // Without a hit, the knight rides 8 units on along its contact heading and ends the
            // pass.
            if(!alreadyChangeDestination)
            {
                TroopUnitReference.SetDestination(transform.position + dir * 8, false);
                yield break;
            }
            if (Mathf.Approximately(TroopUnitReference.ParentTroop.TargetSeekingFactor, 0))
            {
                // Waits while a path remains, up to about 2 s, so the next loop of CoBattle does
                // not start mid-ride.
                float dt = 0;
                while (true)
                {
                    dt += Time.deltaTime;
                    if (Mathf.Approximately(TroopUnitReference.ParentTroop.TargetSeekingFactor, 0) && TroopUnitReference.AgentHasPath)
                    {
                        yield return null;
                        if (dt >= 2) break;
                        continue;
                    }
                    break;
                }
            }
            else
            {
                if (null != beforeAttack && beforeAttack.IsBuilding)
                {
                    // Building targets send the knight 2 to 4 units along the HorizonOffset
                    // direction, turned by a random angle within ±30 degrees, instead of the
                    // 8-unit ride-through.
                    Vector3 dir2 = TroopUnitReference.transform.position.HorizonOffset(beforeAttack.transform.position).normalized;
                    dir2 = Quaternion.Euler(0, Random.Range(-30f, 30f), 0) * dir2;
                    TroopUnitReference.SetDestination(transform.position + dir2 * Random.Range(2f, 4f), false);
                }
                else
                {
                    TroopUnitReference.SetDestination(transform.position + dir * 8, false);
                }
                // Rides for 1 s, waits up to 1 s more while a path remains, then clears the path
                // so the unit stops before CoBattle loops.
                yield return new WaitForSeconds(1);
                float dt = 0;
                while (true)
                {
                    dt += Time.deltaTime;
                    if (TroopUnitReference.AgentHasPath)
                    {
                        if (dt >= 1) break;
                        yield return null;
                        continue;
                    }
                    break;
                }
                Agent.ResetPath();
            }
            DebugInfo = "攻击动画结束";
        }

        /// <summary>
        /// Builds a timed wait with two callbacks. The interval callback re-picks enemies, applies
        /// moveSpeed only when it is positive, and repaths to the point on the target's radius
        /// facing the knight. It repaths when the old destination is at least a quarter of the
        /// knight's distance from the target: with the knight 20 away, a destination 6 from the
        /// target (6 &gt;= 5) triggers a repath. The per-frame callback returns false once within
        /// the combined radii plus stopDistance, or, with mustfaceTarget, once the target is also
        /// within about 37 degrees (dot &gt; 0.8).
        /// </summary>
        protected override WaitForTimeOut MoveToTarget(float duration, float interval, float moveSpeed, float stopDistance, System.Action timeout, bool mustfaceTarget)
        {
            WaitForTimeOut move2Target = new WaitForTimeOut(duration, interval);
            if (timeout != null)
            {
                move2Target.OnTimeOut += timeout;
            }
            move2Target.CallbackInterval += () =>
            {
                DispatchEnemies();
                if (!IsTargetValid) return false;
                // Off-mesh links are left untouched so the agent is not repathed mid-traversal.
                if (Agent.isOnOffMeshLink) return true;

                if (moveSpeed > 0)
                {
                    TroopUnitReference.UpdateUnitSpeed(moveSpeed);
                }
                float lastDistance = (Agent.transform.position - TargetSeeking.AgentPosition).magnitude;
                float currentDistance = (Agent.destination - TargetSeeking.AgentPosition).magnitude;
                Vector3 targetToMeDir = (Agent.transform.position - TargetSeeking.AgentPosition).normalized;
                if (currentDistance >= lastDistance / 4)
                {
                    NavMeshPath path = new NavMeshPath();
                    Agent.CalculatePath(TargetSeeking.AgentPosition + targetToMeDir * TargetSeeking.Radius, path);
                    Agent.SetPath(path);
                }
                return true;
            };
            move2Target.CallbackEveryFrame += () =>
            {
                if (Agent.isOnOffMeshLink) return true;

                // A lost target triggers an immediate re-pick instead of waiting for the next
                // interval.
                if (!IsTargetValid)
                {
                    move2Target.CallbackInterval.Invoke();
                }
                if (!IsTargetValid) return false;

                var r = TroopUnitReference.Radius + TargetSeeking.Radius + stopDistance;
                if ((TroopUnitReference.AgentPosition - TargetSeeking.AgentPosition).sqrMagnitude <= r * r)
                {
                    if (mustfaceTarget)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 720);
                        Agent.updateRotation = false;
                        if (Vector3.Dot(TargetSeeking.transform.position.HorizonOffset(transform.position).normalized, transform.forward) > 0.8f) return false;
                    }
                    else return false;
                }
                return true;
            };
            return move2Target;
        }

        /// <summary>
        /// Move-attack loop for legion mode; it runs while the unit's command is MOVEATTACK. If the
        /// agent has lost its path while its destination is more than 0.5 from the desired one, the
        /// path is set again. The radar is switched on once the attack interval is ready. When it
        /// reports a target, the attack time is recorded before the strike so the interval
        /// restarts, and the radar is switched off afterwards. The handle is cleared on exit so
        /// TryStartBattleType2 can start a fresh run.
        /// </summary>
        protected IEnumerator CoBattleWhenMoveAttack()
        {
            if (null == RaderAlternative)
            {
                m_lastBattleWhenMoveAttack = null;
                yield break;
            }
            while (TroopCommandEnum.MOVEATTACK == TroopUnitReference.UnitCommand)
            {
                if (!TroopUnitReference.AgentHasPath)
                {
                    if ((TroopUnitReference.Agent.destination - TroopUnitReference.DesiredAgentDestination).magnitude > 0.5f)
                    {
                        TroopUnitReference.SetDestination(TroopUnitReference.DesiredAgentDestination, true);
                        yield return new WaitForSeconds(0.05f);
                    }
                }
                
                if (AttackIntervalConditionMatched)
                {
                    RaderAlternative.gameObject.SetActive(true);
                }
                
                if(AttackIntervalConditionMatched && null != RaderAlternative.TargetSeeking)
                {
                    m_lastAttackTime = Time.time;
                    yield return StartCoroutine(DoDamageToTarget(RaderAlternative.TargetSeeking));
                    RaderAlternative.gameObject.SetActive(false);
                }
                yield return null;
            }
            m_lastBattleWhenMoveAttack = null;
        }


        /// <summary>
        /// Strike used while riding. Reach is the radii sum plus 1, but never under 1.5: radii of
        /// 0.2 and 0.2 give 1.4, which becomes 1.5. The strike is skipped silently if the target is
        /// not within 60 degrees of forward, and fails if the target is out of reach or dead.
        /// </summary>
        protected IEnumerator DoDamageToTarget(TroopUnit tu)
        {
            float r = TroopUnitReference.Radius + tu.Radius + 1;
            r = Mathf.Max(1.5f, r);
            if (null != tu && tu.IsUnitAlive && (TroopUnitReference.AgentPosition - tu.AgentPosition).magnitude <= r)
            {
                Vector3 dir = (tu.AgentPosition - TroopUnitReference.AgentPosition).normalized;
                if (Vector3.Dot(TroopUnitReference.transform.forward, dir) <= 0.5f)
                {
                    yield break;
                }
                BattleUtility.BattleMsg(tu.gameObject, "WILLUNDERATTACK", TroopUnitReference);
                (TroopUnitReference as TroopUnitKnight).PunKnightAttack_OthersJustPlayAnimation();

                DebugInfo = "攻击动画";
                _anim.SetTrigger("Attack");
                _anim.SetInteger("AttackIndex", 1);
                _anim.speed = 3;
                m_easeAttackAnimation.StartEasing(0.1f);
                yield return new WaitForSeconds(DamageUnitDelayTimeAfterAttackAnimation);

                _lastAttack = true;
                BattleUtility.BattleMsg(tu.gameObject, "UNDERATTACK", TroopUnitReference);

                var v = Agent.velocity;
                float s = v.magnitude;
                tu.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, Agent.velocity.normalized * Mathf.Max(s, 4), DamageTypeEnum.SLASH);
            }
            else
            {
                TroopUnitReference.TroopUnitStatus = TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
            }
        }

        /// <summary>
        /// Main AI loop, run only on the view in charge. Each pass resets the status, detects
        /// targets and lets HandleCommand return a wait. In legion mode, MOVEATTACK with no locked
        /// targets hands control to the move-attack coroutine, polled every 0.1 s; other commands
        /// stop it. Otherwise, a positive wait (for MOVE only, in legion mode) delays the next
        /// pass. The rest of the loop returns to the hold radius, drifts back to formation, or
        /// charges the target.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while(!IsInit()) yield return null;
            if(!TroopUnitReference.InChargeOfThisView) yield break;

            TroopUnitReference.IsSupportKnockDown = false;
            
            while (true)
            {
                TroopUnitReference.TroopUnitStatus = TroopUnitStatusEnum.NONE;

                DetectTargetsV2(-1);

                float ret = HandleCommand(0.010000001f);
                if (IsLegionMode)
                {                    
                    // Type2攻击
                    if (TroopCommandEnum.MOVEATTACK == TroopUnitReference.UnitCommand && 0 == TroopUnitReference.ParentTroop.LockTargetUnits.Count)
                    {
                        TryStartBattleType2();
                        yield return new WaitForSeconds(0.1f);
                        continue;
                    }
                    else
                    {
                        StopBattleType2();
                        if(TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE && ret > 0) 
                        {
                            yield return new WaitForSeconds(ret);
                            continue;
                        }
                    }    
                }    
                else
                {
                    // 戒备或者持续攻击
                    StopBattleType2();
                    if(ret > 0) 
                    {
                        yield return new WaitForSeconds(ret);
                        continue;
                    }       
                }                    
                    
                if(TroopUnitReference.ParentTroop.HoldRadius > 0 && !WithinTroopRadius(TroopUnitReference, TroopUnitReference.ParentTroop.HoldRadius))
                {                    
                    TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true);
                    yield return new WaitForSeconds(0.5f);
                }
                else if (false == IsTargetValid)
                {
                    Return2FormationPosIfNecessary(0.2f);
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    // A lower avoidancePriority makes other agents give way during the charge; 50
                    // is restored afterwards.
                    Agent.avoidancePriority = 10;
                    yield return StartCoroutine(CoBattleAttack());
                    Agent.avoidancePriority = 50;
                }
            }
        }
        /// <summary>
        /// Player-driven strike. It returns at once if a strike is already in progress, and waits
        /// for the cooldown while the attack input is held, abandoning the strike if the input is
        /// released. Each phase handler replaces itself with an empty one on first use, so it fires
        /// once per call. The flow is PreAttack, then Steady (the animation freezes while held),
        /// then release (resumes at speed 1), then Attack (damage), then AfterAttack (chain or
        /// reset). The loop ends when aim_status returns to None or the input is released during
        /// Steady.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            if (aim_status != AimingStatus.None)
            {
                yield break;
            }
            while (!CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown(0))
            {
                if (CurrentBaseT<PossessController>.current.IsAttackInputReleased)
                {
                    yield break;
                }
                yield return null;
            }
            steady_attack_event.RestAnimationSetting();
            // Integer Random.Range excludes its upper bound, so attack_index is always 1.
            int attack_index = Random.Range(1, 2);
            steady_attack_event.OnAttackTrigger += () =>
            {
                StopCoroutine(PossessAttack());
                StartCoroutine(PossessAttack());
            };
            steady_attack_event.OnPreAttack += () =>
            {
                steady_attack_event.OnPreAttack = () => { };
                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                (TroopUnitReference as TroopUnitKnight).PunKnightPossessPreAttack_OthersJustPlayAnimation();
            };
            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };
                aim_status = AimingStatus.Steady;
                if (!CurrentBaseT<PossessController>.current.IsAttackInputReleased)
                    _anim.speed = 0f;
            };
            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () => { };
                TroopUnitReference.UnitSound.PlaySound(SEAttack);
                aim_status = AimingStatus.Shooting;
                float attackRatio = Mathf.Clamp(1 + Agent.velocity.magnitude / Walk.x, 1, 3);
                // Returns up to the AOE target count allowed by the unit's ability level from the
                // first weapon detection box.
                var targets = MeeleWeaponDetection[attack_index - 1].CheckAttackBoxMultiple(AbilityPossessKnightAOEAttack.GetAOETargetCount(TroopUnitReference));
                if (targets != null)
                {
                    // Becomes true if any target alive before the hit dies from it; this selects
                    // kill feedback over hit feedback on the crosshair.
                    bool IsKilled = false;
                    for (int i = 0; i < targets.Count; i++)
                    {
                        if (targets[i] != null)
                        {
                            if (targets[i].IsUnitAlive)
                            {
                                targets[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.SLASH);
                                if (!targets[i].IsUnitAlive)
                                {
                                    IsKilled = true;
                                }
                                if (targets[i].TroopUnitColor)
                                {
                                    targets[i].TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                                }
                                BattleUtility.BattleMsg(targets[i].gameObject, "UNDERATTACK", TroopUnitReference);
                            }
                        }
                    }
                    if (!IsKilled)
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();

                    }
                    else
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
                    }
                    // Kicks the camera backward and adds forward noise for hit feel; this runs
                    // only when the detection returned a list.
                    PossessCameraEffect.ImpulseDirection impulseDirection = PossessCameraEffect.ImpulseDirection.Backward;
                    CurrentBaseT<PossessCameraEffect>.current.SetImpulse(0.75f, 1.0f);
                    CurrentBaseT<PossessCameraEffect>.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_MeeleAttack, impulseDirection);
                    CurrentBaseT<PossessCameraEffect>.current.SetNoise(0.5f, 0.5f);
                    CurrentBaseT<PossessCameraEffect>.current.Noise(CurrentBaseT<PossessCameraEffect>.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                }
                // Starts the cooldown whether or not anything was hit.
                CurrentBaseT<PossessController>.current.StartPossessAttackCoolDown(0, 0);
            };
            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () => { };
                // If the input is still held, the strike chains: state is reset and AttackTrigger
                // fires the handler that starts PossessAttack again.
                if (!CurrentBaseT<PossessController>.current.IsAttackInputReleased)
                {

                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.None;
                    CurrentBaseT<PossessController>.current.IsAttack = false;
                    steady_attack_event.AttackTrigger();
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    CurrentBaseT<PossessController>.current.IsAttack = false;
                    steady_attack_event.RestAnimationSetting();
                }
            };
            TroopUnitReference.AgentResetPath();
            TroopUnitReference.PunPlayPossessAttackAnimation(attack_index);
            aim_status = AimingStatus.PreAim;
            CurrentBaseT<PossessController>.current.IsAttack = true;
            while (aim_status != AimingStatus.None)
            {
                if (aim_status == AimingStatus.Steady)
                {
                    yield return null;
                    if (CurrentBaseT<PossessController>.current.IsAttackInputReleased)
                    {
                        _anim.speed = 1;
                        (TroopUnitReference as TroopUnitKnight).PunKnightPossessAttack_OthersJustPlayAnimation();
                        break;
                    }
                }
                yield return null;
            }
            // Reached on both exits, so IsAttack and animator speed are always restored.
            CurrentBaseT<PossessController>.current.IsAttack = false;
            _anim.speed = 1;
        }
        public override IEnumerator PossessAimingAttack()
        {
            yield return null;
        }

        protected override TroopUnit DispatchEnemies()
        {
            // Captured before the base call replaces TargetSeeking.
            TroopUnit oldTarget = TargetSeeking;

            base.DispatchEnemies();

            // The old target is kept only if the new one is more than twice as far. Comparing 4 *
            // d on squared distances equals comparing 2x on plain distances, so the unit does not
            // leave a near target for a far one.
            if(null != oldTarget && oldTarget.IsUnitAlive && IsTargetValid)
            {
                float d = (oldTarget.AgentPosition - TroopUnitReference.AgentPosition).sqrMagnitude;
                if ((TargetSeeking.AgentPosition - TroopUnitReference.AgentPosition).sqrMagnitude > 4 * d)
                {
                    TargetSeeking = oldTarget;
                }
            }
            
            return TargetSeeking;
        }

        /// <summary>
        /// Restores animator speed so the death animation is not played at strike speed, then
        /// reshapes the formation for the units still alive.
        /// </summary>
        protected override void OnUnitDeath(Vector3 velocity)
        {
            _anim.speed = 1;
            base.OnUnitDeath(velocity);
            if (null != TroopUnitReference && null != TroopUnitReference.ParentTroop)
            {
                TroopUnitReference.ParentTroop.UpdateTroopFormation();
            }
        }

        /// <summary>
        /// Handle of the running move-attack coroutine; null means none is running. It is cleared
        /// by the coroutine itself, by StopBattleType2 and by OnDisable.
        /// </summary>
        Coroutine m_lastBattleWhenMoveAttack;
        /// <summary>
        /// Starts at most one move-attack coroutine; calling it again while one runs has no effect.
        /// </summary>
        protected void TryStartBattleType2()
        {
            if (null == m_lastBattleWhenMoveAttack)
            {
                m_lastBattleWhenMoveAttack = StartCoroutine(CoBattleWhenMoveAttack());
            }
        }
        protected void StopBattleType2()
        {
            if (null != m_lastBattleWhenMoveAttack)
            {
                StopCoroutine(m_lastBattleWhenMoveAttack);
                m_lastBattleWhenMoveAttack = null;
            }
        }
        protected void ActivateRadarType2(bool active)
        {
            RaderAlternative.gameObject.SetActive(active);
        }

        /// <summary>
        /// Drops the handle so the next TryStartBattleType2 after re-enabling starts a fresh
        /// coroutine.
        /// </summary>
        protected void OnDisable()
        {
            m_lastBattleWhenMoveAttack = null;
        }

        /// <summary>
        /// Called on a new navigation order. It hides the radar and arms the one-shot horse speed
        /// check. In legion mode it restarts the battle loop and resends the troop destination when
        /// the agent's destination is more than 1 unit from the desired one (the squared distance
        /// exceeds 1).
        /// </summary>
        protected override void OnUnitNavigation()
        {
            ActivateRadarType2(false);

            _horseSpeedFlag = true;
            _horseWalkMode = false;
            if (IsLegionMode && gameObject.activeSelf)
            {
                ForceStartBattle();
                if ((TroopUnitReference.Agent.destination - TroopUnitReference.DesiredAgentDestination).sqrMagnitude > 1)
                {
                    TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true);
                }
            }
        }
        protected override void Internal_StartBattle()
        {
            // Resets any leftover strike speed before the base class starts the battle.
            _anim.speed = 1;
            base.Internal_StartBattle();
        }

        protected override void OnUnitHit()
        {
            base.OnUnitHit();
        }

        /// <summary>
        /// Exposes the inspector speed settings through the cavalry possess movement interface,
        /// reading and writing the same fields.
        /// </summary>
        Vector3 ICavalryPossessMovement.Walk { get => Walk; set => Walk = value; }
        Vector2 ICavalryPossessMovement.Rush { get => Rush; set => Rush = value; }
        Vector3 ICavalryPossessMovement.Brake { get => Brake; set => Brake = value; }

        /// <summary>
        /// Reacts only to the legion mode ability. Turning it on follows the same path as a new
        /// navigation order; turning it off hides the radar, stops the move-attack coroutine and
        /// restarts the normal battle loop.
        /// </summary>
        void IOnAbilityToggle.OnAbilityToggle(string abilityClassName, bool isOn)
        {
            if (abilityClassName == "AbilityKnightLegionMode")
            {
                _anim.speed = 1;
                if (isOn)
                {
                    OnUnitNavigation();
                }
                else
                {
                    ActivateRadarType2(false);
                    StopBattleType2();
                    ForceStartBattle();
                }
            }
        }
        /// <summary>
        /// Its OnFinish handler, added in OnAwake, returns the animator to speed 1 after a strike.
        /// </summary>
        protected LORVIRAEase m_easeAttackAnimation = new LORVIRAEase();

        /// <summary>
        /// Seconds between triggering the strike animation and applying damage, in both
        /// CoBattleAttack and DoDamageToTarget.
        /// </summary>
        protected float DamageUnitDelayTimeAfterAttackAnimation = 0.08f;
    }
}
