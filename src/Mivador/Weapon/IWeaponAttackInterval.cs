/*
 * Read-write attack interval for a weapon, as a float.
 */
namespace Mivador.Weapon {
    public interface IWeaponAttackInterval {
        float AttackInterval { get; set; }
    }
}
