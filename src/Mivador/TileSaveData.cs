/*
 * Holds one tile's saved record: ID, grid position, tile index, rotation index, addition ID and
 * string properties. The runtime-only members for the displayed object, modifiers, interactability
 * and collapse info are kept out of serialization. IPropertySaveData sees the modifier,
 * displayed-object and property members through explicit implementations. Duplicate copies only
 * the on-disk part.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace Mivador
{
    [System.Serializable]
    public class TileSaveData : IPropertySaveData
    {

        #region On disk property
        public string TileID = "";

        //spatial information
        public Vector3Int Pos = Vector3Int.zero;
        public int TileIndex;

        //validated rotation dir
        public int RotationIndex;
        public int TileAdditionID;

        public SerializationDictionaryStringString DictProperties = new SerializationDictionaryStringString();
        #endregion



        #region Runtime property

        [System.NonSerialized]
        public Dictionary<string, ITilePropertyModifier> DictPropertyModifier = new Dictionary<string, ITilePropertyModifier>();
        Dictionary<string, ITilePropertyModifier> IPropertySaveData.DictPropertyModifier => DictPropertyModifier;

        //displayed entity
        [System.NonSerialized]
        public GameObject CollapsedGO;

        GameObject IPropertySaveData.CollapsedGO => CollapsedGO;

        //the tile is selectable and triggerable
        [System.NonSerialized]
        public bool Interactable = false;

        //the info that slimmed from crawling
        [System.NonSerialized]
        public TileCollapseInfo CollapseInfo;


        /// <summary>
        ///  Collapsed
        /// </summary>
        public bool Collapsed
        {
            // A tile with no CollapseInfo counts as collapsed, so tiles loaded from disk or made
            // by Duplicate read as collapsed until a CollapseInfo is attached.
            get { return CollapseInfo == null || CollapseInfo.Collapsed; }
        }

        SerializationDictionaryStringString IPropertySaveData.DictProperties => DictProperties;

        #endregion

        //copying from old data
        public TileSaveData Duplicate()
        {
            // Runtime fields keep their defaults here, so the copy has no CollapsedGO, no
            // modifiers and Interactable false.
            TileSaveData ret = new TileSaveData();

            ret.TileID = TileID;

            ret.TileIndex = TileIndex;

            ret.RotationIndex = RotationIndex;

            ret.TileAdditionID = TileAdditionID;

            ret.Pos = Pos;

            foreach (var dic in DictProperties.Dict)
            {
                // Each key is written into the copy's own dictionary, so later property edits on
                // the copy do not reach the source.
                ret.DictProperties.Dict[dic.Key] = dic.Value;
            }

            return ret;
        }
    }
}
