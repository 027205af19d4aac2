/*
 * Exposes an ability's maximum range as a float.
 */
namespace Mivador.Unit {
    public interface ITroopAbilityRangeConstraint {
        float MaxRange { get; }
    }
}
