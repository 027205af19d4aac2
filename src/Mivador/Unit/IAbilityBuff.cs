/*
 * Buffs applied by abilities that can be cleared.
 */
namespace Mivador.Unit {
    public interface IAbilityBuff {
        void ClearBuff();
    }
}
