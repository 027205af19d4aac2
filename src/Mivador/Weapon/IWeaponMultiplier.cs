/*
 * Read-write damage multiplier for a weapon, as a float.
 */
namespace Mivador.Weapon {
    public interface IWeaponMultiplier {
        float Multiplier { get; set; }
    }
}
