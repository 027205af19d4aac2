/*
 * Attaches an effect prefab to a target, and stops the effect.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IVisualEffectAttachHelper {
        void AttachVisualEffect(GameObject target, GameObject prefabEffect);
        void StopVisualEffect();
    }
}
