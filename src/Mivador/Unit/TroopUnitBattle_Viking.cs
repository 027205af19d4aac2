/*
 * Drives a melee unit's combat in two modes: an AI loop for units this client controls, and a
 * player-driven swing when the unit is possessed. CoBattle repeatedly scans for targets and picks
 * a first stalemate, a running charge or a circling stalemate, each followed by CoBattleAttack.
 * CoBattleAttack lunges, hits after a short delay and walks back to the formation slot.
 * TargetSeeking is shared state that OnTriggerEnter, OnBattleMsg and the value-changed handler set
 * in OnAwake can replace while those coroutines wait, so they re-check IsTargetValid after yields.
 * PossessAttack instead chains one-shot animation-event callbacks, and other clients only replay
 * animations through the TroopUnitViking RPCs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LORVIRA;

namespace Mivador.Unit
{
	/// <summary>
	/// Relies on the base class for TargetSeeking, Agent, _anim, aim_status and the stalemate and
	/// speed settings that OverwriteBattleData fills.
	/// </summary>
	public class TroopUnitBattle_Viking : TroopUnitBattleMelee
	{
        [Header("挥刀音效P1")]
        public TroopUnitSoundProfile SEAttack = new TroopUnitSoundProfile("Unit_DB", "Unit_DB_Atk_Sword_Drop_P1");

        [Header("探测距离")]
        public float DetectDistance = 2f;

        [Header("杂鱼近战攻击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection[] MeeleWeaponDetection;
        /// <summary>
        /// Animation-event source whose PreAttack, Steady, Attack and AfterAttack callbacks pace
        /// the possessed swing.
        /// </summary>
        [SerializeField] UnitAnimationSteadyAttackEvent steady_attack_event;

        /// <summary>
        /// Phase label written by the attack and stalemate coroutines.
        /// </summary>
        public string DebugInfo;

        /// <summary>
        /// Null when the referenced unit is not a TroopUnitViking; CoBattleAttack then skips the
        /// network replay.
        /// </summary>
        TroopUnitViking m_TroopUnitViking;

        /// <summary>
        /// Copies tuning from a data row, and a null row leaves the current values. StalemateSpeed
        /// takes the mean of the row's pair, e.g. (2, 4) gives 3.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if(data == null)
            {
                return;
            }

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            StalemateSpeed = (data.StalemateSpeed.x+data.StalemateSpeed.y) / 2;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
        }

        protected override void OnAwake()
        {
            // Registers this component as the unit's Battle_Melee so the unit's RPC handlers can
            // read its sounds.
            m_TroopUnitViking = TroopUnitReference as TroopUnitViking;

            if(m_TroopUnitViking != null)
            {
                m_TroopUnitViking.Battle_Melee = this;
            }

            // When the target's validity turns false, the unit drops it, switches to NAVIGATION
            // and heads back to the troop destination after the formation is recomputed.
            _targetSeekingValidChanged.OnValueChanged += (bool a, bool b) =>
            {
                if(b == false)
                {
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NAVIGATION;
                    TargetSeeking = null;
                    TroopUnitReference.ParentTroop.UpdateTroopFormation();
                    TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
                }
            };
        }

        /// <summary>
        /// Runs only after init and only on the client in charge of this view; remote copies are
        /// animated by RPC instead.
        /// </summary>
        void Update()
        {
            if (IsInit() == false)
            {
                return;
            }

            if(TroopUnitReference.InChargeOfThisView == false)
            {
                return;
            }

            if (TroopUnitReference.IsPossess == false)
            {
                // While attacking, locked on or dodging, the body is turned toward the target by
                // hand and the agent stops rotating it along its path.
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    if (TargetSeeking != null)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject);
                        Agent.updateRotation = false;
                    }
                }

                // Idle with no path and no valid target: face the troop or its nearest target.
                if(Agent.hasPath == false && IsTargetValid == false)
                {
                    LookAtTroopOrTroopNearestTarget();
                }
            }
            else
            {
                // Possessed on a non-mobile platform: keep the tracking angle synced while aiming
                // or during a swing.
                if (Application.isMobilePlatform == false)
                {
                    if (PossessController.current.IsAiming || aim_status != AimingStatus.None)
                    {
                        PossessController.current.SyncTrackingAngle();
                    }
                }
            }
        }

        /// <summary>
        /// Both warnings are ignored while the unit is in TARGET_ATTACK, so a lunge is not
        /// interrupted. Otherwise the sender, cast to TroopUnit (null if it is not one), becomes
        /// the target and the unit switches to DODGE, which CoBattleStalemate reads to hold a wider
        /// distance at DodgeSpeed.
        /// </summary>
        protected override void OnBattleMsg(string msg, System.Object w, System.Object l)
        {

            if (msg == "WILLUNDERATTACK")
            {
                if(TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    return;
                }
                TargetSeeking = w as TroopUnit;

                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                }
                else
                {
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                }
            }

            if (msg == "UNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    return;
                }
                TargetSeeking = w as TroopUnit;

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

        /// <summary>
        /// One AI lunge: close in, warn the target, deal damage after a delay, then walk back to
        /// the formation slot. It stops at any step where the target is lost or out of reach.
        /// </summary>
        protected IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            if (IsTargetValid == false)
            {
                yield break;
            }
            yield return null;

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

            var oldPos = TroopUnitReference.AgentPosition;

            // Avoidance priority 0 gives this agent precedence over its neighbours during the
            // lunge; it is set back to 50 at the end of a completed attack.
            Agent.avoidancePriority = 0;

            // Chases the target at attackMoveSpeed with a timeout of 2. The callback returns false
            // once the target is invalid or the gap is within both radii plus 0.3, e.g. radii 0.5
            // and 0.5 stop the chase at 1.3.
            yield return new WaitForTimeOut(2, () =>
            {
                DetectTargets(DetectDistance);
                if (IsTargetValid == false)
                {
                    return false;
                }
                TroopUnitReference.SetAgentSpeed(attackMoveSpeed);
                BattleUtility.DirectlyCloseToTarget(TargetSeeking.AgentPosition, 0.1f, 0, Agent);
                if ((TroopUnitReference.AgentPosition - TargetSeeking.AgentPosition).magnitude <= TroopUnitReference.Radius + TargetSeeking.Radius + 0.3f)
                {
                    return false;
                }

                return true;
            });

            if (IsTargetValid == false)
            {
                yield break;
            }
            // Still farther than both radii plus 1 after the chase (2.0 for two 0.5 radii) means
            // no swing.
            if((TroopUnitReference.AgentPosition - TargetSeeking.AgentPosition).magnitude > TroopUnitReference.Radius + TargetSeeking.Radius + 1)
            {
                yield break;
            }

            // Warns the target before the blade lands so it can react through its own message
            // handler.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference, null);

            DebugInfo = "攻击动画";

            // In multiplayer, other clients only replay the swing animation.
            if(Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true && m_TroopUnitViking != null)
            {
                m_TroopUnitViking.PunVikingAttack_OthersJustPlayAnimation();
            }
            Animator anim = Agent.GetComponentInParent<Animator>();
            anim.SetTrigger("Attack");
            anim.SetInteger("AttackIndex",1);
            // Snapshot of the target, because triggers or messages can replace TargetSeeking
            // during the wait below.
            var lastTarget = TargetSeeking;

            float bladeTime = 0.3f;
            yield return new WaitForSeconds(bladeTime);
            // Damage lands 0.3 seconds after the animation starts, and only if the same target is
            // alive and within both radii plus 0.4 (1.4 for two 0.5 radii). A miss sets
            // TARGET_ATTACK_FAIL and returns the animator to Idle.
            if(lastTarget != null && lastTarget.IsUnitAlive == true && (TroopUnitReference.AgentPosition - lastTarget.AgentPosition).magnitude <= TroopUnitReference.Radius + lastTarget.Radius + 0.4f)
            {
                lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.NONE);
            }
            else
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                anim.SetTrigger("Idle");
            }

            DebugInfo = "返回阵型";

            Animator animator = TroopUnitReference.GetComponent<Animator>();

            // Walks back to the slot (troop destination plus this unit's offset) with a timeout of
            // 0.5. It stops early when the troop has no nearest target or the squared gap is under
            // 0.05, about 0.22 units.
            yield return new WaitForTimeOut(0.5f, () => 
            {
                if (TroopUnitReference.ParentTroop.NearestTarget == null)
                {
                    return false;
                }
                BattleUtility.DirectlyCloseToTarget(TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop, 0, 0, Agent);
                if ((TroopUnitReference.AgentPosition - TroopUnitReference.ParentTroop.Destination - TroopUnitReference.PositionOffsetInTroop).sqrMagnitude < 0.05f)
                {
                    return false;
                }
                TroopUnitReference.SetAgentSpeed(attackMoveSpeed);
                Agent.updateRotation = false;
                // Velocity is at least 0.5 divided by the x scale so the walk animation keeps
                // playing, e.g. speed 0.2 on scale 2 gives 0.5 / 2 = 0.25.
                animator.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);
                return true;
            });

            DebugInfo = "返回阵型结束";

            Agent.avoidancePriority = 50;
        }

        /// <summary>
        /// Player swing. It waits for the cooldown, and letting go of the button during that wait
        /// aborts it. It then arms animation-event handlers and starts the Attack animation. The
        /// handlers move aim_status through PreAim, Steady and Shooting and back to None, which
        /// ends the loop at the bottom.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            if (aim_status != AimingStatus.None)
            {
                yield break;
            }

            while (PossessController.current.CheckPossessAttackCoolDown() == false)
            {
                if (PossessController.current.IsAttackInputReleased == true)
                {
                    yield break;
                }
                yield return null;
            }


            steady_attack_event.RestAnimationSetting();

            int attackIndex = 1;

            // AttackTrigger, called from OnAfterAttack while the button is still held, restarts
            // this coroutine for the next round.
            steady_attack_event.OnAttackTrigger += () =>
            {
                StopCoroutine(PossessAttack());
                StartCoroutine(PossessAttack());
            };

            steady_attack_event.OnPreAttack += () =>
            {
                // Each phase handler replaces itself with an empty delegate on its first call, so
                // a swing fires each phase once and the next run adds fresh handlers.
                steady_attack_event.OnPreAttack = () => { };
                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                // Movement is scaled by the event's fix factors during wind-up and hold, and set
                // back to AgentSpeed in OnAfterAttack.
                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
            };

            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };
                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                // Holding the button freezes the animation at the steady pose (speed 0) until the
                // loop below sees the release.
                if (PossessController.current.IsAttackInputReleased == false)
                {
                    _anim.speed = 0;
                }
            };

            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () => { };
                TroopUnitReference.UnitSound.PlaySound(SEAttack);
                aim_status = AimingStatus.Shooting;
                // Uses the first weapon box and passes 1 to CheckAttackBoxMultiple. Each living
                // unit it returns takes blunt damage, flashes white and receives UNDERATTACK.
                List<TroopUnit> enemys = MeeleWeaponDetection[attackIndex - 1].CheckAttackBoxMultiple(1);
                if (enemys != null)
                {
                    bool kill = false;
                    for (int i = 0; i < enemys.Count; i++)
                    {
                        if(enemys[i] != null && enemys[i].IsUnitAlive == true)
                        {
                            enemys[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                            if(enemys[i].IsUnitAlive == false)
                            {
                                kill = true;
                            }
                            if(enemys[i].TroopUnitColor != null)
                            {
                                enemys[i].TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                            }
                            BattleUtility.BattleMsg(enemys[i].gameObject, "UNDERATTACK", TroopUnitReference, null);
                        }
                    }

                    // Kill feedback is shown if any hit unit died from this swing, hit feedback
                    // otherwise; with a null result neither feedback nor camera shake happens.
                    if(kill == false)
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
                    }
                    else
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
                    }

                    {
                        var impulseDirection = PossessCameraEffect.ImpulseDirection.Left;
                        CurrentBaseT<PossessCameraEffect>.current.SetImpulse(0.5f, 1f);
                        CurrentBaseT<PossessCameraEffect>.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_MeeleAttack, impulseDirection);
                        CurrentBaseT<PossessCameraEffect>.current.SetNoise(0.35f, 0.5f);
                        CurrentBaseT<PossessCameraEffect>.current.Noise(CurrentBaseT<PossessCameraEffect>.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                    }
                }

                // The cooldown starts whether or not anything was detected.
                CurrentBaseT<PossessController>.current.StartPossessAttackCoolDown(index: 0);
            };

            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () => { };
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                // Button still held: clear the status and call AttackTrigger for another round.
                // Released: reset the animation settings and stop.
                if (CurrentBaseT<PossessController>.current.IsAttackInputReleased == false)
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


            // Stops pathing, plays attack index 1 locally and tells other clients to play it and
            // wait at the steady pose.
            TroopUnitReference.AgentResetPath();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", attackIndex);
            (TroopUnitReference as TroopUnitViking).PunVikingPossessAttack_Preparation_OthersJustPlayAnimation(attackIndex);
            aim_status = AimingStatus.PreAim;
            CurrentBaseT<PossessController>.current.IsAttack = true;

            // Ends when OnAfterAttack sets None, or during Steady when the release is seen; the
            // release unfreezes the animation and tells other clients to resume theirs.
            while (aim_status != AimingStatus.None)
            {
                if (aim_status == AimingStatus.Steady)
                {
                    yield return null;
                    if (CurrentBaseT<PossessController>.current.IsAttackInputReleased == true)
                    {
                        _anim.speed = 1;
                        (TroopUnitReference as TroopUnitViking).PunVikingPossessAttack_OthersJustPlayAnimation();
                        break;
                    }
                }
                yield return null;
            }

            // Once out of the loop the animator goes back to speed 1, so leaving during the hold
            // does not leave it frozen.
            CurrentBaseT<PossessController>.current.IsAttack = false;
            _anim.speed = 1;
        }

        /// <summary>
        /// This unit has no aimed variant, so this ends at once.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        {
            yield break;
        }

        /// <summary>
        /// Opening standoff, run only when TargetSeeking is set. It waits until the target is
        /// within 4 horizontally and less than 0.5 apart vertically, then locks on. It steps back
        /// briefly with a timeout of 1, then marks FIRST_STALEMATE_BACKWARD_END, which CoBattle
        /// takes as the cue to attack.
        /// </summary>
        protected IEnumerator CoBattleFirstStalemate()
        {

            float distance = 4;

            float targetDistance = 0;

            if (TargetSeeking != null)
            {
                while (true)
                {
                    if (IsTargetValid == false)
                    {
                        yield break;
                    }
                    Vector3 targetXZPos = (TargetSeeking.AgentPosition - TroopUnitReference.AgentPosition);
                    targetXZPos.y = 0;
                    targetDistance = targetXZPos.magnitude;

                    if ((targetDistance < distance && Mathf.Abs(TargetSeeking.AgentPosition.y - TroopUnitReference.AgentPosition.y) < 0.5f) || IsTargetValid == false)
                    {
                        break;
                    }

                    yield return null;
                    continue;
                }

            


                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;


                var pos = TroopUnitReference.AgentPosition;
                float backDistance = 0.4f;
                float ratio = 1;
                Vector3 targetHorPos = TargetSeeking.AgentPosition - TroopUnitReference.ParentTroop.transform.position;
                targetHorPos.y = 0;
                float targetHorDistance = targetHorPos.magnitude;
                // When the target is closer to the troop centre than to this unit, the step
                // shrinks with this unit's distance d from the centre: ratio = clamp(1 - d * 0.8,
                // 0.5, 1). For example, d = 0.5 gives 0.6 and a 0.24 step, and d = 1 gives 0.5 and
                // a 0.2 step.
                if (targetHorDistance > 0 && targetDistance > 0 && targetHorDistance < targetDistance)
                {
                    ratio = Mathf.Clamp(1 - (TroopUnitReference.AgentPosition - TroopUnitReference.ParentTroop.transform.position).magnitude * 0.8f, 0.5f, 1);
                    backDistance = ratio * backDistance;
                }


                bool skipBackWard = false;
                yield return new WaitForTimeOut(1, () =>
                {
                    if (IsTargetValid == false)
                    {
                        return false;
                    }

                    // Once any troop mate has finished its step back, this unit skips its own.
                    foreach (var item in TroopUnitReference.ParentTroop.Units)
                    {
                        if (item.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END)
                        {
                            skipBackWard = true;
                            break;
                        }
                    }

                    if (skipBackWard == true)
                    {
                        return false;
                    }

                    TroopUnitReference.SetAgentSpeed(StalemateSpeed * ratio);
                    // The retreat point lies targetDistance + backDistance from the target, at
                    // this unit's height, and speed scales with the same ratio.
                    if ((TroopUnitReference.AgentPosition - pos).magnitude < backDistance)
                    {
                        pos = TargetSeeking.AgentPosition;
                        pos.y = TroopUnitReference.AgentPosition.y;
                        BattleUtility.DirectlyCloseToTarget(pos, targetDistance + backDistance, 0, Agent);

                        return true;
                    }
                    return true;
                });

                distance = CurStalemateDistance.x;

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END;

                yield return null;
            }
        }

        /// <summary>
        /// Circles the target at the given distance and angle for the given duration, re-aiming on
        /// each callback. It ends early if the target dies or the status leaves TARGET_LOCK and
        /// DODGE. Pathfinding velocity updates stay off for the whole standoff and are switched
        /// back on after it.
        /// </summary>
        protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
        {

            DebugInfo = string.Format("对峙开始 distance {0} - speed {1} ", distance, stalemateSpeed);

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
            UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
            pathfinding.UpdateVelocity = false;


            Animator animator = TroopUnitReference.GetComponent<Animator>();
            float orgDistance = distance;

            yield return new WaitForTimeOut(duration, () =>
            {
                DetectTargets();

                if (TroopUnitReference == null || TargetSeeking == null || TargetSeeking.IsUnitAlive == false)
                {
                    return false;
                }

                if(TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    return false;
                }

                // Never closer than both radii plus 0.3, e.g. orgDistance 1 with radii 0.5 and 0.5
                // gives 1.3; a dodging unit keeps 0.5 further away and moves at DodgeSpeed.
                distance = Mathf.Max(orgDistance, TargetSeeking.Radius + TroopUnitReference.Radius + 0.3f);

                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    BattleUtility.DirectlyCloseToTarget(TargetSeeking.AgentPosition, distance+0.5f, stalemateAngle, Agent);
                    TroopUnitReference.SetAgentSpeed(DodgeSpeed);
                }
                else
                {
                    BattleUtility.DirectlyCloseToTarget(TargetSeeking.AgentPosition, distance, stalemateAngle, Agent);
                    TroopUnitReference.SetAgentSpeed(stalemateSpeed);
                }
                Agent.updateRotation = false;
                animator.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);

                return true;
            });

            DebugInfo = "对峙结束";

            pathfinding.UpdateVelocity = true;

            yield return null;
        }

        /// <summary>
        /// Main AI loop, started after init and only on the owning client. Each pass resets the
        /// status to NONE, scans for targets and lets a pending command pause it before choosing an
        /// action.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (IsInit() == false)
            {
                yield return null;
            }

            if (TroopUnitReference.InChargeOfThisView == false)
            {
                yield break;
            }

            float durationWithoutTarget = 0;
            bool inTroopFormation = true;


            while (true)
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                DetectTargets(DetectDistance);

                // A positive value from HandleCommand pauses the loop for that many seconds before
                // the next scan.
                float commandWaitTime = HandleCommand();
                if (commandWaitTime > 0)
                {
                    yield return new WaitForSeconds(commandWaitTime);
                }
                else if (IsTargetValid == false)
                {
                    // Grows by frame time while there is no target; after more than 2 it selects
                    // the first stalemate or the running charge instead of plain circling, and it
                    // is cleared after those attacks.
                    durationWithoutTarget += Time.deltaTime;
                    // Sends the unit back to the troop destination once per loss of target, not on
                    // every frame.
                    if (inTroopFormation == false)
                    {
                        inTroopFormation = true;
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
                    }

                    yield return null;
                    continue;
                }
                else
                {
                    inTroopFormation = false;

                    // Standoff distance is drawn from CurStalemateDistance's range and speed
                    // varies by ±10%, e.g. StalemateSpeed 3 gives 2.7 to 3.3.
                    float distance = UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y);
                    float stalemateSpeed = StalemateSpeed * UnityEngine.Random.Range(0.9f, 1.1f);
                    float angle = UnityEngine.Random.Range(-1f, 1f);

                    if(durationWithoutTarget > 2 && Agent.hasPath == false)
                    {
                        // Only a unit standing on the troop position (compared after
                        // NormalizePositionV3) runs the first stalemate, and it attacks only if
                        // that stalemate finished its step back.
                        if (GameUtility.NormalizePositionV3(TroopUnitReference.AgentPosition) == GameUtility.NormalizePositionV3(TroopUnitReference.ParentTroop.transform.position))
                        {
                            yield return StartCoroutine(CoBattleFirstStalemate());
                            if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END)
                            {
                                yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
                                continue;
                            }
                        }
                    }


                    if (IsTargetValid == false)
                    {
                        yield return null;
                        continue;
                    }

                    // If the unit is still running when a target appears, it charges at twice
                    // AttackMoveSpeed with a timeout of 2 until within both radii plus 0.2, then
                    // attacks.
                    if (durationWithoutTarget > 2 && Agent.hasPath == true)
                    {
                        //奔跑锁定目标
                        yield return new WaitForTimeOut(2, () =>
                        {
                            DetectTargets(DetectDistance);

                            if (IsTargetValid == false)
                            {
                                return false;
                            }

                            BattleUtility.DirectlyCloseToTarget(TargetSeeking.AgentPosition, TargetSeeking.Radius + TroopUnitReference.Radius + 0.1f, 0, Agent);
                            TroopUnitReference.SetAgentSpeed(AttackMoveSpeed*2);

                            if (DistanceFromTarget() < TargetSeeking.Radius + TroopUnitReference.Radius + 0.2f)
                            {
                                return false;
                            }

                            return true;
                        });
                        durationWithoutTarget = 0;
                        yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));

                        continue;
                    }
                    else
                    {
                        // Both bounds of the duration range are AttackInterval, so the standoff
                        // lasts AttackInterval.
                        yield return StartCoroutine(CoBattleStalemate(distance, UnityEngine.Random.Range(AttackInterval, AttackInterval), stalemateSpeed, angle));
                        durationWithoutTarget = 0;
                        yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
                    }
                }
            }
        }

        /// <summary>
        /// Acquires targets by trigger contact, ignoring self, units without a troop, same-group
        /// units and dead units. A new unit replaces the current target only when it is nearer by
        /// squared distance, e.g. 4 against 9 for units 2 and 3 away.
        /// </summary>
        protected void OnTriggerEnter(Collider other)
        {
            TroopUnit targetTroopUnit = other.GetComponentInParent<TroopUnit>();

            if (targetTroopUnit == null || targetTroopUnit.ParentTroop == null || targetTroopUnit == TroopUnitReference)
            {
                return;
            }

            if (TroopUnitUtility.IsSameGroup(TroopUnitReference, targetTroopUnit) == true)
            {
                return;
            }

            if (targetTroopUnit.IsUnitAlive == false)
            {
                return;
            }

            if(TargetSeeking != targetTroopUnit)
            {
                if(TargetSeeking == null)
                {
                    TargetSeeking = targetTroopUnit;
                }
                else if((targetTroopUnit.AgentPosition - TroopUnitReference.AgentPosition).sqrMagnitude < (TargetSeeking.AgentPosition - TroopUnitReference.AgentPosition).sqrMagnitude)
                {
                    TargetSeeking = targetTroopUnit;
                }
            }
        }
    }
}
