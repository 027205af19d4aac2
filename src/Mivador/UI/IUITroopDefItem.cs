/*
 * Troop definition item with its config and select, modify and cancel callbacks.
 */
namespace Mivador.UI {
    public interface IUITroopDefItem {
        WFCTroopSpawnConfig TroopConfig { get; }
        void OnSelect();
        void OnModify();
        void OnCancelSelect();
    }
}
