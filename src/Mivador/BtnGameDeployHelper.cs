/*
 * Forwards button callbacks to the current BtnGamePrepareDeploy instance, so a button can start
 * deployment without holding a direct reference to it.
 */
using UnityEngine;

namespace Mivador
{
    public class BtnGameDeployHelper : MonoBehaviour
    {
        public void OnDeploy()
        {
            CurrentBaseT<BtnGamePrepareDeploy>.current?.OnDeploy();
        }

        public void OnDeployMercenary()
        {
            CurrentBaseT<BtnGamePrepareDeploy>.current?.OnDeployMercenary();
        }

        public void OnDeployMercenaryWithLoadingLatency()
        {
            CurrentBaseT<BtnGamePrepareDeploy>.current.OnDeployMercenaryWithLoadingLatency();
        }
    }
}
