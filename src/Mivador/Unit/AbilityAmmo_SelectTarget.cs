/*
 * Tracks the mouse while its object is active. Each frame it raycasts against the BuildingRayCast
 * layer and highlights the hit unit if that unit is alive, carries the AcceptAmmo property and can
 * be reached by the owner troop. OnEnable registers the selector as the battle controller's skill
 * indicator, and confirm or cancel deactivates it. OnDisable then copies the highlighted unit into
 * Targets before raising OnInvisible, which is how AbilityAmmo receives the choice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityAmmo_SelectTarget : MonoBehaviour, IIndicatorAction
    {
        [System.NonSerialized]
        public readonly List<TroopUnit> Targets = new List<TroopUnit>();
        [System.NonSerialized]
        public Troop Owner;
        [System.NonSerialized]
        public System.Action<bool, Vector3> OnClick;
        [System.NonSerialized]
        public System.Action OnInvisible;
        [System.NonSerialized]
        public System.Action OnVisible;
        /// <summary>
        /// Position of the last accepted target. SelectTarget sets it and nothing here resets it,
        /// so OnConfirm also requires a current ValidTarget.
        /// </summary>
        [System.NonSerialized]
        protected System.Nullable<Vector3> m_validPos = null;
        [System.NonSerialized]
        protected System.Nullable<Vector3Int> m_lastIndicatorPos;

        TroopUnit m_validTarget = null;
        /// <summary>
        /// Setting the same unit again does nothing. Otherwise the old unit loses its tint and
        /// highlight and the new one gains them; moving from unit A to unit B untints A and tints B
        /// with Color.white * 0.2 = (0.2, 0.2, 0.2, 0.2).
        /// </summary>
        public TroopUnit ValidTarget
        {
            get
            {
                return m_validTarget;
            }
            set
            {
                if (m_validTarget == value)
                    return;
                if (null != m_validTarget)
                {
                    m_validTarget.StopTint();
                    if (null != m_validTarget.TroopUnitColor)
                        m_validTarget.TroopUnitColor.UnitHighlight = false;
                }
                m_validTarget = value;
                if (null != m_validTarget)
                {
                    m_validTarget.StartTint(Color.white * 0.2f);
                    if (null != m_validTarget.TroopUnitColor)
                        m_validTarget.TroopUnitColor.UnitHighlight = true;
                }
            }
        }

        public Vector3 IndicatorPos => Owner.transform.position;

        int m_layerMask;

        protected void OnEnable()
        {
            m_layerMask = LayerMask.GetMask("BuildingRayCast");
            m_lastIndicatorPos = null;
            // Raising OnVisible after registering lets AbilityAmmo enable its cursor handler.
            CurrentBaseT<Mivador.Core.BattleFSMController>.current.SetSkillIndicator(this);
            OnVisible?.Invoke();
        }

        protected void Update()
        {
            // With no owner or no units there is nothing to check, and this guard also protects
            // the Owner.Units[0] read in SelectTarget.
            if (null == Owner || Owner.Units.Count == 0)
            {
                return;
            }
            TroopUnit _selectedBuilding = null;

            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, m_layerMask)
                && null != hit.transform)
            {
                _selectedBuilding = SelectTarget(hit.transform);
            }

            // Assigned every frame, so a miss or a rejected hit sets null and clears the previous
            // highlight.
            ValidTarget = _selectedBuilding;
        }

        protected void OnDisable()
        {
            // Order matters: Targets is filled before OnInvisible reads it, and ValidTarget is
            // cleared only afterwards, so the tint comes off without losing the choice.
            Targets.Clear();
            if (null != ValidTarget)
            {
                Targets.Add(ValidTarget);
            }
            OnInvisible?.Invoke();
            ValidTarget = null;
        }

        protected TroopUnit SelectTarget(Transform targetTransform)
        {
            if (null == targetTransform)
            {
                return null;
            }
            var targetTroopUnit = targetTransform.GetComponentInParent<TroopUnit>();
            if (null == targetTroopUnit || !targetTroopUnit.IsUnitAlive)
            {
                return null;
            }

            // The first unit stands for the whole troop; if it is missing or dead, no target is
            // accepted.
            var ownerLeadUnit = Owner.Units[0];
            if (null == ownerLeadUnit || !ownerLeadUnit.IsUnitAlive)
            {
                return null;
            }
            // 当前队伍是否能识别目标类型
            if (targetTroopUnit.ContainProperty("AcceptAmmo") &&
                Owner.PositionReachable(targetTroopUnit.transform.position))
            {
                // Reached only when the target has AcceptAmmo and the owner can reach its
                // position; the position is kept for OnConfirm.
                m_validPos = targetTroopUnit.transform.position;
                return targetTroopUnit;
            }

            return null;
        }

        protected bool RadarCanDetectTarget(TroopUnit selfTU, TroopUnit target)
        {
            TroopUnitDetectTargetsBase radar = selfTU.GetComponentInChildren<TroopUnitDetectTargetsBase>();
            bool a = false;
            if (null != radar)
            {
                a = (radar.DetectTargetUnitType & target.TroopUnitType) != 0;
            }
            bool b = (selfTU.AdditionalTargetBuildingType & target.TroopUnitType) != 0;
            return a || b;
        }

        bool IIndicatorAction.OnCancel()
        {
            // Cancel only hides the selector, so OnDisable still snapshots whatever is
            // highlighted; the end message tells listeners the indicator is gone.
            this.gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", Owner, null);
            return true;
        }

        bool IIndicatorAction.OnConfirm()
        {
            // Returning false keeps the indicator open: here when the click lands on UI, or below
            // when no valid target is under the cursor.
            if (GameUtility.IsPointerOverUIObject())
            {
                return false;
            }
            if (null == m_validPos || null == ValidTarget)
            {
                return false;
            }
            if (null != OnClick)
            {
                if (Owner != null)
                {
                    // The owner's running ability is interrupted before OnClick is raised; if that
                    // is refused, the selector closes without raising OnClick.
                    if (!Owner.InterruptAbility())
                    {
                        // true ends the ability state, whose exit sends the indicator-end message.
                        this.gameObject.SetActive(false);
                        return true;
                    }
                }
                OnClick(true, m_validPos.Value);
            }
            this.gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", Owner, null);
            return true;
        }
    }

}
