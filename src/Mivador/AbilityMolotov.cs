namespace Mivador
{
    namespace Unit
    {
        using Mivador.Weapon;
        using System;
        using System.Collections.Generic;
        using UnityEngine;
        using Mivador.Core;

        /// <summary> 燃烧弹 </summary>
        public class AbilityMolotov : TroopAbilityUpgradableT<AbilityMolotov.Data>
                                    , ITroopAbilityWorkerThreadMgr
                                    , ITroopAbilityHasTargetSelector
                                    , IBoltTriggerAbility
                                    , ITroopAbilityRangeConstraint // 使用约束
        {
            /// <summary>
            /// One entry per level; the level picks the entry through DataByLevelStartFrom1.
            /// </summary>
            [Serializable]
            public class Data
            {
                /// <summary> 燃烧罐子预制体 </summary>
                [Header("燃烧罐预制体")]
                public GameObject PrefabMolotov;
                /// <summary> 地面燃烧时间 </summary>
                [Header("地面燃烧时间")]
                public float GroundIgnitedDuration;
                /// <summary> 是否友伤 </summary>
                [Header("是否友伤")]
                public bool TeammateDamage;

                /// <summary> 冷却时间 </summary>
                [Header("技能 CD ")]
                public float CD;
                /// <summary> 最大射程距离 </summary>
                [Header("射程半径（米, 目标点选择范围）")]
                public float SelectorRangeRadius = 1;
                /// <summary> 燃烧形成的爆炸范围大小 </summary>
                [Header("燃烧伤害范围(仅供 UI 使用,实际范围请调整相应的预制体)")]
                public float DamageRadius = 2.5f;
                /// <summary> 伤害数值 </summary>
                [Header("燃烧伤害")]
                public int Damage = 50;
                /// <summary> 最大使用次数 </summary>
                [Header("使用次数")]
                public int MaxCount = 3;
            }

            /// <summary> 技能坐标指示器 </summary>
            [Header("技能坐标指示器")]
            public GameObject PosIndicator;

            /// <summary> 技能坐标范围指示器 </summary>
            [Header("技能范围指示器 Prefab")]
            public GameObject PrefabRangeIndicator;
            protected GameObject m_InstRangeIndicator = null;

            /// <summary> 最大高度 </summary>
            [Header("最大高度")]
            public float MaxHeight = 3;

            /// <summary> 上一次点击的troop </summary>
            protected Troop _lastTroop;

            /// <summary> worker threads </summary>
            protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();

            /// <summary> 覆盖 </summary>
            protected override void Awake()
            {
                base.Awake();

                // The search includes inactive children, since the indicator is normally hidden
                // until it is triggered.
                SelectTargetIndicator sti = this.GetComponentInChildren<SelectTargetIndicator>(true);
                if (null != sti)
                {
                    sti.OnClick += (bool valid, Vector3 pos) => { this.OnClick(valid, pos); };
                    sti.NormalizedMousePos = false;
                    sti.OnInvisible += () =>
                    {
                        if (null != this.m_InstRangeIndicator)
                            this.m_InstRangeIndicator.SetActive(false);

                        // Screen dimming is turned on when the indicator shows and off when it
                        // hides, and the range ring is hidden with it.
                        Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false);
                    };
                    sti.OnVisible += () => { Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true); };
                    sti.OnUpdate += (Troop t, Vector3 p) => { this.UpdateRangeIndicatorPos(t); };
                    // A target is accepted if it is not above the first unit, or above it by at
                    // most MaxHeight; with no units every target is rejected.
                    sti.PosValid += (Vector3 pos) =>
                    {
                        if (null != this.TroopOwner && this.TroopOwner.Units.Count > 0 && null != this.TroopOwner.Units[0])
                            if (this.TroopOwner.Units[0].transform.position.y >= pos.y || (pos.y - this.TroopOwner.Units[0].transform.position.y) <= this.MaxHeight)
                                return true;
                        return false;
                    };
                }
            }

            /// <summary> 覆盖 </summary>
            public override void Init()
            {
                // Any exception is swallowed, so missing level data leaves CD and counts at their
                // earlier values.
                try
                {
                    base.Init();

                    // 更新数据
                    Data data = this.DataByLevelStartFrom1(this.AbilityLevel);
                    this.CD = data.CD;
                    this.MaxCount = data.MaxCount;
                    this.Count = data.MaxCount;
                }
                catch { }
            }

            /// <summary> 覆盖 </summary>
            protected override object[] GetDescriptionParams()
            {
                Data data = this.DataByLevelStartFrom1(this.AbilityLevel);
                return new object[3] { data.DamageRadius, data.GroundIgnitedDuration, data.Damage };
            }

            /// <summary> 覆盖 </summary>
            protected override void OnDestroy()
            {
                if(null != m_InstRangeIndicator)
                {
                    UnityEngine.Object.Destroy(m_InstRangeIndicator);
                    m_InstRangeIndicator = null;
                }

                base.OnDestroy();
            }

            /// <summary> 更新半径指示器的位置 </summary>
            private void UpdateRangeIndicatorPos(Troop t)
            {
                // The ring follows the first unit; with no units left it is hidden, not left in
                // place.
                if(null != this.m_InstRangeIndicator)
                {
                    if(null != t && t.Units.Count > 0)
                        this.m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                    else
                        this.m_InstRangeIndicator.SetActive(false);
                }
            }
            /// <summary> 内部点击事件 </summary>
            /// <param name="abilityLevel">指定等级，以防止指定等级后_lastTroop的等级被更改导致获得的 Data 错误</param>
            private void InternalOnClick(bool valid, Vector3 pos, int abilityLevel)
            {
                // The level is passed in rather than read here, so a networked call uses the
                // caster's level.
                Data data = DataByLevelStartFrom1(abilityLevel);

                // 合法点击
                if (valid && null != _lastTroop && _lastTroop.Units.Count > 0)
                {
                    _lastTroop.CurrentActionAbility = this;

                    // 英雄来执行一次同时触发的动作,单兵种英雄
                    foreach (var ut in _lastTroop.Units)
                    {
                        AbilityMolotov_WorkerThread amw = ut.GetComponent<AbilityMolotov_WorkerThread>();
                        if (null == amw)
                            amw = ut.gameObject.AddComponent<AbilityMolotov_WorkerThread>();

                        amw.Ability = this;
                        amw.WorkerThreadMgr = this;
                        amw.Data = data;
                        amw.TakeEffect(pos, data.PrefabMolotov);

                        break;
                    }

                    //是否可用ActiveAbility，这里记录一个全局的冷却时间
                    RecordAbility();

                    //音效
                    AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill);
                }
            }

            /// <summary> 单击指示器 </summary>
            private void OnClick(bool valid, Vector3 pos)
            {
                // Deselection and the CD start happen on every click, valid or not.
                DeSelTroop(Singleton<TroopMgr>.shared.TroopSelected);

                InternalOnClick(valid, pos, AbilityLevel);

                //开始冷却
                StartCD();
            }

            /// <summary> 覆盖,射程半径（米） </summary>
            public float MaxRange => DataByLevelStartFrom1(AbilityLevel).SelectorRangeRadius;

            /// <summary> 触发激活 </summary>
            public override void OnTrigger(Troop t)
            {
                // 第一次则实例化
                if(null == m_InstRangeIndicator && null != PrefabRangeIndicator)
                    m_InstRangeIndicator = UnityEngine.Object.Instantiate(PrefabRangeIndicator);

                base.OnTrigger(t);

                // 临时记录
                this._lastTroop = t;

                SelectTargetIndicator sti = this.PosIndicator.GetComponentInChildren<SelectTargetIndicator>();
                if (null != sti)
                {
                    Data data = this.DataByLevelStartFrom1(AbilityLevel);
                    // The damage radius only sizes the cursor marker; the throw range is the
                    // separate constraint set below.
                    float radius = data.DamageRadius;

                    sti.NormalizedMousePos = false;
                    sti.TroopOwner = t;

                    // 添加约束
                    sti.DistanceConstraintBetweenTroopOwnerAndIndicator = true;
                    sti.MaxDistanceConstraint = data.SelectorRangeRadius;// 最大的伤害距离

                    sti.Show(t, t.Agent, true, radius);

                    // ps：需要Z环动画时取消下面。
                    if (null != this.m_InstRangeIndicator)
                    {
                        this.m_InstRangeIndicator.SetActive(true);
                        this.UpdateRangeIndicatorPos(t);

                        Animator[] animators = m_InstRangeIndicator.GetComponentsInChildren<Animator>().EmptyIfNull();
                        foreach (Animator an in animators)
                            an.speed = 0;

                        // Scales the ring to the throw range, with 12.5 as the unscaled prefab
                        // size in metres: a range of 25 gives a scale of 2.
                        m_InstRangeIndicator.transform.localScale = Vector3.one * sti.MaxDistanceConstraint / 12.5f;
                    }
                }
            }

            public override bool Interrupt()
            {
                bool ret = true;
                if (null != _lastTroop)
                {
                    // The whole interrupt is refused if any worker cannot be interrupted, before
                    // any of them is stopped.
                    foreach (var wm in ability_worker_threads)
                    {
                        if (!wm.Interruptable)
                        {
                            ret = false;
                            return ret;
                        }
                    }

                    // The loop relies on InterruptEffect calling OnWorkerThreadFinished, which
                    // removes the last entry; null entries are removed here directly.
                    while (ability_worker_threads.Count > 0)
                    {
                        var at = ability_worker_threads[ability_worker_threads.Count - 1];
                        if (null != at)
                            at.InterruptEffect();
                        else
                            ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }

                return ret;
            }

            #region ITroopAtibilityWorkerThreadMgr
            public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
            {
                ability_worker_threads.Add(worker_thread);
            }

            public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
            {
                // The CD starts again when the bottle is thrown, but only while the ability still
                // counts as available.
                if(Available)
                    StartCD();
            }

            public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
            {
                if (null == worker_thread || null == this.ability_worker_threads)
                    return;

                this.ability_worker_threads.Remove(worker_thread);

                if(0 == ability_worker_threads.Count)
                {
                    // The troop's current action is cleared only if it still points at this
                    // ability, so an ability started later is not cleared.
                    if (null != this._lastTroop && null != this._lastTroop.CurrentActionAbility && (object)this._lastTroop.CurrentActionAbility == this)
                        this._lastTroop.CurrentActionAbility = null;
                }
            }

            public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;
            #endregion

            #region IBoltTriggerAbility.cs
            /// <summary>
            /// Params[0] must be the target Vector3; Params[1] and the timeout are not used here.
            /// </summary>
            public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
            {
                return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1], p.onFinished);
            }

            public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
            {
                Vector3 v3 = (Vector3)w;
                if (null == t || 0 == t.Units.Count || null == t.Units[0])
                    return false;

                Data data = this.DataByLevelStartFrom1(abilityLevelStartFrom1);

                // The range is checked against the caller's level data, repeating the local
                // distance limit for networked triggers.
                float distance = (t.Units[0].transform.position - v3).magnitude;
                float maxDistance = data.SelectorRangeRadius;
                if (distance > maxDistance)
                    return false;

                this._lastTroop = t;
                this.InternalOnClick(true, v3, abilityLevelStartFrom1);

                return true;
            }
            #endregion
        }
    }
}
