/*
 * Decides from an ItemInfo whether to repath, and resets that state.
 */
namespace Mivador.Unit {
    public interface ITargetRepath {
        bool ShouldRepath(ItemInfo info);
        void Reset(ItemInfo info);

    }
}
