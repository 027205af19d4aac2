/*
 * Base contract shared by the accessory, armor, mount, siege-weapon and weapon interfaces. It
 * covers identity and naming, editor visibility, icons and appearance, types, level and gold
 * value, three effect lists, slot placement and stacking.
 */
using static Mivador.Unit.HeroKeys;
using System.Collections.Generic;
using UnityEngine;
using static Mivador.UI.PortraitData;

namespace LORVIRA.Equipment
{
	public interface IEquipmentBase
	{
		/// <summary>
		/// This is the only member with a setter, so it is the one value callers can assign after
		/// creation.
		/// </summary>
		int NetworkID { get; set; }
		string EquipmentID { get; }

		string EquipmentPrefix { get; }
		bool AddEquipmentPrefix { get; }

		string EquipmentUniqueMark { get; }

		string EquipmentName { get; }

		bool EditorOnly { get; }
		bool HideInEditor { get; }
		List<HeroType> HideForUnit { get; }

		Sprite Icon { get; }
		Sprite FullIcon { get; }
		string Description { get; }
		List<EquipmentBase.Equipment3DAppearanceData> AppearanceDatas { get; }

		PortraitDataPartItem PortraitPart { get; }

		List<EquipmentBase.EquipmentType> Type { get; }

		int DropLevel { get; }

		int Level { get; }

		int GoldValue { get; }

		List<EquipmentBase.EquipEffect> HeroEffects { get; }
		List<EquipmentBase.EquipEffect> UnitEffects { get; }
		List<EquipmentBase.EquipEffect> SpecialEffects { get; }

		EquipmentBase.EquipmentSlotType SlotType { get; }
		int SlotNumber { get; }

		bool Stackable { get; }
		int MaxStackNumber { get; }
	}
}
