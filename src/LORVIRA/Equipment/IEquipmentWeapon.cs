/*
 * Weapon contract that adds a type, damage figures, attack and damage kinds, and range. Its
 * attack-effect list is kept apart from the base effect lists.
 */
using System.Collections.Generic;

namespace LORVIRA.Equipment
{
	public interface IEquipmentWeapon : IEquipmentBase
	{
		EquipmentWeapon.WeaponType WeaponType { get; }

		float WeaponDamage { get; }

		EquipmentWeapon.WeaponAttakType WeaponAttackType { get; }

		EquipmentWeapon.WeaponDamageType WeaponDamageType { get; }

		float WeaponKnockDownPower { get; }

		float Range { get; }

		List<EquipmentBase.EquipEffect> AttackEffects { get; }

	}
}
