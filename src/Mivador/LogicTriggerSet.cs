/*
 * Keeps a registry of trigger prefabs loaded from resource folders, reachable by list position or
 * by ID. InitDataAfterInstance must run first, because each loaded trigger is copied under its
 * inactive holder object; LoadTriggerSet feeds every object found in each named folder to
 * LoadTrigger, and Clear empties the registry and destroys the holder.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class LogicTriggerSet
    {
        /// <summary>
        /// Creates the holder only once; being inactive, copies parked under it stay inactive in
        /// the hierarchy.
        /// </summary>
        public void InitDataAfterInstance(string name)
        {
            if (_go == null)
            {
                _go = new GameObject();
                _go.name = name;
                _go.SetActive(false);
            }
        }

        /// <summary>
        /// Objects without a MapEditLogicTrigger are ignored, and a non-empty ID already registered
        /// is skipped, so the first one loaded wins; an empty ID bypasses that check.
        /// </summary>
        public void LoadTrigger(GameObject unitGO)
        {
            MapEditLogicTrigger unit = unitGO.GetComponent<MapEditLogicTrigger>();
            if (unit == null)
            {
                return;
            }
            // trigger ID 有重複就不重複載入
            if (!string.IsNullOrEmpty(unit.TriggerID) && _dictTriggers.ContainsKey(unit.TriggerID))
            {
                return;
            }

            var result = GameObject.Instantiate(unitGO, _go.transform);
            result.name = unitGO.name;
            _dictTriggers[unit.TriggerID] = unit;
            _listTriggers.Add(unit);
            // The index is the list position, so the third trigger registered gets 2.
            unit.TriggerIndex = _listTriggers.Count - 1;
        }

        /// <summary>
        /// The &amp;&amp; stops loading at the first failing name: for names A, empty, B, A loads,
        /// the empty name returns false and B is never tried.
        /// </summary>
        public bool LoadTriggerSet(IList<string> listUnitSetName, bool rootPath = false)
        {
            bool result = true;
            foreach (string item in listUnitSetName)
            {
                result = result && _LoadTriggerSet(item, rootPath);
            }
            return result;
        }

        /// <summary>
        /// A bad index throws from the list; the string indexer instead returns null for an unknown
        /// ID.
        /// </summary>
        public MapEditLogicTrigger this[int idx]
        {
            get
            {
                if (_listTriggers != null)
                {
                    return _listTriggers[idx];
                }
                return default(MapEditLogicTrigger);
            }
        }

        public MapEditLogicTrigger this[string key]
        {
            get
            {
                MapEditLogicTrigger result;
                if (_dictTriggers != null && _dictTriggers.TryGetValue(key, out result))
                {
                    return result;
                }
                return default(MapEditLogicTrigger);
            }
        }

        public int TriggerCount
        {
            get
            {
                if (_listTriggers == null)
                {
                    return 0;
                }
                return _listTriggers.Count;
            }
        }

        private bool _LoadTriggerSet(string triggerSetName, bool rootPath)
        {
            if (string.IsNullOrEmpty(triggerSetName))
            {
                return false;
            }
            string path = triggerSetName;
            if (!rootPath)
            {
                // Unless rootPath is set, names are relative to Logic/Triggers in a Resources
                // folder.
                path = "Logic/Triggers/" + triggerSetName;
            }
            var array = Resources.LoadAll<GameObject>(path);
            if (array == null)
            {
                return false;
            }
            foreach (GameObject item in array)
            {
                if (item != null)
                {
                    LoadTrigger(item);
                }
            }
            return true;
        }

        private Dictionary<string, MapEditLogicTrigger> _dictTriggers = new Dictionary<string, MapEditLogicTrigger>();
        private List<MapEditLogicTrigger> _listTriggers = new List<MapEditLogicTrigger>();

        private GameObject _go;

        /// <summary>
        /// After Clear, InitDataAfterInstance must be called again before loading, since the holder
        /// is gone.
        /// </summary>
        public void Clear()
        {
            _dictTriggers.Clear();
            _listTriggers.Clear();
            if (_go != null)
            {
                Object.Destroy(_go);
            }
            _go = null;
        }
    }
}
