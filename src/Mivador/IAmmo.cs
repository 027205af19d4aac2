/*
 * Ammo that reloads, optionally forced, over a reported reload duration.
 */
namespace Mivador {
    public interface IAmmo {
        void Reload(bool forceReload);
        float ReloadDuration { get; }
    }
}
