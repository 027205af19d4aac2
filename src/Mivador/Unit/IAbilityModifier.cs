/*
 * Applies a modification to a troop ability.
 */
namespace Mivador.Unit {
    public interface IAbilityModifier {
        void Apply(TroopAbilityBase ability);
    }
}
