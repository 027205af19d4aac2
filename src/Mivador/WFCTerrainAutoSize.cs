/*
 * Resizes a terrain to the map editor's floor when the reload message arrives. It registers with
 * the MessageCenter in Awake and unregisters in OnDestroy.
 */
using UnityEngine;

namespace Mivador
{
    public class WFCTerrainAutoSize : MonoBehaviour
    {
        public Terrain TargetTerrain;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        [OnMessage("WM_MAP_EDITOR_RELOAD")]
        public void OnMapLoad(object w, object l)
        {
            var data = w as TestTiledMapEdit;
            if (data != null && TargetTerrain != null)
            {
                var region_size = data.CurrentMapData.FloorSize.x0z();
                TargetTerrain.terrainData.size = GameUtility.GridIndex2PositionV3(region_size) + TargetTerrain.terrainData.size._0y0();
                // Detail resolution uses integer division. A 10 by 10 floor gives 30 * (100 / 60)
                // = 30, and a floor under 60 cells gives 0.
                TargetTerrain.terrainData.SetDetailResolution(30 * (region_size.x * region_size.z / 60), 30);
            }
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
