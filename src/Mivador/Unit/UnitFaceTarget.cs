/*
 * Each frame, turns the owning unit toward Target by at most the NavMeshAgent's angular speed in
 * degrees per second: at 120 and a 0.02 s frame, that is 2.4 degrees.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class UnitFaceTarget:MonoBehaviour
    {
        public GameObject Target;

        ItemInfo _selfUC;
        NavMeshAgent _agent;
        private void Awake()
        {
            _selfUC = GetComponentInParent<ItemInfo>();
            _agent = _selfUC.GetComponentInChildren<NavMeshAgent>();
        }

        private void Update()
        {
            if (Target == null || _selfUC == null) return;
            // The direction includes any height difference, so the unit can also tilt up or down.
            var targetRotation = Quaternion.LookRotation(Target.transform.position - _selfUC.transform.position);
            _selfUC.transform.rotation = Quaternion.RotateTowards(_selfUC.transform.rotation, targetRotation, _agent.angularSpeed * Time.deltaTime);

        }
    }
}
