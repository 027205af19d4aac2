/*
 * An editor-created preferences asset that maps each hero type to a player radar range. Init
 * copies the serialized list into a dictionary, and TryGetPlayerRadarRange reads only from that
 * dictionary.
 */
using Mivador.Unit;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Utilities/Troop Unit Preferences", fileName = "TroopUnitPreferences")]
    [DefaultLocation("Preferences/TroopUnitPreferences")]
    public class TroopUnitPreferences : MapEditPreferencesBase<TroopUnitPreferences>
    {
        [Serializable]
        public class ItemUnitPlayerRadarRange
        {
            public HeroKeys.HeroType UnitType;
            public Vector2 RadarRange;
        }
        public List<ItemUnitPlayerRadarRange> ListPlayerUnitRadarRange;

        private Dictionary<HeroKeys.HeroType, Vector2> _dictPlayerUnitRadarRange;

        public override void Init()
        {
            base.Init();

            _dictPlayerUnitRadarRange = new Dictionary<HeroKeys.HeroType, Vector2>();
            foreach (var item in ListPlayerUnitRadarRange)
            {
                // If a hero type appears twice, the later entry's range wins.
                _dictPlayerUnitRadarRange[item.UnitType] = item.RadarRange;
            }
        }

        public bool TryGetPlayerRadarRange(HeroKeys.HeroType unitType, out Vector2 radarRange)
        {
            if (_dictPlayerUnitRadarRange != null)
            {
                return _dictPlayerUnitRadarRange.TryGetValue(unitType, out radarRange);
            }
            // Before Init has built the dictionary, every lookup fails and returns a zero range.
            radarRange = Vector2.zero;
            return false;
        }
    }
}
