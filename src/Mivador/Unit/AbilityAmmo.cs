/*
 * Runs a targeted ability for one troop. OnTrigger marks the troop with a special status and
 * switches on a child AbilityAmmo_SelectTarget. The selector's callbacks, wired in Awake, register
 * this object as cursor handler while the selector is shown; when it is hidden they snapshot its
 * live targets into m_listTargets. On a confirmed click, OnClick clears the troop's status,
 * deselects it and passes the first snapshotted target to AmmoSupplyTarget with AmmoConfig and
 * CancelOperation. Interrupt undoes OnTrigger's state when a troop is still pending.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Mivador.Unit
{
    public class AbilityAmmo : TroopAbilityBase, ICursorHandler, ITroopAbilityHasTargetSelector
    {
        [Header("技能坐标指示器")]
        public GameObject PosIndicator;

        /// <summary>
        /// AmmoSupplyTarget hands this to the supplying troop so the troop can reach the cancel
        /// ability later.
        /// </summary>
        public AbilityAmmo_Cancel CancelOperation;
        public AmmoConfig AmmoConfig;

        protected Animator m_switchAnimator;


        /// <summary>
        /// The troop that triggered the ability and still awaits a target; null means nothing is
        /// pending, and then OnClick does nothing.
        /// </summary>
        protected Troop _lastTroop;
        protected GameObject _Indicator;

        /// <summary>
        /// Looked up once in Awake. OnTrigger and Interrupt use it without a null check, so a
        /// selector child must exist before the ability is triggered.
        /// </summary>
        AbilityAmmo_SelectTarget m_selector;

        public override TroopAbilityTypeEnum AbilityType
        {
            get { return TroopAbilityTypeEnum.AdvancedCommand; }
            set { }
        }
        protected override void Awake()
        {
            // Passing true includes inactive children, which is needed because the selector object
            // stays inactive until OnTrigger switches it on.
            m_selector = GetComponentInChildren<AbilityAmmo_SelectTarget>(true);
            if (m_selector != null)
                m_selector.OnClick += OnClick;
            if (m_selector != null)
                m_selector.OnInvisible += () =>
                {
                    // This handler runs from the selector's OnDisable after its Targets list has
                    // been filled; null or dead units are dropped, so OnClick only ever sees live
                    // ones.
                    CursorCurrent.Current.DisableCursorHandler(this);
                    m_listTargets.Clear();
                    foreach (var v in m_selector.Targets)
                    {
                        if (v == null || !v.IsUnitAlive)
                            continue;
                        m_listTargets.Add(v);
                    }
                };
            if (m_selector != null)
                m_selector.OnVisible += () =>
                {
                    CursorCurrent.Current.EnableCursorHandler(this);
                };
        }
        public override void Init()
        {
            base.Init();
        }


        public override KeyCode HotKey
        {
            get { return this.AbilityHotKey; }
            set { }
        }
        public override string Description
        {
            get
            {
                return LocalizedDataDescription();
            }

            set
            {
                DataDescription = value;
            }
        }
        public override string DescriptionByLevelStartFrom1(int level)
        {
            return "";
        }

        private void OnClick(bool valid, Vector3 pos)
        {
            if (null == _lastTroop)
            {
                return;
            }

            pos = GameUtility.NormalizePositionV3(pos, true);

            // Done before the validity check, so a rejected click also leaves the troop without
            // the special status and deselected.
            _lastTroop.ClearAllSpecialBattleStatus();
            DeSelTroop(_lastTroop);
            if (!valid)
            {
                _lastTroop = null;
                return;
            }
            // Only the first entry is used; the selector's OnDisable adds at most one target.
            if (m_listTargets.Count == 0)
                return;
            AmmoSupplyTarget(_lastTroop, m_listTargets[0], this.AmmoConfig, CancelOperation);

            _lastTroop = null;
            m_listTargets.Clear();

        }
        readonly List<TroopUnit> m_listTargets = new List<TroopUnit>();

        /// <summary>
        /// Starts the monitor on the troop, marks the target as supplied by it and stores the
        /// cancel ability on the troop. It also puts each unit whose current battle is a
        /// TroopUnitBattleBase into positive attack mode.
        /// </summary>
        public static void AmmoSupplyTarget(Troop t, TroopUnit target, AmmoConfig config, AbilityAmmo_Cancel canceloperation)
        {
            t.StartAmmoSupplyMonitor(target, config);
            target.SetAmmoSupplyStatus(t, true);

            t.AmmoCancelOperation = canceloperation;
            foreach (var u in t.Units)
            {
                if (u.BattleMgr.CurrentBattle is TroopUnitBattleBase b)
                {
                    b.PositiveAttackMode = true;
                }
            }

            if (TroopMgr.shared.TroopSelected != t) // 未被选中，强制显示锁定
                target._SpriteSelectedIndicator.ShowLocked(false);
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            _lastTroop = t;
            m_selector.Owner = t;
            t.EnterSpecialStatus("AbilityForceAttackSpecialUnit");

            //Indicator 初始化
            var csimpleHelper = PosIndicator.GetComponentInChildren<CursorSimpleHelper>(true);
            if (null != csimpleHelper)
            {
                csimpleHelper.Owner = t;
            }
            // Activating the selector fires its OnEnable, which registers it as skill indicator
            // and, through OnVisible, enables this cursor handler.
            this.m_selector.gameObject.SetActive(true);
        }

        public override bool Interrupt()
        {
            if (null != _lastTroop)
            {
                _lastTroop.ClearAllSpecialBattleStatus();
                CursorCurrent.Current.DisableCursorHandler(this);
                this.m_selector.gameObject.SetActive(false);
            }
            _lastTroop = null;
            return true;
        }

        public bool OnSetCursor()
        {
            // Dereferences _lastTroop without a check, so the cursor handler must only be active
            // while a troop is pending.
            _lastTroop.SetCursor(CursorDataTypeEnum.AttackBuilding);
            return true;
        }
    }
}
