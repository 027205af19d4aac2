/*
 * Exposes unit management preferences and the current unit item.
 */
namespace Mivador.UI {
    public interface IUnitBase {
        UnitManagementPreferences Preferences { get; }
        UI_UnitManagement_UnitItem CurrentUnit { get; }
    }
}
