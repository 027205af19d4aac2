/*
 * When this component starts, it asks the current GameServiceMgr, if there is one, to allocate a
 * view ID once and discards the returned value; its other Unity callbacks are empty.
 */
using Photon.Pun;
using UnityEngine;

namespace Mivador
{
    public class ManuallyAllocViewIDHelper : MonoBehaviour
    { 
        protected void Awake()
        {
        }
        protected void OnEnable()
        {
        }
        protected void Start()
        {
            if (CurrentBaseT<GameServiceMgr>.current != null)
            {
                CurrentBaseT<GameServiceMgr>.current.ManuallyAllocViewID();
            }
        }
        protected void Update()
        {

        }
        protected void OnDisable()
        {

        }
        protected void OnDestroy()
        { 
        }
    }
}
