/*
 * Maps damage types to sound profiles for one material type. GetSoundProfile returns the first
 * entry matching the requested type, or null when none matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    [CreateAssetMenu(menuName = "Utilities/Unit Sound Effect Dictionary")]
    public class UnitSEDictionary : ScriptableObject
    {
        [System.Serializable]
        public class ItemSoundEffect
        {
            public DamageTypeEnum DamageType;

            public TroopUnitSoundProfile SoundProfile;
        }

        public MaterialTypeEnum MaterialType;

        public List<ItemSoundEffect> ListSoundEffect;


        public TroopUnitSoundProfile GetSoundProfile(DamageTypeEnum damageType)
        {
            // An entry matches on equality or on any shared flag bit. For example, an entry for
            // two flags matches a request for either one.
            var l = ListSoundEffect.Find((i) => i.DamageType == damageType ||(i.DamageType & damageType) > 0);
            return l?.SoundProfile;
        }
    }
}
