/*
 * Unit selection with preferences, plus button status values where None comes last rather than at
 * zero.
 */
namespace Mivador.UI {
    public interface IUnitSelect {
        UnitManagementPreferences Preferences { get; }
        void OnSelectUnit(UI_UnitManagement_UnitItem unit);
    }

    public enum UIBtnStatusEnum {
        Normal,
        Highlighted,
        Pressed,
        Selected,
        Disabled,
        None,
    }
}
