/*
 * Exposes a readable and writable Troop reference for weapon ownership.
 */
using Mivador.Unit;

namespace Mivador.Weapon
{
    public interface IWeaponTroopOwner
    {
        Troop TroopOwner { get; set; }
    }
}
