/*
 * Drives the two-handed sword unit's combat, both when AI controls it and when a player possesses
 * it. Under AI control, Update keeps the unit facing its troop, a nearby enemy or its target, and
 * OnBattleMsg retargets the unit onto melee attackers. Also under AI, CoBattleAttack moves the
 * unit into range, plays a randomly chosen swing, and lands one hit after a per-swing delay if the
 * target is still close and in front. Under possession, PossessAttack picks a swing from the
 * attack input and subscribes handlers to the steady-attack animation events, which move
 * aim_status through PreAim, Steady and Shooting and back to None. Holding the input freezes the
 * animation at Steady, and the Attack event hits several targets from the swing's detection box.
 * The owning TroopUnitTwoHandedSword gets a back reference in OnAwake and relays the start and
 * release of each swing to other clients.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBattle_TwoHandedSword : TroopUnitBattle_Shield_PlayerV2_Family
    {
        [Header("挥刀P1")]
        public TroopUnitSoundProfile SESlash = new TroopUnitSoundProfile("Unit_DJB", "Unit_DJB_Atk_Slash_Drop_P1");

        [Header("双手剑攻击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection[] MeeleWeaponDetection;
        /// <summary>
        /// Source of the PreAttack, Steady, Attack and AfterAttack callbacks that PossessAttack
        /// subscribes to, and of the AttackTrigger that chains swings.
        /// </summary>
        [SerializeField] UnitAnimationSteadyAttackEvent steady_attack_event;

        /// <summary>
        /// Written by CoBattleAttack when the swing animation starts and when it ends.
        /// </summary>
        public string DebugInfo;
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            // Null data leaves every current value unchanged.
            if (data == null) return;
            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            // Takes the midpoint of the data's speed range; for example x = 2 and y = 4 give 3.
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
            AttackRange = data.MeleeAttackRange;
        }

        /// <summary>
        /// Registers this component on the owning unit; the cast requires the unit to be a
        /// TroopUnitTwoHandedSword.
        /// </summary>
        protected override void OnAwake()
        {
            (TroopUnitReference as TroopUnitTwoHandedSword).Battle_TwoHandedSword = this;
        }

        private void Update()
        {
            if (!IsInit()) return;
            // Only the client in charge of this unit's view steers it; the other copies skip the
            // whole update.
            if (!TroopUnitReference.InChargeOfThisView) return;

            if (!TroopUnitReference.IsPossess)
            {
                UpdateSpeed();
                if (TroopUnitReference != null)
                {
                    TroopUnitReference.UpdateRotation = true;
                }
                // While the troop is disabled, each frame closes about 2·deltaTime of the gap to
                // the troop's rotation, so the unit eases into the formation facing.
                if (TroopUnitReference.ParentTroop.TroopEnabled == false)
                {
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2f * Time.deltaTime);
                }
                else if (!Agent.hasPath && !IsTargetValid)
                {
                    LookAtTroopOrTroopNearestTarget();
                }
                else
                {
                    // Otherwise the unit turns toward the candidate DetectMgr returns within
                    // radius 5, and the unit's own rotation update is switched off so the two
                    // don't both rotate it.
                    TroopUnit enemy = DetectMgr.Candidate(this.transform.position, 5);
                    if (enemy != null)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, enemy.gameObject, 720);
                        TroopUnitReference.UpdateRotation = false;
                    }
                }
            }
            else
            {
                // Possessed branch: on mobile nothing is synced; elsewhere the tracking angle is
                // synced while aiming or while a swing is in progress (aim_status not None).
                if (Application.isMobilePlatform) return;
                if (LORVIRA.PossessController.current.IsAiming || aim_status != AimingStatus.None) LORVIRA.PossessController.current.SyncTrackingAngle();
            }
        }

        /// <summary>
        /// Both messages retarget this unit onto a melee attacker unless it is already attacking,
        /// so an attack in progress keeps its target; non-melee attackers are ignored.
        /// </summary>
        protected override void OnBattleMsg(string msg, object w, object l)
        {
            if (msg == BattleUtility.Msg_WILLUNDERATTACK)
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    return;
                }
                TroopUnit attackerTroopUnit = w as TroopUnit;
                if (attackerTroopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = attackerTroopUnit;
                    Random.Range(0, 100);
                }
            }
            else if (msg == BattleUtility.Msg_UNDERATTACK)
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    return;
                }
                TroopUnit attacker = w as TroopUnit;
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = attacker;
                    Random.Range(0, 100);
                }
            }
        }

        /// <summary>
        /// Sets the status to TARGET_ATTACK for the swing and back to NONE at the end of the normal
        /// path, including when the target is no longer valid.
        /// </summary>
        protected override IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            m_lastAttack = false;
            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

            // The unit only approaches when it keeps its current target; if MoveToTarget times
            // out, the attack is abandoned.
            if (!ShouldChangeTarget(AttackRange))
            {
                var w_move2target = MoveToTarget(2, 0.1f, -1, AttackRange);
                yield return w_move2target;
                if (w_move2target.IsTimeOut)
                {
                    yield break;
                }
            }

            if (IsTargetValid)
            {
                // The target is warned before the swing so it can react before the hit is judged.
                BattleUtility.BattleMsg(TargetSeeking.gameObject, BattleUtility.Msg_WILLUNDERATTACK, TroopUnitReference, null);
                DebugInfo = "攻击动画";

                TroopUnitReference.AgentResetPath();

                // The integer Random.Range excludes its max, so attackIndex is 1, 2 or 3. Each
                // value maps to the wait before the hit is judged: 0.4 s for swing 1 and about
                // 0.133 s for swings 2 and 3.
                int attackIndex = Random.Range(1, 4);
                float attackTime = 0.3f;
                switch (attackIndex)
                {
                    case 1:
                        attackTime = 0.4f;
                        break;
                    case 2:
                        attackTime = 0.13333333333333333333333333333333f;
                        break;
                    case 3:
                        attackTime = 0.13333333333333333333333333333333f;
                        break;
                }
                TroopUnitReference.PunSetTrigger("Attack");
                TroopUnitReference.PunSetInteger("AttackIndex", attackIndex);
                m_lastAttackTime = Time.time;

                SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

                // The target is captured before the wait so the hit is judged against the unit
                // that was swung at, even if TargetSeeking changes in the meantime.
                TroopUnit lastTarget = TargetSeeking;
                yield return new WaitForSeconds(attackTime);

                TroopUnitReference.UnitSound.PlaySound(SEWielding);
                // Clears the chosen swing index once the wind-up is over.
                TroopUnitReference.PunSetInteger("AttackIndex", -1);

                if (lastTarget != null && lastTarget.IsUnitAlive)
                {
                    float Dis = (TroopUnitReference.transform.position - lastTarget.AgentPosition).magnitude;
                    // The hit reach is both radii plus AttackRange plus 0.35 of slack; for
                    // example, radii of 0.5 and 0.5 with AttackRange 1 accept a distance up to
                    // 2.35.
                    if (Dis <= TroopUnitReference.Radius + lastTarget.Radius + AttackRange + 0.35f)
                    {
                        // forwardVector points horizontally from this unit to the target; a
                        // positive dot with this unit's forward means the target is in the front
                        // half, so a swing at a target behind the unit misses.
                        var forwardVector = GameUtility.HorizonOffset(lastTarget.AgentPosition, TroopUnitReference.AgentPosition).normalized;
                        var selfVector = GameUtility.HorizonOffset(transform.forward, Vector3.zero);
                        var dot = Vector3.Dot(forwardVector, selfVector);
                        if (dot > 0)
                        {
                            // A hit on a unit whose item id is Unit_Shield knocks its shield off,
                            // flung along this unit's forward at 5–10 with an upward push of 1–3.
                            if (lastTarget.itemInfo != null && lastTarget.itemInfo.UnitID == "Unit_Shield")
                            {
                                lastTarget.OnCommonEvent?.Invoke("Drop", "Shield", transform.forward * UnityEngine.Random.Range(5f, 10f) + Vector3.up * UnityEngine.Random.Range(1f, 3f));
                            }

                            m_lastAttack = true;

                            // Stamped again at the hit, replacing the time recorded when the swing
                            // started.
                            m_lastAttackTime = Time.time;

                            BattleUtility.BattleMsg(lastTarget.gameObject, BattleUtility.Msg_UNDERATTACK, TroopUnitReference);
                            lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.SLASH);
                        }
                    }
                }
            }
            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.NONE);
            DebugInfo = "攻击动画结束";
        }

        /// <summary>
        /// Waits for the possess cooldown to clear and aborts if the attack input is released
        /// first. It then starts a swing and keeps running until aim_status returns to None or the
        /// held swing is released at Steady.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            if (aim_status != AimingStatus.None) // 防止过于早期输入攻击指令
            {
                yield break;
            }
            while (true)
            {
                if (LORVIRA.PossessController.current.CheckPossessAttackCoolDown())
                {
                    break;
                }
                if (LORVIRA.PossessController.current.IsAttackInputReleased) yield break;
                yield return null;
            }
            steady_attack_event.RestAnimationSetting();
            // Input overrides the random swing: mostly upward input gives 3, otherwise rightward
            // gives 1 and anything else 2. For example, (0.2, 0.9) gives 3, (0.5, -0.8) gives 1
            // and (-0.5, 0.2) gives 2; zero input keeps the random 1–3.
            int attackIndex = Random.Range(1, 4);
            var AttackInputVector = LORVIRA.PossessController.current.AttackInputVector;
            if (AttackInputVector.magnitude > 0f)
            {
                if (Mathf.Abs(AttackInputVector.y) > Mathf.Abs(AttackInputVector.x) && AttackInputVector.y > 0f)
                {
                    attackIndex = 3;
                }
                else if (AttackInputVector.x > 0f)
                {
                    attackIndex = 1;
                }
                else
                {
                    attackIndex = 2;
                }
            }
            // These handlers are added on every call. The one-shot handlers replace themselves
            // with empty lambdas after firing, which stops them stacking.
            steady_attack_event.OnAttackTrigger += () => {
                // Fired by AttackTrigger from AfterAttack while the input is still held, this
                // starts the whole sequence again and chains one swing into the next.
                StopCoroutine(PossessAttack());
                StartCoroutine(PossessAttack());
            };
            // PreAttack slows the agent by the event's pre-attack factor and plays the wind-up at
            // 0.6 speed.
            steady_attack_event.OnPreAttack += () => {
                steady_attack_event.OnPreAttack = () => { };
                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                _anim.speed = 0.6f;
            };
            steady_attack_event.OnSteady += () => {
                steady_attack_event.OnSteady = () => { };
                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                if (!LORVIRA.PossessController.current.IsAttackInputReleased)
                {
                    // Holding the input freezes the animation at the steady pose; the loop below
                    // resumes it on release.
                    _anim.speed = 0f;
                }
            };
            steady_attack_event.OnAttack += () => {
                steady_attack_event.OnAttack = () => { };
                TroopUnitReference.UnitSound.PlaySound(SEWielding);
                aim_status = AimingStatus.Shooting;
                // Uses the detection box that matches the swing and caps the number of hits at the
                // AOE target count.
                var targets = MeeleWeaponDetection[attackIndex - 1].CheckAttackBoxMultiple(AbilityTwohandedSwordPossessAOEAttack.GetAOETargetCount(TroopUnitReference));
                if (targets != null)
                {
                    bool isKill = false;
                    for (int i = 0; i < targets.Count; i++)
                    {
                        if (targets[i] != null)
                        {
                            if (targets[i].IsUnitAlive)
                            {
                                targets[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.SLASH);
                                // isKill becomes true if any target in the list dies from this
                                // hit, which selects the kill feedback over the hit feedback.
                                if (!targets[i].IsUnitAlive) isKill = true;
                                if (targets[i].TroopUnitColor != null) targets[i].TroopUnitColor.Tint2White(LORVIRA.PossessController.PossessAttackColorTintDuration);
                                BattleUtility.BattleMsg(targets[i].gameObject, BattleUtility.Msg_UNDERATTACK, TroopUnitReference);
                            }
                        }
                    }
                    if (!isKill)
                    {
                        UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                    }
                    else
                    {
                        UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
                    }
                    // The camera kick follows the swing: 1 goes left, 2 right and 3 down.
                    var ImpulseDirection = LORVIRA.PossessCameraEffect.ImpulseDirection.Forward;
                    switch (attackIndex)
                    {
                        case 1:
                            ImpulseDirection = LORVIRA.PossessCameraEffect.ImpulseDirection.Left;
                            break;
                        case 2:
                            ImpulseDirection = LORVIRA.PossessCameraEffect.ImpulseDirection.Right;
                            break;
                        case 3:
                            ImpulseDirection = LORVIRA.PossessCameraEffect.ImpulseDirection.Down;
                            break;
                    }
                    LORVIRA.PossessCameraEffect.current.SetImpulse(1f);
                    LORVIRA.PossessCameraEffect.current.Impulse(LORVIRA.PossessCameraEffect.current.Impulse_MeeleAttack, ImpulseDirection);
                    // Noise grows with the number of hits; for example, 4 targets give 2.
                    LORVIRA.PossessCameraEffect.current.SetNoise(targets.Count * 0.5f);
                    LORVIRA.PossessCameraEffect.current.Noise(LORVIRA.PossessCameraEffect.current.Noise_MeeleAttack, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
                }
                // The cooldown starts whether or not anything was hit, and it gates the wait loop
                // at the start of the next PossessAttack.
                LORVIRA.PossessController.current.StartPossessAttackCoolDown(0, 0.3f);
            };
            steady_attack_event.OnAfterAttack += () => {
                steady_attack_event.OnAfterAttack = () => { };
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                // If the input is still held, the state is reset and AttackTrigger starts the next
                // swing through OnAttackTrigger; if it was released, the animation settings are
                // reset instead.
                if (!LORVIRA.PossessController.current.IsAttackInputReleased)
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.None;
                    LORVIRA.PossessController.current.IsAttack = false;
                    steady_attack_event.AttackTrigger();
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    LORVIRA.PossessController.current.IsAttack = false;
                    steady_attack_event.RestAnimationSetting();
                }
            };
            TroopUnitReference.AgentResetPath();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", attackIndex);
            (TroopUnitReference as TroopUnitTwoHandedSword).PunSwordPossessAttack_Preparation_OthersJustPlayAnimation(attackIndex);
            // Setting PreAim here keeps the loop below running; the event handlers move it on from
            // there.
            aim_status = AimingStatus.PreAim;
            LORVIRA.PossessController.current.IsAttack = true;
            // The loop ends when AfterAttack sets None, or early when the input is released at
            // Steady, which unfreezes the animation and tells remote copies to resume theirs.
            while (aim_status != AimingStatus.None)
            {
                if (aim_status == AimingStatus.Steady)
                {
                    yield return null;
                    if (LORVIRA.PossessController.current.IsAttackInputReleased)
                    {
                        _anim.speed = 1f;
                        (TroopUnitReference as TroopUnitTwoHandedSword).PunSwordPossessAttack_OthersJustPlayAnimation();
                        break;
                    }
                }
                yield return null;
            }
            // Restores the attack flag and animation speed on both ways out of the loop.
            LORVIRA.PossessController.current.IsAttack = false;
            _anim.speed = 1f;
        }
        /// <summary>
        /// Aimed attacks do nothing for this weapon; the coroutine ends at once.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        {
            yield break;
        }
    }
}
