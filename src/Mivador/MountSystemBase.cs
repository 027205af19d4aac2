/*
 * Mount component holding a NavMeshAgent template and the rider's seat offset. Only Awake does any
 * work; the other lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.AI;


namespace Mivador
{
    public class MountSystemBase : MonoBehaviour
    {
        [Header("this agent is used to override rider's navmesh agent data, and then it is disabled")]
        public NavMeshAgent Agent;

        [Header("rider's position offset when ridding this mount")]
        public Vector3 RideOffset;

        protected void Awake()
        {
            // Disabling the agent stops it from steering the mount itself; the null check lets a
            // mount have no agent.
            if (null != Agent)
              Agent.enabled = false;
        }

        protected void OnEnable()
        {
        }
        // Start is called before the first frame update
        protected void Start()
        {
        }

        // Update is called once per frame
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
