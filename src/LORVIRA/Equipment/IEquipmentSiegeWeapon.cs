/*
 * Siege-weapon contract that adds a type, two GameObject references, a build skill requirement,
 * and build and cooldown times.
 */
using UnityEngine;

namespace LORVIRA.Equipment
{
	public interface IEquipmentSiegeWeapon : IEquipmentBase
	{
		EquipmentSiegeWeapon.SiegeWeaponType SiegeWeaponType { get;}

		GameObject SiegeWeaponAbility { get;}

		GameObject SiegeUnit { get;}

		int BuildSkillRequire { get; }

		float BuildTime { get; }

		float CoolDownTime { get; }
	}
}
