/*
 * Static registry from group ID to spawn transform. Each component registers its own transform for
 * every group in TargetGroups on Awake and removes those entries when destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class Network_GroupSpawnPos : MonoBehaviour
    {
        private static Dictionary<int, Transform> DictSpawnPos;
        public List<int> TargetGroups;
        private List<int> Cache_TargetGroups;

        private void Awake()
        {
            // The copy makes OnDestroy unregister exactly the groups Awake registered, even if
            // TargetGroups changes in between.
            Cache_TargetGroups = new List<int>(TargetGroups);
            foreach (var item in Cache_TargetGroups)
            {
                Register(item, transform);
            }
        }

        private void OnDestroy()
        {
            foreach (var item in Cache_TargetGroups)
            {
                UnRegister(item, transform);
            }
        }

        private static void Register(int groupID, Transform trans)
        {
            if (null == DictSpawnPos)
            {
                DictSpawnPos = new Dictionary<int, Transform>();
            }
            // A later registration for the same group replaces the earlier one.
            DictSpawnPos[groupID] = trans;
        }


        private static void UnRegister(int groupID, Transform trans)
        {
            if (null == DictSpawnPos)
            {
                return;
            }
            // Removes the entry only while it still points at this transform. If A and then B
            // register group 1 and A is destroyed, B stays registered.
            if(DictSpawnPos.TryGetValue(groupID,out var v) && v == trans)
            {
                DictSpawnPos.Remove(groupID);
            }
        }

        /// <summary>
        /// Returns null when nothing is registered for the group.
        /// </summary>
        public static Transform GetSpawnPos(int groupID)
        {
            if(null != DictSpawnPos && DictSpawnPos.TryGetValue(groupID, out var res))
            {
                return res;
            }
            return null;
        }
    }
}
