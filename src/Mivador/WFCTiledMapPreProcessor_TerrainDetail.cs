/*
 * Spawns one detail-terrain prefab per floor. Both PostProcess overloads do the same work, one for
 * generated FloorData and one for FloorSaveData. Each sets shared static settings, then
 * instantiates, sizes and places the prefab. The remaining interface hooks and Unity callbacks are
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace  Mivador
{
    public class WFCTiledMapPreProcessor_TerrainDetail : MonoBehaviour, IWFCTiledMapPreprocessor, IMapLoadProcessor
    {
        public GameObject PrefabDetailTerrain;

        public int HeightOffset = 0;
        public float MapDefaultVal = -1f;

        public void PostProcess(List<FloorData> mapData,RandomWrapper rnd)
        {
            // With no prefab, nothing is created, not even the container.
            if (PrefabDetailTerrain == null)
                return;

            var go = new GameObject("Detail Terrain Container");

            // These fields are static, so the values apply to every instance of those types.
            WFCTerrainGrassLand.HeightOffset = HeightOffset;
            WFCGrassTileMarker.DefaultMapVal = MapDefaultVal;

            for(int i=0; i< mapData.Count; i++)
            {
                var newGO = Instantiate(PrefabDetailTerrain);
                newGO.SetActive(true);
               var dtScript = newGO.GetComponent<IWFCDEtailTerrain>();

               if (dtScript != null)
               {
                   // Converts grid index (FloorSize.x, i, FloorSize.z) to a world point. Its x and
                   // z become the terrain size, and origin._0y0() gives the placement, so floor i
                   // sits at its own height. If the prefab lacks IWFCDEtailTerrain, the instance
                   // stays active but is neither sized nor moved.
                   var origin = GameUtility.GridIndex2PositionV3(
                       mapData[i].FloorSize.x0z() + i * Vector3Int.up);
                   
                   dtScript.SetTerrainSize(origin.x,origin.z);
        
                   newGO.transform.position =origin._0y0();
               }
            }
        }
        /// <summary>
        /// Same steps as the overload above, applied to saved floor data without a random source.
        /// </summary>
        public void PostProcess(List<FloorSaveData> mapData)
        {
            if (PrefabDetailTerrain == null)
                return;

            var go = new GameObject("Detail Terrain Container");
            
            WFCTerrainGrassLand.HeightOffset = HeightOffset;
            WFCGrassTileMarker.DefaultMapVal = MapDefaultVal;


            for(int i=0; i< mapData.Count; i++)
            {
                var newGO = Instantiate(PrefabDetailTerrain);
                newGO.SetActive(true);
                var dtScript = newGO.GetComponent<IWFCDEtailTerrain>();

                if (dtScript != null)
                {
                    var origin = GameUtility.GridIndex2PositionV3(
                        mapData[i].FloorSize.x0z() + i * Vector3Int.up);
                   
                    dtScript.SetTerrainSize(origin.x,origin.z);
        
                    newGO.transform.position =origin._0y0();
                }
            }
        }


        /// <summary>
        /// The pre-processing and per-floor hooks do nothing in this processor.
        /// </summary>
        public void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
        {
          
        }

        public void PreProcess(List<FloorData> mapData, RandomWrapper rnd)
        {
            
        }

        public void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
        {

        }
        
        /// <summary>
        /// Single-tile changes to saved data are ignored.
        /// </summary>
        public void ProcessSingleTile(List<FloorSaveData> mapData, Vector3Int Pos)
        {
            
        }
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
         

        }

    }
}
