/*
 * Lets the player order a troop to move-attack and lock picked units as targets. OnTrigger stores
 * the troop, puts it in a special status and shows the child selector. The selector's OnVisible
 * and OnInvisible events turn this cursor handler on and off, and OnInvisible also copies the
 * selector's alive targets into m_listTargets. The selector's confirm calls OnClick, which moves
 * the troop, appends m_listTargets to its locked units and clears _lastTroop, so each click needs
 * a fresh OnTrigger. LockUnits and LockUnit are static helpers that lock units on any troop and
 * switch its units to positive attack mode.
 */
using Mivador.Core;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityForceAttackSpecialUnit
    : TroopAbilityBase
    , ICursorHandler
    , ITroopAbilityHasTargetSelector
    {
        [Header("技能坐标指示器")]
        public GameObject PosIndicator;

        [Header("快捷键")]
        public KeyCode HotKeyCode = KeyCode.H;

        protected Animator m_switchAnimator;

        /// <summary>
        /// Troop waiting for a click. It is set in OnTrigger and cleared by OnClick or Interrupt,
        /// and OnClick returns early while it is null.
        /// </summary>
        protected Troop _lastTroop = null;
        protected GameObject _Indicator;
        /// <summary>
        /// Holds the alive targets copied from the selector when it was last hidden; OnClick drops
        /// null entries before locking them.
        /// </summary>
        readonly List<TroopUnit> m_listTargets = new List<TroopUnit>();

        ForceAttackSpecialUnit_SelectTarget m_selector;
        #region IAbilitySkill

        /// <summary>
        /// The setter ignores assignments, so the type stays AdvancedCommand.
        /// </summary>
        public override TroopAbilityTypeEnum AbilityType { get => TroopAbilityTypeEnum.AdvancedCommand; set { } }

        protected override void Awake()
        {
            m_selector = GetComponentInChildren<ForceAttackSpecialUnit_SelectTarget>(true);
            if (null != m_selector)
            {
                m_selector.OnClick += OnClick;
            }

            if(m_selector != null)
            {
                // Null or dead units in the selector's Targets are skipped, so only alive units
                // are kept for locking.
                m_selector.OnInvisible += () => {
                    CursorCurrent.Current.DisableCursorHandler(this);
                    this.m_listTargets.Clear();
                    foreach (TroopUnit unit in m_selector.Targets)
                    {
                        if (unit != null && unit.IsUnitAlive)
                        {
                            this.m_listTargets.Add(unit);
                        }
                    }
                };
                m_selector.OnVisible += () => {
                    CursorCurrent.Current.EnableCursorHandler(this);
                };
            }
        }

        public override void Init()
        {
            base.Init();
        }

        public override KeyCode HotKey { get => HotKeyCode; set { } }
        public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return "";
        }

        void OnClick(bool valid, Vector3 pos)
        {
            if (null == _lastTroop)
            {
                return;
            }

            // When the troop should normalize positions for attacking buildings, the click point
            // is normalized and the same flag is passed to SetDestination and ExecuteCommand.
            bool shouldNormalizePosition = BattleUserMove.ShouldNormalizePositionWhenAttackingBuilding(_lastTroop);
            if (shouldNormalizePosition)
            {
                pos = GameUtility.NormalizePositionV3(pos, true);
            }

            // Special status and selection are dropped before the valid check, so an invalid click
            // also takes the troop out of the status set in OnTrigger.
            _lastTroop.ClearAllSpecialBattleStatus();
            DeSelTroop(_lastTroop);
            {
                if (!valid)
                {
                    _lastTroop = null;
                    return;
                }

                // Positive attack mode is turned off here, unlike in LockUnits and LockUnit, which
                // turn it on.
                foreach (var unit in _lastTroop.Units)
                {
                    if (unit.BattleMgr.CurrentBattle is TroopUnitBattleBase battle)
                    {
                        battle.PositiveAttackMode = false;
                    }
                }

                // destPos is the click point shifted 0.01 along x and z, and the same value goes
                // to SetDestination, the overlap avoidance and the MOVEATTACK command.
                var destPos = pos + new Vector3(0.01f, 0, 0.01f);
                _lastTroop.SetDestination(destPos, false, false, default, false,true, shouldNormalizePosition);
                Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(_lastTroop, destPos, true,true, true);
                _lastTroop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, destPos,null, true, shouldNormalizePosition);

                // 有技能在释放前，被打断，导致 _lastTroop.CurrentActionAbility 之前没有被清理，这种错误之前就有，但没被发现
                _lastTroop.CurrentActionAbility = null;

                // Walks backwards so that RemoveAt does not shift entries that are still to be
                // visited.
                for (int i = m_listTargets.Count - 1; i >= 0; --i)
                {
                    var unit = m_listTargets[i];
                    if (null == unit)
                    {
                        m_listTargets.RemoveAt(i);
                    }
                }

                if (!m_listTargets.IsNullOrEmpty())
                {
                    _lastTroop.LockTargetUnits.AddRange(m_listTargets);
                    _lastTroop.StartLockTargetsMonitor();
                }

                // Every locked unit is marked as locked by this troop, including units locked
                // before this click.
                foreach (var unit in _lastTroop.LockTargetUnits)
                {
                    unit.SetLockedStatus(_lastTroop, true);
                    unit._SpriteSelectedIndicator?.ShowLocked(false);
                }
                if (TroopMgr.UserInteractionMode== TroopMgr.UserInteractionModeEnum.RTS)
                {
                    Singleton<TroopMgr>.shared.ShowLockedUnits(_lastTroop, true);
                }

                _lastTroop = null;
            }
        }

        /// <summary>
        /// Locks units on t, optionally after unlocking all previous ones. When units is empty
        /// nothing is added, but the existing locked units are still marked and the troop's units
        /// still switch to positive attack mode.
        /// </summary>
        public static void LockUnits(Troop t, List<TroopUnit> units, bool clearPrevious)
        {
            if(clearPrevious)
            {
                t.UnlockAllTargetUnits();
            }

            if (!units.IsNullOrEmpty())
            {
                t.LockTargetUnits.AddRange(units);
                t.StartLockTargetsMonitor();
            }

            foreach (var unit in t.LockTargetUnits)
            {
                unit.SetLockedStatus(t, true);
            }

            foreach (var unit in t.Units)
            {
                if (unit.BattleMgr.CurrentBattle is TroopUnitBattleBase battle)
                {
                    battle.PositiveAttackMode = true;
                }
            }
        }

        /// <summary>
        /// Single-unit form of LockUnits: the unit is added and the monitor started without any
        /// emptiness check.
        /// </summary>
        public static void LockUnit(Troop t, TroopUnit unit, bool clearPrevious)
        {
            if (clearPrevious)
            {
                t.UnlockAllTargetUnits();
            }

            t.LockTargetUnits.Add(unit);
            t.StartLockTargetsMonitor();

            foreach (var u in t.LockTargetUnits)
            {
                u.SetLockedStatus(t, true);
            }

            foreach (var u in t.Units)
            {
                if (u.BattleMgr.CurrentBattle is TroopUnitBattleBase battle)
                {
                    battle.PositiveAttackMode = true;
                }
            }
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);

            // m_selector and PosIndicator are dereferenced here, so both must be assigned.
            // Activating the selector runs its OnEnable, which fires OnVisible and enables this
            // cursor handler.
            _lastTroop = t;
            m_selector.Owner = t;
            t.EnterSpecialStatus("AbilityForceAttackSpecialUnit");
            CursorSimpleHelper spriteCursor = PosIndicator.GetComponentInChildren<CursorSimpleHelper>(true);
            if (null != spriteCursor)
            {
                spriteCursor.Owner = t;
            }
            m_selector.gameObject.SetActive(true);
        }

        public override bool Interrupt()
        {
            // Only drops the pending troop so a later click is ignored, and it reports success
            // every time.
            _lastTroop = null;
            return true;
        }
        #endregion

        #region ICursorHandler
        public bool OnSetCursor()
        {
            // Uses _lastTroop, so it expects OnTrigger to have run first.
            _lastTroop.SetCursor(CursorDataTypeEnum.AttackBuilding);
            return true;
        }
        #endregion
    }
}
