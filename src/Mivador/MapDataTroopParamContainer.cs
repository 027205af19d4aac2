/*
 * Component that stores a barrack info record and a troop parameter.
 */
using UnityEngine;

namespace Mivador
{
    public class MapDataTroopParamContainer : MonoBehaviour
    {
        public ItemBarrackInfo BarrackInfo;
        public WFCBuildingTroopParam Param;
    }
}
