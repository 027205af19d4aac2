/*
 * Lets a player, or a Bolt call, throw a healing bottle from a troop at a chosen ground point.
 * When triggered, it puts a range indicator on the troop's first unit and shows a target selector
 * limited to the selector radius. A valid click or Bolt call goes through InternalOnClick, which
 * passes the level data to a worker component on the first unit and starts its throw. Worker
 * components register in ability_worker_threads, start the cooldown when the throw begins and
 * remove themselves when done. Once the list is empty, the troop's current action ability is
 * cleared if it is still this one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Core;

namespace Mivador.Unit
{
    /// <summary>
    /// 抛出式医疗包
    /// </summary>
    public class AbilityHealthPackThrowingVersion : TroopAbilityUpgradableT<AbilityHealthPackThrowingVersion.Data>, ITroopAbilityWorkerThreadMgr, ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        /// <summary>
        /// Per-level settings, read through DataByLevelStartFrom1. The same instance goes to the
        /// worker and on to the bottle's heal unit, which reads HealRadius and HP when it lands.
        /// </summary>
        [Serializable]
        public class Data
        {
            /// <summary>
            /// 预制体：投掷型医疗包
            /// </summary>
            [Header("投掷型医疗包预制体")]
            public GameObject PrefabHealthPack;

            /// <summary>
            /// 冷却时间
            /// </summary>
            [Header("技能 CD ")]
            public float CD = 0;
            /// <summary>
            /// Maximum distance between the troop's first unit and the chosen point. Both the
            /// selector's distance constraint and the range check in the Bolt path use it.
            /// </summary>
            [Header("射程半径（米, 目标点选择范围）")]
            public float SelectorRangeRadius = 1;            
            /// <summary>
            /// 医疗半径 (恢复血量范围)
            /// </summary>
            [Header("医疗半径")]
            public float HealRadius = 2.5f;

            /// <summary>
            /// 恢复生命值
            /// </summary>
            [Header("恢复生命值")]
            public int HP = 50;                        

            /// <summary>
            /// 可使用次数
            /// </summary>
            [Header("使用次数")]
            public int MaxCount = 3;
        }

        /// <summary>
        /// 技能坐标指示器
        /// </summary>
        [Header("技能坐标指示器")]
        public GameObject PosIndicator;

        /// <summary>
        /// 技能范围指示器 Prefab
        /// </summary>
        [Header("技能范围指示器 Prefab")]
        public GameObject PrefabRangeIndicator;
        /// <summary>
        /// Created from PrefabRangeIndicator on the first trigger and reused after that. It is
        /// instantiated without a parent, so OnDestroy has to destroy it explicitly.
        /// </summary>
        protected GameObject m_InstRangeIndicator;

        /// <summary>
        /// Worker components currently running for this ability. Interrupt walks the list from the
        /// end, and OnWorkerThreadFinished removes entries as they end.
        /// </summary>
        protected System.Collections.Generic.List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();

        protected override void Awake()
        {
            base.Awake();
            // Inactive children are searched too. Without a selector, no click, visibility or
            // validity handlers are attached.
            var selectTarget = GetComponentInChildren<SelectTargetIndicator>(true);
            if (selectTarget != null)
            {
                selectTarget.OnClick += OnClick;
                selectTarget.NormalizedMousePos = false;
                // Hiding the selector hides the range indicator and sends the dim-screen message
                // with false. Showing it sends true, so the screen is dimmed only while aiming.
                selectTarget.OnInvisible += () => {
                    if(null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(false);
                    }
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false);  
                };
                selectTarget.OnVisible += () =>
                {
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true);
                };
                // Keeps the range indicator centred on the troop's first unit while the selector
                // updates.
                selectTarget.OnUpdate += (t, p) => {
                    UpdateRangeIndicatorPos(t);                    
                };

                // Rejects a point more than 3 units above the first unit, and accepts any point at
                // or below it. Example: with the owner at y 1, a target at y 4 passes (difference
                // 3) and one at y 4.5 fails (difference 3.5). With no owner or no units, the point
                // is invalid.
                selectTarget.PosValid += (pos) =>
                {
                    if (TroopOwner != null && TroopOwner.Units.Count > 0 && TroopOwner.Units[0] != null)
                    {
                        var owner_pos = TroopOwner.Units[0].transform.position;
                        if (owner_pos.y >= pos.y || (pos.y - owner_pos.y) <= 3)
                        {
                            return true;
                        }
                    }
                    return false;
                };                
            }
        }

        #region SaveData

        public override void Init()
        {
            try
            {
                base.Init();
                // Loads the current level's data and refills Count to MaxCount, so each Init
                // resets the remaining uses. An exception here leaves whatever values were already
                // assigned.
                var data = this.DataByLevelStartFrom1(this.AbilityLevel);
                this.CD = data.CD;
                this.MaxCount = data.MaxCount;

                this.Count = data.MaxCount;
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// HealRadius fills placeholder {0} and HP fills {1}. DescriptionByLevelStartFrom1 applies
        /// the same mapping by hand.
        /// </summary>
        protected override object[] GetDescriptionParams()
        {
            var data = this.DataByLevelStartFrom1(AbilityLevel);
            return new object[]
            {
                data.HealRadius,
                data.HP
            };
        }
        public override string DescriptionByLevelStartFrom1(int level)
        {
            string description = "";
            try
            {
                var data = this.DataByLevelStartFrom1(level);
                description = LocalizedDataDescription();
                // Each placeholder is replaced by its value wrapped in a red colour tag. The
                // cooldown text for the level's CD, after ActualCD, is then appended. If anything
                // throws, the text built so far is returned, possibly empty.
                description = description.Replace("{0}", FormatColor(data.HealRadius.ToString(), "#FF0000"));
                description = description.Replace("{1}", FormatColor(data.HP.ToString(), "#FF0000"));
                description += CoolDownDescription(ActualCD(data.CD));
            }
            catch { }
            return description;
        }

        protected override void OnDestroy()
        {
            // The range indicator sits at scene root and would outlive this object, so it is
            // destroyed before the base cleanup.
            if(null != m_InstRangeIndicator)
            {
                Destroy(m_InstRangeIndicator);
                m_InstRangeIndicator = null;
            }

            base.OnDestroy();
        }

        private void UpdateRangeIndicatorPos(Troop t)
        {
            if(null != m_InstRangeIndicator)
            {
                // A missing troop, or one with no units, hides the indicator instead of moving it.
                if(null != t && t.Units.Count > 0)
                {
                    m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                }
                else
                {
                    m_InstRangeIndicator.SetActive(false);
                }
            }            
        }

        /// <summary>
        /// abilityLevel selects the data, so the Bolt path can fire at its own requested level.
        /// Nothing happens for an invalid click or when no troop has been stored.
        /// </summary>
        private void InternalOnClick(bool valid, Vector3 pos, int abilityLevel)
        {
            var data = this.DataByLevelStartFrom1(abilityLevel);
            if (valid && _lastTroop != null && _lastTroop.Units.Count > 0)
            {
                _lastTroop.CurrentActionAbility = this;
                // The loop breaks after the first unit, so only that unit gets a worker and throws
                // one bottle. The worker is added on first use and reused afterwards, with its
                // fields refreshed before every TakeEffect.
                foreach (var tu in _lastTroop.Units)
                {
                    var awt = tu.GetComponent<AbilityHealthPackThrowingVersion_WorkerThread>();
                    if(null == awt)
                    {
                        awt = tu.gameObject.AddComponent<AbilityHealthPackThrowingVersion_WorkerThread>();
                    }
                    awt.Ability = this;
                    awt.WorkerThreadMgr = this;
                    awt.Data = data;
                    awt.TakeEffect(pos);
                    break;
                }
                // The use is recorded and the confirm sound played as soon as the throw starts,
                // not when the bottle lands.
                RecordAbility();
                AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false); 
            }
        }

        protected Troop _lastTroop;
        private void OnClick(bool valid, Vector3 pos)
        {
            // The troop selected in TroopMgr is deselected before the click is applied at this
            // component's own level.
            this.DeSelTroop(Singleton<TroopMgr>.shared.TroopSelected);
            InternalOnClick(valid, pos, this.AbilityLevel);
        }

        public float MaxRange
        {
            get
            {
                return DataByLevelStartFrom1(AbilityLevel).SelectorRangeRadius;
            }
        }

        public override void OnTrigger(Troop t)
        {
            // The range indicator is created once, on the first trigger that has a prefab
            // assigned.
            if(null == m_InstRangeIndicator && null != PrefabRangeIndicator)
            {
                m_InstRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
                
            }
            
            base.OnTrigger(t);
            _lastTroop = t;
            // PosIndicator must be assigned. Its selector is held within SelectorRangeRadius of
            // the troop, while HealRadius is passed to Show as its range argument.
            var indicator = PosIndicator.GetComponentInChildren<SelectTargetIndicator>();
            if (indicator != null)
            {
                var data = this.DataByLevelStartFrom1(AbilityLevel);
                var range = data.HealRadius;
                indicator.NormalizedMousePos = false;
                indicator.TroopOwner = t;
                indicator.DistanceConstraintBetweenTroopOwnerAndIndicator = true;
                indicator.MaxDistanceConstraint = data.SelectorRangeRadius;
                indicator.Show(t, t.Agent, false, range);

                if(null != m_InstRangeIndicator)
                {
                    m_InstRangeIndicator.SetActive(true);
                    UpdateRangeIndicatorPos(t);

                    // Every animator under the range indicator is frozen at speed 0.
                    var ani = m_InstRangeIndicator.GetComponentsInChildren<Animator>();
                    foreach (var a in ani.EmptyIfNull())
                    {
                        a.speed = 0;
                    }

                    // The scale is the selector's maximum distance divided by 12.5. A radius of 25
                    // gives scale 2, and the default radius of 1 gives 0.08.
                    m_InstRangeIndicator.transform.localScale = Vector3.one * indicator.MaxDistanceConstraint / 12.5f;
                }                
            }
        }
        /// <summary>
        /// Returns false and changes nothing if any running worker is not interruptable. Returns
        /// true when no troop has been stored.
        /// </summary>
        public override bool Interrupt()
        {
            bool b = true;
            if (_lastTroop != null)
            {
                foreach (var item in ability_worker_threads)
                {
                    if (!item.Interruptable)
                    {
                        b = false;
                        return b;
                    }
                }
                // Always works on the last entry. InterruptEffect reports back through
                // OnWorkerThreadFinished, which removes that worker, and null entries are removed
                // directly, so the list shrinks to empty.
                while (ability_worker_threads.Count > 0)
                {
                    var awt = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (awt != null)
                    {
                        awt.InterruptEffect();
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// 添加技能线程
        /// </summary>
        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        /// <summary>
        /// 技能线程开始之前
        /// 技能技能拥有者调用
        /// </summary>
        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            // The cooldown starts when the bottle is about to be thrown, and only if the ability
            // is still available.
            if (Available)
            {
                StartCD(1);
            }
        }
        /// <summary>
        /// 技能线程完成之后
        /// 技能执行者调用
        /// </summary>
        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (worker_thread != null && ability_worker_threads != null)
            {
                ability_worker_threads.Remove(worker_thread);
                // When the last worker ends, the troop's current action is cleared only if it
                // still points at this ability. An ability started on the troop since then is left
                // alone.
                if (ability_worker_threads.Count == 0)
                {
                    if (_lastTroop != null && _lastTroop.CurrentActionAbility != null && _lastTroop.CurrentActionAbility == this)
                    {
                        _lastTroop.CurrentActionAbility = null;
                    }
                }
            }
        }

        /// <summary>
        /// 技能线程是否全部完成
        /// </summary>
        public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;

        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            // Params[0] must hold a boxed Vector3 target point, or the cast in the overload
            // throws.
            return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1], p.onFinished);
        }
        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            var pos = (Vector3)w;            
            if (null == t || t.Units.Count == 0 || t.Units[0] == null) return false;
            var data = DataByLevelStartFrom1(AbilityLevel);
            // Fails without firing when the point lies farther than SelectorRangeRadius of the
            // current level from the first unit. Example: with radius 1, a point 1.4 units away
            // returns false.
            var dis = (t.Units[0].transform.position - pos).magnitude;
            var range = data.SelectorRangeRadius;
            if (dis > range) return false;
            // On success, the troop is stored and the throw is fired as a valid click at the
            // requested level.
            _lastTroop = t;
            InternalOnClick(true, pos, abilityLevelStartFrom1);
            return true;
        }
    }
}
