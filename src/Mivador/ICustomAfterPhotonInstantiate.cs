/*
 * Receives a Photon PUN PhotonMessageInfo for custom setup after instantiation.
 */
using Photon.Pun;

namespace Mivador {
    public interface ICustomAfterPhotonInstantiate {
        void CustomAfterPhotonInstantiate(PhotonMessageInfo info);
    }
}
