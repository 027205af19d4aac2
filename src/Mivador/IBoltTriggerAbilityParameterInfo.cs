/*
 * Looks up a named ability parameter for a given level as an untyped object.
 */
namespace Mivador {
    public interface IBoltTriggerAbilityParameterInfo {
        object GetParameter(string name, int level);
    }
}
