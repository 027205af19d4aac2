/*
 * Drives a throwing-axe troop unit's battle behaviour, both when the AI controls it and when a
 * player possesses it. Under AI control, Update keeps the unit facing its target, CoBattleAttack
 * walks it to the target and deals melee damage after a cast delay, and the "Throw" and
 * "ThrowAxeWeapon" common events spawn a physical axe aimed from the unit's facing or at the
 * target. Under possession, StartAiming, PossessAimingAttack and StopAiming move the shared
 * aim_status through PreAim, Steady, Shooting and None, and callbacks on steady_attack_event
 * advance it from animation events; PossessAttack runs the melee swing through the same stages.
 * Each spawned axe lowers the unit's AxeCount and is mirrored to other clients through the Pun*
 * calls on TroopUnitThrowingAxe. m_ShouldThrowAxe_PossessMode and m_AimingAnimFin_PossessMode
 * decide when an axe may actually be spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using LORVIRA;
using Photon.Pun;
using System;
using Mivador.AnimationEvent;

namespace Mivador.Unit
{
    /// <summary>
    /// TroopUnitReference is expected to be a TroopUnitThrowingAxe: OnAwake registers this
    /// component on it, and the throw code reads axe damage, knockback and AxeCount from it.
    /// </summary>
    public class TroopUnitBattle_ThrowingAxe : TroopUnitBattle_Shield_PlayerV2_Family
    {
        //投掷武器prefab
        [Header("投掷武器prefab")]
        public GameObject PreafabAxe;
        //人物模型斧子对象
        [Header("人物模型斧子对象")]
        public GameObject Axe;
        [Header("投掷瞄准P1")]
        public TroopUnitSoundProfile SEAiming = new TroopUnitSoundProfile("Unit_FZB", "Unit_FZB_Skill_Fu_PickUp_P1");
        [Header("投掷P1")]
        public TroopUnitSoundProfile SEThrow = new TroopUnitSoundProfile("Unit_FZB", "Unit_FZB_Skill_Fu_Shot_P1");
        [Header("攻击抬手P1")]
        public TroopUnitSoundProfile SEPreAttack = new TroopUnitSoundProfile("Unit_FZB", "Unit_FZB_Atk_Fu_PickUp_P1");
        [Header("攻击挥砍P1")]
        public TroopUnitSoundProfile SEAttack = new TroopUnitSoundProfile("Unit_FZB", "Unit_FZB_Atk_Fu_Drop_P1");

        /// <summary>
        /// Written with a phase label at the start and end of CoBattleAttack and at the start of
        /// PossessAttack, so the current attack phase can be seen on the component.
        /// </summary>
        public string DebugInfo;

        /// <summary>
        /// 覆盖战斗参数
        /// </summary>
        /// <param name="data"></param>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (data == null)
                return;

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            // StalemateSpeed is stored as a range, and the single speed used here is its midpoint,
            // e.g. a range of (2, 4) gives 3.
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2.0f;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
            AttackRange = data.MeleeAttackRange;
        }


        [Header("斧头近战攻击判定模块")]
        [SerializeField]
        protected TroopUnitWeaponDetection MeeleWeaponDetection;    //斧头近战攻击武器判定
        [SerializeField]
        private UnitAnimationSteadyAttackEvent steady_attack_event = null;

        [Header("斧子飞行速度")]
        public float AxeSpeed = 10.0f;

        [Header("攻击前摇时间")]
        public float AttackCastTime = 0.3f;


        //方法 扩展 虚函数

        protected override void OnAwake()
        {
            //在这里做出初始化
            (TroopUnitReference as TroopUnitThrowingAxe).Battle_ThrowingAxe = this;

            // Ends the pause that "Throw" starts. When the 1-second ease finishes and the unit is
            // still alive with its agent enabled, every coroutine on this component is stopped,
            // the agent is released and the AI battle loop starts again.
            _easeThrow.OnFinish += () =>
            {
                if ((null != TroopUnitReference) && TroopUnitReference.IsUnitAlive && TroopUnitReference.Agent.enabled)
                {
                    StopAllCoroutines();
                    TroopUnitReference.Agent.isStopped = false;
                    StartBattle();
                }
            };
        }

        [Header("手动瞄准位置修正参数")]
        [SerializeField]
        private Vector3 cross_hair_fix = new Vector3(0.0f, 3.0f, 0.0f);
        [SerializeField]
        private Vector3 firepos_fix = new Vector3(0.0f, 1.078f, 0.09f);
        [SerializeField]
        private Vector3 cross_hair_fix_zoom = new Vector3(0.0f, 2.75f, 0.0f);
        [SerializeField]
        private Vector3 cross_hair_fix_zoom_topview = new Vector3(0.0f, 1.25f, 0.0f);
        [SerializeField]
        private Vector3 firedirection_fix_zoom = new Vector3(-0.1f, 1.078f, 0.09f);
        [SerializeField]
        private Vector3 firepos_fix_zoom = new Vector3(-0.1f, 1.078f, 0.09f);

        [SerializeField]
        private float crosshair_deviation_range = 5f;

        [SerializeField]
        private Mivador.AnimationEvent.ThrowingAxeAnimationEvent throwing_axe_animation_event = null;

        /// <summary>
        /// Timer that times how long the unit stays paused after a "Throw". Its finish handler is
        /// attached in OnAwake.
        /// </summary>
        private LORVIRAEase _easeThrow = new LORVIRAEase();

        /// <summary>
        /// Cleared when StartAiming begins and set again only at the end of StopAiming. While it is
        /// false, the non-possessed ThrowAxeWeapon path returns without spawning an axe.
        /// </summary>
        protected bool m_AimingAnimFin_PossessMode = true;

        private void Update()
        {
            // Does nothing until the base class reports initialisation, and only the client in
            // charge of this unit's view runs the rest.
            if (!IsInit())
                return;

            //不属于自己显示范围的则直接返回
            if (!TroopUnitReference.InChargeOfThisView)
                return;

            // An AI-controlled unit turns toward its target only while attacking, locked on or
            // dodging.
            if (!TroopUnitReference.IsPossess)
            {
                //如果目标有效 则持续转动面朝向目标
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                    LookAtTroopUnitTarget();

                // With no path and no valid target, it faces its troop or the troop's nearest
                // target instead, so an idle unit does not keep a stale facing.
                if ((!TroopUnitReference.AgentHasPath) && (!IsTargetValid))
                    LookAtTroopOrTroopNearestTarget();

                // Speed is updated only on the AI path. Possessed speed is set by the aim and
                // attack callbacks.
                UpdateSpeed();
            }
            else
            {
                // On desktop, tracking is kept in sync while the player holds aim or while any aim
                // stage is active. The argument is 360 * 10, i.e. 3600.
                if (!(Application.isMobilePlatform)) {//手机平台没有瞄准就不会瞄准 因为自动阵型是通过动作来瞄准的
                    if (PossessController.current.IsAiming || (AimingStatus.None != aim_status))
                    {
                        PossessController.current.SyncTrackingAngle(360f * 10f);
                    }
                }
            }
        }

        /// <summary>
        /// String events for this unit. "Throw" starts the throw animation and the pause timer;
        /// "ThrowAxeWeapon" spawns the axe. Only the client in charge of the view acts on them.
        /// </summary>
        protected override void OnUnitCommonEvent(string eventName, System.Object w, System.Object l)
        {
            if (!TroopUnitReference.InChargeOfThisView)
                return;

            if (eventName == "Throw")//攻击启动
            {
                if (!TroopUnitReference.IsUnitAlive)
                    return;

                // An AI unit stands still during the throw. The agent is released again by
                // _easeThrow's finish handler after 1 second.
                if (!TroopUnitReference.IsPossess)
                    TroopUnitReference.Agent.isStopped = true;

                TroopUnitReference.PunSetTrigger("Throw");
                // Restarting the ease on every "Throw" also pushes back the moment the battle loop
                // restarts.
                _easeThrow.StartEasing(1.0f);

            }
            else if (eventName == "ThrowAxeWeapon")
            {
                // A possessed unit that is not in any aim stage spawns nothing. This covers
                // ThrowAxeWeapon events that arrive after aiming was cancelled.
                if(TroopUnitReference.IsPossess && (aim_status == AimingStatus.None))
                {
                    steady_attack_event.DebugText("AimingStatus is None, No Axe Spawn");
                    return;
                }

                if (!TroopUnitReference.IsPossess)
                {
                    // The AI throw is held back while a possessed aiming cycle is still open,
                    // until StopAiming sets the flag again.
                    if (!m_AimingAnimFin_PossessMode)
                        return;

                    TroopUnitThrowingAxe troopUnitThrowingAxe = (TroopUnitReference as TroopUnitThrowingAxe);
                    // Called before the axe is created.
                    DispatchEnemies();

                    GameObject axe_instance = GameObject.Instantiate(PreafabAxe);
                    axe_instance.SetActive(true);
                    axe_instance.transform.position = transform.TransformPoint(firepos_fix);
                    Weapon.IWeaponProperty weapon_property = axe_instance.GetComponentInChildren<Weapon.IWeaponProperty>();
                    if (null != weapon_property)
                    {
                        weapon_property.TU = TroopUnitReference;
                        // The damage is the unit's axe damage times a troop-level multiplier that
                        // defaults to 1, e.g. 20 with a multiplier of 1.5 deals 30.
                        weapon_property.Damage = troopUnitThrowingAxe.ThrowingAxeDamage * TroopUnitReference.ParentTroop.Property("TroopAbilityThrowingAxeTimesEntry", 1f);
                        weapon_property.KnockBackDistance = troopUnitThrowingAxe.ThrowingAxeKnockBackDistance;
                        weapon_property.KnockBackDuration = troopUnitThrowingAxe.ThrowingAxeKnockBackDuration;
                    }

                    bool sendLoc = false;
                    // Adds 1 unit per second of upward velocity to every AI throw, giving it a
                    // slight arc.
                    Vector3 impluseVector = Vector3.up * 1f;
                    // The aim axis comes from the item's "ThrowingAxe" property and falls back to
                    // the unit's current forward.
                    Vector3 aim_axis = TroopUnitReference.itemInfo.GetProperty<Vector3>(p: "ThrowingAxe", new Vector3(transform.forward.x, transform.forward.y, transform.forward.z));


                    if (IsTargetValid)
                    {
                        TroopUnit targetTroopUnit = TargetSeeking;
                        Vector3 dirAxe = GameUtility.HorizonOffset(targetTroopUnit.transform.position, transform.position).normalized;
                        Vector3 cache = aim_axis;
                        //目标距离特别近
                        if (Vector3.Dot(dirAxe, cache) > 0.99f)
                        {
                            // Parenting first makes localRotation relative to the Axe model.
                            // Unparenting afterwards leaves the instance free in the world.
                            axe_instance.transform.SetParent(Axe.transform);
                            axe_instance.transform.localRotation = Quaternion.FromToRotation(cache, dirAxe);
                            axe_instance.GetComponentInChildren<Rigidbody>().velocity = GameUtility.HorizonOffset(targetTroopUnit.transform.position, transform.position).normalized * AxeSpeed + impluseVector;
                            axe_instance.transform.SetParent(null);
                            axe_instance.SetActive(true);
                            sendLoc = true;
                        }
                    }
                    // Otherwise the axe is launched along the aim axis with the model axe's
                    // rotation, even when a target exists.
                    if (!sendLoc)
                    {
                        axe_instance.transform.rotation = Axe.transform.rotation;
                        axe_instance.GetComponentInChildren<Rigidbody>().velocity = aim_axis * AxeSpeed + impluseVector;
                    }

                    //dispatch a flying fake axe for others
                    (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossess_InstantiateFakeFlyingAxe(axe_instance.transform.position, axe_instance.GetComponentInChildren<Rigidbody>().velocity, axe_instance.transform.rotation);
                }
                else
                {

                    // A possessed throw happens only while aim is held and after
                    // PossessAimingAttack set the flag. Clearing the flag straight away limits
                    // each release to one axe.
                    if ((!PossessController.current.IsAiming) || (!m_ShouldThrowAxe_PossessMode))
                        return;
                    m_ShouldThrowAxe_PossessMode = false;
                    GameObject axe_instance = GameObject.Instantiate(PreafabAxe);
                    axe_instance.SetActive(true);
                    axe_instance.transform.position = transform.TransformPoint(firepos_fix);
                    Debug.Log(string.Format( "Fire Pos {0}", axe_instance.transform.position));

                    Weapon.IWeaponProperty weapon_property = axe_instance.GetComponentInChildren<Weapon.IWeaponProperty>();
                    if (null != weapon_property)
                    {
                        TroopUnitThrowingAxe troopUnitThrowingAxe = (TroopUnitReference as TroopUnitThrowingAxe);
                        weapon_property.TU = TroopUnitReference;
                        // Possessed throws use the unit's DefaultDamage scaled by an item
                        // multiplier that defaults to 1, not the AI axe damage.
                        weapon_property.Damage = TroopUnitReference.DefaultDamage * TroopUnitReference.itemInfo.GetProperty<float>("KeyAbilityPossessThrowingAxeDamageTimes", 1.0f);
                        weapon_property.KnockBackDistance = troopUnitThrowingAxe.ThrowingAxeKnockBackDistance;
                        weapon_property.KnockBackDuration = troopUnitThrowingAxe.ThrowingAxeKnockBackDuration;

                    }

                    Vector3 impluseVector = Vector3.zero;
                    Rigidbody rigid = axe_instance.GetComponentInChildren<Rigidbody>();

                    Vector3 aiming_axis;
                    // The deviation spreads the throw within crosshair_deviation_range around the
                    // crosshair.
                    Vector3 offset = CurrentBaseT<UI_BattleUI_CrosshairController>.current.GetCrosshairDeviation(crosshair_deviation_range, crosshair_deviation_range );
                    Debug.Log(string.Format("Crosshair deviation {0}", offset));

                    // The zoom camera uses its own fire-direction and fire-position offsets, and
                    // its lift vector depends on pitch.
                    if (PossessController.current.Possess3rdPersonCameraZoom.enabled)
                    {
                        Vector3 cross_hair_fix_vector;
                        Vector2 angle = PossessController.current.GetCameraAngle();
                        // Upward pitch blends the lift toward the top-view value by angle.x /
                        // YCameraRange.y. For example, 15 against a range of 30 gives the midpoint
                        // (0,2,0). Vector3.Lerp clamps the blend at the top-view value, and zero
                        // or downward pitch uses the plain zoom value.
                        if (angle.x > 0)
                        {
                            cross_hair_fix_vector = Vector3.Lerp(cross_hair_fix_zoom, cross_hair_fix_zoom_topview, angle.x / PossessController.current.YCameraRange.y);
                        }
                        else
                        {
                            cross_hair_fix_vector = cross_hair_fix_zoom;
                        }
                        // The direction runs from the fire point to the deviated crosshair point,
                        // raised by the lift vector scaled by gravity / AxeSpeed.
                        aiming_axis = PossessController.current.AimCrosshair.transform.TransformPoint(offset) - transform.TransformPoint(firedirection_fix_zoom) + cross_hair_fix_vector * Physics.gravity.magnitude / AxeSpeed;
                        Debug.Log(string.Format("Aiming Direction {0}", aiming_axis));

                        // The Rigidbody position and the transform are both moved, so the body
                        // starts at the new spot even before physics syncs the transform.
                        rigid.position = transform.TransformPoint(firepos_fix_zoom);
                        axe_instance.transform.position = transform.TransformPoint(firepos_fix_zoom);

                    }
                    else
                    {
                        aiming_axis = PossessController.current.AimCrosshair.transform.TransformPoint(offset) - transform.TransformPoint(firepos_fix) + cross_hair_fix * Physics.gravity.magnitude / AxeSpeed;
                        Debug.Log(string.Format("Aiming Direction {0}", aiming_axis));

                        rigid.position = transform.TransformPoint(firepos_fix);
                        axe_instance.transform.position = transform.TransformPoint(firepos_fix);
                    }
                    // Normalising makes the launch speed always equal AxeSpeed whatever the
                    // crosshair distance. The lift only changes the angle.
                    Vector3 dirAxe = aiming_axis.normalized * AxeSpeed;

                    axe_instance.GetComponentInChildren<Rigidbody>().velocity = dirAxe;
                    Debug.Log(string.Format("Axe Speed {0}", AxeSpeed));
                    Debug.Log(string.Format("Axe Cal Velocity {0}", aiming_axis.normalized * AxeSpeed));
                    axe_instance.transform.rotation = Axe.transform.rotation;


                    //dispatch a flying fake axe for others
                    (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossess_InstantiateFakeFlyingAxe(axe_instance.transform.position, dirAxe, axe_instance.transform.rotation);
                }

                // Reached after either mode spawns an axe, so each spawned axe costs one from the
                // count. The early returns above leave the count unchanged.
                TroopUnitThrowingAxe troopUnitThrowingAxe_1 = (TroopUnitReference as TroopUnitThrowingAxe);
                if (null != troopUnitThrowingAxe_1)
                    troopUnitThrowingAxe_1.AxeCount--;

            }

        }

        /// <summary>
        /// "WILLUNDERATTACK" and "UNDERATTACK" are handled the same way. A unit already attacking
        /// ignores both; otherwise a melee attacker becomes the target, and both branches of the
        /// random roll set DODGE.
        /// </summary>
        protected override void OnBattleMsg(string msg, System.Object w, System.Object l)
        {
            ///全局消息
            if (msg == "WILLUNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                    return;

                TroopUnit attacker = w as TroopUnit;

                //trigger by melee
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = attacker;
                    if (UnityEngine.Random.Range(0, 100) > (50))
                    { //undefined
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;

                    }
                    else
                    {//Front
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }

                }


            }
            if (msg == "UNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                    return;

                TroopUnit attacker = w as TroopUnit;

                //trigger by melee
                if (attacker.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = attacker;
                    if (UnityEngine.Random.Range(0, 100) > (50))
                    { //undefined
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }
                    else
                    {//Front
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                    }

                }

            }
        }

        /// <summary>
        /// AI melee attack: approach the target, swing, apply damage after AttackCastTime if the
        /// target is still in reach, then return toward the troop slot if the unit strayed.
        /// </summary>
        protected override IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            m_lastAttack = false;

            //1:先走到target面前
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            Vector3 startPoint = TroopUnitReference.transform.position;
            // The approach is bounded by the WaitForTimeOut that MoveToTarget returns. Losing the
            // target or timing out ends the attack without a swing.
            WaitForTimeOut move2Target = MoveToTarget(2.0f, 0.1f, -1, AttackRange);
            yield return move2Target;
            if ((!IsTargetValid) || (move2Target.IsTimeOut))
                yield break;

            // Both warnings are sent to the target before the swing, so it can react through its
            // own OnBattleMsg.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference);

            //2:发起攻击 /动作对应的攻击命中事件里回调伤害事件 播放动画
            DebugInfo = "攻击动画";
            // The path is cleared so the agent does not keep walking during the swing.
            TroopUnitReference.AgentResetPath();
            Animator _anim = Agent.GetComponentInParent<Animator>();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            // Records when this swing started.
            m_lastAttackTime = Time.time;

            TroopUnitReference.UnitSound.PlaySound(SEWielding);
            //dispatch animation for other
            (TroopUnitReference as TroopUnitThrowingAxe).PunUnitAttack_OthersPlayAnimation();
            TroopUnit lastTarget = TargetSeeking;


            // After the cast time, the hit only lands if the target is still set and alive and
            // within both radii plus AttackRange plus 0.25. For example, radii of 0.5 each and a
            // range of 1 allow a distance of 2.25.
            yield return new WaitForSeconds(AttackCastTime);

            //加入选中敌人的状态检查，如果已经死亡了也会回归正常状态
            if (null != lastTarget)
                if (lastTarget.IsUnitAlive)
                    if ((TroopUnitReference.transform.position - lastTarget.AgentPosition).magnitude <= (TroopUnitReference.Radius + lastTarget.Radius + AttackRange + 0.25f))
                    {

                        // Marks that the last swing connected. It is cleared at the start of every
                        // attack.
                        m_lastAttack = true;
                        lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform);


                        goto LabelEndAttackState;//去掉这个跳转则会播放攻击完回走的效果，开放的话则快速转入回位

                    }


            //如果没有命中也需要设置为失败的状态而不是等待动画结束才失败
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
            // A miss sets the fail status and the Idle trigger straight away, instead of waiting
            // for the animation to finish.
            TroopUnitReference.PunSetTrigger("Idle");

        // Both hit and miss reach this point. A unit more than two grid cells from its troop
        // destination is locked and sent back to its offset within the troop.
        LabelEndAttackState:
            //3：返回自己的部队位置 添加一些硬性条件如果玩家走得太远就强制回归巡逻状态
            if (!TroopUnitReference.IsWithinTroopDestination(GameUtility.GridSize.x * 2.0f))
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                TroopUnitReference.Agent.SetDestination(TroopUnitReference.ParentTroop.Destination + TroopUnitReference.PositionOffsetInTroop);
            }

            DebugInfo = "攻击动画结束";
        }

        /// <summary>
        /// Set by PossessAimingAttack and consumed by the possessed ThrowAxeWeapon branch, so one
        /// release throws at most one axe.
        /// </summary>
        protected bool m_ShouldThrowAxe_PossessMode = false;

        /// <summary>
        /// Raised by every PossessAttack run that passes the cooldown wait. An older run's wait
        /// loop ends as soon as it sees a newer value.
        /// </summary>
        private int m_PossessAttackGeneration = 0;

        /// <summary>
        /// Possessed melee swing. It waits for the cooldown, attaches callbacks that step
        /// aim_status, then loops until the swing finishes or the held input is released at Steady.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            // Cancels any aim in progress: the animator is unfrozen and queued Throw and Attack
            // triggers are cleared so they do not fire after the swing.
            if (aim_status != AimingStatus.None)
            {
                StopCoroutine("StartAiming");
                Animator _anim = this._anim;
                _anim.speed = 1f;
                _anim.ResetTrigger("Throw");
                _anim.ResetTrigger("Attack");
            }

            // If the button is released before the melee cooldown allows an attack, the swing is
            // abandoned.
            while (true)
            {
                if (PossessController.current.CheckPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Attack))
                    break;

                if (PossessController.current.IsAttackInputReleased)
                    yield break;

                yield return null;
            }
            // Animation settings are reset before this run's handlers are attached.
            steady_attack_event.RestAnimationSetting();
            int generation = ++m_PossessAttackGeneration;

            // AttackTrigger from OnAfterAttack lands here, which chains another swing while the
            // button stays held.
            steady_attack_event.OnAttackTrigger += () =>
            {
                StopCoroutine(PossessAttack());
                StartCoroutine(PossessAttack());
            };

            steady_attack_event.OnPreAttack += () =>
            {
                // Each stage handler replaces itself with an empty delegate, so it runs once per
                // sequence.
                steady_attack_event.OnPreAttack = () => { };//one shot event

                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                // Agent speed during the wind-up is the unit's base speed times the event's
                // PreAttack factor. OnSteady and OnAfterAttack change it again.
                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
            };

            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };//one shot event

                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                // Holding the button freezes the animator at the steady pose. The loop below
                // unfreezes it on release.
                if (!PossessController.current.IsAttackInputReleased)
                    _anim.speed = 0;
            };


            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () => { };//one shot event

                aim_status = AimingStatus.Shooting;

                // At most one victim is taken from the attack box. The hit feedback, camera shake
                // and the UNDERATTACK message only happen when that victim is alive before the
                // damage.
                TroopUnit weaponAttackTarget = MeeleWeaponDetection.CheckAttackBox();
                TroopUnitReference.UnitSound.PlaySound(SEAttack);

                if ((null != weaponAttackTarget) && (weaponAttackTarget.IsUnitAlive))
                {
                    weaponAttackTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform);
                    if (null != weaponAttackTarget.TroopUnitColor)
                        weaponAttackTarget.TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                    // The alive check runs again after the damage, so the crosshair shows a kill
                    // instead of a hit when this blow was lethal.
                    if (weaponAttackTarget.IsUnitAlive)
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
                    else
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();


                    PossessCameraEffect.ImpulseDirection impluseDir = PossessCameraEffect.ImpulseDirection.Down;
                    CurrentBaseT<PossessCameraEffect>.current.SetImpulse(0.75f, 1f);
                    CurrentBaseT<PossessCameraEffect>.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_MeeleAttack, impluseDir);
                    CurrentBaseT<PossessCameraEffect>.current.SetNoise(0.35f, 0.5f);
                    CurrentBaseT<PossessCameraEffect>.current.Noise(CurrentBaseT<PossessCameraEffect>.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);

                    BattleUtility.BattleMsg(weaponAttackTarget.gameObject, "UNDERATTACK", TroopUnitReference);
                }

                //attack cool down timer
                PossessController.current.StartPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Attack, 0f);

            };


            steady_attack_event.OnAfterAttack += () =>
            {

                steady_attack_event.OnAfterAttack = () => { };//one shot event

                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;

                // While the button is still held, another swing is triggered; otherwise the
                // animation settings are reset. Both paths set aim_status to None, which ends the
                // loop below.
                if (!PossessController.current.IsAttackInputReleased)
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.None;
                    PossessController.current.IsAttack = false;
                    steady_attack_event.AttackTrigger();
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    PossessController.current.IsAttack = false;
                    steady_attack_event.RestAnimationSetting();
                }




            };

            DebugInfo = "攻击动画";
            TroopUnitReference.AgentResetPath();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);

            //dispatch animation for other
            (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossessAttack_Preparation_OthersJustPlayAnimation();

            //attack procedure
            aim_status = AimingStatus.PreAim;
            //show the aim axe
            throwing_axe_animation_event.OnThrowShowAxe();
            // Marks the controller as attacking for the length of the loop. It is cleared after
            // the loop and in OnAfterAttack.
            PossessController.current.IsAttack = true;

            // Exits when a newer run has started, when OnAfterAttack sets None, or when the input
            // is released at Steady.
            while (true)
            {
                if (generation != m_PossessAttackGeneration)
                    yield break;
                if (AimingStatus.None == aim_status)
                    break;
                if (AimingStatus.Steady == aim_status)
                {
                    // Waits one frame after Steady before checking for release.
                    yield return null;
                    //after steady, check if attack input is released
                    {
                        if (PossessController.current.IsAttackInputReleased)
                        {
                            _anim.speed = 1;
                            //dispatch animation for other
                            (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossessAttack_OthersJustPlayAnimation();

                            break;
                        }
                    }
                }
                yield return null;
            }

            PossessController.current.IsAttack = false;
            _anim.speed = 1;

        }

        /// <summary>
        /// Knockdown, knockback or chaos returns an empty string. Any other state returns the
        /// localized axe-man "cannot aim" message.
        /// </summary>
        public override string CanNotAimReason()
        {
            if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos)
                return "";

            return LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Possess_Message_AxeMan_CanNot_Aim");

        }

        /// <summary>
        /// Aiming needs either the possessed throwing ability or at least one axe left, and is
        /// refused while knocked down, knocked back or in chaos.
        /// </summary>
        public override bool CanAiming()
        {

            if ((!TroopUnitReference.ContainProperty("KeyAbilityPossessThrowingAxe")) && ((TroopUnitReference as TroopUnitThrowingAxe).AxeCount <= 0))
                return false;
            if (null != TroopUnitReference)
                if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos)
                    return false;

            return true;
        }

        /// <summary>
        /// Possessed aiming. It refuses to start during another aim stage, during cooldown or when
        /// CanAiming fails. It then starts the throw animation and keeps the zoom camera active
        /// until aim is released.
        /// </summary>
        public override IEnumerator StartAiming()
        {
            Animator _anim = this._anim;
            if (aim_status != AimingStatus.None)
                yield break;


            if (!PossessController.current.CheckPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Aim))
                yield break;

            if (!CanAiming())
                yield break;

            steady_attack_event.RestAnimationSetting();

            // An attack trigger from the animation event replays "Throw" and shows the axe again.
            steady_attack_event.OnAttackTrigger += () =>
            {
                OnUnitCommonEvent("Throw", null, null);
                throwing_axe_animation_event.OnThrowShowAxe();
            };

            steady_attack_event.OnPreAttack += () =>
            {
                steady_attack_event.OnPreAttack = () => { };//one shot event

                aim_status = AimingStatus.PreAim;
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.PreAttackAgentSpeedFix;


                // The first transition has zero duration, so it sets the crosshair at once; the
                // second animates it over 0.2 seconds.
                CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0.8f, new Color(1, 0, 0, 0), duration: 0.0f);
                CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0.0f, Color.red, duration: 0.2f);

            };

            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };//one shot event

                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.SteadyAgentSpeedFix;
                _anim.SetFloat("ThrowAnimationSpeedMultiplier", 1.0f);

                // While aim is held the animator freezes at the steady pose. PossessAimingAttack
                // restores speed 1 to finish the throw.
                if (PossessController.current.IsAiming)
                    _anim.speed = 0.0f;
                CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0f, Color.white);
                CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0.6f, Color.white, 8.0f, 0.02f, 0.4f);

                // With AutoFire on, reaching Steady fires at once through the controller.
                if (PossessBehaviour.AutoFire)
                {
                    PossessController.current.Attack();
                }
            };

            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () => { };//one shot event

                // If aim is still held and the aim cooldown has passed, aim_status is reset to
                // None before StartAiming restarts, because StartAiming exits while any other
                // stage is set.
                if (PossessController.current.IsAiming && PossessController.current.CheckPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Aim))
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.None;
                    StartCoroutine(StartAiming());
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    _anim.speed = 1.0f;
                    steady_attack_event.RestAnimationSetting();
                }
            };

            aim_status = AimingStatus.PreAim;

            // Starts the throw animation and the 1-second pause timer through the same path AI
            // throws use.
            OnUnitCommonEvent("Throw", null, null);
            throwing_axe_animation_event.OnThrowShowAxe();

            //dispatch animation for other
            TroopUnitThrowingAxe troopUnitThrowingAxe = TroopUnitReference as TroopUnitThrowingAxe;
            (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossess_Aim_Preparation_OthersJustPlayAnimation();

            // The wind-up runs at the unit's throw-speed multiplier. OnSteady sets it back to 1.
            _anim.SetFloat("ThrowAnimationSpeedMultiplier", troopUnitThrowingAxe.ThrowAnimationSpeedMultiplier);

            // Blocks AI-path axe spawning until StopAiming finishes.
            m_AimingAnimFin_PossessMode = false;

            // The zoom camera is re-enabled and re-angled every frame. On release, animator and
            // agent speed are restored, but aim_status is left for StopAiming to clear.
            while (true)
            {
                PossessController.current.Possess3rdPersonCameraZoom.enabled = true;
                
                PossessController.current.Update3rdPersonZoomCameraBaseOnAngle();
                
                if (!PossessController.current.IsAiming)
                {
                    _anim.speed = 1.0f;
                    TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                    yield break;
                }
                

                yield return null;
            }
        }

        /// <summary>
        /// Ends possessed aiming: it resets animation and camera, tells other clients to stop, sets
        /// aim_status to None, then after 0.25 seconds clears Idle and allows AI throws again.
        /// </summary>
        public override IEnumerator StopAiming()
        {

            // The local reference is checked after each yield. Unity's overloaded null comparison
            // is true once the component has been destroyed.
            TroopUnitBattle_ThrowingAxe battle = this;

            StopCoroutine(StartAiming());
            yield return null;
            if (null == battle)
                yield break;
            steady_attack_event.RestAnimationSetting();
            PossessController.current.Possess3rdPersonCameraZoom.enabled = false;

            //dispatch animation for other
            (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossess_StopAim_OthersJustPlayAnimation();

            _anim.ResetTrigger("Throw");
            TroopUnitReference.Agent.isStopped = false;

            _anim.SetFloat("Velocity", 0.0f);
            // Idle is triggered only for a living unit that is AI-controlled or whose controller
            // can currently aim.
            if ((null != TroopUnitReference) && TroopUnitReference.IsUnitAlive)
                if ((!TroopUnitReference.IsPossess) || (PossessController.current.CanAiming()))
                    _anim.SetTrigger("Idle");
            _anim.speed = 1.0f;

            aim_status = AimingStatus.None;
            TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;

            CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0.8f, new Color(0, 0, 0, 0), duration: 0.3f);

            // The Idle trigger is cleared after 0.25 seconds so it does not linger.
            yield return new WaitForSeconds(0.25f);

            if (null == battle)
                yield break;

            _anim.ResetTrigger("Idle");
            //show the aim axe
            throwing_axe_animation_event.OnThrowShowAxe();
            m_AimingAnimFin_PossessMode = true;
        }

        /// <summary>
        /// Fires the held aim. It only works from Steady, arms the one-shot throw flag, unfreezes
        /// the animator so it reaches ThrowAxeWeapon, and starts the 1-second aim cooldown.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        {
            if (aim_status != AimingStatus.Steady)
                yield break;

            m_ShouldThrowAxe_PossessMode = true;

            //dispatch animation for other
            (TroopUnitReference as TroopUnitThrowingAxe).PunAxePossess_AimAttack_OthersJustPlayAnimation();

            Animator _anim = this._anim;
            aim_status = AimingStatus.Shooting;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

            // Keeps the crosshair offset at the moment of release.
            CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent = CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent;

            _anim.speed = 1f;

            PossessController.current.StartPossessAttackCoolDown((int)PossessPlayerBattle.PossessAttactType.Aim, 1f);
            CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0.8f, new Color(0, 0, 0, 0), duration: 0.3f);
        }
        /// <summary>
        /// StopAiming is started as a coroutine, so its reset runs over the next frames while the
        /// base exit proceeds at once.
        /// </summary>
        public override IEnumerator ExitPossess()
        {
            StopCoroutine(StartAiming());
            StartCoroutine(StopAiming());
            return base.ExitPossess();
        }


    }


}
