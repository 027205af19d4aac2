/*
 * Drives a mounted archer both under AI control and while a player possesses it. Under AI,
 * CoBattle loops forever: it waits while the troop is navigating, detects targets within
 * ShootRange, waits out AttackInterval, may ride away through CoBattleStalemate, then runs
 * CoBattleAttack, whose timed ease calls CreateArrow to launch a ballistic arrow. Meanwhile Update
 * tunes NavMeshAgent speed in brake, walk and rush tiers. Under possession, StartAiming and the
 * animation-event callbacks move aim_status through Enter, PreAim, Steady and Shooting back to
 * None. PossessAimingAttack fires through CreateArrow_MaxRange, and StopAiming or ExitPossess
 * blend the bow and horse IK back to rest.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using LORVIRA;

using Mivador.AnimationEvent;
using Mivador.Emotion;

namespace Mivador.Unit
{
    public class TroopUnitBattle_HorseArcher : TroopUnitBattleRange, ICavalryPossessMovement
    {
        /// <summary>
        /// When true, CoBattle stays idle while the unit has an agent path and its status is
        /// NAVIGATION, so it only engages after arriving.
        /// </summary>
        public bool OnlyBattleAfterReachDestination = true;

        [Header("行走时, x:最大速度; y:最大加速度 z:距离目的地距离，小于该距离进入行走模式")]
        public Vector3 Walk = Vector3.zero;
        Vector3 ICavalryPossessMovement.Walk
        {
            get { return Walk; }
            set { Walk = value; }
        }

        [Header("高速冲锋时,:最大速度; y:最大加速度")]
        public Vector2 Rush = Vector2.zero;
        Vector2 ICavalryPossessMovement.Rush
        {
            get { return Rush; }
            set { Rush = value; }
        }

        [Header("刹车时, x:最大速度; y:最大加速度 Z:刹车距离 (推荐 y >= 2x)")]
        public Vector3 Brake = Vector3.zero;
        Vector3 ICavalryPossessMovement.Brake
        {
            get { return Brake; }
            set { Brake = value;  }
        }

        [Header("射程")]
        public float ShootRange = 8f;
        /// <summary>
        /// When true, CoBattle skips the CoBattleStalemate retreat even if the target is inside the
        /// stalemate distance.
        /// </summary>
        public bool KeepFormation = false;

        [Header("探测时间间隔,每(DetectInterval)秒探测一次")]
        public float DetectInterval = 0.5f;

        [Header("箭矢预制体")]
        public GameObject PrefabArrow;
        [Header("箭矢发射位置")]
        public Transform FirePos;

        [Header("箭矢速度")]
        public float ArrowSpeed = 12f;
        [Header("箭矢风阻(箭矢逐渐减速)")]
        public float Windage = 1.5f;

        [Header("逃离时移动速度")]
        public Vector2 StalemateSpeedVector2 = new Vector2(1.5f ,2f);
        [Header("逃离持续时间")]
        public Vector2 StalemateDuration = new Vector2(2f, 3f);

        [Header("手动射击射程额外补正")]
        [SerializeField] private float PossessRangeMultiply = 3f;

        [Header("手动瞄准位置修正参数")]
        [SerializeField] private Vector3 cross_hair_fix = new Vector3(0,0.2f,0);
        /// <summary>
        /// Duration handed to the crosshair transition that focuses to red when StartAiming begins.
        /// </summary>
        [SerializeField] private float cross_hair_focus_delay = 0.5f;
        /// <summary>
        /// Aim-point lift used when the third-person zoom is enabled; it is converted into
        /// crosshair space through AimCrosshair.TransformPoint.
        /// </summary>
        [SerializeField] private Vector3 cross_hair_fix_zoom = new Vector3(0 ,2.75f , 0);
        /// <summary>
        /// Launch offset in FirePos local space for zoomed shots; FirePos is first turned toward
        /// the crosshair, so this offset follows the aim direction.
        /// </summary>
        [SerializeField] private Vector3 cross_hair_firepos_fix = new Vector3(2 , 2 , 10);

        /// <summary>
        /// Source of the OnAttackTrigger, OnPreAttack, OnSteady and OnAfterAttack callbacks that
        /// drive the possessed aiming state machine.
        /// </summary>
        [SerializeField] private UnitAnimationSteadyAttackEvent steady_attack_event = null;




        /// <summary>
        /// Both animation-event components are fetched in AfterInit from TroopUnitReference. Every
        /// IK write below goes through them, so they must exist before any firing or aiming code
        /// runs.
        /// </summary>
        protected Mivador.AnimationEvent.ArcherAnimationEvent _aae = null;
        protected Mivador.AnimationEvent.HorseAnimationEvent _hae = null;



        [Header("弓骑兵IK修正参数")]
        [SerializeField] private float AnimIKFixX = 0;
        [SerializeField] private float AnimIKFixZ = 0;
        [SerializeField] private Vector2 LimitIKPercentX = new Vector2(0.2f ,0.75f);

        /// <summary>
        /// _horseSpeedFlag is a one-shot request to re-evaluate walk mode once a fresh path is
        /// ready. _horseWalkMode then latches the slow walk tier until it is cleared.
        /// </summary>
        private bool _horseSpeedFlag = false;
        private bool _horseWalkMode = false;

        protected override void OnAwake()
        {
            _targetSeekingValidChanged.OnValueChanged += (bool a, bool b) => 
            {
            };
        }

        protected override void AfterInit()
        {
            _aae = TroopUnitReference.GetComponent<ArcherAnimationEvent>();
            _hae = TroopUnitReference.GetComponent<HorseAnimationEvent>();
        }

        private void OnDrawGizmosSelected()
        {
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
            }
        }

        /// <summary>
        /// Copies per-unit tuning onto this component and ignores a null item. ShootRange takes the
        /// far edge of the radar range.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (data == null)
            {
                return;
            }

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            ShootRange = data.RadarDetectRange.y;
            StalemateSpeedVector2 = data.StalemateSpeed;

            ArrowSpeed = data.RangeArrowSpeed;
            Windage = data.RangeArrowWindage;

            // Both ends equal AttackInterval, so the Random.Range in CoBattle always yields
            // exactly the attack interval as the retreat duration.
            StalemateDuration = new Vector2(data.AttackInterval, data.AttackInterval);
        }

        /// <summary>
        /// Picks agent speed and acceleration from the remaining path length, checked in this
        /// order: Brake.z, then Walk.z or walk mode, then Rush. For example, with Brake.z = 3 and
        /// Walk.z = 10, 2 units left brakes, 7 walks and 20 rushes.
        /// </summary>
        private void UpdateHorseSpeed()
        {
            Agent.autoBraking = true;

            if (Agent.autoBraking)
            {
                if (_horseSpeedFlag)
                {
                    if (!Agent.pathPending && Agent.hasPath)
                    {
                        // The 4-unit margin means a path that starts only slightly beyond Walk.z
                        // latches walk mode, so the horse walks the whole trip instead of briefly
                        // rushing.
                        if (Agent.remainingDistance < Walk.z + 4)
                        {
                            _horseWalkMode = true;
                        }

                        _horseSpeedFlag = false;
                    }
                }

                Agent.updateRotation = true;

                if (Agent.remainingDistance < Brake.z)
                {
                    Agent.speed = Brake.x;
                    // Acceleration is never below the current speed magnitude, so the agent can
                    // shed its present velocity in about one second. For example, moving at 6 with
                    // Brake.y = 4 gives acceleration 6.
                    Agent.acceleration = Mathf.Max(Brake.y, Agent.velocity.magnitude);
                }
                else if (Agent.remainingDistance < Walk.z || _horseWalkMode)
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
        }

        /// <summary>
        /// Per frame, AI only: speed tiers, plus turning toward the target or the nearest candidate
        /// while the agent has no path to steer it.
        /// </summary>
        void Update()
        {
            if (!IsInit())
            {
                return;
            }

            // A possessed unit is steered by the player, so the agent speed and facing logic must
            // not fight the controls.
            if (TroopUnitReference.IsPossess)
            {
                return;
            }

            UpdateHorseSpeed();

            if (TroopUnitReference.IsPossess == false)
            {
                if (Agent.hasPath == false)
                {
                    if (IsTargetValid)
                    {
                        LookAtTroopUnitTarget();
                    }
                    else
                    {
                        LookAtTroopOrTroopNearestTarget();
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to attack warnings sent by enemy archers through BattleUtility.BattleMsg, where w
        /// is the attacker. It is ignored during this unit's own TARGET_ATTACK, so an incoming shot
        /// does not interrupt its firing.
        /// </summary>
        protected override void OnBattleMsg(string msg, object w, object l)
        {
            if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                return;

            TroopUnit tr = w as TroopUnit;

            if (tr == null)
            {
                return;
            }

            // The sender becomes the current target even for unrecognised messages, as long as it
            // is a TroopUnit.
            TargetSeeking = tr;

            if (msg == "WILLUNDERATTACK")
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
            }
            else if (msg == "UNDERATTACK")
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
                return;
            }
        }


        /// <summary>
        /// On DropEnd, Random.Range(0, 100) &gt; 70 shows an Angry emotion about 30% of the time,
        /// through the EmotionMgr instance keyed "Shield".
        /// </summary>
        protected override void OnUnitCommonEvent(string eventName, object w, object l)
        {
            switch (eventName)
            {
                case "DropEnd":
                    if (Random.Range(0f, 100f) > 70f)
                    {
                        Share<EmotionMgr>.Instance("Shield").ShowEmotion(this.TroopUnitReference, "Angry");
                    }
                    break;
                default:
                    break;
            }

        }


        #region Attack
        //弓矢生成后，矢にかかる力を加える
        protected void CreateArrow()
        {
            if (!IsTargetValid)
                return;


            // The launch point sits 0.5 units from FirePos toward the left-hand IK target, which
            // is the bow hand.
            Vector3 first_parabola_fire_position = FirePos.position + (_aae.IKLeftHand.position - FirePos.position).normalized * 0.5f;

            float distance = (first_parabola_fire_position - TargetSeeking.MassCenter).magnitude;
            float distance_2 = GameUtility.HorizonOffset(first_parabola_fire_position, TargetSeeking.MassCenter).magnitude;

            // Horizontal distance of 6 or less gives no scatter, 9 gives ±0.5 on x and z, and 12
            // or more gives the full ±1 around the target's mass centre.
            float percent = Mathf.Clamp01((distance_2 - 6f) / 6f);

            Vector3 final_parabola_fire_position = TargetSeeking.MassCenter + new Vector3(Random.Range(-1f , 1f) , 0 , Random.Range(-1f , 1f)) * percent;

            // Fixed 50-degree elevation; the result's x is used as horizontal speed and y as
            // vertical speed when the velocity is built below.
            Vector2 speedV = ProjectileUtility.ProjectileSpeedV(ArrowSpeed, Windage, first_parabola_fire_position, final_parabola_fire_position, Mathf.Tan(50f * Mathf.Deg2Rad));

            GameObject arrow = GameObject.Instantiate<GameObject>(PrefabArrow);
            arrow.transform.position = first_parabola_fire_position;
            WeaponArrow waarrow = arrow.GetComponent<WeaponArrow>();
            waarrow.DefaultDamage = TroopUnitReference.DefaultDamage;
            waarrow.GroupID = TroopUnitReference.ParentTroop.GroupID;
            waarrow.TU = TroopUnitReference;

            Rigidbody r = arrow.GetComponent<Rigidbody>();
            Vector3 hrztn = GameUtility.HorizonOffset(final_parabola_fire_position, first_parabola_fire_position).normalized;

            // The horizontal unit direction toward the aim point is scaled by speedV.x, and
            // speedV.y becomes the vertical component.
            r.velocity = new Vector3(hrztn.x * speedV.x, speedV.y, hrztn.z * speedV.x);

            // The arrow's nose points along its launch velocity.
            arrow.transform.rotation = Quaternion.LookRotation(r.velocity, Vector3.up);

            WindageSim ws = arrow.GetComponent<WindageSim>();

            if (ws != null)
            {
                ws.Windage = Windage;
            }

            // The bow hand is pushed 2 units along the shot direction so the arm visibly follows
            // the release.
            _aae.IKLeftHand.transform.position = first_parabola_fire_position + r.velocity.normalized * 2f;
        }


        /// <summary>
        /// Player-shot variant: it fires along a given direction for a fixed range and does not
        /// depend on a target. max_errors randomises the range by ±max_errors; damage below 0 means
        /// the unit's DefaultDamage; firepos_offset is in FirePos local space.
        /// </summary>
        protected void CreateArrow_MaxRange(Vector3 direction , float max_range , GameObject arrow_prefab , float max_errors = 1f , float damage = -1f , bool using_windage = false , Vector3? firepos_offset = null)
        {
            Vector3 first_parabola_fire_position = Vector3.zero;

            // Turns FirePos toward the crosshair first, so TransformPoint with firepos_offset
            // below is measured along the aim line.
            FirePos.LookAt(CurrentBaseT<LORVIRA.PossessController>.current.AimCrosshair.transform.position);

            if (!firepos_offset.HasValue)
            {
                first_parabola_fire_position = FirePos.position + (_aae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
            }
            else
            {
                first_parabola_fire_position = FirePos.TransformPoint(firepos_offset.Value) + (_aae.IKLeftHand.position - FirePos.position).normalized * 0.5f;
            }


            // The range error is drawn once per arrow. For example, with max_range 24 and
            // max_errors 1, the arrow is sized for a range between 23 and 25.
            Vector3 hrztn = ProjectileUtility.ProjectileVelocity_Range_Parabola(max_range + Random.Range(-max_errors , max_errors), direction);

            GameObject arrow = GameObject.Instantiate<GameObject>(arrow_prefab);
            arrow.transform.position = first_parabola_fire_position;
            WeaponArrow waarrow = arrow.GetComponent<WeaponArrow>();
            waarrow.DefaultDamage = (damage < 0f) ? TroopUnitReference.DefaultDamage : damage;
            waarrow.GroupID = TroopUnitReference.ParentTroop.GroupID;
            waarrow.TU = TroopUnitReference;

            Rigidbody r = arrow.GetComponent<Rigidbody>();
            r.velocity = hrztn;

            arrow.transform.rotation = Quaternion.LookRotation(r.velocity, Vector3.up);

            WindageSim ws = arrow.GetComponent<WindageSim>();

            if (ws != null)
            {
                if (using_windage)
                {
                    ws.Windage = Windage;
                }
                else
                {
                    // Without windage the WindageSim component is switched off, so the arrow
                    // follows an undamped parabola matching the range formula.
                    ws.enabled = false;
                }
            }

            ///弓の左手のIKにベクトルを伝える
            _aae.IKLeftHand.transform.localPosition = FirePos.localPosition + r.velocity.normalized * 1f;
        }


        /// <summary>
        /// One AI volley. It picks a target, marks TARGET_ATTACK (which blocks OnBattleMsg
        /// retargeting) and warns the target. It then raises the bow IK over 0.333 s and spawns the
        /// arrow when the 0.6 s ease finishes. Both eases cancel themselves if the unit is
        /// possessed or dies mid-draw.
        /// </summary>
        protected IEnumerator CoBattleAttack()
        {
            #region Auto Cast

            DetectTargets();

            // DispatchEnemies chooses from what DetectTargets just gathered, so detection must
            // come first.
            _targetAttack = null;
            _targetAttack = DispatchEnemies();
            TargetSeeking = _targetAttack;

            if (IsTargetValid == false)
            {
                yield break;
            }

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            #endregion

            // Sends both messages to the target's GameObject; a receiving horse archer switches to
            // DODGE on either one.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference , null);
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference , null);


            /*攻撃前アニメ*/
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);

            // The ease callback overwrites IKPercent each tick from 0 to 1, so it starts at zero
            // to avoid a jump from an earlier pose.
            _aae.IKPercent = 0f;


            LORVIRAEase ik_ease = new LORVIRAEase();
            ik_ease.OnEasing += (float percent) =>
            {
                if (TroopUnitReference != null && TroopUnitReference.IsUnitAlive)
                {
                    _aae.IKPercent = percent;
                }
                if (TroopUnitReference.IsPossess || !TroopUnitReference.IsUnitAlive)
                {
                    ik_ease.Cancel();
                    _aae.IKPercent = 0f;
                }
            };
            ik_ease.StartEasing(0.333f, LORVIRAEase.EaseType.linear, null);


            LORVIRAEase fire_ease = new LORVIRAEase();
            fire_ease.OnEasing += (float percent) =>
            {
                if (TroopUnitReference.IsPossess || !TroopUnitReference.IsUnitAlive)
                {
                    fire_ease.Cancel();
                }
            };
            fire_ease.OnFinish += () =>
            {
                if (TroopUnitReference != null && TroopUnitReference.IsUnitAlive)
                {
                    CreateArrow();
                }
            };
            // The arrow is created only in OnFinish, and only if the unit still exists and is
            // alive at the 0.6 s mark.
            fire_ease.StartEasing(0.6f, LORVIRAEase.EaseType.linear, null);

            // The callback recomputes the 50-degree launch direction from FirePos toward the
            // target each time it runs and keeps the bow hand 0.7 units along it; it returns false
            // once the target is no longer valid.
            yield return new WaitForTimeOut(1f, () =>
            {

                if (IsTargetValid == false)
                    return false;

                Vector3 fire_position = FirePos.position;
                Vector3 attack_position = TargetSeeking.MassCenter;
                Vector2 speedV = ProjectileUtility.ProjectileSpeedV(ArrowSpeed, Windage, fire_position, attack_position, Mathf.Tan(50f * Mathf.Deg2Rad));
                Vector3 hrztn = GameUtility.HorizonOffset(attack_position, fire_position).normalized;

                Vector3 shoot_velocity = new Vector3(hrztn.x * speedV.x, speedV.y, hrztn.z * speedV.x);

                _aae.IKLeftHand.transform.position = fire_position + shoot_velocity.normalized * 0.7f;

                return true;
            });
        }


        /// <summary>
        /// Rides to a NavMesh point at least distance away from the target while keeping roughly
        /// the same radius around it. The point is re-planned whenever WaitForTimeOut runs the
        /// lambda. stalemateAngle is the starting yaw offset in degrees, and the agent is set to
        /// stalemateSpeed.
        /// </summary>
        protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
        {
            // TARGET_LOCK is set before the agent check, so the status changes even when the
            // coroutine exits early.
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;


            if (Agent.enabled == false)
            {
                yield break;
            }


            yield return new WaitForTimeOut(duration, 0.5f, () =>
            {
                // Detection uses a radius just beyond the far stalemate distance; losing the
                // target there ends re-planning for this pass.
                DetectTargets((CurStalemateDistance.y + 0.2f));

                if (IsTargetValid == false)
                {
                    return false;
                }

                float v3_angle = stalemateAngle;


                Vector3 sample_position_positive = Vector3.positiveInfinity;
                Vector3 sample_position_negative = Vector3.positiveInfinity;


                bool sample_positive_result = false;
                bool sample_negative_result = false;

                //正数计数
                float positive_count = 0;
                //负数计数
                float negative_count = 0;

                // Sweeps from stalemateAngle in +5 degree steps, 36 samples covering 0 to 175
                // degrees, and stops at the first acceptable point; the loop below does the same
                // in the negative direction.
                for (int i = 0; i < 36; i++)
                {
                    // The sampling radius is the larger of the current distance and distance + 2,
                    // plus 0.1. For example, at 3 units from the target with distance 5,
                    // candidates are placed 7.1 units out.
                    float fck = Mathf.Max(DistanceFromTarget(), distance + 2) + 0.1f;
                    Vector3 target_offset = GameUtility.HorizonOffset(TroopUnitReference.transform.position, TargetSeeking.transform.position).normalized;
                    NavMeshHit nmh;


                    // Candidates are rotated about the target from the unit's bearing and snapped
                    // to the NavMesh within 2 units using the agent's area mask.
                    if (NavMesh.SamplePosition(TargetSeeking.transform.position + Quaternion.Euler(0 ,v3_angle , 0) * target_offset * fck, out nmh, 2f, Agent.areaMask))
                    {
                        // Snapping can pull a point inward, so a candidate is rejected unless its
                        // horizontal distance from the target is still at least distance.
                        if (GameUtility.HorizonOffset(TargetSeeking.transform.position, nmh.position).sqrMagnitude >= distance * distance)
                        {
                            sample_position_positive = nmh.position;
                            sample_positive_result = true;
                            break;
                        }
                    }

                    positive_count += 5;
                    v3_angle += 5;
                }

                // The angle is reset so the negative sweep starts from the same bearing as the
                // positive one.
                v3_angle = stalemateAngle;

                for (int i = 0; i < 36; i++)
                {
                    float fck = Mathf.Max(DistanceFromTarget(), distance + 2) + 0.1f;
                    Vector3 target_offset = GameUtility.HorizonOffset(TroopUnitReference.transform.position, TargetSeeking.transform.position).normalized;
                    NavMeshHit nmh;


                    if (NavMesh.SamplePosition(TargetSeeking.transform.position + Quaternion.Euler(0, v3_angle, 0) * target_offset * fck, out nmh, 2f, Agent.areaMask))
                    {
                        if (GameUtility.HorizonOffset(TargetSeeking.transform.position, nmh.position).sqrMagnitude >= distance * distance)
                        {
                            sample_position_negative = nmh.position;
                            sample_negative_result = true;
                            break;
                        }
                    }

                    v3_angle -= 5;
                    negative_count += 5;
                }


                float v3_positive = (sample_position_positive - TroopUnitReference.transform.position).sqrMagnitude;
                float v3_negative = (sample_position_negative - TroopUnitReference.transform.position).sqrMagnitude;

                // A side with no hit keeps positiveInfinity and its flag stays false, so the
                // sample distances computed above never decide the choice. If neither side
                // succeeds, the destination is left unchanged.
                if (sample_positive_result == true && sample_negative_result == false)
                {
                    Agent.destination = sample_position_positive;
                }

                if (sample_negative_result == true && sample_positive_result == false)
                {
                    Agent.destination = sample_position_negative;
                }

                if (sample_negative_result && sample_positive_result)
                {
                    // Prefers the side needing less rotation. For example, a positive hit at step
                    // 3 (count 15) beats a negative hit at step 5 (count 25); on a tie the
                    // negative side wins.
                    Agent.destination = (positive_count < negative_count) ? sample_position_positive : sample_position_negative;
                }

                // Speed is set even when no new destination was found, so the unit keeps its
                // current route at the retreat speed.
                Agent.speed = stalemateSpeed;
                return true;
            });

            yield return null;
        }

        #endregion
        /// <summary>
        /// Main AI loop; it only ends when the component stops the coroutine.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (!IsInit())
            {
                yield return null;
            }

            // A random 0.1–0.3 s start delay keeps units spawned together from firing in lockstep.
            yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));

            bool firstTime = true;

            // Wait condition for the attack interval: it returns false as soon as a target comes
            // within just inside the far stalemate distance.
            System.Func<bool> callback = () => 
            {
                DetectTargets(ShootRange);
                if (TargetWithinRect(CurStalemateDistance.y - 0.1f))
                {
                    return false;
                }

                return true;
            };

            while (true)
            {
                _targetAttack = null;

                // While travelling under OnlyBattleAfterReachDestination, the loop just polls
                // every 0.1 s.
                if (OnlyBattleAfterReachDestination && TroopUnitReference.AgentHasPath && TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.NAVIGATION)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    // Reset to NONE before detection, so the navigation check above no longer
                    // holds on the next pass if the agent still has a path.
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;



                    DetectTargets(ShootRange);

                    if (IsTargetValid == false)
                    {
                        yield return new WaitForSeconds(0.1f);
                    }
                    else
                    {

                        // The very first engagement fires immediately; every later one first waits
                        // AttackInterval and may retreat.
                        if (firstTime)
                        {
                            firstTime = false;
                        }
                        else
                        {

                            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                            // Polls the callback every 0.2 s for up to AttackInterval.
                            yield return new WaitForTimeOut(AttackInterval, 0.2f, callback);

                            // A target still inside the far stalemate distance after the wait
                            // triggers a retreat with randomised distance, duration, speed and a
                            // ±15 degree starting angle.
                            if (TargetWithinRect(CurStalemateDistance.y) && KeepFormation == false)
                            {
                                yield return StartCoroutine(CoBattleStalemate(Random.Range(CurStalemateDistance.x, CurStalemateDistance.y), Random.Range(StalemateDuration.x, StalemateDuration.y), Random.Range(StalemateSpeedVector2.x, StalemateSpeedVector2.y), Random.Range(-15f , 15f)));
                            }
                        }



                        // Waits for the whole volley coroutine, including its final aiming wait,
                        // before re-checking targets.
                        yield return StartCoroutine(CoBattleAttack());

                        DetectTargets(ShootRange);

                        // With nothing left in range, the unit rejoins its troop's destination;
                        // the flags passed here are forwarded to SetDestination unchanged.
                        if (IsTargetValid == false)
                        {
                            TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
                        }
                    }
                }
            }
        }



        public override IEnumerator PossessAttack()
        {
            return base.PossessAttack();
        }

        /// <summary>
        /// Possession only, and called every frame from StartAiming. It aims the bow hand along the
        /// launch direction for the camera forward, then feeds the horse IK a signed yaw and a
        /// pitch derived from the camera.
        /// </summary>
        public void SetIKPosition()
        {
            if (TroopUnitReference.IsPossess == false)
            {
                return;
            }

            Vector3 camera_fwd = CurrentBaseT<LORVIRA.CameraController>.current.Cam.transform.forward;
            Vector3 soldier_fwd = TroopUnitReference.transform.forward;
            Vector3 firepos = FirePos.position;

            // Only the direction of this range-tuned launch velocity is used: the hand target is
            // 1.5 units from FirePos along it.
            Vector3 ik_position = ProjectileUtility.ProjectileVelocity_Range_Parabola(ShootRange, camera_fwd);

            _aae.IKLeftHand.transform.position = firepos + ik_position.normalized * 1.5f;

            // Both forwards are flattened to the x/z plane so only yaw is compared.
            Vector2 camera2_fwd = new Vector2(camera_fwd.x , camera_fwd.z);
            Vector2 horse2_fwd = new Vector2(soldier_fwd.x , soldier_fwd.z);

            //Calculate angle between two vector

            //cos<x,y>=\frac{x_1x_2+y_1y_2}{\sqrt{x_1^2+y_1^2}\cdot\sqrt{x_2^2+y_2^2}}
            //arccos()

            float direction = horse2_fwd.x * camera2_fwd.y - horse2_fwd.y * camera2_fwd.x;
            // The sign of the 2D cross product gives left or right; when direction is 0 it
            // counts as positive.
            float angle = Mathf.Acos(Mathf.Clamp((camera2_fwd.x * horse2_fwd.x + camera2_fwd.y * horse2_fwd.y) / (camera2_fwd.magnitude * horse2_fwd.magnitude), -1f, 1f)) * Mathf.Rad2Deg * (direction < 0 ? -1f : 1f);

            // Yaw is mapped over −180..180 after the AnimIKFixX offset. For example, a horse
            // facing +z with the camera facing +x gives direction −1 and an angle of −90.
            float percentX = _hae.Angle2Percent(angle + AnimIKFixX, -180, 180);
            // Camera pitch is mapped over 25..175 after the AnimIKFixZ offset, and the result goes
            // to the horse's Z IK channel.
            float percentY = _hae.Angle2Percent(CurrentBaseT<LORVIRA.PossessController>.current.CameraAngleY + AnimIKFixZ, 25, 175);

            _hae.IKPercentX = percentX;
            _hae.IKpercentZ = percentY;

            DebugText(string.Format("Set Target Percentage, X: {0}, Z: {1}" , percentX , percentY));
        }

        #region Possess Implement

        public override string CanNotAimReason()
        {
            return "";
        }

        /// <summary>
        /// Aiming is refused during knockdown, knockback or chaos; with no unit reference it is
        /// allowed.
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
        /// Starts one draw cycle and is re-entered for each follow-up shot through OnAttackTrigger.
        /// It exits if a cycle is already running or cooldown 1 is not ready, wires the animation
        /// callbacks, and then each frame, while the controller reports aiming, updates IK and
        /// keeps the zoom on.
        /// </summary>
        public override IEnumerator StartAiming()
        {
            //瞄准工作状态时，无法继续进行瞄准
            if (aim_status != AimingStatus.None)
            {
                yield break;
            }

            if (!CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown(1))
                yield break;

            steady_attack_event.RestAnimationSetting();

            // Fired by AttackTrigger from OnAfterAttack. It restarts this coroutine for the next
            // arrow, which passes the None guard because OnAfterAttack has just reset the status.
            steady_attack_event.OnAttackTrigger += () =>
            {
                steady_attack_event.DebugText("Attack Animation Start!");

                this.StopCoroutine("StopAiming");
                this.StartCoroutine(StartAiming());
            };


            // Each stage handler checks the expected previous status and then replaces its
            // delegate with a no-op, so repeated animation events cannot advance the state twice.
            steady_attack_event.OnPreAttack += () =>
            {
                //确保只触发1次
                if (aim_status != AimingStatus.Enter)
                    return;

                steady_attack_event.OnPreAttack = () => { };


                aim_status = AimingStatus.PreAim;
            };


            steady_attack_event.OnSteady += () =>
            {
                //确保只触发1次
                if (aim_status != AimingStatus.PreAim)
                    return;

                steady_attack_event.OnSteady = () => { };

                aim_status = AimingStatus.Steady;

                if (CurrentBaseT<PossessController>.current.IsAiming)
                {
                    // Freezing the animator holds the bow at full draw for as long as the player
                    // keeps aiming.
                    _anim.speed = 0f;
                }

                // Snaps the crosshair to its start state, then animates the steady transition.
                CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0 , Color.white , 0f , 0 , 0);
                CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(1f, Color.white, 8, 0.02f, 0.4f);


                // With AutoFire, the shot is requested as soon as the draw is steady, without
                // player input.
                if (PossessBehaviour.AutoFire)
                {
                    CurrentBaseT<PossessController>.current.Attack();
                }
            };


            // Runs after the release animation. It only acts for a shot taken in Shooting, and it
            // chains another cycle only while aiming continues and the cooldown has expired.
            steady_attack_event.OnAfterAttack += () => 
            {
                if (aim_status != AimingStatus.Shooting)
                    return;

                steady_attack_event.OnAfterAttack = () => { };

                if (CurrentBaseT<PossessController>.current.IsAiming && CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown(1))
                {
                    steady_attack_event.DebugText("Prepare for another round");

                    aim_status = AimingStatus.None;

                    steady_attack_event.AttackTrigger();
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");

                    aim_status = AimingStatus.None;
                    steady_attack_event.RestAnimationSetting();
                }
            };


            _anim.ResetTrigger("Idle");
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            _anim.speed = 1f;


            // Enter is the status OnPreAttack waits for, so it must be set after the callbacks are
            // attached and the attack animation is triggered.
            aim_status = AimingStatus.Enter;


            // The crosshair first jumps to its current offset with transparent red, then focuses
            // to solid red over cross_hair_focus_delay.
            CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent, new Color(1 , 0 , 0 , 0), 0f, 0f, 0f);
            CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(0f, Color.red, cross_hair_focus_delay, 0f, 0f);


            while (true)
            {
                if (CurrentBaseT<PossessController>.current.IsAiming == false)
                {
                    break;
                }

                SetIKPosition();

                if (_aae.IKPercent < 1)
                {
                    // The bow IK weight rises by deltaTime per frame, reaching full weight about
                    // one second after aiming starts.
                    _aae.IKPercent = Mathf.Clamp01(_aae.IKPercent + Time.deltaTime);
                }

                CurrentBaseT<LORVIRA.PossessController>.current.Possess3rdPersonCameraZoom.enabled = true;
                yield return null;
            }


            steady_attack_event.DebugText("StartAiming Coroutine Stop");
            _anim.SetTrigger("Idle");
        }
        /// <summary>
        /// Ends aiming and eases the IK back. battle is this component captured before each yield;
        /// Unity's overloaded null check makes it compare null after destruction, so the coroutine
        /// stops instead of touching a destroyed object.
        /// </summary>
        public override IEnumerator StopAiming()
        {
            TroopUnitBattle_HorseArcher battle = this;

            this.StopCoroutine(nameof(StartAiming));

            yield return null;

            //记得检测
            if (null == battle)
                yield break;

            CurrentBaseT<PossessController>.current.Possess3rdPersonCameraZoom.enabled = false;
            steady_attack_event.RestAnimationSetting();


            if (TroopUnitReference != null && TroopUnitReference.IsUnitAlive)
            {
                // Idle is triggered for a live unit when it is not possessed or the controller
                // still allows aiming.
                if (TroopUnitReference.IsPossess == false || CurrentBaseT<PossessController>.current.CanAiming())
                    _anim.SetTrigger("Idle");
            }

            _anim.ResetTrigger("Attack");

            yield return null;

            //记得检测
            if (null == battle)
                yield break;


            CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(1f, new Color(0 ,0 , 0 ,0), 0.3f, 0f, 0f);

            aim_status = AimingStatus.None;

            _anim.speed = 1;

            // Lerping with factor deltaTime * 10 closes roughly 10% of the gap per frame at 100
            // fps. The horse IK returns to the 0.5 centre, and the loop stops at once if aiming
            // resumes.
            while (TroopUnitReference.IsPossess && Mathf.Abs(_aae.IKPercent) > 0.01f)
            {
                if (CurrentBaseT<PossessController>.current.IsAiming)
                {
                    yield break;
                }
                _aae.IKPercent = Mathf.Lerp(_aae.IKPercent, 0, Time.deltaTime * 10f);
                _hae.IKPercentX = Mathf.Lerp(_hae.IKPercentX, 0.5f, Time.deltaTime * 10f);
                _hae.IKpercentZ = Mathf.Lerp(_hae.IKpercentZ, 0.5f, Time.deltaTime * 10f);
                _hae.SetSpineRotation();
                yield return null;

                //记得检测
                if (null == battle)
                    yield break;
            }

            // If possession ended before the blend finished, the IK values are snapped straight to
            // rest.
            if (!TroopUnitReference.IsPossess)
            {
                _aae.IKPercent = 0;
                _hae.IKPercentX = 0.5f;
                _hae.IKpercentZ = 0.5f;
            }
        }

        /// <summary>
        /// Fires the player's arrow, but only from a Steady draw. It starts cooldown 1 for 0.3 s,
        /// marks Shooting so OnAfterAttack can chain the next cycle, and records the crosshair
        /// spread that scales the random error below.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        {
            if (aim_status != AimingStatus.Steady)
            {
                yield break;
            }

            CurrentBaseT<PossessController>.current.StartPossessAttackCoolDown(1 , 0.3f);
            this.StopCoroutine(StartAiming());
            aim_status = AimingStatus.Shooting;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent = CurrentBaseT<UI_BattleUI_CrosshairController>.current.CrosshairOffsetPercent;

            // For example, ShootRange 8 with the default multiplier of 3 gives a manual range of
            // 24.
            float firing_range = ShootRange * PossessRangeMultiply;

            _anim.speed = 1;

            CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(1f, new Color(0, 0, 0, 0), 0.3f, 0f, 0f);

            yield return null;

            Vector3 direction;
            // One random value from −0.5 to 0.5 is applied equally to x, y and z, and scaled by
            // the recorded crosshair spread, so a tighter crosshair gives a smaller error.
            Vector3 fix = Vector3.one * UnityEngine.Random.Range(-0.5f , 0.5f) * CurrentBaseT<UI_BattleUI_CrosshairController>.current.RecordOffsetPercent;

            // Zoomed and unzoomed shots use different aim corrections; both play the shooting
            // sound and a forward camera impulse.
            if (CurrentBaseT<PossessController>.current.Possess3rdPersonCameraZoom.enabled)
            {
                // Parabolic 轨迹公式
                // x^2 = 2 * speed^2 / gravity * (1 - cos^2(theta)) * y

                float speed = ProjectileUtility.ProjectileSpeed_Range_Parabola(firing_range);
                // The aim point is the crosshair lifted by cross_hair_fix_zoom * g / speed,
                // converted to world space, and measured from FirePos. The arrow then fires
                // without windage from the cross_hair_firepos_fix launch offset.
                direction = CurrentBaseT<PossessController>.current.AimCrosshair.transform.TransformPoint((cross_hair_fix_zoom * Physics.gravity.magnitude / speed)) - FirePos.position + fix;
                CreateArrow_MaxRange(direction, firing_range, PrefabArrow, 1f, -1, false, cross_hair_firepos_fix);

                TroopUnitReference.UnitSound.PlaySound(SEShooting);
                CurrentBaseT<PossessCameraEffect>.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_ArrowShooting, PossessCameraEffect.ImpulseDirection.Forward);
            }
            else
            {
                Vector3 camera_fwd = CurrentBaseT<LORVIRA.CameraController>.current.Cam.transform.forward;

                Vector3 ik_position = ProjectileUtility.ProjectileVelocity_Range_Parabola(ShootRange, camera_fwd);

                // The lift uses the speed needed for the unmultiplied ShootRange. For example,
                // with g 9.81, a velocity magnitude of 10 and the default fix, the direction gains
                // about 0.196 upward.
                direction = camera_fwd + fix + cross_hair_fix * Physics.gravity.magnitude / ik_position.magnitude;
                CreateArrow_MaxRange(direction, firing_range, PrefabArrow, 1f);

                TroopUnitReference.UnitSound.PlaySound(SEShooting);
                CurrentBaseT<PossessCameraEffect>.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_ArrowShooting, PossessCameraEffect.ImpulseDirection.Forward);
            }

            yield return null;
        }

        /// <summary>
        /// Starts StopAiming so the IK and crosshair reset, then hands back the base exit routine
        /// for the caller to run.
        /// </summary>
        public override IEnumerator ExitPossess()
        {
            this.StopCoroutine("StartAiming");
            this.StartCoroutine(StopAiming());
            return base.ExitPossess();
        }
        #endregion

        /// <summary>
        /// Handle of the pending restart; while it is non-null, further StartBattle calls return
        /// early so only one waiter exists.
        /// </summary>
        private Coroutine _lastCoResetBattleCoroutine;
        private IEnumerator CoResetBattleCoroutine()
        {
            while (TroopUnitReference.AgentIsStopped)
            {
                yield return null;
            }

            base.StartBattle();
            _lastCoResetBattleCoroutine = null;
        }

        /// <summary>
        /// Starts combat immediately if the agent is moving. Otherwise it defers until the agent is
        /// no longer stopped, polling each frame in CoResetBattleCoroutine, which clears the handle
        /// after calling the base method.
        /// </summary>
        public override void StartBattle()
        {
            if (_lastCoResetBattleCoroutine != null)
            {
                return;
            }

            // StartCoroutine cannot run on an inactive GameObject, so an inactive unit does not
            // start or queue combat.
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!TroopUnitReference.AgentIsStopped)
            {
                base.StartBattle();
                return;
            }


            _lastCoResetBattleCoroutine = StartCoroutine(CoResetBattleCoroutine());
        }

        protected override void OnUnitDeath(Vector3 velocity)
        { 
        }

        protected override void OnUnitNavigation()
        {
            //导航到目的地后刷新战斗状态
            StartBattle();
        }

        protected override void OnUnitHit()
        {
        }
    }
}
