/*
 * Battering ram unit: draws its agent destination as a gizmo and lets its troop's operator setup
 * decide whether it can be detected or targeted by allies.
 */
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopUnitRam : TroopUnit
	{
		public TroopUnitBattle_Ram Battle_Ram;

		private void OnDrawGizmos()
		{
			if (base.Agent != null)
			{
				Gizmos.DrawLine(base.transform.position, base.Agent.destination);
				Gizmos.DrawWireSphere(base.Agent.destination, 0.5f);
			}
		}

		protected override bool CanDamage(Transform damageSource)
		{
			return base.CanDamage(damageSource);
		}

		public override bool CanBeLockedAndAttackedByAllies
		{
			get
			{
				// True only for a troop with a TroopOperator that currently has no operators;
				// false when there is no TroopOperator.
				if (null != base.ParentTroop && null != base.ParentTroop.TroopOperator)
				{
					return !base.ParentTroop.HasOperators;
				}
				return false;
			}
		}

		public override bool CanBeDetected
		{
			get
			{
				// A ram whose troop has a TroopOperator is never detected.
				if (null != base.ParentTroop && null != base.ParentTroop.TroopOperator)
				{
					return false;
				}
				return true;
			}
		}
	}
}
