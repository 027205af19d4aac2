/*
 * Holds the MountType enum, whose only member is Horse.
 */
namespace LORVIRA.Equipment
{
    public class EquipmentMount
    {
        public enum MountType
        {
            Horse,
        }
    }
}
