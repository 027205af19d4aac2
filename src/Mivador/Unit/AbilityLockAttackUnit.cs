/*
 * Implements a lock-attack command for a troop. OnTrigger stores the troop and shows a target
 * indicator. The player then picks a spot, and the units caught by a resizable trigger circle
 * become locked targets. Awake wires the indicator's click and visibility events and the trigger's
 * events. While a troop is pending, Update turns mouse-wheel input into the circle radius, scales
 * the trigger and, in FilterMode, picks a battle-type filter from the unit nearest the indicator.
 * The trigger's OnInvisible handler fills m_listTargets, and OnClick uses that list to order a
 * move-attack and lock the remaining units.
 */
namespace Mivador.Unit
{
    using Rewired;
    using LORVIRA;
    using LORVIRA.Mobile;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Mivador.Core;

    public class AbilityLockAttackUnit : TroopAbilityBase, ICursorHandler, ITroopAbilityHasTargetSelector, IScaleTarget
    {
        /// <summary>
        /// Always reports AdvancedCommand; the setter discards any assigned value.
        /// </summary>
        public override TroopAbilityTypeEnum AbilityType
        {
            get
            {
                return TroopAbilityTypeEnum.AdvancedCommand;
            }
            set
            {
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Inactive children are included, so an indicator that starts hidden is still found.
            SelectTargetIndicator componentInChildren = base.GetComponentInChildren<SelectTargetIndicator>(true);
            if (componentInChildren != null)
            {
                componentInChildren.OnClick += new Action<bool, Vector3>(this.OnClick);
                componentInChildren.NormalizedMousePos = false;
                this.m_switch = componentInChildren.GetComponentInChildren<GameObjectActiveSwitch>();
                if (this.m_switch != null)
                {
                    // This is only a first lookup; Update fetches the animator again from
                    // whichever object the switch currently shows.
                    this.m_switchAnimator = this.m_switch.GetComponentInChildren<Animator>(true);
                }
            }
            this.m_trigger = componentInChildren.transform.GetComponentInChildren<UnitEffect_HightWhenEnteringTrigger>(true);
            if (this.m_trigger != null)
            {
                this.m_trigger.OwnerID = "AbilityLockAttackUnit";
                // A unit qualifies if IncludePlayer is set or it belongs to a team other than the
                // local player's group, and it is not a building, an immortal building or a siege
                // unit.
                this.m_trigger.ShouldChooseThisTroopUnit += tu => {
                    bool chosen = false;
                    if ((this.m_trigger.IncludePlayer || (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID))) && (!tu.IsBuilding && (!tu.IsImmortalBuilding && (tu.TroopUnitType != TroopUnit.TroopUnitTypeEnum.SIEGE))))
                    {
                        chosen = true;
                    }
                    return chosen;
                };
            }
            if (componentInChildren != null)
            {
                // When the trigger hides, its current unit list is copied into m_listTargets,
                // keeping only live units that are not TroopUnitBuilding; OnClick later works from
                // this copy.
                this.m_trigger.OnInvisible += () => {
                    this.m_listTargets.Clear();
                    foreach (TroopUnit unit in this.m_trigger._listTu)
                    {
                        if (((unit != null) && unit.IsUnitAlive) && !(unit is TroopUnitBuilding))
                        {
                            this.m_listTargets.Add(unit);
                        }
                    }
                };
                // While the indicator is visible, this object drives the cursor shape and
                // mouse-wheel camera zoom is off, so Update can use the wheel to resize the circle
                // instead; hiding the indicator reverses both.
                componentInChildren.OnInvisible += () => {
                    CursorCurrent.Current.DisableCursorHandler(this);
                    this.EnableZoomCamera(true);
                };
                componentInChildren.OnVisible += () => {
                    CursorCurrent.Current.EnableCursorHandler(this);
                    this.EnableZoomCamera(false);
                };
            }
            this.indicator = componentInChildren;
        }

        /// <summary>
        /// Dropping the pending troop makes later OnClick calls return at once and stops Update's
        /// per-troop work until OnTrigger runs again.
        /// </summary>
        public override bool Interrupt()
        {
            this._lastTroop = null;
            return true;
        }

        /// <summary>
        /// Static helper: optionally clears existing locks, appends one unit and starts the lock
        /// monitor. It then marks every entry in the troop's lock list as locked by t and puts each
        /// member's current battle behaviour into positive attack mode.
        /// </summary>
        public static void LockUnit(Troop t, TroopUnit unit, bool clearPrevious)
        {
            if (clearPrevious)
            {
                t.UnlockAllTargetUnits();
            }
            t.LockTargetUnits.Add(unit);
            t.StartLockTargetsMonitor();
            foreach (TroopUnit target in t.LockTargetUnits)
            {
                target.SetLockedStatus(t, true);
            }
            foreach (TroopUnit member in t.Units)
            {
                TroopUnitBattleBase behaviour = member.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                if (behaviour != null)
                {
                    behaviour.PositiveAttackMode = true;
                }
            }
        }

        /// <summary>
        /// Works like LockUnit for a list. A null or empty list skips the append and the monitor
        /// start, but the existing locks are still re-marked and attack mode is still set.
        /// </summary>
        public static void LockUnits(Troop t, List<TroopUnit> units, bool clearPrevious)
        {
            if (clearPrevious)
            {
                t.UnlockAllTargetUnits();
            }
            if (!units.IsNullOrEmpty<TroopUnit>())
            {
                t.LockTargetUnits.AddRange(units);
                t.StartLockTargetsMonitor();
            }
            foreach (TroopUnit unit in t.LockTargetUnits)
            {
                unit.SetLockedStatus(t, true);
            }
            foreach (TroopUnit member in t.Units)
            {
                TroopUnitBattleBase behaviour = member.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                if (behaviour != null)
                {
                    behaviour.PositiveAttackMode = true;
                }
            }
        }

        /// <summary>
        /// Handles the indicator click for the pending troop. The troop is deselected and its
        /// special battle statuses cleared in every case, but only a valid click issues the order.
        /// </summary>
        private void OnClick(bool valid, Vector3 pos)
        {
            if (null == this._lastTroop)
            {
                return;
            }
            pos = GameUtility.NormalizePositionV3(pos, true);
            this._lastTroop.ClearAllSpecialBattleStatus();
            this.DeSelTroop(this._lastTroop);
            if (!valid)
            {
                this._lastTroop = null;
                return;
            }
            Vector3 destination = pos;
            // listTargets refers to the same list as m_listTargets, so the pruning below changes
            // the stored snapshot.
            List<TroopUnit> listTargets = this.m_listTargets;
            if (!string.IsNullOrEmpty(this.m_strLastFilter))
            {
                // With a filter active, null and dead entries are removed. So are units that have
                // a TroopUnitColor child and whose current battle class name differs from the
                // filter; units without that component stay. Walking backwards keeps indices valid
                // during RemoveAt.
                for (int i = listTargets.Count - 1; i >= 0; i--)
                {
                    TroopUnit unit = listTargets[i];
                    if ((null == unit) || !unit.IsUnitAlive)
                    {
                        listTargets.RemoveAt(i);
                    }
                    else if ((unit.GetComponentInChildren<TroopUnitColor>() != null) && (unit.BattleMgr.CurrentBattle.GetType().Name != this.m_strLastFilter))
                    {
                        listTargets.RemoveAt(i);
                    }
                }
            }
            foreach (TroopUnit member in this._lastTroop.Units)
            {
                TroopUnitBattleBase behaviour = member.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                if (behaviour != null)
                {
                    behaviour.PositiveAttackMode = true;
                }
            }
            // The destination is nudged by 0.01 on x and z; for example, pos (10, 0, 4) sends the
            // troop to (10.01, 0, 4.01).
            destination = pos + new Vector3(0.01f, 0f, 0.01f);
            this._lastTroop.SetDestination(destination, false, false, new Vector3Int(), false, true, true);
            Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(this._lastTroop, destination, true, true, true);
            this._lastTroop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, destination, null, true, true);
            this._lastTroop.CurrentActionAbility = null;
            // Null entries and buildings are stripped before the rest are appended; the troop's
            // earlier locks are kept, not cleared.
            for (int j = this.m_listTargets.Count - 1; j >= 0; j--)
            {
                TroopUnit target = this.m_listTargets[j];
                if ((null == target) || (target is TroopUnitBuilding))
                {
                    this.m_listTargets.RemoveAt(j);
                }
            }
            if (!this.m_listTargets.IsNullOrEmpty<TroopUnit>())
            {
                this._lastTroop.LockTargetUnits.AddRange(this.m_listTargets);
                this._lastTroop.StartLockTargetsMonitor();
            }
            // Every locked target, old and new, is marked as locked by this troop, and its
            // selection sprite gets ShowLocked(false).
            foreach (TroopUnit target in this._lastTroop.LockTargetUnits)
            {
                target.SetLockedStatus(this._lastTroop, true);
                target._SpriteSelectedIndicator?.ShowLocked(false);
            }
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            {
                Singleton<TroopMgr>.shared.ShowLockedUnits(this._lastTroop, true);
            }
            // Clearing the pending troop ends the command. The tutorial messages compare the
            // current tutorial's integer value with fixed thresholds, and FilterMode decides which
            // step is reported.
            this._lastTroop = null;
            if (!this.FilterMode && (TroopAbilityBase.TutorialEnabled && ((int)Mivador.UI.TutorialManager.CurrentTutorial <= 0xdf)))
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_LOCK_ATTACK_CONFIRM, null);
            }
            else if (this.FilterMode && (TroopAbilityBase.TutorialEnabled && ((int)Mivador.UI.TutorialManager.CurrentTutorial <= 0xe0)))
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_LOCK_ATTACK_FILTER_CONFIRM, null);
            }
        }

        /// <summary>
        /// Stores t as the pending troop that Update and OnClick act on and points the position
        /// cursor helper at it. Copies the first unit's cursor data, or null for an empty troop,
        /// then shows the indicator around the troop's agent with SelectRange's radius.
        /// </summary>
        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            this._lastTroop = t;
            CursorSimpleHelper componentInChildren = this.PosIndicator.GetComponentInChildren<CursorSimpleHelper>(true);
            if (null != componentInChildren)
            {
                componentInChildren.Owner = t;
            }
            SelectTargetIndicator indicator = this.indicator;
            if (indicator != null)
            {
                if (t.Units.Count > 0)
                {
                    indicator.CursorData = t.Units[0].CursorData;
                }
                else
                {
                    indicator.CursorData = null;
                }
                float range = this.SelectRange(t);
                indicator.Show(t, t.Agent, true, range);
            }
            if (!this.FilterMode && (TroopAbilityBase.TutorialEnabled && ((int)Mivador.UI.TutorialManager.CurrentTutorial <= 220)))
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.KEYBOARD_ADVANCED_COMMAND_LOCK_ATTACK, null);
            }
            else if (this.FilterMode && (TroopAbilityBase.TutorialEnabled && ((int)Mivador.UI.TutorialManager.CurrentTutorial <= 0xde)))
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.KEYBOARD_ADVANCED_COMMAND_LOCK_ATTACK_FILTER, null);
            }
        }

        /// <summary>
        /// Changes mouse-wheel zoom only when a platform controller is current.
        /// </summary>
        private void EnableZoomCamera(bool enabled)
        {
            if (CurrentBaseT<PlatformSpecificController>.current != null)
            {
                CurrentBaseT<PlatformSpecificController>.current.EnableZoomByMouseWheel = enabled;
            }
        }

        /// <summary>
        /// Cursor handler callback: uses the filter variant of the lock cursor whenever Update has
        /// set a non-empty filter. It reads _lastTroop, so a troop must be pending while the
        /// handler is enabled.
        /// </summary>
        public bool OnSetCursor()
        {
            this._lastTroop.SetCursor(string.IsNullOrEmpty(this.m_strLastFilter) ? CursorDataTypeEnum.LockTarget : CursorDataTypeEnum.LockTarget_Filter);
            return true;
        }

        public bool InScaleRange
        {
            get
            {
                // The bounds are strict, so a radius equal to either clamp limit reports false;
                // having no pending troop also reports false.
                return ((null != this._lastTroop) && ((this.SelectTargetRange > this.SelectTargetRangeClamp.x) && (this.SelectTargetRange < this.SelectTargetRangeClamp.y)));
            }
        }

        public void UpdateScale(float scale)
        {
            if (!Mathf.Approximately(scale, 0f))
            {
                // Worked example: a scroll of 1, a frame time of 0.016 s and a zoom speed of 20
                // give 1 × 0.016 × 20 × 10 = 3.2. From radius 5 that makes 8.2, which SetRange
                // clamps to 7.5.
                float range = this.SelectTargetRange + (((scale * Time.deltaTime) * this.SelectTargetRangeZoomSpeed) * 10f);
                this.SetRange(range);
            }
        }

        private void SetRange(float range)
        {
            // Keeps the radius inside SelectTargetRangeClamp, then reports the area-size tutorial
            // step while the current tutorial value is at or below its threshold.
            this.SelectTargetRange = Mathf.Clamp(range, this.SelectTargetRangeClamp.x, this.SelectTargetRangeClamp.y);
            if (TroopAbilityBase.TutorialEnabled && ((int)Mivador.UI.TutorialManager.CurrentTutorial <= 0xdd))
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.MOUSE_ADVANCED_COMMAND_LOCK_ATTACK_AREA_SIZE, null);
            }
        }

        /// <summary>
        /// Returns a fixed 5 for any troop; both the indicator's starting radius and the filter
        /// probe in Update use this value.
        /// </summary>
        private float SelectRange(Troop t)
        {
            return 5f;
        }

        private void Update()
        {
            // Both filters reset to empty every frame. A filter therefore lasts only while
            // FilterMode keeps finding a unit, and with no pending troop it stays empty.
            this.m_trigger.Filter = string.Empty;
            this.m_strLastFilter = string.Empty;
            if ((null != this._lastTroop) && (this._lastTroop.Units.Count != 0))
            {
                this.UpdateScale(Input.mouseScrollDelta.y);
                if ((null != this.m_switch) && (null != this.m_switch.CurrentShowGameObject))
                {
                    this.m_switchAnimator = this.m_switch.CurrentShowGameObject.GetComponentInChildren<Animator>(true);
                    if (null != this.m_switchAnimator)
                    {
                        // Percent maps the radius onto the clamp range: radius 5 with clamp (1.25,
                        // 7.5) gives (5 − 1.25) / 6.25 = 0.6. The value is capped at 0.99.
                        float percent = (this.SelectTargetRange - this.SelectTargetRangeClamp.x) / (this.SelectTargetRangeClamp.y - this.SelectTargetRangeClamp.x);
                        this.m_switchAnimator.SetFloat("Percent", Mathf.Clamp(percent, 0f, 0.99f));
                    }
                }
                if (null != this.m_trigger)
                {
                    // The trigger is scaled to the circle's diameter on x and z, so radius 5 gives
                    // a 10 × 1 × 10 scale.
                    this.m_trigger.gameObject.transform.localScale = new Vector3(this.SelectTargetRange * 2f, 1f, this.SelectTargetRange * 2f);
                }
                if (this.FilterMode)
                {
                    string str = string.Empty;
                    Camera cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : Camera.main;
                    // The probe point is the indicator's position projected to screen space, or
                    // the raw mouse position when there is no indicator.
                    Vector3 screenPos = this.indicator ? cam.WorldToScreenPoint(this.indicator._PosIndicator.transform.position) : Input.mousePosition;
                    if (Physics.Raycast(cam.ScreenPointToRay(screenPos), out RaycastHit hit, float.PositiveInfinity, LayerMask.GetMask(new string[] { "Assist", "Ground", "TransparentX" })))
                    {
                        Vector3 pos = hit.point;
                        // Units within SelectRange of the ground hit are gathered and sorted by
                        // squared distance. The closest unit's current battle class name becomes
                        // the filter shared with the trigger.
                        List<TroopUnit> list = Singleton<TroopUnitMgr>.shared.NearestUnits(pos, this.SelectRange(this._lastTroop), new Vector2(-1f, 1f), false, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.UNITS, this._lastTroop.Units[0], -1, TroopUnitMgr.SortTypeEnum.FULL);
                        if (!list.IsNullOrEmpty<TroopUnit>())
                        {
                            list.Sort((a, b) => (((a.transform.position - pos).sqrMagnitude < (b.transform.position - pos).sqrMagnitude) ? -1 : 1));
                            str = list[0].BattleMgr.CurrentBattle.GetType().Name;
                        }
                    }
                    this.m_strLastFilter = this.m_trigger.Filter = str;
                    if (null != this.m_switchAnimator)
                    {
                        this.m_switchAnimator.SetBool("Filter", true);
                    }
                }
                else if (null != this.m_switchAnimator)
                {
                    this.m_switchAnimator.SetBool("Filter", false);
                }
            }
        }

        public override KeyCode HotKey
        {
            get
            {
                return this.HotKeyCode;
            }
            set
            {
            }
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return "";
        }

        public override string Description
        {
            get
            {
                return this.LocalizedDataDescription();
            }
            set
            {
                base.DataDescription = value;
            }
        }

        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Selection radius in world units, changed at runtime by the mouse wheel through
        /// UpdateScale and SetRange.
        /// </summary>
        [Header("目标拾取范围, 半径")]
        public float SelectTargetRange = 5f;
        /// <summary>
        /// x is the smallest and y the largest radius; Update and InScaleRange also use these
        /// limits to normalise the radius.
        /// </summary>
        [Header("目标拾取范围限制(半径)")]
        public Vector2 SelectTargetRangeClamp = new Vector2(1.25f, 7.5f);

        /// <summary>
        /// Multiplied with the wheel delta, the frame time and a factor of 10 to give the radius
        /// change per frame.
        /// </summary>
        [Header("目标拾取范围缩放速度 系数")]
        public float SelectTargetRangeZoomSpeed = 20f;
        [Header("技能坐标指示器")]
        public GameObject PosIndicator;

        [Header("快捷键")]
        public KeyCode HotKeyCode = KeyCode.H;
        /// <summary>
        /// When set, Update derives a battle-type filter from the unit nearest the indicator, and
        /// OnClick keeps only units that match it.
        /// </summary>
        [Header("单位过滤模式")]
        public bool FilterMode;
        protected GameObjectActiveSwitch m_switch;
        protected Animator m_switchAnimator;
        /// <summary>
        /// Troop waiting for a target click; OnTrigger sets it, and Interrupt or OnClick clears it.
        /// </summary>
        protected Troop _lastTroop;

        protected GameObject _Indicator;
        private UnitEffect_HightWhenEnteringTrigger m_trigger;
        /// <summary>
        /// Snapshot of candidate targets, refilled when the trigger hides and pruned in OnClick.
        /// </summary>
        private readonly List<TroopUnit> m_listTargets = new List<TroopUnit>();
        private SelectTargetIndicator indicator;
        /// <summary>
        /// Battle class name used to filter targets; Update resets it every frame.
        /// </summary>
        private string m_strLastFilter;
    }
}
