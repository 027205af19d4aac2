/*
 * Mount contract: the base equipment members plus a mount type and two float stats.
 */
namespace LORVIRA.Equipment
{
	public interface IEquipmentMount : IEquipmentBase
	{
		EquipmentMount.MountType MountType { get; }

		float Speed { get; }

		float ChargeEnhanced { get; }
	}
}
