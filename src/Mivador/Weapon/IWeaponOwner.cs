/*
 * Exposes a readable and writable TroopUnit property, TU.
 */
using Mivador.Unit;

namespace Mivador.Weapon
{
    public interface IWeaponOwner
    {
        TroopUnit TU { get; set; }
    }
}
