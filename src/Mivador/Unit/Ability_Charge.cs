/*
 * Implements a charge ability in which each living unit of a troop runs toward an enemy and ends
 * with a jump attack. OnTrigger shows a target selector limited to the ability's reach and a
 * scaled range indicator. The selector's click goes through OnClick into InternalOnClick, which
 * moves the troop and gives each living unit an Ability_Charge_WorkerThread with a target and a
 * fallback point. BoltTriggerAbility reaches the same path without the selector, and the static
 * BoltCharge uses the troop's own position. Workers register with AddWorkerThread, request the
 * cooldown through OnWorkerThreadStart and deregister through OnWorkerThreadFinished, which
 * releases the troop's CurrentActionAbility once the list is empty.
 */
using Mivador.UI;
using Photon.Pun;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Mivador.Core;


namespace Mivador.Unit
{
    public class Ability_Charge : TroopAbilityUpgradableT<Ability_Charge.Data>, ITroopAbilityWorkerThreadMgr, ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        /// <summary>
        /// Per-level settings picked through DataByLevelStartFrom1. Workers begin sprinting inside
        /// S_Distance_Race and stop approaching to jump inside Distance_Attack, so the ability's
        /// reach is the sum of the two.
        /// </summary>
        [Serializable]
        public class Data
        {
            [Header("距离目标S米快速奔向目标 单位")]
            public float S_Distance_Race;
            [Header("倍数：单位高速移动速度倍数")]
            public float MoveSpeedRatio = 1.5f;
            [Header("距离目标 ? 米发动跳跃攻击 单位：米")]
            public float Distance_Attack = 3f;
            [Header("伤害倍数")]
            public float N_DamageTimes;
            [Header("技能CD (秒)")]
            public float CD = 45f;
            [Header("击倒值临时倍数")]
            public float KnockDownRatioTimes = 2f;
            [Header("绝对时间：播放跳跃动画,(并行) AttackJumpDuration秒 后移动到目标点")]
            public float AttackJumpDuration = 1.10f;
            [Header("绝对时间：播放跳跃动画,(并行) AttackTime 秒后对目标造成伤害")]
            public float AttackTime = 0.33f;
            [Header("绝对时间：跳跃攻击动画总时长 单位秒")]
            public float TotalAnimDuration = 1.10f;

            [Header("刀光特效 prefab")]
            public GameObject PrefabVisualEffect;
            [Header("刀光特效 创建时间:播放跳跃动画,(并行) VisualEffectCreateTime 秒后创建刀光特效")]
            public float VisualEffectCreateTime;
            [Header("刀光特效 持续时间")]
            public float VisualEffectDuration;

            [Header("疾跑特效")]
            public GameObject PrefabVisualEffectRace;
        }

        [Header("技能范围指示器 Prefab")]
        public GameObject PrefabRangeIndicator;

        [Header("技能坐标指示器")]
        public GameObject PosIndicator;

        /// <summary>
        /// x is the enemy search radius for an empty troop and y the radius at FullStrengthCount
        /// units or more; see SelectRange.
        /// </summary>
        [Header("目标拾取范围")]
        public Vector2 SelectTargetRange = new Vector2(1f, 5f);

        [Header("部队满编人数， 对应于 SelectTargetRange.y")]
        public int FullStrengthCount = 25;

        /// <summary>
        /// Troop from the most recent trigger. OnClick acts on it, and OnWorkerThreadFinished
        /// clears its CurrentActionAbility.
        /// </summary>
        protected Troop _lastTroop;

        protected GameObject _Indicator;
        protected GameObject m_InstRangeIndicator;

        [HideInInspector]
        protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();

        protected override void Awake()
        {
            // The selector hooks are attached before base.Awake; the search includes inactive
            // children, so a hidden selector is still found.
            var indicator = GetComponentInChildren<SelectTargetIndicator>(true);
            if (indicator != null)
            {
                indicator.OnClick += OnClick;
                // Hiding the selector also hides the range indicator and sends false to the
                // screen-dim message, undoing the true sent when it becomes visible.
                indicator.OnInvisible += () =>
                {
                    if (null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(false);
                    }
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false);
                };
                indicator.OnVisible += () =>
                {
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true);
                };
                indicator.OnUpdate += (t, p) =>
                {
                    // Keeps the range indicator on the troop's first unit every selector update
                    // while it is shown.
                    UpdateRangeIndicatorPos(t);

                };
            }
            base.Awake();
        }

        protected override object[] GetDescriptionParams()
        {
            // Returns the values for the current level in the same order as the {0} to {3}
            // placeholders filled by DescriptionByLevelStartFrom1.
            var data = DataByLevelStartFrom1(AbilityLevel);
            return new object[]{
                data.S_Distance_Race, data.MoveSpeedRatio, data.Distance_Attack, data.N_DamageTimes
            };
        }

        public override void Init()
        {
            base.Init();
            // Replaces the cooldown with the current level's value after base initialisation.
            CD = DataByLevelStartFrom1(AbilityLevel).CD;
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            var originalDesc = LocalizedDataDescription();
            var data = DataByLevelStartFrom1(level);

            // Placeholders are replaced one by one with red-coloured values, and the cooldown text
            // from ActualCD of the level's CD is appended.
            return originalDesc.Replace("{0}", FormatColor(data.S_Distance_Race.ToString(), "#FF0000"))
                .Replace("{1}", FormatColor(data.MoveSpeedRatio.ToString(), "#FF0000"))
                .Replace("{2}", FormatColor(data.Distance_Attack.ToString(), "#FF0000"))
                .Replace("{3}", FormatColor(data.N_DamageTimes.ToString(), "#FF0000"))
                + CoolDownDescription(
                    ActualCD(data.CD)
                    );
        }

        private void UpdateRangeIndicatorPos(Troop t)
        {
            if (null != m_InstRangeIndicator)
            {
                if (null != t && t.Units.Count > 0)
                {
                    m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                }
                else
                {
                    // With no troop or no units the indicator has nothing to follow, so it is
                    // hidden.
                    m_InstRangeIndicator.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the pick is valid and the troop has units. Otherwise it orders the
        /// troop toward the point, marks this ability as the troop's current action, and starts one
        /// worker per living unit using the data for levelStartFrom1.
        /// </summary>
        private void InternalOnClick(Troop t, bool valid, Vector3 pos, int levelStartFrom1)
        {
            var data = DataByLevelStartFrom1(levelStartFrom1);

            if (valid && null != t && t.Units.Count > 0)
            {
                Vector3 temp_pos;
                temp_pos = pos + new Vector3(0.01f, 0, 0.01f);
                // Moves the whole troop with a move-attack command, with overlap avoidance against
                // other troops, while the workers steer individual units.
                t.SetDestination(temp_pos, false, false);
                Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(t, temp_pos);
                t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, temp_pos);

                // Cleared by OnWorkerThreadFinished only after every worker has deregistered.
                t.CurrentActionAbility = this;

                // Enemies near the clicked point within a radius that scales with troop size,
                // excluding the troop's first unit.
                var ret = Singleton<TroopUnitMgr>.shared.NearestUnits(pos, SelectRange(t), new Vector2(-1, 1), false, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.UNITS, t.Units[0]);
                // Targets are handed out round-robin: with 3 enemies and 5 living units they get
                // enemies 0, 1, 2, 0 and 1. Skipped dead units do not advance the counter.
                int iteration = 0;
                if (null != t)
                {
                    // Reports the charge-confirm tutorial step as complete while the tutorial has
                    // not passed that step.
                    if (TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ABILITY_CHARGE_CONFIRM)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ABILITY_CHARGE_CONFIRM);
                    }

                    foreach (var u in t.Units)
                    {
                        if (null == u || !u.IsUnitAlive)
                            continue;

                        // An existing worker component is reused and re-pointed at this ability
                        // each time, so a unit carries at most one from this code.
                        Ability_Charge_WorkerThread worker = u.GetComponent<Ability_Charge_WorkerThread>();
                        if (null == worker)
                        {
                            worker = u.gameObject.AddComponent<Ability_Charge_WorkerThread>();
                        }
                        worker.WorkerThreadMgr = this;
                        worker.Ability = this;

                        TroopUnit target = null;
                        if (null != ret && ret.Count > 0)
                        {
                            target = ret[iteration % ret.Count];

                            ++iteration;
                        }

                        // The fallback point is the clicked position plus the unit's formation
                        // offset. The worker uses it when there is no target or once the target
                        // has died.
                        worker.TakeEffect(target, pos + u.PositionOffsetInTroop, data);

                        // The confirm sound is played once per living unit.
                        AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill);
                    }
                }
            }
        }
        /// <summary>
        /// Deselects the last triggered troop, then runs the charge with the ability's current
        /// level.
        /// </summary>
        private void OnClick(bool valid, Vector3 pos)
        {
            DeSelTroop(_lastTroop);
            InternalOnClick(_lastTroop, valid, pos, AbilityLevel);

        }

        /// <summary>
        /// Starts a charge without the selector. It finds the troop's own Ability_Charge by
        /// matching its AbilityID against the template from AbilityMgr, or instantiates the
        /// template and adds it to the troop's ability list. It returns null when the troop or its
        /// first unit is missing, there is no AbilityMgr, or no ability results. Unlike
        /// InternalOnClick, it neither moves the troop nor sets _lastTroop or CurrentActionAbility.
        /// </summary>
        public static ITroopAbilityWorkerThreadMgr BoltCharge(Troop troop, int levelStartFrom1 = 1)
        {
            if (null == troop || troop.Units.Count == 0 || null == troop.Units[0])
            {
                return null;
            }

            if (null == AbilityMgr.current)
            {
                return null;
            }

            var t = AbilityMgr.current.AbilityByName("Ability_Charge");
            Ability_Charge ability = null;
            foreach (ITroopAbility ability_test in troop.ListAbility)
            {
                if (ability_test.AbilityID == t.AbilityID)
                {
                    ability = ability_test as Ability_Charge;
                    break;
                }
            }
            if (null == ability)
            {
                ability = GameObject.Instantiate(t.gameObject).GetComponentInChildren<Ability_Charge>(true);
                if (null != ability)
                {
                    troop.ListAbility.Add(ability);
                }
            }
            if (null == ability)
            {
                return null;
            }

            var data = ability.DataByLevelStartFrom1(levelStartFrom1);

            // Enemies are searched around the first unit within the full reach, for example 10 + 3
            // = 13 when S_Distance_Race is 10 and Distance_Attack is 3. Each fallback point is the
            // first unit's position plus the unit's offset.
            var w = troop.Units[0].transform.position;
            var ret = Singleton<TroopUnitMgr>.shared.NearestUnits(w, data.S_Distance_Race + data.Distance_Attack, new Vector2(-1, 1), false, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.UNITS, troop.Units[0]);
            int iteration = 0;
            foreach (var u in troop.Units)
            {
                if (null == u || !u.IsUnitAlive)
                    continue;

                Ability_Charge_WorkerThread worker = u.GetComponent<Ability_Charge_WorkerThread>();
                if (null == worker)
                {
                    worker = u.gameObject.AddComponent<Ability_Charge_WorkerThread>();
                }
                worker.WorkerThreadMgr = ability;
                worker.Ability = ability;

                TroopUnit target = null;
                if (null != ret && ret.Count > 0)
                {
                    target = ret[iteration % ret.Count];

                    ++iteration;
                }

                worker.TakeEffect(target, w + u.PositionOffsetInTroop, data);

                // The sound fields are read from the found or instantiated ability, since this
                // method is static.
                AudioMgr.CriPlayUISound(ability.CriCueSheet_ConfirmSkill, ability.CriCueName_ConfirmSkill);
            }

            return ability;
        }

        /// <summary>
        /// Interpolates the search radius by how full the troop is. With the defaults (1, 5) and
        /// 25, a troop of 10 units gives 1 + 4 × 0.4 = 2.6, and any count of 25 or more gives 5. A
        /// non-positive FullStrengthCount yields y, and a missing troop or troop data yields x.
        /// </summary>
        private float SelectRange(Troop t)
        {
            float range = FullStrengthCount <= 0 ? SelectTargetRange.y : SelectTargetRange.x;
            if (null != t && null != t.Data && FullStrengthCount > 0)
            {
                range = Mathf.Lerp(SelectTargetRange.x, SelectTargetRange.y, Mathf.Clamp01((t.Units.Count * 1f / FullStrengthCount)));
            }

            return range;
        }


        /// <summary>
        /// The same reach that OnTrigger applies as the selector's maximum distance from the troop.
        /// </summary>
        public float MaxRange
        {
            get
            {
                var data = DataByLevelStartFrom1(AbilityLevel);
                return data.S_Distance_Race + data.Distance_Attack;
            }
        }

        public override void OnTrigger(Troop t)
        {
            // The range indicator is instantiated on first use and reused by later triggers.
            if (null == m_InstRangeIndicator && null != PrefabRangeIndicator)
            {
                m_InstRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
            }
            base.OnTrigger(t);
            _lastTroop = t;

            SelectTargetIndicator si = PosIndicator.GetComponentInChildren<SelectTargetIndicator>();
            if (null != si)
            {
                var targetRange = SelectRange(t);

                // The selector is tied to the troop and kept within the charge reach of it, and
                // SelectRange is passed as the size it shows.
                si.NormalizedMousePos = false;
                si.TroopOwner = t;
                si.DistanceConstraintBetweenTroopOwnerAndIndicator = true;

                var data = DataByLevelStartFrom1(AbilityLevel);
                si.MaxDistanceConstraint = data.S_Distance_Race + data.Distance_Attack;
                si.Show(t, t.Agent, true, targetRange);


                if (null != m_InstRangeIndicator)
                {
                    m_InstRangeIndicator.SetActive(true);
                    UpdateRangeIndicatorPos(t);
                    foreach (var anim in m_InstRangeIndicator.GetComponentsInChildren<Animator>().EmptyIfNull())
                    {
                        // The indicator's animators are frozen at speed 0.
                        anim.speed = 0f;
                    }
                    // The scale grows linearly with the reach, for example 13 / 12.5 = 1.04.
                    m_InstRangeIndicator.transform.localScale = Vector3.one * si.MaxDistanceConstraint / 12.5f;
                }
            }


            // Reports the charge-select tutorial step as complete while the tutorial has not
            // passed that step.
            if (TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ABILITY_CHARGE_SELECT)
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ABILITY_CHARGE_SELECT);
            
            }
        }


        /// <summary>
        /// Returns false without stopping anything if any worker is not interruptable. Otherwise it
        /// interrupts workers from the end of the list; each InterruptEffect removes its worker
        /// through OnWorkerThreadFinished, which is what lets the loop end. Null entries are
        /// removed directly. It returns true when there is no last troop.
        /// </summary>
        public override bool Interrupt()
        {

            bool ret = true;
            if (null != _lastTroop)
            {
                foreach (var worker in ability_worker_threads)
                {
                    if (!worker.Interruptable)
                    {
                        ret = false;
                        return ret;
                    }
                }

                while (ability_worker_threads.Count > 0)
                {
                    var worker = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (null != worker)
                    {
                        worker.InterruptEffect();
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Workers call this on every approach pass inside sprint range, so the Available check
        /// decides whether a given call starts the cooldown.
        /// </summary>
        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            if (Available)
            {
                StartCD(1);
            }
        }

        /// <summary>
        /// There is no duplicate check, so each run of a worker's charge must add it only once.
        /// </summary>
        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (null == worker_thread || null == ability_worker_threads)
                return;
            // Removes one occurrence, and a worker that is not in the list changes nothing, so
            // repeated reports of the same worker are harmless.
            ability_worker_threads.Remove(worker_thread);
            // remove after ability have finished/interrupted all workerthreads
            if (ability_worker_threads.Count == 0 && null != _lastTroop && _lastTroop.CurrentActionAbility != null && (object)_lastTroop.CurrentActionAbility == this)
            {
                _lastTroop.CurrentActionAbility = null;
            }
        }

        #region Bolt

        /// <summary>
        /// Params[0] must hold a boxed Vector3, or the cast throws. The method returns true in all
        /// other cases.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            _lastTroop = p.troop;
            Vector3 pos = (Vector3)p.Params[0];
            InternalOnClick(p.troop, true, pos, p.abilityLevelStartFrom1);

            return true;
        }

        /// <summary>
        /// True when no worker is registered, including when the list is null.
        /// </summary>
        public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;

        [Obsolete("Use BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p) instead")]
        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            _lastTroop = t;
            Vector3 pos = (Vector3)w;
            InternalOnClick(t, true, pos, abilityLevelStartFrom1);

            return true;
        }
        #endregion
    }
}
