/*
 * Activates Go after Seconds, or after one frame when its parent TroopUnitBuilding is in
 * pre-placement. Before that it sets every child NavMeshModifierVolume, inactive ones included, to
 * the road-block area for the building's GroupID.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador
{
    public class EnableGameObjectAfterSeconds : MonoBehaviour
    {
        public float Seconds = 0;
        public GameObject Go;

        protected IEnumerator Start()
        {
            var tu = Go.GetComponentInParent<TroopUnitBuilding>();
            if (null != tu && tu.PrePlacement) {
                yield return null;
            } else {
                yield return new WaitForSeconds(Seconds);            
            }
            
            if (null != Go)
            {
                var navModifierVolumes = Go.GetComponentsInChildren<NavMeshModifierVolume>(true);
                // Without a TroopUnitBuilding parent, the volumes keep their area.
                if (navModifierVolumes != null && tu != null) {
                    foreach (var modifier in navModifierVolumes) {
                        modifier.area = NavMeshExtensions.GetAreaIndexForRoadBlock(tu.GroupID);
                    }
                }

                Go.SetActive(true);
            }
        }
    }
}
