/*
 * Lets a player or a networked trigger pick a ground point in range of a troop and have that troop
 * throw a grenade at it. OnTrigger shows the target selector and a scaled range ring. The
 * selector's click, or BoltTriggerAbility with a supplied point, both lead to InternalOnClick,
 * which attaches a worker to the troop's first unit and starts it. Workers register in
 * ability_worker_threads and call back to start the cooldown and to report completion, and the
 * troop's CurrentActionAbility is released once that list empties. _lastTroop must be set before
 * InternalOnClick runs, because it decides which troop throws.
 */
using Mivador.Unit;
using Mivador.Weapon;
using Photon.Pun;
using UnityEngine;
using System;
using System.Collections.Generic;
using Mivador.Core;

namespace Mivador.Unit
{
    public class AbilityGrenade : TroopAbilityUpgradableT<AbilityGrenade.Data>,
        ITroopAbilityWorkerThreadMgr, ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        /// <summary>
        /// Per-level tuning read through DataByLevelStartFrom1: the impact collider uses the damage
        /// fields, and target selection and the Bolt range check use SelectorRangeRadius.
        /// </summary>
        [Serializable]
        public class Data
        {
            [Header("手榴弹预制体")]
            public GameObject PrefabGrenade;

            [Header("击倒值")]
            public float KnockDownRatio;

            [Header("是否友伤")]
            public bool TeammateDamage;

            [Header("技能 CD ")]
            public float CD;

            [Header("射程半径（米, 目标点选择范围）")]
            public float SelectorRangeRadius = 1f;

            [Header("中心伤害半径")]
            public float CenterDamageRadius = 2.5f;

            [Header("中心伤害")]
            public int CenterDamage = 50;

            [Header("外围伤害半径")]
            public float OuterDamageRadius = 2.5f;

            [Header("外围伤害")]
            public int OuterDamage = 50;

            [Header("使用次数")]
            public int MaxCount = 3;
        }

        [Header("技能坐标指示器")] public GameObject PosIndicator;
        [Header("技能范围指示器 Prefab")] public GameObject PrefabRangeIndicator;

        /// <summary>
        /// Workers still running for this ability. An empty list makes IsAllFinished true and lets
        /// OnWorkerThreadFinished release the troop.
        /// </summary>
        protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();
        protected GameObject m_InstRangeIndicator;
        /// <summary>
        /// The troop of the last trigger. InternalOnClick throws from its first unit, and Interrupt
        /// does nothing while it is null.
        /// </summary>
        protected Troop _lastTroop = null;

        [Header("最大高度")]
        public float MaxHeight = 3f;

        protected override void Awake()
        {
            base.Awake();
            // Hooks the selector once at startup, inactive children included, so later Show calls
            // in OnTrigger reuse these handlers.
            var target_selector = GetComponentInChildren<SelectTargetIndicator>(true);
            if (target_selector != null)
            {
                target_selector.OnClick += OnClick;
                target_selector.NormalizedMousePos = false;
                // Hiding the selector also hides the range ring and sends the dim-screen message
                // with false, while OnVisible sends it with true.
                target_selector.OnInvisible += () =>
                {
                    if (null != m_InstRangeIndicator)
                        m_InstRangeIndicator.SetActive(false);
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false);
                };
                target_selector.OnVisible += () =>
                {
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true);
                };
                target_selector.OnUpdate += (t, p) =>
                {
                    UpdateRangeIndicatorPos(t);
                };

                // Accepts a point no more than MaxHeight above the first unit, and lower points
                // always pass. With the unit at y 1 and MaxHeight 3, a point at y 3.5 (2.5 higher)
                // is valid and one at y 5 (4 higher) is not. Without a troop or a first unit every
                // point is rejected.
                target_selector.PosValid += (pos) =>
                {
                    if(TroopOwner != null && TroopOwner.Units.Count > 0
                        && TroopOwner.Units[0] != null)
                    {
                        if (TroopOwner.Units[0].transform.position.y >= pos.y
                            || pos.y - TroopOwner.Units[0].transform.position.y <= MaxHeight)
                        {
                            return true;
                        }
                    }
                    return false;
                };
            }
        }

        public override void Init()
        {
            try
            {
                base.Init();
                // Cooldown and charges come from the current level's data, and Count starts full
                // at MaxCount.
                var data = DataByLevelStartFrom1(AbilityLevel);
                CD = data.CD;
                MaxCount = data.MaxCount;
                Count = data.MaxCount;
            }
            catch
            {
            }
        }

        protected override object[] GetDescriptionParams()
        {
            var data = DataByLevelStartFrom1(AbilityLevel);
            // Values are returned in this fixed order: centre radius, centre damage, outer radius,
            // outer damage.
            return new object[] {data.CenterDamageRadius, data.CenterDamage, data.OuterDamageRadius, data.OuterDamage};
        }

        protected override void OnDestroy()
        {
            // The ring is instantiated with no parent, so it must be destroyed here explicitly
            // along with this ability.
            if (null != m_InstRangeIndicator)
            {
                GameObject.Destroy(m_InstRangeIndicator);
                m_InstRangeIndicator = null;
            }

            base.OnDestroy();
        }

        void UpdateRangeIndicatorPos(Troop t)
        {
            if (null != m_InstRangeIndicator)
            {
                // The ring follows the troop's first unit and is hidden when there is no troop or
                // no unit.
                if (null != t && t.Units.Count > 0)
                    m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                else
                    m_InstRangeIndicator.SetActive(false); // 隐藏
            }
        }

        void InternalOnClick(bool valid, Vector3 pos, int abilityLevel)
        {
            // Data is looked up for the level passed in, so Bolt calls can throw at a level other
            // than AbilityLevel.
            var data = DataByLevelStartFrom1(abilityLevel);
            if (valid && _lastTroop != null && _lastTroop.Units.Count > 0)
            {
                // Marking the troop busy with this ability holds it until OnWorkerThreadFinished
                // clears it.
                _lastTroop.CurrentActionAbility = this;
                foreach (var u in _lastTroop.Units)
                {
                    // A worker component left on the unit by an earlier throw is reused.
                    var t = u.GetComponent<AbilityGrenade_WorkerThread>();
                    if (t == null)
                    {
                        t = u.gameObject.AddComponent<AbilityGrenade_WorkerThread>();
                    }

                    t.Ability = this;
                    t.WorkerThreadMgr = this;
                    t.Data = data;
                    t.TakeEffect(pos);
                    // The break makes only the first unit in the list throw, however many units
                    // the troop has.
                    break;
                }

                RecordAbility();
                AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill);
            }
        }

        private void OnClick(bool valid, Vector3 pos)
        {
            // Deselects the selected troop, then throws for the _lastTroop recorded in OnTrigger.
            DeSelTroop(Singleton<TroopMgr>.shared.TroopSelected);
            InternalOnClick(valid, pos, AbilityLevel);
        }

        public float MaxRange => DataByLevelStartFrom1(AbilityLevel).SelectorRangeRadius;

        public override void OnTrigger(Troop t)
        {
            // The ring is created lazily on the first trigger and kept for later ones.
            if (null == m_InstRangeIndicator && null != PrefabRangeIndicator)
            {
                m_InstRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
            }

            base.OnTrigger(t);
            _lastTroop = t;

            var targetSelector = PosIndicator.GetComponentInChildren<SelectTargetIndicator>();

            if (targetSelector != null)
            {
                var data = DataByLevelStartFrom1(AbilityLevel);
                // Show gets the outer blast radius as its valid-area size, while the distance
                // limit from the troop is SelectorRangeRadius.
                var validRange = data.OuterDamageRadius;
                targetSelector.NormalizedMousePos = false;

                targetSelector.TroopOwner = t;
                targetSelector.DistanceConstraintBetweenTroopOwnerAndIndicator = true;
                targetSelector.MaxDistanceConstraint = data.SelectorRangeRadius;
                targetSelector.Show(t, t.Agent, true, validRange);

                if (null != m_InstRangeIndicator)
                {
                    m_InstRangeIndicator.SetActive(true); // 同步显示
                    UpdateRangeIndicatorPos(t);
                    // Setting every animator speed to 0 freezes the ring's animation.
                    foreach (var animator in m_InstRangeIndicator.GetComponentsInChildren<Animator>().EmptyIfNull())
                    {
                        animator.speed = 0;
                    }

                    // The ring scales linearly with the distance limit: a SelectorRangeRadius of
                    // 25 gives a uniform scale of 2.
                    m_InstRangeIndicator.transform.localScale = Vector3.one * targetSelector.MaxDistanceConstraint / 12.5f; // 这个比例
                }
            }
        }

        /// <summary>
        /// 如果只是在内部打断,false：不可打断，true：可打断
        /// </summary>
        public override bool Interrupt()
        {
            // Returns false as soon as any running worker says it cannot be interrupted, and then
            // leaves every worker untouched.
            bool breakable = true;
            if (_lastTroop != null)
            {
                foreach (var t in ability_worker_threads)
                {
                    if (!t.Interruptable)
                    {
                        breakable = false;
                        return breakable;
                    }
                }

                // For workers started by this ability, InterruptEffect reports back through
                // OnWorkerThreadFinished, which removes that worker, so the list shrinks on each
                // pass. Null entries are removed directly.
                while (ability_worker_threads.Count > 0)
                {
                    var t = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (t != null)
                    {
                        t.InterruptEffect();
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }

            return breakable;
        }

        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            // The cooldown starts when the grenade is thrown, after the unit has turned to face
            // the target, and only if the ability is still Available.
            if (Available)
            {
                StartCD();
            }
        }

        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (worker_thread == null || ability_worker_threads == null)
            {
                return;
            }

            // Remove ignores workers that are not in the list, so a second report from the same
            // worker, such as a death after it finished, changes nothing there.
            ability_worker_threads.Remove(worker_thread);

            if (ability_worker_threads.Count == 0 && _lastTroop != null)
            {
                // Clears the troop's action only if it still belongs to this ability, so an
                // ability started in the meantime keeps its claim.
                if (_lastTroop.CurrentActionAbility != null && _lastTroop.CurrentActionAbility == this)
                {
                    _lastTroop.CurrentActionAbility = null; // null means able to use other abilities
                }
            }
        }

        public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;

        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            // Params[0] carries the target point and Params[1] is passed on as l.
            return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1], p.onFinished);
        }

        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            // w must hold a boxed Vector3, because any other type makes this unboxing cast throw.
            Vector3 v = (Vector3)w;

            if (null == t || t.Units.Count == 0 || null == t.Units[0])
            {
                return false;
            }

            var data = DataByLevelStartFrom1(abilityLevelStartFrom1);

            // Range is the straight 3D distance from the first unit, height included. A unit at
            // (0,0,0) and a target at (3,4,0) are 5 m apart, so the target is rejected when
            // SelectorRangeRadius is 1.
            var distanceInMeter = (t.Units[0].transform.position - v).magnitude;
            var rangeInMeter = data.SelectorRangeRadius;
            if (distanceInMeter > rangeInMeter)
            {
                return false;
            }

            // Set before InternalOnClick, which reads it to choose the thrower. valid is passed as
            // true because the range check was done here.
            _lastTroop = t;

            InternalOnClick(true, v, abilityLevelStartFrom1);
            return true;
        }
    }
}
