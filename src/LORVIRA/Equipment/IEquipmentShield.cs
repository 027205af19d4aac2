namespace LORVIRA.Equipment
{
	/// <summary>
	/// A shield counts both as armor and as a weapon, so it carries both member sets.
	/// </summary>
	public interface IEquipmentShield : IEquipmentArmor, IEquipmentWeapon
	{
	}
}
