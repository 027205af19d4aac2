/*
 * Notifies when an ability class, given by name, turns on or off.
 */
namespace Mivador.Unit {
    public interface IOnAbilityToggle {
        void OnAbilityToggle(string abilityClassName, bool isOn);
    }
}
