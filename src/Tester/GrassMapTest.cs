/*
 * Rebuilds a terrain's grass density from a generated tile map whenever the inspector button flag
 * or the static refresh flag is set. Start first clones the terrain data and assigns the clone
 * back, so later brushing edits that copy.
 */
using UnityEngine;

namespace Tester
{
    public class GrassMapTest : MonoBehaviour
    {
        public Terrain TargetTerrain;
        public Mivador.TestTiledMapEdit MapEditor;

        public bool ButtonApply = false;

        protected TerrainData _Data;

        public static bool RefreshData;

        void Start()
        {
            InitData();
            ButtonApply = false;
        }
        void Update()
        {
            // Either flag triggers one rebuild. Both flags are cleared before any work, so a
            // missing map still consumes the request.
            if (ButtonApply == true || RefreshData == true)
            {
                ButtonApply = false;
                RefreshData = false;

                Mivador.WFCTiledMapData mapData = Mivador.Singleton<Mivador.WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
                if (MapEditor != null)
                {
                    // An assigned editor's current map takes priority over the singleton's
                    // generated map.
                    mapData = MapEditor.CurrentMapData;
                }
                if (mapData == null)
                    return;
                float[,] densityMap = Mivador.WFCGrassTileMarker.GetGrassMap(mapData.FloorSize.x, mapData.FloorSize.z, height: -1);
                // The grid is sized by the floor's x and z extents and applied to layer index 0
                // only.
                Mivador.TerrainDetailBrushingUtil.ApplyDensityMap(TargetTerrain, densityMap, mapData.FloorSize.x, mapData.FloorSize.z, new int[] { 0 });
            }
        }

        protected void InitData()
        {
            if (TargetTerrain == null)
                TargetTerrain = GetComponentInChildren<Terrain>();
            
            _Data = Mivador.TerrainDataCloner.Clone(TargetTerrain.terrainData);
            TargetTerrain.terrainData = _Data;
        }

    }

}
