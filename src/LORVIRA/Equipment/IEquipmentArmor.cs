/*
 * Armor contract that adds read-only defensive stats, a heavy-armor flag and a list of resistance
 * entries to the shared equipment members.
 */
using System.Collections.Generic;

namespace LORVIRA.Equipment
{
	public interface IEquipmentArmor : IEquipmentBase
	{
		EquipmentArmor.ArmorType ArmorType { get; }

		bool IsHeavyArmor { get; }

		int HealthIncrease { get; }

		float KnockDownResistEnhanced { get; }

		float ArmorDefence { get; }

		List<EquipmentArmor.ArmorRes> ArmorRes { get; }
	}
}
