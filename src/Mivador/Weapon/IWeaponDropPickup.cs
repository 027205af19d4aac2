/*
 * Drops a weapon for an owner and returns a GameObject.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Weapon {
    public interface IWeaponDropPickup {
        GameObject DropWeapon(ItemInfo owner);
    }
}
