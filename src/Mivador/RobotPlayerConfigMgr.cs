/*
 * Singleton holding the robot-player setup gathered across pages: the map name, the slot limit, a
 * validity flag, per-slot colors and unit key lists, and each option's selected index keyed by
 * option title.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class RobotPlayerConfigMgr : Singleton<RobotPlayerConfigMgr>
    {
        public int RobotPlayerMaxCount { get; set; } = 4;
        public string MapNameLocalized { get; set; }
        public bool IsValid { get; set; }

        public Dictionary<int, Color> DictUnitColor = new();
        public Dictionary<int, List<string>> DictUnits = new();

        Dictionary<string, int> m_dict = new();
        public IReadOnlyDictionary<string, int> DictConfig => m_dict;
        private RobotPlayerConfigMgr() { }

        /// <summary>
        /// Resets everything except RobotPlayerMaxCount.
        /// </summary>
        public void Clear()
        {
            IsValid = false;
            MapNameLocalized = string.Empty;
            DictUnits.Clear();
            DictUnitColor.Clear();
            m_dict.Clear();
        }
        /// <summary>
        /// Replaces the whole option table with each selection's current index, so options absent
        /// from dict are dropped.
        /// </summary>
        public void UpdateData(Dictionary<string, LORVIRA.UI.UI_Settings_Selection> dict)
        {
            m_dict.Clear();
            foreach (var kv in dict)
            {
                m_dict[kv.Key] = kv.Value.IndexReadonly;
            }
        }
    }
}
