/*
 * Runs the two-handed hammer unit's combat in three paths. The AI path steers and faces targets in
 * Update and swings through CoBattleAttack. The player-possessed path is PossessAttack, which
 * drives a swing through one-shot handlers on steady_attack_event. The area smash, AoeAttack, is
 * used while the smash ability's data is live. Every smash check repeats one test: effect data
 * exists, less than EffectDuration has passed since StartTime, and RuntimeHitCount is below
 * MaxHitCount. Damage is applied only here; remote peers get animation, effects and sound through
 * the Pun* methods on TroopUnitTwoHandedHammer, which reads its sounds back through the reference
 * set in OnAwake.
 */
using System;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBattle_TwoHandedHammer : TroopUnitBattle_Shield_PlayerV2_Family
    {
        // Attack Detection
        [Header("横挥音效P1")]
        public TroopUnitSoundProfile SESwingH = new TroopUnitSoundProfile(
            "Unit_DCB", 
            "Unit_DCB_Atk_Chui_DropSlow_P1");

        [Header("举锤音效P1")]
        public TroopUnitSoundProfile SERise = new TroopUnitSoundProfile(
            "Unit_DCB", 
            "Unit_DCB_Atk_Chui_PickUp_P1");

        [Header("重挥音效P1")]
        public TroopUnitSoundProfile SEDrop = new TroopUnitSoundProfile(
            "Unit_DCB", 
            "Unit_DCB_Atk_Chui_Drop_P1");
        
        public TroopUnitSoundProfile SEWieldingLight = new TroopUnitSoundProfile(
            "Unit_DCB",
            "Unit_DCB_Atk_Fast_3D");

        /// <summary>
        /// Indexed as attackIndex - 1 by PossessAttack, so element 0 serves light swings and
        /// element 1 serves heavy swings; the array needs at least two entries.
        /// </summary>
        [Header("双手锤攻击判定模块")] [SerializeField]
        protected TroopUnitWeaponDetection[] MeeleWeaponDetection;

        #region BattlePossess Attack Variables

        /// <summary>
        /// Source of the possessed-swing phase callbacks (pre-attack, steady, attack, after-attack)
        /// that PossessAttack wires up on every swing.
        /// </summary>
        [SerializeField] private UnitAnimationSteadyAttackEvent steady_attack_event;
        /// <summary>
        /// Shows the smash effect at the impact moment of heavy swings, both AI and possessed.
        /// </summary>
        [SerializeField] private UnitAnimationSmash smash_event;

        #endregion

        /// <summary>
        /// 便于测试，这里用一个字符串记录当前状态
        /// </summary>
        public string DebugInfo;

        /// <summary>
        /// Null data returns early and keeps every previous value. StalemateSpeed collapses the
        /// min/max pair to its midpoint; for example (2, 4) gives 3.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (data == null)
                return;
            
            // 攻击CD
            AttackInterval = data.AttackInterval;
            // StalemateDistance由进入互殴状态的队伍决定
            StalemateDistance = data.StalemateDistance;
            // 互殴移动速度 = (最小速度+最大速度) / 2f
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2f;
            // 闪躲的移动速度
            DodgeSpeed = data.MeleeDodgeSpeed;
            // 攻击移动速度
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
            // 攻击范围
            AttackRange = data.MeleeAttackRange;
        }

        /// <summary>
        /// Registers this component on its unit so the unit's RPC coroutines can reach the sound
        /// profiles. The reference must be a TroopUnitTwoHandedHammer for this assignment to work.
        /// </summary>
        protected override void OnAwake()
        {
            (TroopUnitReference as TroopUnitTwoHandedHammer).Battle_TwoHandedHammer = this;
        }

        /// <summary>
        /// Only AI-controlled units steer here. Possessed units on non-mobile platforms only keep
        /// the controller's tracking angle in sync.
        /// </summary>
        private void Update()
        {
            if (!IsInit())
                return;

            if (!TroopUnitReference.IsPossess)  //不是被附身状态
            {
                UpdateSpeed();
                if (TroopUnitReference != null)
                {
                    // Re-enabled every frame, so the UpdateRotation = false set further down lasts
                    // only for frames in which a nearby candidate was found.
                    TroopUnitReference.UpdateRotation = true;
                }
                if (!TroopUnitReference.ParentTroop.TroopEnabled)
                {
                    // The blend factor 2 * deltaTime closes about 3% of the angle gap per frame at
                    // 60 fps, which gives a gradual, frame-rate-dependent turn toward the troop's
                    // facing.
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2.0f * Time.deltaTime);
                }
                else 
                {
                    // With no path and no valid target the unit faces its troop or the troop's
                    // nearest target. Otherwise it faces any candidate within 5 units at 720
                    // degrees per second.
                    if (!Agent.hasPath && !IsTargetValid)
                        LookAtTroopOrTroopNearestTarget(720.0f);
                    else
                    {
                        TroopUnit target = DetectMgr.Candidate(transform.position, 5.0f);
                        if (target != null)
                        {
                            BattleUtility.FaceTarget(TroopUnitReference.gameObject, target.gameObject, 720.0f);
                            TroopUnitReference.UpdateRotation = false;
                        }
                    }
                }
            }
            else if (!Application.isMobilePlatform)
            {
                // aim_status stays non-None through a possessed swing's phases, so syncing
                // continues mid-swing even after aim input stops.
                if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming || aim_status != AimingStatus.None)
                    CurrentBaseT<LORVIRA.PossessController>.current.SyncTrackingAngle(3600);
            }
        }

        /// <summary>
        /// Both messages retarget this unit onto a melee attacker unless it is already in
        /// TARGET_ATTACK, so a unit mid-swing keeps its current target. w is expected to be the
        /// attacking TroopUnit.
        /// </summary>
        protected override void OnBattleMsg(string msg, object w, object l)
        {
            if (msg == "WILLUNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    TroopUnit attacker = w as TroopUnit;
                    if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                    {
                        TargetSeeking = attacker;
                        int rnd = UnityEngine.Random.Range(0, 100);
                        if (rnd > 50)
                        {
                        }
                    }
                    else
                    {

                    }
                }
            }
            else if (msg == "UNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    TroopUnit attacker = w as TroopUnit;
                    if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                    {
                        TargetSeeking = attacker;
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: with StartTime 10, EffectDuration 5, RuntimeHitCount 2 and MaxHitCount 3, this
        /// is true at time 14 and false at time 15.1 or once the count reaches 3.
        /// </summary>
        protected bool ShouldAoeAttack()
        {
            var effectData = TroopUnitReference.itemInfo.GetProperty<AbilityTwoHandedHammerSmash.Data>("KeyAbilityTwoHandedHammerSmash");
            if (effectData == null)
                return false;
            bool isAoeAttack = false;
            //重击技能
            if (effectData != null && Time.time - effectData.StartTime <= effectData.EffectDuration && effectData.RuntimeHitCount < effectData.MaxHitCount)
            {
                isAoeAttack = true;
            }
            return isAoeAttack;
        }
        
        /// <summary>
        /// Area smash used by heavy possessed swings. It damages every live target among the
        /// detected units that is within the smash radius and in front of the unit. RuntimeHitCount
        /// rises once per call that found targets, not once per target hit.
        /// </summary>
        protected void AoeAttack()
        {
            //攻击范围
            _nearestUnits = DetectMgr.DetectTargets();
            TroopUnit target = TargetSeeking;
            if (_nearestUnits != null && _nearestUnits.Count > 0)
            {
                AbilityTwoHandedHammerSmash.Data effectData = TroopUnitReference.itemInfo.GetProperty<AbilityTwoHandedHammerSmash.Data>("KeyAbilityTwoHandedHammerSmash");
                bool isAoeAttack = false;
                //重击技能
                if (effectData != null && Time.time - effectData.StartTime <= effectData.EffectDuration && effectData.RuntimeHitCount < effectData.MaxHitCount)
                {
                    isAoeAttack = true;
                }
                UnitAnimationSmash anim = TroopUnitReference.GetComponent<UnitAnimationSmash>();
                foreach (TroopUnit t in _nearestUnits)
                {
                    target = t;
                    // The plain melee reach is replaced below whenever the smash is active; only
                    // the smash branch applies damage in this method.
                    float attackRange = TroopUnitReference.Radius + target.Radius + AttackRange + 0.35f;
                    if (isAoeAttack)
                    {
                        // When a UnitAnimationSmash with a spawn point exists, distance is
                        // measured from that point and the unit's own radius is dropped. For
                        // example, target radius 0.5 and DamageRadius 3 give 3.5 from the spawn
                        // point. Otherwise distance is measured from the unit itself with both
                        // radii added.
                        bool useAnim = null != anim && null != anim.T_SpawnPos;
                        attackRange = TroopUnitReference.Radius + target.Radius + effectData.DamageRadius;
                        Vector3 atkPos = useAnim ? anim.T_SpawnPos.position : TroopUnitReference.transform.position;
                        if (useAnim)
                            attackRange = target.Radius + effectData.DamageRadius;
                        if (target != null && target.IsUnitAlive)
                        {
                            if ((atkPos - target.AgentPosition).magnitude <= attackRange)
                            {
                                // The horizontal direction to the target must have a dot product
                                // above 0.5 with the forward vector, which limits hits to about 60
                                // degrees either side of facing.
                                if (Vector3.Dot(GameUtility.HorizonOffset(target.AgentPosition, TroopUnitReference.AgentPosition).normalized, GameUtility.HorizonOffset(transform.forward, Vector3.zero)) > 0.5f)
                                {
                                    // A struck shield unit gets a Drop event pushed 5–10 units
                                    // forward and 1–3 units up.
                                    if (target.itemInfo != null && target.itemInfo.UnitID == "Unit_Shield")
                                    {
                                        target.OnCommonEvent?.Invoke("Drop", "Shield", transform.forward * UnityEngine.Random.Range(5f, 10f) + Vector3.up * UnityEngine.Random.Range(1f, 3f));
                                    }
                                    m_lastAttack = true;
                                    m_lastAttackTime = Time.time;
                                    BattleUtility.BattleMsg(target.gameObject, "UNDERATTACK", TroopUnitReference, null);
                                    // Smash damage scales the base value; for example,
                                    // DefaultDamage 20 with DamageIncrement 0.5 deals 30.
                                    target.TakeDamage(TroopUnitReference.DefaultDamage * (1 + effectData.DamageIncrement), TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                                }
                            }
                        }
                    }
                }
                // Counted per call, so one smash that hits several units uses up one of
                // MaxHitCount.
                if (effectData != null && effectData.RuntimeHitCount < effectData.MaxHitCount)
                {
                    effectData.RuntimeHitCount++;
                }
            }
        }
        
        /// <summary>
        /// AI swing coroutine. It closes to range, warns the target, starts the animation locally
        /// and on remote peers, and waits until the impact moment. It then applies damage to
        /// detected units. The smash variant (index 2) is chosen when the smash ability is live.
        /// </summary>
        protected override System.Collections.IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            m_lastAttack = false;

            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);
            // If the target is kept, the unit approaches it first. A timeout abandons the swing
            // before any message, animation or damage.
            if (!ShouldChangeTarget(AttackRange))
            {

                var waitMove = MoveToTarget(2, 0.1f, -1, AttackRange);
                yield return waitMove;
                if (waitMove.IsTimeOut)
                {
                    yield break;
                }
            }

            if (IsTargetValid)
            {
                //对方会转向攻击方
                BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);


                DebugInfo = "攻击动画";
                //出挥动画
                TroopUnitReference.AgentResetPath();

                (TroopUnitReference as TroopUnitTwoHandedHammer).PunHammerAttack_OthersJustPlayAnimation();

                TroopUnitReference.UnitSound.PlaySound(SEWielding);

                var effectData = TroopUnitReference.itemInfo.GetProperty<AbilityTwoHandedHammerSmash.Data>("KeyAbilityTwoHandedHammerSmash");
                bool smashAttack = false;
                //重击技能
                if (effectData != null && Time.time - effectData.StartTime <= effectData.EffectDuration && effectData.RuntimeHitCount < effectData.MaxHitCount)
                {
                    smashAttack = true;
                }

                // A light swing hits 0.30 s after the trigger. A smash hits at 0.7333 s, split
                // into 0.50 s and then 0.2333 s so that the status and target are re-captured
                // partway through the wind-up.
                int animIndex = smashAttack ? 2 : 1;
                float waitDuration = 0.30f;
                switch (animIndex)
                {
                    case 1:
                        waitDuration = 0.30f;
                        break;
                    case 2:
                        waitDuration = 0.73333335f;
                        break;
                }

                _anim.SetTrigger("Attack");
                _anim.SetInteger("AttackIndex", animIndex);

                m_lastAttackTime = Time.time;

                TroopUnit target = null;
                if (animIndex == 2)
                {
                    var frame30Prefix = 0.50f;
                    yield return new WaitForSeconds(frame30Prefix);

                    SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

                    target = TargetSeeking;

                    yield return new WaitForSeconds(waitDuration - frame30Prefix);
                    smash_event.ShowSmash();
                }
                else
                {
                    SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

                    target = TargetSeeking;

                    //挥动双手锤的伤害瞬间
                    yield return new WaitForSeconds(waitDuration);
                }
                
                // AttackIndex returns to -1 once the impact moment is reached, before damage is
                // resolved.
                _anim.SetInteger("AttackIndex", -1);

                //攻击范围
                _nearestUnits = DetectMgr.DetectTargets();
                if (_nearestUnits != null && _nearestUnits.Count > 0)
                {
                    UnitAnimationSmash anim = TroopUnitReference.GetComponent<UnitAnimationSmash>();
                    // atkOnce changes how later targets are checked. The first target to connect
                    // is always tested with normal reach and deals plain DefaultDamage. During a
                    // smash, every target after that first hit uses the smash radius and boosted
                    // damage. A light swing stops after its first hit. Example smash with targets
                    // A and B: A is hit in normal reach for 20; B, within DamageRadius, takes 20 ×
                    // (1 + increment).
                    bool atkOnce = false;
                    foreach (TroopUnit t in _nearestUnits)
                    {
                        target = t;
                        // Normal reach adds both radii, AttackRange and a 0.35 margin; for example
                        // 0.5 + 0.5 + 1.5 + 0.35 gives 2.85 from the unit's position.
                        float attackRange = TroopUnitReference.Radius + target.Radius + AttackRange + 0.35f;
                        if (atkOnce && smashAttack)
                        {
                            bool useAnim = null != anim && null != anim.T_SpawnPos;
                            attackRange = TroopUnitReference.Radius + target.Radius + effectData.DamageRadius;
                            Vector3 atkPos = useAnim ? anim.T_SpawnPos.position : TroopUnitReference.transform.position;
                            if (useAnim)
                                attackRange = target.Radius + effectData.DamageRadius;
                            if (target != null && target.IsUnitAlive)
                            {
                                if ((atkPos - target.AgentPosition).magnitude <= attackRange)
                                {
                                    if (Vector3.Dot(GameUtility.HorizonOffset(target.AgentPosition, TroopUnitReference.AgentPosition).normalized, GameUtility.HorizonOffset(transform.forward, Vector3.zero)) > 0.5f)
                                    {
                                        if (target.itemInfo != null && target.itemInfo.UnitID == "Unit_Shield")
                                        {
                                            target.OnCommonEvent?.Invoke("Drop", "Shield", transform.forward * UnityEngine.Random.Range(5f, 10f) + Vector3.up * UnityEngine.Random.Range(1f, 3f));
                                        }
                                        atkOnce = true;
                                        m_lastAttack = true;
                                        m_lastAttackTime = Time.time;
                                        // 群体日志， 命中目标减血（对target有效）
                                        BattleUtility.BattleMsg(target.gameObject, "UNDERATTACK", TroopUnitReference, null);
                                        target.TakeDamage(TroopUnitReference.DefaultDamage * (1 + effectData.DamageIncrement), TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                                    }
                                }
                            }
                        }
                        else if(target != null && target.IsUnitAlive)
                        {
                            if ((TroopUnitReference.transform.position - target.AgentPosition).magnitude <= attackRange)
                            {
                                if (Vector3.Dot(GameUtility.HorizonOffset(target.AgentPosition, TroopUnitReference.AgentPosition).normalized, GameUtility.HorizonOffset(transform.forward, Vector3.zero)) > 0.5f)
                                {
                                    if (target.itemInfo != null && target.itemInfo.UnitID == "Unit_Shield")
                                    {
                                        target.OnCommonEvent?.Invoke("Drop", "Shield", transform.forward * UnityEngine.Random.Range(5f, 10f) + Vector3.up * UnityEngine.Random.Range(1f, 3f));
                                    }
                                    atkOnce = true;
                                    m_lastAttack = true;
                                    m_lastAttackTime = Time.time;
                                    // 群体日志， 命中目标减血（对target有效）
                                    BattleUtility.BattleMsg(target.gameObject, "UNDERATTACK", TroopUnitReference, null);
                                    target.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                                }
                            }
                        }
                        if (atkOnce && !smashAttack)
                            break;
                        
                    }
                    
                    // Any swing that detected units, light ones included, advances RuntimeHitCount
                    // while it is below MaxHitCount.
                    if (effectData != null && effectData.RuntimeHitCount < effectData.MaxHitCount)
                    {
                        effectData.RuntimeHitCount += 1;
                    }
                }
            }
            DebugInfo = "攻击动画结束";
        }

        //附身后玩家操控攻击逻辑
        public override System.Collections.IEnumerator PossessAttack()
        {
            // A swing already in any phase blocks a new one from starting.
            if (aim_status != AimingStatus.None)
                yield break;

            float timer = 0;
            // Releasing the button during the cooldown cancels the attempt. The timer keeps
            // running meanwhile, so cooldown time spent holding counts toward the heavy-swing
            // hold.
            while (!CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown(0))
            {
                timer += Time.deltaTime;
                if (CurrentBaseT<LORVIRA.PossessController>.current.IsAttackInputReleased)
                    yield break;
                yield return null;
            }

            steady_attack_event.RestAnimationSetting();

            // A hold of at least 0.3 s gives a heavy swing. For example, 0.2 s of cooldown wait
            // plus 0.1 s more holding reaches the threshold.
            float smashMouseHoldTime = 0.3f;

            while (!CurrentBaseT<LORVIRA.PossessController>.current.IsAttackInputReleased && timer < smashMouseHoldTime)
            {
                timer += Time.deltaTime;
                yield return null;
            }

            // Range(1, 3) returns 1 or 2. A held press forces 2, and every short-press path below
            // resolves to 1.
            int attackIndex = UnityEngine.Random.Range(1, 3);

            if (timer >= smashMouseHoldTime)
            {
                //重挥
                attackIndex = 2;
            }
            else
            {
                if (attackIndex == 2)
                    attackIndex = 1;
                if (CurrentBaseT<LORVIRA.PossessController>.current.AttackInputVector.magnitude > 0f)
                {
                    if (Mathf.Abs(CurrentBaseT<LORVIRA.PossessController>.current.AttackInputVector.y) > Mathf.Abs(CurrentBaseT<LORVIRA.PossessController>.current.AttackInputVector.x))
                    {
                        if (CurrentBaseT<LORVIRA.PossessController>.current.AttackInputVector.y > 0)
                        {
                            attackIndex = 1;
                        }
                        else
                        {
                            attackIndex = 1;
                        }
                    }
                    else
                    {
                        attackIndex = 1;
                    }
                }
                else
                {
                    attackIndex = 1;
                }
            }

            // A new round started from the trigger sets chained, so this coroutine exits without
            // resetting state that the new swing now owns.
            bool chained = false;
            steady_attack_event.OnAttackTrigger += () => {
                chained = true;
                StartCoroutine(PossessAttack());
            };

            // Each phase handler replaces its event with an empty delegate when it runs, so it
            // fires once per swing even though handlers are added on every call.
            steady_attack_event.OnPreAttack += () => {
                steady_attack_event.OnPreAttack = delegate () { };
                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                // Movement slows during wind-up; for example, a fix of 0.5 with base speed 4 gives
                // 2. Animation runs at 0.6 speed until the steady phase.
                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                _anim.speed = 0.6f;
                if (attackIndex == 2)
                {
                    TroopUnitReference.UnitSound.PlaySound(SERise);
                }
            };
            steady_attack_event.OnSteady += () => {
                steady_attack_event.OnSteady = delegate () { };
                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                // While the button stays held, the animation freezes in the steady pose; the
                // polling loop resumes it on release.
                if (!CurrentBaseT<LORVIRA.PossessController>.current.IsAttackInputReleased)
                    _anim.speed = 0;
            };
            steady_attack_event.OnAttack += () => {
                steady_attack_event.OnAttack = delegate () { };
                aim_status = AimingStatus.Shooting;

                // Heavy swings check up to three units in detection box [1]; light swings check
                // one unit in box [0].
                int chainCount = attackIndex == 2 ? 3 : 1;
                var attackResult = MeeleWeaponDetection[attackIndex - 1].CheckAttackBoxMultiple(chainCount);
                if (attackIndex == 2)
                {
                    smash_event.ShowSmash();
                    // With the smash live, the box result is discarded and AoeAttack does the
                    // damage, so the feedback code below takes the no-result path.
                    if (ShouldAoeAttack())
                    {
                        attackResult = null;
                        AoeAttack();
                    }
                }
                    

                if (attackIndex == 2)
                {
                    TroopUnitReference.UnitSound.PlaySound(SEDrop);
                }
                else
                {
                    TroopUnitReference.UnitSound.PlaySound(SESwingH);
                }
                if (attackResult != null)
                {
                    bool kill = false;
                    for (var i = 0; i < attackResult.Count; i++)
                    {
                        if (attackResult[i] != null && attackResult[i].IsUnitAlive)
                        {
                            // Box hits deal unscaled DefaultDamage; only the AoeAttack path
                            // applies DamageIncrement.
                            attackResult[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                            if (!attackResult[i].IsUnitAlive)
                                kill = true;
                            if (attackResult[i].TroopUnitColor != null)
                                attackResult[i].TroopUnitColor.Tint2White(LORVIRA.PossessController.PossessAttackColorTintDuration);
                            BattleUtility.BattleMsg(attackResult[i].gameObject, "UNDERATTACK", TroopUnitReference, null);
                        }
                    }
                    // The crosshair shows kill feedback if any struck unit died during this swing,
                    // otherwise hit feedback.
                    if (!kill)
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
                    }
                    else
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
                    }
                    
                    LORVIRA.PossessCameraEffect.ImpulseDirection impulse_direction = LORVIRA.PossessCameraEffect.ImpulseDirection.Forward;
                    switch (attackIndex)
                    {
                        case 1:
                            impulse_direction = LORVIRA.PossessCameraEffect.ImpulseDirection.Right;
                            break;
                        case 2:
                            impulse_direction = LORVIRA.PossessCameraEffect.ImpulseDirection.Up;
                            break;
                    }
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetImpulse(1f, 1f);
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse(CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse_MeeleAttack, impulse_direction);
                    // Camera noise grows 0.75 per unit hit; for example, two hits give 0.75 + 1.5
                    // = 2.25.
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetNoise((0.75f + attackResult.Count * 0.75f), (1.5f));
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise(CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise_MeeleAttack, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
                }
                else
                {
                    // A heavy swing that hits nothing still shakes the camera as if striking the
                    // ground, at the base noise of 0.75.
                    if (attackIndex == 2)
                    {
                        //下挥砸到地上
                        LORVIRA.PossessCameraEffect.ImpulseDirection impulse_direction = LORVIRA.PossessCameraEffect.ImpulseDirection.Forward;
                        impulse_direction = LORVIRA.PossessCameraEffect.ImpulseDirection.Up;
                        CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetImpulse(1f, 1f);
                        CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse(CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse_MeeleAttack, impulse_direction);
                        CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetNoise((0.75f), (1.5f));
                        CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise(CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise_MeeleAttack, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
                    }

                    
                }

                // The cooldown starts at impact, not at the end of the animation.
                CurrentBaseT<LORVIRA.PossessController>.current.StartPossessAttackCoolDown();
            };

            // Restores full movement speed. If the button is still held, calling AttackTrigger
            // starts another round; otherwise the animation settings are reset.
            steady_attack_event.OnAfterAttack += () => {
                steady_attack_event.OnAfterAttack = delegate () { };
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                if (!CurrentBaseT<LORVIRA.PossessController>.current.IsAttackInputReleased)
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.None;
                    CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = false;
                    steady_attack_event.AttackTrigger();
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = false;
                    steady_attack_event.RestAnimationSetting();
                }
            };

            // The local animation starts here, and remote peers are told to prepare the same
            // attack index.
            TroopUnitReference.AgentResetPath();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", attackIndex);

            (TroopUnitReference as TroopUnitTwoHandedHammer).PunHammerPossessAttack_Preparation_OthersJustPlayAnimation(attackIndex);

            aim_status = AimingStatus.PreAim;
            // 设置当前状态为攻击
            CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = true;
            while (aim_status != AimingStatus.None && !chained)
            {
                // Release is only handled in the steady phase. Breaking out ends the polling, and
                // the remaining phases finish through the handlers above.
                if (aim_status == AimingStatus.Steady)
                {
                    yield return null;
                    if (CurrentBaseT<LORVIRA.PossessController>.current.IsAttackInputReleased)
                    {
                        _anim.speed = 1;
                        (TroopUnitReference as TroopUnitTwoHandedHammer).PunHammerPossessAttack_OthersJustPlayAnimation();

                        // With the possessed-smash property, a heavy swing shows the always-on
                        // smash after a 0.2333 s ease, locally and on remote peers. Any exception
                        // thrown in that callback is swallowed.
                        if (attackIndex == 2 && TroopUnitReference.ContainProperty("KeyAbilityPossessTwoHandedHammerSmash"))
                        {
                            var eff = new LORVIRA.LORVIRAEase();
                            eff.OnFinish += () => {
                                try
                                {
                                    smash_event.AlwaysShowSmash();
                                    (TroopUnitReference as TroopUnitTwoHandedHammer).PunHammerPossessAttack_OthersJustShowSmashAnimation();

                                }
                                catch
                                {
                                }
                            };
                            eff.StartEasing(0.23333335f, LORVIRA.LORVIRAEase.EaseType.linear);
                        }

                        break;
                    }
                }
                yield return null;
            }
            // A chained swing has taken over; leave its state untouched.
            if (chained)
                yield break;
            CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = false;
            _anim.speed = 1;
        }

        /// <summary>
        /// This unit has no aimed attack; the coroutine ends immediately.
        /// </summary>
        public override System.Collections.IEnumerator PossessAimingAttack()
        {
            yield break;
        }
    }
}
