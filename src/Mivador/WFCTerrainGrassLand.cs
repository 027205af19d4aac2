/*
 * Repaints one terrain's grass detail from the markers on its height layer. Markers queue changed
 * cells in the static RefreshDetailMap. Each Update takes the set for this terrain's grid y,
 * replaces it with an empty set, and repaints either the whole density map or only the queued
 * cells. A reset message clears the density map and nulls every pending set, which forces a full
 * repaint on the next Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Mivador
{
    public class WFCTerrainGrassLand : TerrainGrassLand, IWFCDEtailTerrain
    {
        public Vector3Int _MapSize;
        /// <summary>
        /// Holds one set of changed cells per grid y, filled by WFCGrassTileMarker. A null entry
        /// means a full repaint.
        /// </summary>
        public static List<HashSet<Vector3Int>> RefreshDetailMap;
        public static int HeightOffset; //position 0.0.0 is not always the min value of position index Y
        Vector3Int _Pos;
        [Range(1, 10)]
        public float GrassDensity; // too big will no grass appear.

        protected void Update()
        {
            if (RefreshDetailMap == null) return;
            _Pos = GameUtility.Position2GridIndexV3(transform.position, false);
            // A terrain above every queued layer has nothing to refresh.
            if ( RefreshDetailMap.Count <= _Pos.y) return;
            var need_refresh_part = RefreshDetailMap[_Pos.y];
            //if the size not matched is must refresh whole detail map. so need full  refresh.
            if ( need_refresh_part == null || need_refresh_part.Count > _MapSize.x * _MapSize.z / 6 )
            {
                // The full-repaint threshold is a sixth of the cells. On a 30 by 30 map, more than
                // 150 queued cells (900 / 6) trigger a full repaint.
                RefreshDetailMap[_Pos.y] = new HashSet<Vector3Int>();
                //avoid the whole terrain equal 0
                if (Mathf.Approximately(_MapSize.sqrMagnitude, 0) ) { return; }
                // Markers are filtered by this terrain's grid y minus HeightOffset, while
                // RefreshDetailMap is indexed by the unshifted y.
                var temp1 = WFCGrassTileMarker.GetGrassMap(_MapSize.x, _MapSize.z, _Pos.y - HeightOffset);
                var pos1 = GameUtility.GridIndex2PositionV3(_MapSize);
                TerrainDetailBrushingUtil.ApplyDensityMap(_Te,
                   temp1, _MapSize.x, _MapSize.z, new int[1]);
            }
            else //do effective partial update
            {
                RefreshDetailMap[_Pos.y] = new HashSet<Vector3Int>();
                //avoid the whole terrain equal 0
                if (Mathf.Approximately(_MapSize.sqrMagnitude, 0)) { return; }
                var detail = WFCGrassTileMarker.GetGrassMap(_MapSize.x, _MapSize.z, _Pos.y - HeightOffset);
                var pos1 = GameUtility.GridIndex2PositionV3(_MapSize);
                foreach (var item in need_refresh_part)
                {
                    // Each queued cell is repainted from the freshly built detail grid.
                    TerrainDetailBrushingUtil.ApplyDensityMap(_Te, item, 
                        1.1f, detail, _MapSize.x, _MapSize.z, new int[1]);
                }
            }
        }

        /// <summary>
        /// Sizes are in world units. For example, 100 by 100 with GrassDensity 2 and 8 per patch
        /// gives floor(100 * 2 / 8) = 25 patches, for a resolution of 200.
        /// </summary>
        public void SetTerrainSize(float sizeX, float sizeZ)
        {
            _MapSize = GameUtility.Position2GridIndexV3(new Vector3(sizeX, 0, sizeZ), true);            
            var detailResolutionPerPatch = _Data.detailResolutionPerPatch;
            //constant value is from base doc suggestion of unity
            var Resolution = Mathf.FloorToInt(Mathf.Sqrt(sizeZ * sizeX) * GrassDensity/ detailResolutionPerPatch);
            
            BoxCollider bc = GetComponentInChildren<BoxCollider>();
            if (bc != null)
            {
                bc.size = new Vector3(sizeX, bc.size.y, sizeZ);
                // The collider spans the terrain, with its corner at the local origin.
                bc.center = new Vector3(sizeX, 0, sizeZ) / 2;
            }
            _Data.SetDetailResolution(Resolution * detailResolutionPerPatch, detailResolutionPerPatch);            

            _Data.size = new Vector3(sizeX, _Data.size.y, sizeZ);
        }

        protected new void Awake()
        {
            base.Awake();
            Share<MessageCenter>.shared.Register(this, true);
        }

        protected new void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
            base.OnDestroy();
        }

        [OnMessage("WM_GAME_RESET")]
        public void OnMsgResetMap(object w, object l)
        {
            TerrainDetailBrushingUtil.ResetDensityMap(_Te);
            if (RefreshDetailMap == null) return;
            for (int i = 0; i < RefreshDetailMap.Count; i++)
            {
                RefreshDetailMap[i] = null;
            }
        }
    }
}
