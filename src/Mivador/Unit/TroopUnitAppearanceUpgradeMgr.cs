/*
 * A single MonoBehaviour instance maps unit-type keys to ordered upgrade tiers, each tier a set of
 * appearance prefabs, and dresses troop units in the tier matching their progress. In the per-unit
 * path, the tier comes from the hero's AbilityTroopUnitAttributes level in campaign mode, or from
 * hero level divided by a mercenary interval in mercenary mode. The lookup key is the hero's
 * EquipGroupID, prefixed "Hero_" for hero units, with the hero's UnitType as fallback. Each chosen
 * prefab is instantiated and worn if it carries TroopUnitAppearanceUpgrade, otherwise destroyed.
 * The dictionary is filled in Awake, so lookups depend on it having run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAppearanceUpgradeMgr : MonoBehaviour
    {
        [System.Serializable]
        public class UpgradeAppearancePrefab
        {
            /// <summary>
            /// Prefabs worn together for one tier.
            /// </summary>
            public List<GameObject> ListPrefabAppearance;
        }

        [System.Serializable]
        public class DataClass
        {
            public string UnitType;
            /// <summary>
            /// Tiers in level order; index 0 is level 0.
            /// </summary>
            public List<UpgradeAppearancePrefab> ListUpgrade;
        }
        public List<DataClass> ListData;

        // 唯一实例
        public static TroopUnitAppearanceUpgradeMgr current;

        /// <summary>
        /// Built from ListData in Awake; a later entry with the same UnitType overwrites an earlier
        /// one.
        /// </summary>
        protected Dictionary<string, List<UpgradeAppearancePrefab>> _dictData = new Dictionary<string, List<UpgradeAppearancePrefab>>();


        protected void Awake()
        {
            // 赋值唯一实例
            if (current == null)
            {
                current = this;
            }

            // 整理配置
            foreach(var i in ListData)
            {
                // Writes into current's dictionary, so a duplicate instance merges its
                // configuration into the first instance before removing itself.
                current._dictData[i.UnitType] = i.ListUpgrade;
            }

            // 多余重复实例
            if (this != current)
            {
                // Destroys only this component, not its GameObject.
                Destroy(this);
            }

        }


        protected void OnDestroy()
        {
            // 赋值唯一实例
            if (this == current)
            {
                // Clearing the reference lets a later instance become current.
                current = null;
            }
        }

        public string RandomKeyAppearanceMatched(string unitType)
        {
            List<string> matchedKeys = new List<string>();
            // 是否匹配
            foreach (var kv in _dictData)
            {
                // Prefix match: unit type "Archer" matches keys "Archer" and "Archer_B", and one
                // of the matches is picked at random.
                if (kv.Key.StartsWith(unitType))
                {
                    matchedKeys.Add(kv.Key);
                }
            }
            // 如果有匹配内容
            if(matchedKeys.Count > 0)
            {
                return matchedKeys[UnityEngine.Random.Range(0, matchedKeys.Count)];
            }
            else
            {
                // 没有
                return unitType;
            }
        }
        public void UpgradeAppearance(TroopUnit unit)
        {
            if (null == unit || false == unit.IsUnitAlive)
                return;

            Troop troop = unit.ParentTroop;
            if (null == troop || null == troop.Data || null == troop.Data.TheHeroSaveData)
            {
                return;
            }

            int level = 0;
            // Modes other than these two leave level at 0.
            switch (Singleton<GameSaveMgr>.shared.CurrentGameMode)
            {
                case GameSaveMgr.GameMode.Campaign:
                    {
                        var ability = troop.Data.TheHeroSaveData.AbilityByName("AbilityTroopUnitAttributes");
                                            if (ability == null || ability.Level <= 0)
                                            {
                                                level = 0;
                                            }
                                            else
                                            {
                                                level = ability.Level;
                                            }
                    }
                    break;
                case GameSaveMgr.GameMode.Mercenary:
                    {
                        // Integer division: with an interval of 5, hero level 12 gives tier 2.
                        level = troop.Data.TheHeroSaveData.Level_StartsFrom0 / MercenaryLevelMgr.current.ApperanceUpgradeLevelInterval;
                    }
                    break;
            }

            if (unit.IsHero)
            {
                // Hero units try "Hero_" plus EquipGroupID first, then fall back to UnitType.
                UpgradeAppearance(unit, ListAppearancePrefab(troop.Data.TheHeroSaveData.EquipGroupID, troop.Data.TheHeroSaveData.UnitType, level, true));
            }
            else
            {
                UpgradeAppearance(unit, ListAppearancePrefab(troop.Data.TheHeroSaveData.EquipGroupID, troop.Data.TheHeroSaveData.UnitType, level));
            }
        }

        public void UpgradeAppearance(TroopUnit unit, List<GameObject> listPrefab)
        {
            if (null == unit || null == listPrefab || listPrefab.Count == 0)
                return;

            if (false == unit.IsUnitAlive)
                return;

            foreach(var p in listPrefab)
            {
                if (null == p)
                    continue;

                GameObject go = GameObject.Instantiate(p);
                // Instances without the component are destroyed at once, so only wearable
                // instances stay in the scene.
                TroopUnitAppearanceUpgrade comp = go.GetComponent<TroopUnitAppearanceUpgrade>();
                if (null == comp)
                {
                    GameObject.Destroy(go);
                    continue;
                }

                comp.Wear(unit.gameObject);
            }



        }

        protected List<GameObject> ListAppearancePrefab(string unitType, string rollbackUnitType, int level, bool is_hero = false)
        {
            List<GameObject> listPrefab = null;

            // 如果是英雄
            if (is_hero)
            {
                // With a null unitType this produces "Hero_", which is looked up like any other
                // key.
                unitType = "Hero_" + unitType;
            }

            // First try the given key, then the fallback.
            if (string.IsNullOrEmpty(unitType) || false == _dictData.ContainsKey(unitType))
            {
                // 则回退
                unitType = rollbackUnitType;
            }
            // 检查并回退
            if (string.IsNullOrEmpty(unitType) || false == _dictData.ContainsKey(unitType))
            {
                // Returns null when neither key is configured; callers treat null and empty alike.
                return listPrefab;
            }

            List<UpgradeAppearancePrefab> listPrefabAppearance = _dictData[unitType];
            if (null == listPrefabAppearance || listPrefabAppearance.Count == 0)
                return listPrefab;

            // 钳制
            level = Mathf.Clamp(level, 0, listPrefabAppearance.Count - 1);

            // 取装备
            listPrefab = listPrefabAppearance[level].ListPrefabAppearance;

            return listPrefab;
        }

        public void UpgradeAppearance(Troop troop)
        {
            if (null == troop || null == troop.Data || null == troop.Data.TheHeroSaveData)
            {
                return;
            }

            // Unlike the per-unit overload, this path ignores game mode and passes is_hero as
            // false, so no "Hero_" prefix is tried.
            var ability = troop.Data.TheHeroSaveData.AbilityByName("AbilityTroopUnitAttributes");
            int level = 0;
            if (ability == null || ability.Level <= 0)
            {
                level = 0;
            }
            else
            {
                level = ability.Level;
            }

            UpgradeAppearance(troop, troop.Data.TheHeroSaveData.EquipGroupID, troop.Data.TheHeroSaveData.UnitType, level);
        }

        public void UpgradeAppearance(Troop troop, string unitType, string rollbackUnitType, int level)
        {
            // The list is resolved once and shared by every unit of the troop.
            List<GameObject> listPrefab = ListAppearancePrefab(unitType, rollbackUnitType, level);
            if (null == listPrefab || listPrefab.Count == 0)
                return;

            foreach (var ou in troop.Units)
            {
                // 提前跳过无效单位
                if (null == ou || false == ou.IsUnitAlive)
                    continue;

                UpgradeAppearance(ou, listPrefab);



            }

        }
    }
}
