/*
 * Gives editor code a settings profile through the static CurrentProfile, which falls back to a
 * shared default profile when there is no current MapEditSettings instance. A profile lists active
 * flags per tile group and, on first use, turns them into a cached dictionary from name to flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditSettings : CurrentBaseT<MapEditSettings>
    {
        public static MapEditSettingProfile DefaultProfile = new MapEditSettingProfile();
        public MapEditSettingProfile _CurrentProfile;

        public static MapEditSettingProfile CurrentProfile
        {
            get
            {
                if (current == null)
                    return DefaultProfile;
                return current._CurrentProfile;
            }
        }
    }

    [System.Serializable]
    public class MapEditSettingProfile
    {
        [System.Serializable]
        public class OverrideTileGroupActiveItem
        {
            public string TileGroup;
            public string Key;
            public bool Active;
        }

        [SerializeField]
        List<OverrideTileGroupActiveItem> DefaultTileGroupActive = new List<OverrideTileGroupActiveItem>();


        List<OverrideTileGroupActiveItem> OverrideTileGroupActive;

        [System.NonSerialized]
        public Dictionary<string, bool> _DictCache = null;
        /// <summary>
        /// Built once, from DefaultTileGroupActive only and keyed by TileGroup. Changes to that
        /// list after the first read are not seen, and a repeated TileGroup makes Add throw.
        /// </summary>
        public Dictionary<string, bool> DictTileGroupActive
        {
            get
            {
                if (_DictCache == null)
                {
                    _DictCache = new Dictionary<string, bool>();
                    foreach (var item in DefaultTileGroupActive)
                    {
                        _DictCache.Add(item.TileGroup, item.Active);
                    }
                }
                return _DictCache;
            }
        }

    }

}
