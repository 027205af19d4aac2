/*
 * Declares EquipmentShield as an empty class with no members.
 */
namespace LORVIRA.Equipment
{
    public class EquipmentShield { }
}
