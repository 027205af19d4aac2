/*
 * Keyboard test rig for a group of NavMesh soldiers. Awake spawns Count copies of PrefabSoldier
 * near the origin. Each frame, W or S moves this object's own agent a short step and sends every
 * soldier to this object's current position, while A and D turn it about Y.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class ShieldWallTest : MonoBehaviour
    {
        public GameObject PrefabSoldier;

        public int Count = 10;

        public float RotateSpeed = 360f;

        private List<(GameObject gameObject, UnityEngine.AI.NavMeshAgent agent)> ListSoldiers = new List<(GameObject gameObject, UnityEngine.AI.NavMeshAgent agent)>();

        private UnityEngine.AI.NavMeshAgent _agent;

        protected void Awake()
        {
            for(int i = 0; i < Count; ++ i)
            {
                var go = GameObject.Instantiate(PrefabSoldier);
                // Scatters each spawn within 0.1 units of the origin on X and Z.
                go.transform.position = new Vector3(Random.Range(-0.1f, 0.1f), 0f, Random.Range(-0.1f, 0.1f));
                // Stores the agent found on the instance or its children with it, so
                // SetDestination needs no further lookups.
                ListSoldiers.Add((go, go.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>()));
            }

            _agent = this.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
        }

        protected void OnEnable()
        {

        }

        protected void Start()
        {
        }

        protected void Update()
        {
            if(Input.GetKey(KeyCode.W))
            {
                // The target is only 0.1 units away, so holding W keeps nudging the agent forward.
                // Soldiers head to where this object is now, so they trail behind it.
                _agent.destination = transform.position + transform.forward * 0.1f;
                SetDestination(transform.position);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                _agent.destination = transform.position - transform.forward * 0.1f;
                SetDestination(transform.position);
            }

            if(Input.GetKey(KeyCode.A))
            {
                var ev = transform.localEulerAngles;
                // Frame-rate independent: at RotateSpeed 360 and 60 fps, each frame turns 6
                // degrees, one full turn per second held.
                transform.localEulerAngles = new Vector3(ev.x, ev.y - RotateSpeed * Time.deltaTime, ev.z);
            }
            if (Input.GetKey(KeyCode.D))
            {
                var ev = transform.localEulerAngles;
                transform.localEulerAngles = new Vector3(ev.x, ev.y + RotateSpeed * Time.deltaTime, ev.z);
            }
        }


        private void SetDestination(Vector3 pos)
        {
            foreach(var item in ListSoldiers)
            {
                item.agent.SetDestination(pos);
            }
        }

        protected void OnDisable()
        {

        }

        protected void OnDestroy()
        {


        }
    }

}
