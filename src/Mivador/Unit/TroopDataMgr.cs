/*
 * Registry of TroopData assets keyed by string and of default spawn data keyed by HeroType, filled
 * in Awake from inspector lists and extendable through the Add methods. Name and file-name lookups
 * return clones with their own portrait, so callers can modify them without touching the asset.
 * Default unit and hero CustomUnitData are built lazily and cached. Those cached objects are
 * returned shared rather than cloned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopDataMgr : CurrentBaseT<TroopDataMgr>
    {
        [System.Serializable]
        public class TroopDataMgrItem
        {
            public string Key;
            public TroopData Data;
        }

        public List<TroopDataMgrItem> ListData = new List<TroopDataMgrItem>();

        /// <summary>
        /// Later entries with the same key overwrite earlier ones, both in Awake and in
        /// AddTroopData.
        /// </summary>
        Dictionary<string, TroopData> _dictCache = new Dictionary<string, TroopData>();
        Dictionary<HeroKeys.HeroType, TroopSpawnDataItem> _dictDefaultSpawnDataCache = new Dictionary<HeroKeys.HeroType, TroopSpawnDataItem>();
        Dictionary<HeroKeys.HeroType, CustomUnitData> _dictDefaultUnitDataCache = new Dictionary<HeroKeys.HeroType, CustomUnitData>();
        /// <summary>
        /// Heroes and non-hero units get separate caches, because the same HeroType loads
        /// differently depending on isHero.
        /// </summary>
        Dictionary<HeroKeys.HeroType, CustomUnitData> _dictDefaulHeroDataCache = new Dictionary<HeroKeys.HeroType, CustomUnitData>();

        [System.Serializable]
        public class MgrTroopSpawnDataItem
        {
            public string Key;
            public TroopSpawnData Data;
        }

        public List<MgrTroopSpawnDataItem> ListDefaultSpawnData = new List<MgrTroopSpawnDataItem>();

        private void Awake()
        {
            base.Awake();
            AddTroopData(ListData);
            AddSpawnData(ListDefaultSpawnData);
        }

        public void AddTroopData(IEnumerable<TroopDataMgrItem> list)
        {
            foreach (var item in list)
            {
                if (string.IsNullOrEmpty(item.Key)) continue;
                if (item.Data == null) continue;
                _dictCache[item.Key] = item.Data;
            }
        }

        public void AddSpawnData(IEnumerable<MgrTroopSpawnDataItem> list)
        {
            foreach (var item in list)
            {
                // Keys that resolve to Undefine are skipped; only the Item of the spawn data is
                // stored.
                HeroKeys.HeroType t = HeroKeys.GetTypeByKey(item.Key);
                if (t == HeroKeys.HeroType.Undefine) continue;
                if (item.Data == null) continue;
                _dictDefaultSpawnDataCache[t] = item.Data.Item;
            }
        }

        public TroopData TroopDataByName(string key)
        {
            TroopData td = null;
            _dictCache.TryGetValue(key, out td);
            if (td != null)
            {
                // Clone shares the portrait object, so it is cloned separately to keep edits off
                // the asset.
                td = td.Clone();
                td.CustomizedPortrait = td.CustomizedPortrait.Clone();
            }
            return td;
        }

        public TroopSpawnDataItem DefaultSpawnDataByName(string key)
        {
            HeroKeys.HeroType t = HeroKeys.GetTypeByKey(key);
            return DefaultSpawnDataByKey(t);
        }

        public TroopSpawnDataItem DefaultSpawnDataByKey(HeroKeys.HeroType key)
        {
            TroopSpawnDataItem data = null;
            _dictDefaultSpawnDataCache.TryGetValue(key, out data);
            return data;
        }

        public CustomUnitData DefaultUnitDataByKey(HeroKeys.HeroType key, bool isHero = false)
        {
            // Recreates either dictionary if it is null before use.
            if (null == _dictDefaultUnitDataCache) _dictDefaultUnitDataCache = new Dictionary<HeroKeys.HeroType, CustomUnitData>();
            if (null == _dictDefaulHeroDataCache) _dictDefaulHeroDataCache = new Dictionary<HeroKeys.HeroType, CustomUnitData>();
            Dictionary<HeroKeys.HeroType, CustomUnitData> dict = _dictDefaultUnitDataCache;
            if (isHero) dict = _dictDefaulHeroDataCache;
            CustomUnitData data = null;
            // The first request builds and caches the data. Later requests return the same object,
            // so any caller's changes persist for everyone.
            if (!dict.TryGetValue(key, out data))
            {
                data = new CustomUnitData();
                data.LoadFromUnitKey(HeroKeys.GetKeyByType(key), isHero, true);
                data.UnitID = HeroKeys.GetKeyByType(key);
                data.CustomizedPortrait.GeneratePortrait();
                dict[key] = data;
            }
            return data;
        }

        /// <summary>
        /// Linear scan over the registered assets by Unity object name; returns null when none
        /// matches, and the first match in enumeration order otherwise.
        /// </summary>
        public TroopData TroopDataByFileName(string file_name)
        {
            TroopData td = null;
            foreach (var item in _dictCache.Values)
            {
                if (item.name == file_name)
                {
                    td = item.Clone();
                    td.CustomizedPortrait = item.CustomizedPortrait.Clone();
                    break;
                }
            }
            return td;
        }

        /// <summary>
        /// Matches either the soldier prefab or the hero prefab and returns the registry key;
        /// returns an empty string when nothing matches.
        /// </summary>
        public string NameByTroopUnit(GameObject unit)
        {
            foreach (var item in _dictCache)
            {
                if (item.Value.PrefabTroopUnit == unit)
                {
                    return item.Key;
                }
                if (item.Value.PrefabHero == unit)
                {
                    return item.Key;
                }
            }
            return "";
        }
    }
}
