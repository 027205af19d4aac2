/*
 * Resolves a player's spawn point, first from a Network_GroupSpawnPos registered for the group,
 * then from the serialized array indexed by group ID. The tuple holds a found flag, the transform
 * and its position; group 5 with four array entries and no registration gives (false, null, zero).
 */
using UnityEngine;

namespace Mivador
{
    public class Network_InitialSpawnPos : CurrentBaseT<Network_InitialSpawnPos>
    {
        [SerializeField] private Transform[] ListSpawnPos;

        public (bool, Transform, Vector3) GetLocalPlayerSpawnPos()
        {
            return GetPlayerSpawnPos(SWSNetworkManager.shared.LocalPlayerGroupID);
        }

        public (bool, Transform, Vector3) GetPlayerSpawnPos(int groupid)
        {
            var go = Network_GroupSpawnPos.GetSpawnPos(groupid);
            if (null != go)
            {
                return (true, go, go.position);
            }
            if (groupid >= 0 && groupid < ListSpawnPos.Length)
            {
                return (true, ListSpawnPos[groupid], ListSpawnPos[groupid].position);
            }
            return (false, null, Vector3.zero);
        }
    }
}
