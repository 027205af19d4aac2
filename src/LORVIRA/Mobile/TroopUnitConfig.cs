/*
 * Asset that pairs each unit prefab with its portrait prefab, in a serialized array of UnitConfig
 * entries.
 */
using UnityEngine;

namespace LORVIRA.Mobile {
public class TroopUnitConfig : ScriptableObject
{
    [System.Serializable]
    public class UnitConfig
    {
        public GameObject Portrait;
        public GameObject Unit;
    }

    public UnitConfig[] UnitConfigs;

}
}
