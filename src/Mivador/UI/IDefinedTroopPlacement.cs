/*
 * Selects a predefined troop spawn config together with its UI item.
 */
namespace Mivador.UI {
    public interface IDefinedTroopPlacement {
        void SelectPreDefinedTroop(WFCTroopSpawnConfig conf, IUITroopDefItem item);
    }
}
