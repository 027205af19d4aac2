/*
 * Holds the SiegeWeaponType enum of eight siege weapon kinds, implicitly numbered 0 through 7.
 */
namespace LORVIRA.Equipment
{
    public class EquipmentSiegeWeapon
    {
        public enum SiegeWeaponType
        {
            Catapult,
            Ladder,
            Ram,
            RoadBlock,
            Tent,
            Trebuchet,
            Ballista,
            SiegeTower
        }
    }
}
