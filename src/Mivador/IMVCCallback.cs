/*
 * Callback an implementer receives when its MVC parts are ready.
 */
namespace Mivador {
    public interface IMVCCallback {
        void OnMVCReady();
    }
}
