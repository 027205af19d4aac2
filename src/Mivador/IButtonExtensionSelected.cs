/*
 * Lets a button extension switch its selected state on or off.
 */
namespace Mivador {
    public interface IButtonExtensionSelected {
        void SetSelectedStatus(bool selected);
    }
}
