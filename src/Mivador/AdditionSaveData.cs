/*
 * Holds the saved state of one placed addition: its ID, grid position, rotation index, item ID,
 * editor property list and string properties. The runtime-only members marked NonSerialized are
 * not written out. IPropertySaveData reaches the modifier dictionary, displayed object and
 * property dictionary through explicit implementations. Duplicate builds a separate copy.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mivador
{
    [System.Serializable]
    public class AdditionSaveData : IPropertySaveData
    {
        #region Runtime Data
        //The put Position;
        public Vector3Int Pos = Vector3Int.zero;

        public int RotationIndex;

        #endregion

        #region Display Entity
        
        public string AdditionID = "";

        /// <summary>
        /// Excluded from serialization, so it is not restored from saved data and must be assigned
        /// again at runtime.
        /// </summary>
        [System.NonSerialized]
        public GameObject CollapsedGO;
        [System.NonSerialized]
        public Dictionary<string,ITilePropertyModifier> DictPropertyModifier = new Dictionary<string, ITilePropertyModifier>();

        #region playMode logic
        public int ItemID;
        #endregion

        #endregion

        #region editor logic
        public List<AdditionPropertyItem> ListAdditionPeoperties;
        #endregion

        public SerializationDictionaryStringString DictProperties = new SerializationDictionaryStringString();


        //constructor
        
        public AdditionSaveData(string additionID, Vector3Int pos, int ri)
        {
            AdditionID = additionID;
            RotationIndex = ri;
            Pos = pos;
            // The constructor always creates an empty list, so Duplicate can add into the copy's
            // ListAdditionPeoperties without a null check.
            ListAdditionPeoperties = new List<AdditionPropertyItem>();
        }
        Dictionary<string, ITilePropertyModifier> IPropertySaveData.DictPropertyModifier => DictPropertyModifier;

        GameObject IPropertySaveData.CollapsedGO => CollapsedGO;
        SerializationDictionaryStringString IPropertySaveData.DictProperties => DictProperties;

        public AdditionSaveData Duplicate()
        {
            // The copy gets its own property list and dictionary, but CollapsedGO and the
            // modifiers are not carried over, so the duplicate starts with no displayed object.
            AdditionSaveData ret = new AdditionSaveData(AdditionID, Pos, RotationIndex);
            foreach (var data in ListAdditionPeoperties)
            {
                // Each item is rebuilt through the AdditionPropertyItem constructor, so the two
                // lists do not share item objects.
                ret.ListAdditionPeoperties.Add(new AdditionPropertyItem(data));
            }
            foreach (var data in DictProperties.Dict)
            {
                ret.DictProperties.Dict.Add(data.Key, data.Value);
            }
            foreach (var dic in DictProperties.Dict)
            {
                ret.DictProperties.Dict[dic.Key] = dic.Value;
            }

            // ItemID is not a constructor argument, so it is copied by hand.
            ret.ItemID = ItemID;
            return ret;
        }
    }
}
