/*
 * Inspector-set list pairing each unit key with its icon; the unit selector reads it to build its
 * choices.
 */
using UnityEngine;

namespace Mivador
{
    public class RobotPlayerTroopUnitConfig : MonoBehaviour
    {
        [System.Serializable]
        public class RobotPlayerTroopUnitConfigItem
        {
            public string Key;
            public Sprite Icon;
        }

        public RobotPlayerTroopUnitConfigItem[] UnitItems;
    }
}
