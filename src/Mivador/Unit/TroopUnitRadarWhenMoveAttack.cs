/*
 * Trigger-based detector that records the last living enemy unit, not a firm or immortal building,
 * entering its collider. The record is cleared each time the component is enabled.
 */
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopUnitRadarWhenMoveAttack : MonoBehaviour
	{
		[HideInInspector]
		public TroopUnit TargetSeeking;

		private TroopUnit m_selfTU;

		private void Awake()
		{
			m_selfTU = GetComponentInParent<TroopUnit>();
		}

		private void OnEnable()
		{
			TargetSeeking = null;
		}

		protected void OnTriggerEnter(Collider other)
		{
			TroopUnit componentInParent = other.GetComponentInParent<TroopUnit>();
			// Units whose group IDs map to the same team as this unit are ignored, as are dead
			// units and buildings.
			if (null == componentInParent || !componentInParent.IsUnitAlive || TroopTeamMgr.GetTeamByGroupID(componentInParent.GroupID) == TroopTeamMgr.GetTeamByGroupID(m_selfTU.GroupID) || componentInParent.TroopUnitType == TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT || componentInParent.TroopUnitType == TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
			{
				return;
			}
			// A later entry replaces an earlier one; nothing clears the record on exit.
			TargetSeeking = componentInParent;
		}
	}
}
