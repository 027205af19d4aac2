/*
 * Waits one frame at a time until a current TerrainDetailInteractionMgr exists, then sets its
 * HasTerrainDetailInteraction to ToggleOn.
 */
using System.Collections;
using UnityEngine;

namespace Mivador
{
public class OnAwakeToggleTerrainDetail : MonoBehaviour
{
    public bool ToggleOn = true;
    private IEnumerator Start()
    {
        while(null == CurrentBaseT<TerrainDetailInteractionMgr>.current)
        {
            yield return null;
        }
        CurrentBaseT<TerrainDetailInteractionMgr>.current.HasTerrainDetailInteraction = ToggleOn;
    }
}
}
