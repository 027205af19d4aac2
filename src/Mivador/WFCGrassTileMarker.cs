/*
 * Grass marker tiles record their grid cell in a static dictionary when they start, and queue that
 * cell in WFCTerrainGrassLand.RefreshDetailMap, which keeps one set per height index. Destroying a
 * marker removes it and queues its old cell again. GetGrassMap turns the registered markers into a
 * weight grid for one layer or for all layers, and the grass terrain reads that grid when it
 * repaints.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class WFCGrassTileMarker : MonoBehaviour, IMapTileRunAfterInstantiate
    {
        GameObject IMapTileRunAfterInstantiate.gameObject => this.gameObject;

        /// <summary>
        /// This is the value for cells with no marker, and GetGrassMap fills every cell with it
        /// first.
        /// </summary>
        public static float DefaultMapVal = -1f; 
        public float MarkerWeight = 1f;
        /// <summary>
        /// The dictionary is shared by all markers, and each value is the grid cell captured at
        /// registration. A marker moved afterwards therefore keeps its old cell.
        /// </summary>
        public static Dictionary<WFCGrassTileMarker, Vector3Int> SetAllMarkers;
        /// <summary>
        /// This is set only once Register has added the marker, so OnDestroy skips the dictionary
        /// lookup for a marker that never started.
        /// </summary>
        private bool _Init = false;
        void Start()
        {
            if (SetAllMarkers == null) SetAllMarkers = new Dictionary <WFCGrassTileMarker, Vector3Int>();
            Register();
        }

        void Register()
        {
            var pos = GameUtility.Position2GridIndexV3(transform.position, false);
            SetAllMarkers.Add(this, pos);
            _Init = true;
            
            if (WFCTerrainGrassLand.RefreshDetailMap == null)
            {
                WFCTerrainGrassLand.RefreshDetailMap = new List<HashSet<Vector3Int>>();
            }
            // Grows the per-height list until index pos.y exists. For example, with pos.y = 2 and
            // an empty list, three empty sets are added.
            while (WFCTerrainGrassLand.RefreshDetailMap.Count < pos.y + 1)
            {
                WFCTerrainGrassLand.RefreshDetailMap.Add(new HashSet<Vector3Int>());
            }
            WFCTerrainGrassLand.RefreshDetailMap[pos.y].Add(pos);            
        }

        /// <summary>
        /// The old cell is queued again so that the terrain repaints it without this marker's
        /// weight.
        /// </summary>
        void OnDestroy()
        {
            if (_Init == false) return;

            var oldPos = SetAllMarkers[this];
            SetAllMarkers.Remove(this);

            if (WFCTerrainGrassLand.RefreshDetailMap == null)
            {
                WFCTerrainGrassLand.RefreshDetailMap = new List<HashSet<Vector3Int>>();
            }
            while (WFCTerrainGrassLand.RefreshDetailMap.Count < oldPos.y + 1)
            {
                WFCTerrainGrassLand.RefreshDetailMap.Add(new HashSet<Vector3Int>());
            }
            WFCTerrainGrassLand.RefreshDetailMap[oldPos.y].Add(oldPos);
        }

        /// <summary>
        /// A negative height takes markers from every layer. Markers outside 0..sizeX-1 or
        /// 0..sizeZ-1 are skipped, and when several markers share one x,z cell, the one enumerated
        /// last overwrites the others.
        /// </summary>
        public static float[,] GetGrassMap(int sizeX, int sizeZ, int height = -1)
        {
            var all_height = height < 0;
            float[,] result = new float[sizeX, sizeZ];

            //fill it all
            for (int i = 0; i < sizeX; i++)
            {
                for (int j = 0; j < sizeZ; j++)
                {
                    result[i, j] = WFCGrassTileMarker.DefaultMapVal;
                }
            }

            if (SetAllMarkers == null) return result;
            foreach (var pair in SetAllMarkers)
            {
                //filter out of range marker
                if (pair.Value.x <= -1 || pair.Value.z <= -1) continue;
                if (pair.Value.x >= sizeX || pair.Value.z >= sizeZ) continue;
                if (all_height || pair.Value.y == height)
                {
                    result[pair.Value.x, pair.Value.z] = pair.Key.MarkerWeight;
                }

            }
            return result;
        }
    }
}
