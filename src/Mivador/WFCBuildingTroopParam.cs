/*
 * Holds serializable settings for troops spawned by a building group. Prefabs are stored as string
 * keys and resolved to GameObjects through WFCPrefabListCenter.current, in the TroopUnits and
 * TroopAI categories. While no prefab center exists, every prefab getter returns null and every
 * setter does nothing. Duplicate gives a separate copy of every field.
 */
using System;
using UnityEngine;


namespace Mivador
{
    [Serializable]
    public class WFCBuildingTroopParam
    {
        public string BuildingGroupID;
        public int Delay;
        /// <summary>
        /// Holds a prefab key, not the object, and is read and written through PrefabTroopUnit.
        /// </summary>
        public string _TroopUnitPrefabID;
        public string _HeroUnitPrefabID = "";
        public int TroopCount;
        public int GroupID;
        public string _TroopAIID;
        public bool ListenClimbEvent;
        public bool ListenAttackEvent;
        public bool ListenLadderEvent;
        public bool ListenDestroyEvent;
        public GameObject PrefabTroopUnit
        {
            get
            {
                if (WFCPrefabListCenter.current == null)
                    return null;
                return WFCPrefabListCenter.current["TroopUnits"][_TroopUnitPrefabID];
            }
            set
            {
                if (WFCPrefabListCenter.current == null)
                    return;
                // Stores the key the list reports for the given object rather than the object
                // itself.
                _TroopUnitPrefabID = WFCPrefabListCenter.current["TroopUnits"].GetPrefabKey(value);
            }
        }
        /// <summary>
        /// Falls back to the troop unit prefab when no hero key is set or the key resolves to null,
        /// so a group without a hero still gets a unit prefab.
        /// </summary>
        public GameObject PrefabHeroUnit
        {
            get
            {
                if (WFCPrefabListCenter.current == null)
                    return null;
                if (string.IsNullOrEmpty(_HeroUnitPrefabID))
                    return PrefabTroopUnit;
                var go = WFCPrefabListCenter.current["TroopUnits"][_HeroUnitPrefabID];
                if (go == null)
                    return PrefabTroopUnit;
                return go;
            }
            set
            {
                if (WFCPrefabListCenter.current == null)
                    return;
                _HeroUnitPrefabID = WFCPrefabListCenter.current["TroopUnits"].GetPrefabKey(value);
            }
        }

        public GameObject PrefabTroopAI
        {
            get
            {
                if (WFCPrefabListCenter.current == null)
                    return null;
                return WFCPrefabListCenter.current["TroopAI"][_TroopAIID];
            }
            set
            {
                if (WFCPrefabListCenter.current == null)
                    return;
                _TroopAIID = WFCPrefabListCenter.current["TroopAI"].GetPrefabKey(value);
            }
        }

        public WFCBuildingTroopParam Duplicate()
        {
            return new WFCBuildingTroopParam()
            {
                BuildingGroupID = BuildingGroupID,
                Delay = Delay,
                _TroopUnitPrefabID = _TroopUnitPrefabID,
                _HeroUnitPrefabID = _HeroUnitPrefabID,
                TroopCount = TroopCount,
                GroupID = GroupID,
                _TroopAIID = _TroopAIID,
                ListenClimbEvent = ListenClimbEvent,
                ListenAttackEvent = ListenAttackEvent,
                ListenLadderEvent = ListenLadderEvent,
                ListenDestroyEvent = ListenDestroyEvent,
            };
        }

        /// <summary>
        /// Defaults to group 1 and to the first TroopAI and TroopUnits entries. Without a prefab
        /// center, the null-conditional chain leaves both keys null.
        /// </summary>
        public WFCBuildingTroopParam()
        {
            _HeroUnitPrefabID = "";
            GroupID = 1;
            _TroopAIID = WFCPrefabListCenter.current?["TroopAI"].ListPrefabs[0].Key;
            _TroopUnitPrefabID = WFCPrefabListCenter.current?["TroopUnits"].ListPrefabs[0].Key;
        }
    }
}
