/*
 * Buff with a type and a duration, toggled on a troop unit.
 */
namespace Mivador.Unit {
    public interface IBuff {
        string BuffType { get; }
        float BuffDuration { get; }
        void OnActive(TroopUnit TargetingUnit, bool active);
    }
}
