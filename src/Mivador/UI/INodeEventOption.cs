/*
 * Receives the integer option chosen for a node event.
 */
namespace Mivador.UI {
    public interface INodeEventOption {
        void OnSelectOption(int val);
    }
}
