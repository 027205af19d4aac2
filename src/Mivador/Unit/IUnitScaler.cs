/*
 * Applies a Vector3 scale factor to a unit.
 */
namespace Mivador.Unit {
    public interface IUnitScaler {
        void ApplyScaler(UnityEngine.Vector3 scaler);
    }
}
