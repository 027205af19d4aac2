/*
 * Edits a unit item's data and assigns unique unit IDs.
 */
namespace Mivador.UI {
    public interface IUnitEdit {
        void OnEditUnit(UI_UnitManagement_UnitItem unit, CustomUnitData data);
        void SetUniqueUnitID(CustomUnitData data);
    }
}
