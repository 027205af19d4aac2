using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Mivador
{
    /// <summary>
    /// A Serializer Instance for The TestMapSaveData class
    /// use with :
    /// string s = JsonConvert.SerializeObject(new MapSaveDataSerializer(TestMapSaveData data), 
    ///              Newtonsoft.Json.Formatting.None,
    ///              new JsonSerializerSettings()
    ///             { ObjectCreationHandling=Newtonsoft.Json.ObjectCreationHandling.Replace }
    ///                );
    /// 
    /// or loading with
    /// FromJsonAsset<MapSaveDataSerializer>(stringContent);
    /// </summary>
    [System.Serializable]
    public class MapSaveDataSerializer
    {

        public List<string> AdjacencyRule;

        public List<FloorSaveData> FloorData = new List<FloorSaveData>();
        public Vector3Int FloorSize;

        //source data is for Block Map Editor, (the Source Block Map Editor Path is stored in the Asset)
        public BlockMapSourceData SourceData;

        public WFCTiledMapData WFCData;

        /// <summary>
        /// A null SaveData leaves every field at its default, with FloorData empty and
        /// AdjacencyRule null.
        /// </summary>
        public MapSaveDataSerializer(TestMapSaveData SaveData)
        {

            if (SaveData == null)
                return;

            AdjacencyRule = new List<string>();
            if (SaveData.AdjacencyRule != null)
                AdjacencyRule.AddRange(SaveData.AdjacencyRule);

            FloorSize = SaveData.FloorSize;
            FloorData = new List<FloorSaveData>();

            // Floors are duplicated so the serializer does not share tile objects with the live
            // asset.
            foreach (FloorSaveData f in SaveData.FloorData)
            {
                FloorData.Add(f.Duplicate());
            }

            if (SaveData.SourceData != null)
                SourceData = SaveData.SourceData.Duplicate();

            // As in Duplicate, WFCData is always wrapped, including when the source value is null.
            WFCData = new WFCTiledMapData(SaveData.WFCData);
        }

        /// <summary>
        /// The fields are handed over by reference and then the whole object is duplicated, so the
        /// returned data shares no lists or floors with this serializer.
        /// </summary>
        public TestMapSaveData ExportData()
        {
            return new TestMapSaveData()
            {
                AdjacencyRule = this.AdjacencyRule,
                FloorSize = this.FloorSize,
                FloorData = this.FloorData,
                SourceData = SourceData,
                WFCData = WFCData
            }.Duplicate();
        }
    }


}
