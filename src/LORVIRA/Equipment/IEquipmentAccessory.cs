/*
 * Accessory contract: the shared base equipment members plus an accessory type.
 */
namespace LORVIRA.Equipment
{
	public interface IEquipmentAccessory : IEquipmentBase
	{
		EquipmentAccessory.AccessoryType AccessoryType { get; }
	}
}
