/*
 * Overrides troop movement: ignores the request without an agent or while the troop is disabled.
 * Otherwise it restarts the destination coroutine, warps the agent and then points it at the
 * target. Finally it forces the radar to re-detect. The requested position is returned unchanged
 * in every case.
 */
using UnityEngine;
using UnityEngine.AI;
using System;

namespace Mivador.Unit {
    public class TroopEnemyArcher : Troop {
        public override Vector3 SetDestination(Vector3 pos, bool showWaypoints = false, bool updateUnitsDestination = true, Vector3Int gridDirInput = default, bool setGridInput = false, bool instant_calpath = false, bool normalizePosition = true) {

            if (_agent == null) return pos;

            if (!this.TroopEnabled)
                return pos;

            if (setGridInput)
            {
                gridDir = gridDirInput;
            }

            StopDestination();
            _lastCoSetDestination = StartCoroutine(CoSetDestination());

            InitNavigationData(pos);
            
            // Without a captain, or with a physics-enabled captain, the agent stays at the troop's
            // position; otherwise the agent and the troop both snap to the captain.
            if (Captain == null)
            {
                _agent.Warp(transform.position);
            }
            else if(Captain.GetComponent<TroopUnit>() != null
                && Captain.GetComponent<TroopUnit>().PhysicsEnable)
            {
                _agent.Warp(transform.position);
            }
            else
            {
                _agent.Warp(Captain.transform.position);
                this.transform.position = Captain.transform.position;
            }
            
            if (_agent != null && _agent.enabled)
            {
                // Clears the old path before setting the new destination.
                _agent.ResetPath();
                _agent.destination = pos;
            }

            Vector3 random_vector = Vector3.zero;
            foreach (TroopUnit u in Units)
            {
                if (u == null)
                    continue;
                try
                {
                    random_vector = Vector3.zero;
                    if (TroopUnitPositionRandomRange.x != 0)
                        random_vector.x = UnityEngine.Random.Range(-TroopUnitPositionRandomRange.x, TroopUnitPositionRandomRange.x);
                    if (TroopUnitPositionRandomRange.y != 0)
                        random_vector.z = UnityEngine.Random.Range(-TroopUnitPositionRandomRange.y, TroopUnitPositionRandomRange.y);
                }
                catch
                {
                }
            }

            // Forces the radar to refresh its detection after the move order.
            TroopRadar tr = GetComponentInChildren<TroopRadar>();
            if (tr != null)
                tr.ForceDetect();     
            
            return pos;
        }
    }
}
