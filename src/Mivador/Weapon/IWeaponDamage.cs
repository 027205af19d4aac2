/*
 * Weapon damage as a read-write float, plus a display icon.
 */
using UnityEngine;

namespace Mivador.Weapon {
    public interface IWeaponDamage {
        float Damage { get; set; }
        Sprite Icon { get; }
    }
}
