/*
 * Inspector data for a detection volume: a size vector and a shape, cylinder by default.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AreaRadarDetect : MonoBehaviour
    {
        public Vector3 Size;

        public TroopUnitMgr.DetectTypeEnum DetectVolumeType = TroopUnitMgr.DetectTypeEnum.Cylinder;
    }
}
