/*
 * Picks a unit under the mouse for a troop's targeted ability and reports the choice. While
 * enabled, it registers itself as the battle skill indicator, raycasts each frame on the
 * BuildingRayCast layer and keeps the filtered hit in ValidTarget, tinting it. Confirming passes
 * the stored position to OnClick and hides the object. OnDisable then copies ValidTarget into
 * Targets before raising OnInvisible, so listeners read the final choice, and clears it
 * afterwards. Update does nothing until Owner has units.
 */
using Mivador.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class ForceAttackSpecialUnit_SelectTarget : MonoBehaviour
    , IIndicatorAction
    {
        [NonSerialized]
        public readonly List<TroopUnit> Targets = new List<TroopUnit>();

        [NonSerialized]
        public Troop Owner;

        [NonSerialized]
        public Action<bool, Vector3> OnClick;

        [NonSerialized]
        public Action OnInvisible;

        [NonSerialized]
        public Action OnVisible;

        /// <summary>
        /// The position OnClick receives: the attacker slot for a building, or the unit's own
        /// position otherwise. It is only overwritten when a target passes the filter.
        /// </summary>
        [NonSerialized]
        protected Vector3? m_validPos;

        [NonSerialized]
        protected Vector3Int? m_lastIndicatorPos;

        int? tweenId;

        Vector2 lastTouchPos;

        #region attribute

        private TroopUnit m_validTarget;

        public TroopUnit ValidTarget
        {
            get => m_validTarget;
            // The equality check stops Update's per-frame assignment from restarting the tint. The
            // new target is tinted before the old one is untinted.
            set
            {
                if (m_validTarget == value)
                {
                    return;
                }
                TintTarget(value, true);
                TintTarget(m_validTarget, false);
                m_validTarget = value;
            }
        }

        public Vector3 IndicatorPos { get; private set; }

        #endregion

        protected void OnEnable()
        {
            // The mask is rebuilt on every enable, before Update does any raycast.
            m_layerMask = LayerMask.GetMask("BuildingRayCast");
            m_lastIndicatorPos = null;
            CurrentBaseT<BattleFSMController>.current.SetSkillIndicator(this);
            OnVisible?.Invoke();
        }

        protected void Update()
        {
            if (null == Owner || Owner.Units.Count == 0)
            {
                return;
            }

            if (Input.mousePresent)
            {
                SelectTarget(Input.mousePosition);
            }
        }

        protected void OnDisable()
        {
            if (tweenId.HasValue)
            {
                LeanTween.cancel(tweenId.Value);
                tweenId = null;
            }

            // Units tinted by TintAllUnits are reset to black and then forgotten.
            foreach(var unit in totalUnits)
            {
                unit.SetTintColor(Color.black);
            }
            totalUnits.Clear();

            // Targets is filled before OnInvisible so its listener sees the final target.
            // ValidTarget is cleared afterwards, which also untints it through the setter.
            Targets.Clear();
            if (null != ValidTarget)
            {
                Targets.Add(ValidTarget);
            }
            OnInvisible?.Invoke();

            ValidTarget = null;

            CurrentBaseT<BattleFSMController>.current.ConfirmUI.Active = false;
        }

        #region 选中目标

        private readonly List<TroopUnit> totalUnits = new List<TroopUnit>();

        private void TintTarget(TroopUnit target, bool tint)
        {
            if (null != target)
            {
                if (tint)
                {
                    // Color.red times 0.2 is (0.2, 0, 0, 0.2), so the alpha is scaled too.
                    target.StartTint(Color.red * 0.2f);
                }
                else
                {
                    target.StopTint();
                }

                if (null != target.TroopUnitColor)
                {
                    target.TroopUnitColor.UnitHighlight = tint;
                }
            }
        }

        private void TintAllUnits()
        {
            Color targetColor = Color.white;
            targetColor.a = 0.5f;

            // Ping-pongs from 0 to 1 over 0.5 seconds, ignoring time scale, and fades every unit
            // except ValidTarget between clear and half-transparent white. The tween id is kept so
            // OnDisable can cancel it.
            LTDescr tween = LeanTween.value(0, 1, 0.5f).setOnUpdate(val =>
            {
                Color tintColor = Color.Lerp(Color.clear, targetColor, val);
                foreach (TroopUnit target in totalUnits)
                {
                    if (target != ValidTarget)
                    {
                        target.SetTintColor(tintColor);
                    }
                }
            }).setLoopPingPong().setIgnoreTimeScale(true);

            tweenId = tween.id;
        }

        int m_layerMask;

        private void SelectTarget(Vector3 mousePos)
        {
            TroopUnit unit = null;
            Ray ray = Camera.main.ScreenPointToRay(mousePos);
            // An unbounded ray on the BuildingRayCast layer. A miss leaves unit null, which clears
            // ValidTarget.
            if (Physics.Raycast(ray, out RaycastHit hitInfo, float.PositiveInfinity, m_layerMask)
            && null != hitInfo.transform)
            {
                unit = SelectTarget(hitInfo.transform);
            }

            if (unit)
            {
                // IndicatorPos keeps the last hit's position while nothing is hit.
                IndicatorPos = unit.transform.position;
            }
            ValidTarget = unit;
        }

        protected TroopUnit SelectTarget(Transform targetTransform)
        {
            if (null == targetTransform)
            {
                return null;
            }

            TroopUnit unit = targetTransform.GetComponentInParent<TroopUnit>();
            return FilterTargetUnit(unit);
        }

        private TroopUnit FilterTargetUnit(TroopUnit unit)
        {
            if (null == unit || !unit.IsUnitAlive)
            {
                return null;
            }

            // The owner's first unit is the one checked for being alive, for radar detection and
            // for attacker slots.
            TroopUnit thisUnit = Owner.Units[0];
            if (null == thisUnit || !thisUnit.IsUnitAlive)
            {
                return null;
            }

            // Units whose troop has operators are rejected.
            if (null != unit.ParentTroop
            && unit.ParentTroop.HasOperators)
            {
                return null;
            }

            if (!RadarCanDetectTarget(thisUnit, unit))
            {
                return null;
            }

            if (unit is TroopUnitBuilding building)
            {
                var attackPos = building.GetAttckerPositionTransform(thisUnit);
                if (null == attackPos)
                {
                    return null;
                }
                m_validPos = attackPos.position;
                return building;
            }
            else
            {
                // An already selected target is kept without a new reachability test, and
                // m_validPos keeps the value from when it was first accepted.
                if (ValidTarget == unit)
                {
                    return unit;
                }

                if (Owner.PositionReachable(unit.transform.position))
                {
                    m_validPos = unit.transform.position;
                    return unit;
                }
            }

            return null;
        }

        protected bool RadarCanDetectTarget(TroopUnit selfTU, TroopUnit target)
        {
            TroopUnitDetectTargetsBase troopUnitDetectTargetsBase = selfTU.GetComponentInChildren<TroopUnitDetectTargetsBase>();
            bool hasDetections = false;
            if (null != troopUnitDetectTargetsBase)
            {
                // A bitwise AND of type flags: a detect mask of 0b0110 and a target type of 0b0100
                // give 0b0100, which is non-zero, so the target counts.
                hasDetections = (troopUnitDetectTargetsBase.DetectTargetUnitType & target.TroopUnitType) != 0;
            }
            bool isSpecialTarget = (selfTU.AdditionalTargetBuildingType & target.TroopUnitType) != 0;

            return hasDetections || isSpecialTarget;
        }

        #endregion

        #region IIndicatorAction

        bool IIndicatorAction.OnCancel()
        {
            gameObject.SetActive(false);

            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", Owner);
            return true;
        }

        bool IIndicatorAction.OnConfirm()
        {
            // Returning false here leaves the selector active and OnClick uncalled.
            if (GameUtility.IsPointerOverUIObject())
            {
                return false;
            }

            // Nothing happens until a target has passed the filter at least once and is still
            // selected.
            if (m_validPos == null || null == ValidTarget)
            {
                return false;
            }

            if (OnClick != null)
            {
                // If the running ability refuses the interrupt, the selector closes without
                // OnClick; true ends the ability state, whose exit sends the end message.
                if (Owner != null && !Owner.InterruptAbility())
                {
                    gameObject.SetActive(false);
                    return true;
                }
                OnClick(true, m_validPos.Value);
            }

            gameObject.SetActive(false);

            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", Owner);
            return true;
        }
        #endregion
    }
}
