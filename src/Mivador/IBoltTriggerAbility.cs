/*
 * Triggers an ability on a troop, from loose arguments or a parameter object, with a completion
 * callback and an IsAllFinished flag.
 */
namespace Mivador {
    public interface IBoltTriggerAbility {
        bool BoltTriggerAbility(Mivador.Unit.Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, System.Action<bool> onFinished);
        bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams Parameters);
        bool IsAllFinished { get; }
    }
}
