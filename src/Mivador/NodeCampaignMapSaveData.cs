/*
 * Asset storing one campaign map as a string, loaded by campaign ID from the Resources path
 * Game/NodeMap/MapData. GetMapData returns null when no asset has that name.
 */
using UnityEngine;

    namespace Mivador
    {
        [CreateAssetMenu( menuName = "Node Map/Map Save Data" )]
        public class NodeCampaignMapSaveData : ScriptableObject
        {
            public static string GetMapData(string CampaignID)
            {
                var test2 = Resources.Load<NodeCampaignMapSaveData>("Game/NodeMap/MapData/" + CampaignID);
                if (test2 != null)
                {
                    return test2.StrMapData;
                }
                return null;
            }
            [HideInInspector]
            public string StrMapData;
        }
    }
