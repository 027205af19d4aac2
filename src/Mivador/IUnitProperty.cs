/*
 * Read-only base stats: HP, attack, speed, knockdown and resistance.
 */
namespace Mivador {
    public interface IUnitProperty {
        int Hp { get; }
        int Atk { get; }
        float Speed { get; }
        float Knockdown { get; }
        float Resistance { get; }
    }
}
