/*
 * Handles selecting a troop definition, and deleting or editing items in the definition list.
 */
namespace Mivador.UI {
    public interface ITroopSelector {
        void OnSelectDefinition(IUITroopDefItem item);
        void OnDeleteDefinition(UI_MapEditTroopDefinitionItem item);
        void OnEditDefinition(UI_MapEditTroopDefinitionItem item);
    }
}
