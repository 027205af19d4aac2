using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace Mivador
{
    /// <summary>
    /// The type the tile will refer to in crawling.
    /// It will collapse to a single WFC prefab.
    /// </summary>
    public class BrushParam
    {
        //The Content Receiver of the Brush,which category of Prefab will be refer to when the map building/collapsed
        public string TileGroup; 
        //The latest brushed is Addition, this is a sign or, it will auto decide whether to revert a tile or draw an Addition anyway.

        public bool IsAddition;
        public bool IsStoneTile;
    }


    [CreateAssetMenu(fileName ="WFC Map SaveData",menuName = "_Test/WFC Map")]
    public class TestMapSaveData : ScriptableObject
    {
        [HideInInspector]
        public string StrEncodedSaveData;

        [HideInInspector]
        public List<FloorSaveData> FloorData = new List<FloorSaveData>();

        [HideInInspector]
        public List<string> AdjacencyRule;

        [HideInInspector]
        public Vector3Int FloorSize;

        //source data is for Block Map Editor, (the Source Block Map Editor Path is stored in the Asset)
        [HideInInspector]
        public BlockMapSourceData SourceData;

        [HideInInspector]
        public WFCTiledMapData WFCData;

        public TestMapSaveData Duplicate()
        {
            // ScriptableObject is created with new here instead of CreateInstance, so the copy is
            // a plain object not registered as an asset.
            TestMapSaveData ret = new TestMapSaveData();
            ret.AdjacencyRule = new List<string>();

            // A null rule list on the source still yields an empty list on the copy.
            if (AdjacencyRule != null)
                ret.AdjacencyRule.AddRange(AdjacencyRule);

            ret.FloorSize = FloorSize;
            ret.FloorData = new List<FloorSaveData>();

            // FloorData must not be null here, or the loop throws.
            foreach (FloorSaveData f in FloorData)
            {
                ret.FloorData.Add(f.Duplicate());
            }

            if (SourceData != null)
            {
                ret.SourceData = SourceData.Duplicate();
            }

            // WFCData is always passed on, including when it is null.
            ret.WFCData = new WFCTiledMapData(WFCData);

            return ret;
        }
    }
}
