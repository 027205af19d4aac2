/*
 * Casts a fire-arrow barrage from an archer troop at a chosen ground point and leaves a burning,
 * exploding area there. OnTrigger shows the range indicator and selector, and both a click and
 * BoltTriggerAbility lead to InternalOnClick. That method starts one
 * Ability_ArcherFireArrow_WorkerThread per unit, prepares a warning coroutine and spawns the
 * ignite-ground prefab at the target. The workers register and report through AddWorkerThread,
 * OnWorkerThreadStart and OnWorkerThreadFinished. The first start report launches the warning
 * coroutine, which alerts units near the target once per round.
 */
using Mivador.CommonInterface;
using Mivador.Weapon;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Core;

namespace Mivador.Unit
{
    public class Ability_ArcherFireArrowV2 : TroopAbilityUpgradableT<Ability_ArcherFireArrowV2.Data>, ITroopAbilityWorkerThreadMgr, ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        /// <summary>
        /// Per-level tuning, read through DataByLevelStartFrom1.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            /// <summary>
            /// Rounds each worker fires, and also the number of warning rounds sent by
            /// CoArrowAttackMessager.
            /// </summary>
            [HeaderAttribute("射击多少轮")]
            public int FireRound = 3;

            /// <summary>
            /// Set as the ignite-ground visual effect's duration and passed to
            /// PunAbility_ArcherFireArrow_OthersCreateIgniteGroundAnimation.
            /// </summary>
            [HeaderAttribute("点燃地面多长时间")]
            public float GroundIgnitedDuration = 1f;

            [HeaderAttribute("每只火箭伤害多少倍")]
            public float DamageTimes = 1f;

            /// <summary>
            /// Copied, with ExplosionRadius, onto the ignite-ground prefab's
            /// ColliderCauseDamage2Unit.
            /// </summary>
            [HeaderAttribute("落地爆炸伤害")]
            public float ExplosionDamage = 200;

            [HeaderAttribute("落地爆炸半径")]
            public float ExplosionRadius = 1.25f;

            [HeaderAttribute("技能CD")]
            public float CD = 45f;
        }

        [HeaderAttribute("半径")]
        public int RadiusGridCount = 4;

        [HeaderAttribute("射击多少次")]
        public int ShootRound = 3;

        public GameObject PrefabRangeIndicator;

        [HeaderAttribute("点燃地面的特效预制体")]
        public GameObject PrefabIgniteGround;

        [HeaderAttribute("火箭预制体")]
        public GameObject FireArrowPrefab;

        

        protected GameObject m_InstRangeIndicator;

        protected Troop _lastTroop;
        protected List<ITroopAbilityWorkerThread> ability_worker_threads = new();
        /// <summary>
        /// Most recent ignite-ground instance; every instance is also scheduled for destruction 10
        /// seconds after it spawns.
        /// </summary>
        private GameObject m_lastPrefabIgniteGround;
        /// <summary>
        /// True while CoArrowAttackMessager runs, so start reports from several workers launch it
        /// only once.
        /// </summary>
        private bool sending_message = false;
        /// <summary>
        /// Warning enumerator for the latest cast; InternalOnClick creates it, but only
        /// OnWorkerThreadStart starts it.
        /// </summary>
        private IEnumerator current_messager;

        protected override object[] GetDescriptionParams()
        {
            var d = DataByLevelStartFrom1(this.AbilityLevel);
            return new object[] { d.FireRound, d.GroundIgnitedDuration, d.DamageTimes };
        }

        protected override void Awake()
        {
            var indicator = GetComponentInChildren<SelectTargetIndicator>(true);
            if ( indicator != null )
            {
                indicator.OnClick += OnClick;
                // When aiming ends, the range indicator hides and the screen dim is lifted;
                // OnVisible dims the screen again.
                indicator.OnInvisible += ()=>
                {
                    if ( null != m_InstRangeIndicator )
                    {
                        m_InstRangeIndicator.SetActive(false);
                    }
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false);
                };
                indicator.OnVisible += () =>
                {
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true);
                };
                indicator.OnUpdate += (Troop t,Vector3 p) =>
                {
                    UpdateRangeIndicatorPos(t);
                };
            }

            base.Awake();
        }

        public override void Init()
        {
            // Errors from base initialisation or the level lookup are swallowed, leaving CD as it
            // was.
            try
            {
                base.Init();
                this.CD = DataByLevelStartFrom1(this.AbilityLevel).CD;
            } 
            catch
            {
            }
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            var description = "";
            // {0}, {1} and {2} become the round count, burn time and damage multiplier in red, and
            // the cooldown line is appended; any exception returns the text built so far.
            try
            {
                var d = DataByLevelStartFrom1(level);
                description = LocalizedDataDescription();

                description = description.Replace("{0}", FormatColor(d.FireRound.ToString(), "#FF0000"));
                description = description.Replace("{1}", FormatColor(d.GroundIgnitedDuration.ToString(), "#FF0000"));
                description = description.Replace("{2}", FormatColor(d.DamageTimes.ToString(), "#FF0000"));

                description += CoolDownDescription(ActualCD(d.CD));
            } catch { }
            return description;
        }

        protected override void OnDestroy()
        {
            // The indicator is a parentless instance, so it is destroyed here explicitly.
            if ( null != m_InstRangeIndicator )
            {
                GameObject.Destroy(m_InstRangeIndicator);
                m_InstRangeIndicator = null;
            }
            base.OnDestroy();
        }

        private void UpdateRangeIndicatorPos( Troop t)
        {
            if ( null != m_InstRangeIndicator )
            {
                if ( null != t && t.Units.Count > 0 )
                {
                    // The indicator follows the first unit and hides when the troop has no units.
                    m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                }
                else
                {
                    m_InstRangeIndicator.SetActive(false);
                }                
            }
        }

        private void InternalOnClick(bool valid, Vector3 pos, int abilityLevel)
        {
            var d = DataByLevelStartFrom1(abilityLevel);
            // Requires a valid click and a troop that still has units.
            if ( valid && _lastTroop != null && _lastTroop.Units.Count > 0 )
            {
                _lastTroop.CurrentActionAbility = this;
                foreach (var tu in _lastTroop.Units)
                {
                    // Worker components are reused across casts; a unit gets one the first time it
                    // casts.
                    var worker_thread = tu.GetComponent<Ability_ArcherFireArrow_WorkerThread>();
                    if (worker_thread == null)
                    {
                        worker_thread = tu.gameObject.AddComponent<Ability_ArcherFireArrow_WorkerThread>();
                    }
                    worker_thread.Ability = this;
                    worker_thread.WorkerThreadMgr = this;
                    // Damage per arrow is DefaultDamage times DamageTimes, e.g. 20 × 2 = 40, or -1
                    // when no level data exists.
                    worker_thread.Damage = (d == null) ? -1f : tu.DefaultDamage * d.DamageTimes;
                    // Every worker gets a fireInterval of 1.5, the same interval the warning
                    // coroutine waits between rounds.
                    worker_thread.TakeEffect(pos + tu.PositionOffsetInTroop, d.FireRound, FireArrowPrefab, 1.5f,-1f, false);
                }
                // A warning coroutine from an earlier cast is stopped and its flag cleared, so the
                // new one can start.
                if (current_messager != null)
                {
                    StopCoroutine(current_messager);
                    sending_message = false;
                }
                // Only built here; OnWorkerThreadStart starts it once a worker begins firing.
                current_messager = CoArrowAttackMessager(pos, 1.5f, d.FireRound);
                if ( PrefabIgniteGround != null )
                {
                    var inst = Instantiate(PrefabIgniteGround);
                    m_lastPrefabIgniteGround = inst;
                    // The catch-fire component, if present, is given this ability's trigger name.
                    var cafag = inst.GetComponentInChildren<CatchFireActivateGameObject>();
                    if ( cafag != null )
                    {
                        cafag.TriggerName = "Arrow_FireV2";
                    }
                    var ccd = inst.GetComponentInChildren<ColliderCauseDamage2Unit>(true);
                    if ( ccd != null )
                    {
                        // The burning area damages only units whose type has a bit in the UNITS
                        // mask; null targets are skipped.
                        ccd.CanCauseDamage += (TroopUnit source, TroopUnit target) => 
                        {
                            if (target == null) return false;
                            if ((target.TroopUnitType & TroopUnit.TroopUnitTypeEnum.UNITS) == 0) return false;
                            return true;
                        };

                        ccd.ExplosionDamage = d.ExplosionDamage;
                        ccd.ExplosionRadius = d.ExplosionRadius;
                        // Teammates are damaged too, and the casting troop's first unit is
                        // recorded as the weapon's owner.
                        ccd.TeammateDamage = true;
                        var weapon = ccd as IWeaponOwner;
                        if ( null != weapon )
                        {
                            weapon.TU = _lastTroop.Units[0];
                        }
                    }
                    inst.transform.position = pos;
                    // Duration is 1 second when the prefab has no visual effect helper; otherwise
                    // it is GroundIgnitedDuration, or 1 when there is no level data.
                    float duration = 1f;
                    var vfx = inst.GetComponentInChildren<Ability_ArcherFireArrow_VisualEffectHelper>(true);
                    if ( null != vfx )
                    {
                        duration = vfx.Duration = d == null ? 1f : d.GroundIgnitedDuration;
                    }
                    // The instance is removed 10 seconds after spawning, whatever the burn
                    // duration, and the target and duration are passed to
                    // PunAbility_ArcherFireArrow_OthersCreateIgniteGroundAnimation.
                    Destroy(inst, 10f );
                    NetworkSceneAssistCurrent.PunAbility_ArcherFireArrow_OthersCreateIgniteGroundAnimation(pos,duration);
                }
                AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);
            }
        }

        private void OnClick(bool valid, Vector3 pos)
        {
            // Deselects the selected troop before casting at the clicked point.
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Construct);
            InternalOnClick(valid, pos, this.AbilityLevel);
        }

        /// <summary>
        /// Cast range in world units: RadiusGridCount cells of the grid's x size, so 4 cells of
        /// width 2 give 8.
        /// </summary>
        public float MaxRange => RadiusGridCount * GameUtility.GridSize.x;

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            _lastTroop = t;
            // The range indicator is created once and reused.
            if (m_InstRangeIndicator == null)
            {
                m_InstRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
            }
            // Without a captain, neither the indicator nor the selector is shown.
            if (t.Captain != null)
            {
                m_InstRangeIndicator.transform.position = t.Captain.transform.position;
                m_InstRangeIndicator.SetActive(true);

                var selector = GetComponentInChildren<SelectTargetIndicator>(true);
                if (selector != null)
                {
                    float radiusInUnit = RadiusGridCount * GameUtility.GridSize.x;

                    // The selector is held within radiusInUnit of the troop owner.
                    selector.NormalizedMousePos = false;
                    selector.TroopOwner = t;
                    selector.DistanceConstraintBetweenTroopOwnerAndIndicator = true;
                    var d = DataByLevelStartFrom1(AbilityLevel);
                    selector.MaxDistanceConstraint = radiusInUnit;
                    selector.Show(t, t.Agent, false, radiusInUnit);

                    if (null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(true);
                        UpdateRangeIndicatorPos(t);
                        // Indicator animators are frozen, and its scale grows linearly with the
                        // range (MaxDistanceConstraint divided by 12.5).
                        foreach (var animator in m_InstRangeIndicator.GetComponentsInChildren<Animator>().EmptyIfNull())
                        {
                            animator.speed = 0f;
                        }

                        m_InstRangeIndicator.transform.localScale = Vector3.one * selector.MaxDistanceConstraint / 12.5f;
                    }
                }
            }
        }

        public override bool Interrupt()
        {
            bool interruptable = true;
            if (_lastTroop != null)
            {
                // If any worker refuses interruption, return false and leave every worker running.
                foreach (var wt in ability_worker_threads)
                {
                    if (!wt.Interruptable)
                    {
                        interruptable = false;
                        return interruptable;
                    }
                }
                // Workers are interrupted from the end of the list. The loop relies on each
                // InterruptEffect reporting finished, which removes that worker; null entries are
                // removed here.
                while (ability_worker_threads.Count > 0)
                {
                    var wt = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (wt != null)
                    {
                        wt.InterruptEffect();
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }
            return interruptable;
        }

        IEnumerator CoArrowAttackMessager(Vector3 target_pos, float interval, int rounds)
        {
            sending_message = true;
            // Half extents of half a grid cell make the box cover one grid cell centred on the
            // target.
            Bounds detection_bounds = new Bounds();
            detection_bounds.extents = GameUtility.GridSize / 2f;
            LayerMask detection_layermask = LayerMask.GetMask("Reveal");
            int rounds_counter = 0;
            while (rounds_counter < rounds)
            {
                // The warnings stop early when the troop reference is gone.
                if (_lastTroop == null)
                {
                    break;
                }
                    var hits = Physics.OverlapBox(target_pos, detection_bounds.extents, Quaternion.identity, detection_layermask);
                if (hits.Length > 0)
                {
                    for (int i = 0; i < hits.Length; i++)
                    {
                        // Each collider is traced to its parent TroopUnit, which is told it will
                        // be attacked, with the casting troop's first unit as the source. A unit
                        // with several colliders in the box gets several messages.
                        var target_tu = hits[i].GetComponentInParent<TroopUnit>();
                        if (target_tu != null)
                        {
                            BattleUtility.BattleMsg(target_tu.gameObject, "WILLUNDERATTACK", _lastTroop.Units[0]);
                        }
                    }
                }
                // Frame times are summed to wait one interval. With FireRound 3 and an interval of
                // 1.5, warnings go out about 0, 1.5 and 3 seconds after start.
                float interval_timecounter = 0f;
                while (interval_timecounter < interval)
                {
                    interval_timecounter += Time.deltaTime;
                    yield return null;
                }
                ++rounds_counter;
            }
            // Clearing the flag lets a later start report launch a new warning.
            sending_message = false;
        }

        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            // The Available check keeps later start reports from starting the cooldown while the
            // ability is not available.
            if (Available)
            {
                StartCD(1);
            }
            // The warning is launched once per cast, when the first worker starts.
            if (sending_message == false && current_messager != null)
            {
                StartCoroutine(current_messager);
            }
            
        }

        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (worker_thread == null || ability_worker_threads == null) return;
            // Remove ignores workers not in the list, so repeated reports do no harm.
            ability_worker_threads.Remove(worker_thread);
            // The troop is released when the last worker is gone and it is still on this ability;
            // the object cast forces a reference comparison.
            if (ability_worker_threads.Count == 0 && _lastTroop != null && _lastTroop.CurrentActionAbility != null && (object)_lastTroop.CurrentActionAbility == this)
            {
                _lastTroop.CurrentActionAbility = null;
            }
        }

        /// <summary>
        /// True when no workers remain or the list is null.
        /// </summary>
        public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;


        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            // Params[0] is the target point.
            return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1], p.onFinished);
        }

        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            // The first parameter must be a boxed Vector3.
            Vector3 pos = (Vector3)w;
            if (null == t || t.Units.Count == 0 || null == t.Units[0])
            {
                return false;
            }
            // Targets farther than MaxRange from the first unit are rejected; 9 units away with
            // MaxRange 8 fails.
            float dist = (t.Units[0].transform.position - pos).magnitude;
            float MaxRange = RadiusGridCount * GameUtility.GridSize.x;
            if (dist > MaxRange)
            {
                return false;
            }
            // _lastTroop is set before InternalOnClick, which reads it.
            this._lastTroop = t;
            InternalOnClick(true, pos, abilityLevelStartFrom1);
            return true;
        }
    }
}
