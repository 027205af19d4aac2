/*
 * Exposes a read-write selected flag for selectable objects.
 */
namespace Mivador.CommonInterface {
    public interface ISelectable {
        bool Selected { get; set; }
    }
}
