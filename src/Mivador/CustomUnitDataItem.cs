/*
 * Asset holding one CustomUnitData. Duplicate makes runtime copies marked by the non-serialized
 * _Cache field, and Init reports readiness from that flag.
 */
using System;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Utilities/Custom Unit Data")]
    public class CustomUnitDataItem : ScriptableObject
    {
        public CustomUnitData UnitDataItem;
        [NonSerialized]
        public bool _Cache = false;

        public CustomUnitDataItem Duplicate()
        {
            var obj=CreateInstance<CustomUnitDataItem>();
            obj._Cache = true;
            obj.UnitDataItem = UnitDataItem.Duplicate();
            // Only a copy taken straight from a non-cached asset is forced to initialized; a copy
            // of a copy keeps whatever _Init the duplicated data carries.
            if(_Cache==false)
                obj.UnitDataItem._Init = true;

            return obj;
        }

        public bool Init
        {
            get
            {
                if (UnitDataItem == null)
                    return false;
                return !_Cache || UnitDataItem._Init;
            }
        }
    }
}
