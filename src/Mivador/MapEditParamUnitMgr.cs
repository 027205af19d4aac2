/*
 * Keeps the scene's list of shared parameter units and finds them by name; the static GetParam
 * goes through the current instance and returns null when there is none.
 */
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable CS0168
#pragma warning disable CS0169
#pragma warning disable CS0649
#pragma warning restore CS0108
#pragma warning restore CS1570

namespace Mivador
{
    public class MapEditParamUnitMgr : CurrentBaseT<MapEditParamUnitMgr>
    {
        public List<MapEditParamUnit> ListParams;

        private Dictionary<string, MapEditParamUnit> _dictCache;
        private bool _init;

        protected new void Awake()
        {
            base.Awake();
        }


        /// <summary>
        /// Indexes ListParams by name. Names must be unique, since Dictionary.Add throws on
        /// duplicates, and units added to the list afterwards are not indexed.
        /// </summary>
        public void Init()
        {
            _dictCache = new Dictionary<string, MapEditParamUnit>();
            foreach (var param in ListParams)
            {
                _dictCache.Add(param.ParamName, param);
            }
            _init = true;
        }

        /// <summary>
        /// Null or empty names give null; before Init the list is scanned and the first match is
        /// returned.
        /// </summary>
        public MapEditParamUnit _GetParam(string paramName)
        {
            MapEditParamUnit returnUnit = null;
            if (!string.IsNullOrEmpty(paramName))
            {
                if (!_init)
                {
                    returnUnit = ListParams.Find(i =>
                     i.ParamName == paramName);
                    
                }
                else
                {
                    _dictCache.TryGetValue(paramName, out returnUnit);
                }
            }

            return returnUnit;
        }

        public static new MapEditParamUnit GetParam(string paramName)
        {
            if(current == null)
            {
                return null;
            }
            return current._GetParam(paramName);
        }

    }
}
