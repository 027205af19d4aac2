/*
 * Keeps a registry of logic unit prefabs loaded from resource folders, reachable by list position
 * or by unit ID. InitDataAfterInstance must run before loading, since each loaded unit is copied
 * under its inactive holder; LoadUnitSet feeds every object found in each named folder to
 * LoadUnit, and Clear empties the registry and destroys the holder.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class LogicUnitSet
    {
        /// <summary>
        /// The holder is made once and kept inactive, so copies parked under it stay inactive in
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
        /// Objects without a MapEditLogicUnit are ignored; a non-empty ID already registered is
        /// skipped so the first one loaded wins, while an empty ID bypasses that check.
        /// </summary>
        public void LoadUnit(GameObject unitGO)
        {
            MapEditLogicUnit unit = unitGO.GetComponent<MapEditLogicUnit>();
            if (unit == null)
            {
                return;
            }
            // unit ID 有重複就不重複載入
            if (!string.IsNullOrEmpty(unit.UnitID) && _dictUnits.ContainsKey(unit.UnitID))
            {
                return;
            }

            var result = GameObject.Instantiate(unitGO, _go.transform);
            result.name = unitGO.name;
            _dictUnits[unit.UnitID] = unit;
            _listUnits.Add(unit);
            // UnitIndex is the list position; the first unit registered gets 0.
            unit.UnitIndex = _listUnits.Count - 1;
        }

        /// <summary>
        /// Loading stops at the first failing name because of &amp;&amp;; with names A, empty, B
        /// only A loads and the result is false.
        /// </summary>
        public bool LoadUnitSet(IList<string> listUnitSetName, bool rootPath = false)
        {
            bool result = true;
            foreach (string item in listUnitSetName)
            {
                result = result && _LoadUnitSet(item, rootPath);
            }
            return result;
        }

        /// <summary>
        /// An index outside the list throws; the string indexer returns null for an unknown ID.
        /// </summary>
        public MapEditLogicUnit this[int idx]
        {
            get
            {
                if (_listUnits != null)
                {
                    return _listUnits[idx];
                }
                return default(MapEditLogicUnit);
            }
        }

        public MapEditLogicUnit this[string key]
        {
            get
            {
                MapEditLogicUnit result;
                if (_dictUnits != null && _dictUnits.TryGetValue(key, out result))
                {
                    return result;
                }
                return default(MapEditLogicUnit);
            }
        }

        public int UnitCount
        {
            get
            {
                if (_listUnits == null)
                {
                    return 0;
                }
                return _listUnits.Count;
            }
        }

        private bool _LoadUnitSet(string unitSetName, bool rootPath)
        {
            if (string.IsNullOrEmpty(unitSetName))
            {
                return false;
            }
            string path = unitSetName;
            if (!rootPath)
            {
                // Unless rootPath is set, names resolve under Logic/Units in a Resources folder.
                path = "Logic/Units/" + unitSetName;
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
                    LoadUnit(item);
                }
            }
            return true;
        }

        private Dictionary<string, MapEditLogicUnit> _dictUnits = new Dictionary<string, MapEditLogicUnit>();
        private List<MapEditLogicUnit> _listUnits = new List<MapEditLogicUnit>();

        private Dictionary<string, MapEditLogicUnit> _dictTriggers = new Dictionary<string, MapEditLogicUnit>();
        private List<MapEditLogicUnit> _listTriggers = new List<MapEditLogicUnit>();

        private GameObject _go;

        public void Clear()
        {
            _listUnits.Clear();
            _dictUnits.Clear();
            if (_go != null)
            {
                Object.Destroy(_go);
            }
            _go = null;
        }
    }
}
