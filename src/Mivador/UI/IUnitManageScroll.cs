/*
 * Focuses a scroll list on a target set, passing the list itself.
 */
namespace Mivador.UI {
    public interface IUnitManageScroll {
        void SetFocus(IUnitManageScroll self, UI_UnitManagementBaseView.UnitListSetItem targetSet);
    }
}
