/*
 * Read-write damage radius for a weapon, as a float.
 */
namespace Mivador.Weapon {
    public interface IWeaponDamageRadius {
        float DamageRadius { get; set; }
    }
}
