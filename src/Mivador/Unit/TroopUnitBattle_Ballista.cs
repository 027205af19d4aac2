/*
 * Runs the ballista's combat loop and its aiming, firing and turning sound. CoBattle waits for
 * setup and for the agent to finish its path. It then polls every 0.1 s until a target lies within
 * the ShootRange band or command mode is on. Next it locks, waits out the cooldown, stops the
 * agent and runs CoBattleAttack. That coroutine turns the unit toward a led aim point until it
 * faces or nears the target, then calls Artillery.Fire. The artillery's OnFire handler starts
 * CoAttack, which plays the animation, waits for the animation's fire flag, spawns the arrow
 * locally, relays it over the network and uses up ammo. Update limits speed while the unit turns
 * on its path and counts down the cooldown.
 */
using LORVIRA;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Mivador.Unit
{
    public partial class TroopUnitBattle_Ballista : TroopUnitBattleArtillery, IUnitForceAttackTarget, IAutoFireToggle, IAmmo
    {
        #region ******** Battle ********

        /// <summary>
        /// Cleared on each navigation order. While set, Update neither counts down the cooldown nor
        /// turns auto-fire off. It also lets CoBattleAttack get past its first check, but the
        /// turning loop and the shot itself still need IsAutoFire.
        /// </summary>
        public bool ForceAttack { get; set; }

        [SerializeField]
        private float stopRotationAngle = 5;
        [Header("最大穿透目标数量")]
        public int MaxPenetrationCount = 3;
        [Header("箭矢预制体")]
        public GameObject PrefabArrow;
        [Header("射程")]
        public Vector2 ShootRange = new Vector2(8.0f, 12.0f);
        [Header("箭矢速度")]
        public float ArrowSpeed = 12f;
        [field: SerializeField]
        public float ReloadDuration { get; set; } = 5f;
        [SerializeField]
        protected ParticleSystem sfxPrefab;
        [HeaderAttribute("是否友伤")]
        public bool TeammateDamage;
        [HeaderAttribute("箭矢发射位置")]
        public Transform FirePos;


        /// <summary>
        /// Time.time when the last CoAttack began. CoBattleAttack will not break out to fire until
        /// AttackInterval seconds have passed since then.
        /// </summary>
        private float _internalAttackTimer = 0f;

        /// <summary>
        /// Set to AttackInterval after every shot. CoBattle waits up to AttackInterval for it to
        /// reach zero.
        /// </summary>
        protected float cool_down_timer;

        public Vector3 TargetPos { get; set; }

        

        #endregion

        #region ******** Spec ********

        protected GameObject _TargetPosIndicator;
        /// <summary>
        /// Animation event component on the unit. CoAttack waits on its FireTriggered and
        /// ReloadTriggered flags and clears them after each wait.
        /// </summary>
        AnimationEvent.CatapultAnimationEvent _cae;
        GameObject _lastFakeProjectile;
        [SerializeField]
        float debugAngle;

        void OnDrawGizmosSelected()
        {
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
            }
        }


        public GameObject TargetPosIndicator
        {
            get { return _TargetPosIndicator; }
            // Any existing indicator is destroyed before it is replaced, so assigning null removes
            // it from the scene.
            set
            {
                if (_TargetPosIndicator != null)
                {
                    Destroy(_TargetPosIndicator);
                }
                _TargetPosIndicator = value;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (TargetPosIndicator != null)
            {
                Destroy(TargetPosIndicator);
            }
        }


        #endregion

        #region ******** Override ********
        protected override void OnAwake()
        {
            base.OnAwake();
            InitArtillery();
            sound = this.gameObject.AddComponent<CriAtomSource>();
            sound.loop = true;
            sound.cueSheet = "Unit_NC";
            sound.cueName = "Unit_NC_Turn_P3";

            // When the target-valid flag turns false, targets are searched again from 0 to
            // ShootRange.y. If none is found, the unit rebuilds the troop formation and heads back
            // to the troop's destination.
            _targetSeekingValidChanged.OnValueChanged += (a, b) =>
            {
                if (!b)
                {
                    DetectTargets(0, ShootRange.y);
                    if (!IsTargetValid)
                    {
                        TroopUnitReference.ParentTroop.UpdateTroopFormation();
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                    }
                }
            };

            (TroopUnitReference as TroopUnitBallista).Battle_ballista = this;
        }

        private void InitArtillery()
        {
            var ammo = new LORVIRA.Ammo()
            {
                Icon = ammoIcon,
                Count = ammoCount,
                Prefab = PrefabArrow
            };
            // Firing the artillery starts CoAttack, and a mode change silences the rotation sound.
            var a = new BaseArtillery(cmdIcon, AttackInterval);
            a.AddAmmo(ammo);
            a.OnFire += (pos) =>
            {
                StartCoroutine(CoAttack());
            };
            a.OnChangeMode += StopRotationSound;
            this.Artillery = a;
        }

        protected override void AfterInit()
        {
            // Setup order: cache the animation event component first, then copy the troop's
            // auto-fire state.
            _cae = TroopUnitReference.GetComponent<AnimationEvent.CatapultAnimationEvent>();
            SyncAutoFireStatus();
            Reload();
        }


        protected override void DetectTargets()
        {
            _nearestUnits = DetectMgr.DetectTargets();
            // The first entry of the detected list becomes the target, or null when the list is
            // empty.
            TargetSeeking = _nearestUnits.Count > 0 ? _nearestUnits[0] : null;
        }

        float face_target_angular_speed
        {
            get
            {
                // Three times the agent's turn rate. An agent turning at 120°/s gives 360°/s, and
                // without an agent the rate is 540°/s.
                return (Agent != null) ? Agent.angularSpeed * 3f : 540f;
            }
        }

        protected override void Update()
        {
            base.Update();
            if (false == this.IsInit()) { return; };
            // Only the client that controls this unit's network view runs the steering and
            // cooldown below.
            if (false == TroopUnitReference.InChargeOfThisView)
            {
                return;
            }



            if (TroopUnitReference.ParentTroop.CanOperate)
            {
                if (TroopUnitReference.AgentHasPath)
                {
                    if (TroopUnitReference.Agent.path.corners.Length != 0)
                    {
                        // This compares the horizontal direction to the next path corner with the
                        // current facing. A dot product below 0.9 means about 25.8° or more off.
                        // While turning, speed is capped at 0.5 within 2.5 units of the goal and
                        // at 1.0 otherwise. For example, moving at 3 units/s while 40° off and far
                        // from the goal becomes 1 unit/s.
                        Vector3 offset = GameUtility.HorizonOffset(TroopUnitReference.Agent.path.corners[0], TroopUnitReference.transform.position);
                        if (offset.sqrMagnitude > 0)
                        {
                            offset = offset.normalized;
                            if (offset.sqrMagnitude > 0 && Vector3.Dot(offset, this.transform.forward) < 0.9f)
                            {
                                if (TroopUnitReference.Agent.remainingDistance < 2.5f)
                                {
                                    if (TroopUnitReference.Agent.velocity.sqrMagnitude >= 0.5f * 0.5f)
                                    {
                                        TroopUnitReference.Agent.velocity = TroopUnitReference.Agent.velocity.normalized * 0.5f;
                                    }
                                }
                                else
                                {
                                    if (TroopUnitReference.Agent.velocity.sqrMagnitude >= 1.0f * 1.0f)
                                    {
                                        TroopUnitReference.Agent.velocity = TroopUnitReference.Agent.velocity.normalized * 1.0f;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }


            if (!ForceAttack)
            {
                // The cooldown only runs down while auto-fire is on. With auto-fire off and no
                // operators in the troop, auto-fire is kept off.
                if (IsAutoFire)
                {
                    if (cool_down_timer > 0)
                    {
                        cool_down_timer -= Time.deltaTime;
                        return;
                    }
                }
                else
                {
                    if (false == TroopUnitReference.ParentTroop.HasOperators)
                    {
                        this.ToggleAutoFire(false);
                    }
                }
            }
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
        }

        private void ControlRotationSound(Vector3 dir, float threshold = 5)
        {
            Vector3 selfDir = TroopUnitReference.transform.forward;
            // Setting forward's y to the direction's y makes the angle measure mostly the
            // horizontal difference. With a threshold of 5, an angle of 12 while idle starts the
            // sound, and a later angle of 3 stops it. If the sound has stopped while the unit is
            // still rotating, it is restarted.
            selfDir.y = dir.y;
            float angle = Vector3.Angle(selfDir, dir);
            if (rotating)
            {
                if (angle < threshold)
                {
                    StopRotationSound();
                }
                else if (sound.status == CriAtomSource.Status.Stop)
                {
                    sound.Play();
                }
            }
            else if (angle > threshold)
            {
                StartRotationSound();
            }
            else if (sound.status == CriAtomSource.Status.Playing)
            {
                sound.Stop();
            }
        }

        bool rotating;
        CriAtomSource sound;
        private void StartRotationSound()
        {
            sound.Play();
            rotating = true;
        }
        private void StopRotationSound()
        {
            sound.Stop();
            rotating = false;
        }
        public void Rotate(Vector3 dir)
        {
            // The aim point lies along dir at a random distance within ShootRange from the agent.
            // With defaults, that is 8 to 12 units out. It is stored in TargetPos before the unit
            // turns toward it.
            Vector3 posTarget = TroopUnitReference.AgentPosition + dir * UnityEngine.Random.Range(ShootRange.x, ShootRange.y);
            TargetPos = posTarget;

            
            ControlRotationSound(dir);

            BattleUtility.FaceTarget(TroopUnitReference.gameObject, posTarget, face_target_angular_speed);
        }

        protected void CreateProjectile()
        {
            Vector3 spePos = this.FirePos.position;
            if (sfxPrefab)
            {
                // The muzzle effect appears one unit in front of the fire position.
                Instantiate(sfxPrefab, spePos + this.transform.forward, this.transform.rotation);
            }

            GameObject projectile_go = GameObject.Instantiate(PrefabArrow);
            projectile_go.transform.SetPositionAndRotation(spePos, this.transform.rotation);


            // Only the horizontal part of the unit's forward direction is kept, so the arrow
            // launches level at ArrowSpeed. The default gives 12 units/s.
            Vector3 v = GameUtility.HorizonOffset(TroopUnitReference.transform.forward, Vector3.zero).normalized * (ArrowSpeed);
            projectile_go.GetComponent<Rigidbody>().velocity = v;


            CrossBowArrow projectile = projectile_go.GetComponent<CrossBowArrow>();
            projectile.Owner = TroopUnitReference;
            projectile.TeammateDamage= TeammateDamage;
            projectile.IgnoreUnit(TroopUnitReference);
            projectile.MaxPenetrationCount = this.MaxPenetrationCount;
            projectile.EnableDebugging = this.EnableDebugging;

            (TroopUnitReference as TroopUnitBallista).PunBallista_CreateProjectile_OthersJustPlayAnimation(spePos, this.transform.rotation, v);
            cool_down_timer = AttackInterval;
        }

        protected override Vector3 AIAimingTargetPosFix(TroopUnit target_unit)
        {
            float time_derate = 0.3f;
            if (target_unit == null || target_unit.Agent == null)
            {
                return Vector3.zero;
            }

            Vector3 dir = TroopUnitReference.transform.forward;
            Vector3 dir2 = target_unit.Agent.velocity.normalized;

            // Lead is added only when the target's motion has a positive component along this
            // unit's facing. Stationary targets give a zero direction and no lead. Lead equals
            // velocity × 0.3 × horizontal distance / ArrowSpeed. For example, 4 units/s at 10
            // units with speed 12 gives 4 × 0.3 × 10 / 12 = 1 unit.
            float distX = Vector3.Dot(dir, dir2);
            if (distX > 0)
            {
                float distY = GameUtility.HorizonOffset(target_unit.MassCenter, TroopUnitReference.MassCenter).magnitude;
                return target_unit.Agent != null ? target_unit.Agent.velocity * time_derate * distY / this.ArrowSpeed : Vector3.zero;
            }
            return Vector3.zero;
        }

        #endregion

        #region ******** Ammo and Coroutine ********



        public void Reload(bool forceReload = false)
        {
        }

        public bool IsAutoFire { get; set; }
        public void ToggleAutoFire(bool target_status)
        {
            rotating = false;
            IsAutoFire = target_status;
        }

        public void SyncAutoFireStatus()
        {
            // The state stays false without a troop or an auto-fire toggle ability. Otherwise it
            // is copied from the first ability whose ID contains the toggle name.
            bool status = false;
            if (TroopUnitReference != null && TroopUnitReference.ParentTroop != null)
            {
                for (int i = 0; i < TroopUnitReference.ParentTroop.CurrentListAbility.Count; i++)
                {
                    if (TroopUnitReference.ParentTroop.CurrentListAbility[i].AbilityID.Contains("Ability_AutoFireToggle"))
                    {
                        TroopAbilityAutoFireToggle _autoFire = TroopUnitReference.ParentTroop.CurrentListAbility[i] as TroopAbilityAutoFireToggle;
                        status = _autoFire.TroopAutoFireStatus;
                        break;
                    }
                }
            }
            this.IsAutoFire = status;
        }



        protected IEnumerator CoBattleAttack()
        {
            // The coroutine ends without firing if the target is lost, the agent gains a path, or
            // auto-fire turns off.
            if (!IsAutoFire && !ForceAttack)
            {
                yield break;
            }

            Vector3 posTarget = TargetPos;
            float dot_product_check = 0.99f;
            while (IsAutoFire)
            {

                if (!IsTargetValid)
                {
                    yield break;
                }


                if (this.Agent.hasPath)
                {
                    yield break;
                }
                posTarget = TargetSeeking.MassCenter + AIAimingTargetPosFix(TargetSeeking);
                Vector3 dir = GameUtility.HorizonOffset(posTarget, this.transform.position).normalized;

                // This is a 3D distance check: within 5 units, the unit fires without turning any
                // further, once AttackInterval has passed.
                if ((posTarget - this.transform.position).sqrMagnitude <= 5.0f * 5.0f && Time.time - _internalAttackTimer >= AttackInterval)
                {
                    break;
                }

                Vector3 myTargetDir = GameUtility.HorizonOffset(this.transform.forward, Vector3.zero).normalized;
                // A dot product above 0.99 means the unit faces within about 8.1° of the aim
                // point.
                if (Vector3.Dot(dir, myTargetDir) > dot_product_check && Time.time - _internalAttackTimer >= AttackInterval)
                {
                    DebugText("Target is in Firing Angle, Prepare to fire projectile");
                    break;
                }
                ControlRotationSound(dir);
                // Forward is saved before turning, so after the end of the frame the angle shows
                // how far the unit turned during this frame.
                dir = TroopUnitReference.transform.forward;
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK && TargetSeeking != null)
                {
                    Vector3 _targetPos = TargetSeeking.MassCenter + AIAimingTargetPosFix(TargetSeeking);
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject, _targetPos, face_target_angular_speed);
                    // The agent stops driving rotation, so it cannot overwrite the facing set just
                    // above.
                    Agent.updateRotation = false;
                }

                yield return new WaitForEndOfFrame();
                Vector3 currentDir = this.TroopUnitReference.transform.forward;
                var angle = Vector3.Angle(dir, currentDir);
                debugAngle = angle;
                if (rotating && angle < stopRotationAngle)
                    StopRotationSound();
            }

            // Firing happens only after a break from the loop while auto-fire is still on and the
            // artillery reports it can fire.
            if (IsAutoFire && Artillery != null && Artillery.CanFire)
            {
                Artillery.Fire(posTarget);
                yield return new WaitForSeconds(AttackInterval);
            }
        }

        private IEnumerator CoAttack()
        {
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            TroopUnitReference.PunPlayAttackAnimation(1);

            

            _internalAttackTimer = Time.time;
            // The condition stays true until the animation raises its fire flag, and the timeout
            // caps the wait. Clearing the flag afterwards makes the next shot wait for a new
            // event.
            yield return new WaitForTimeOut(1.0f, ()=>
            {
                return !_cae.FireTriggered;
            });
            _cae.FireTriggered = false;

            CreateProjectile();

            // Only the first ammo entry is reduced, once per shot.
            var ammo = Artillery.Ammos.FirstOrDefault();
            if (ammo != null)
            {
                ammo.Count--;
            }
            SendTutorialMessage();
            yield return new WaitForTimeOut(1.0f, () =>
            {
                return !_cae.ReloadTriggered;
            });
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
            SyncAmmo();
            _cae.ReloadTriggered = false;
            Reload();
        }

        protected override IEnumerator CoBattle()
        {
            while (!this.IsInit())
            {
                yield return null;
            }

            yield return null;

            while (true)
            {
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                while (Agent != null && Agent.hasPath)
                {
                    yield return null;
                }

                // While the troop can be operated but no operator is ready, the search is retried
                // every 0.1 s.
                if (TroopUnitReference.ParentTroop.CanOperate && !TroopUnitReference.ParentTroop.TroopOperator.AtLeastOneOperatorIsReady)
                {
                    yield return new WaitForSeconds(0.1f);
                    continue;
                }

                while (true)
                {
                    // search for target near radius range
                    DetectTargets();

                    HandleCommand();

                    if (IsTargetValid)
                    {
                        // Check for Attack (SQR_Distance)
                        float sqrDistanceEnemy = (GameUtility.HorizonOffset(TroopUnitReference.AgentPosition, TargetSeeking.AgentPosition)).sqrMagnitude;
                        // Squared distances avoid a square root. A distance of 10 gives 100, which
                        // lies between 64 and 144 and is accepted.
                        if (sqrDistanceEnemy <= ShootRange.y * ShootRange.y
                            && sqrDistanceEnemy >= ShootRange.x * ShootRange.x)
                        {
                            break;
                        }
                    }

                    yield return new WaitForSeconds(0.1f);
                    // In command mode the search ends even without a valid target.
                    if (Artillery.CommandMode)
                        break;
                }

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;

                yield return new WaitForTimeOut(AttackInterval, () =>
                {
                    return cool_down_timer > 0;
                });
                // The agent stays stopped for the whole attack. StartBattle calls that arrive
                // meanwhile are deferred until it moves again.
                TroopUnitReference.AgentIsStopped = true;

                yield return StartCoroutine(CoBattleAttack());
                TroopUnitReference.AgentIsStopped = false;








                yield return null;
            }
        }

        IEnumerator CoResetBattleCoroutine()
        {
            // The coroutine waits until the agent is released, restarts the battle, then clears
            // the handle so later StartBattle calls work again.
            while (TroopUnitReference.AgentIsStopped)
            {
                yield return null;
            }
            base.StartBattle();
            _lastCoResetBattleCoroutine = null;
        }

        override public void StartBattle()
        {
            // Only one deferred restart can be pending at a time, and extra calls are ignored
            // until it runs.
            if (_lastCoResetBattleCoroutine != null)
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
        UnityEngine.Coroutine _lastCoResetBattleCoroutine;
        protected override void OnUnitNavigation()
        {
            // A navigation order removes the indicator, drops the forced attack and restarts the
            // battle loop.
            TargetPosIndicator = null;
            ForceAttack = false;
            StartBattle();
        }
        protected override void OnUnitHit()
        {
        }

        #endregion

    }
}
