/*
 * Runs corner-converter components on a map's tiles after the map is generated or after saved data
 * is processed. For each collapsed tile it looks for a WFCTileCornerConvertBase. It searches under
 * the adaptive tile's active object when the tile has a WFCAdaptiveTile, and otherwise anywhere
 * under the collapsed object. The converter is adjusted against the floor's cell list and grid
 * position, and can then combine its mesh. The pre-processing hooks do nothing.
 */
using Mivador;
using UnityEngine;

public class WFCTileCornerProcessor : MonoBehaviour, IWFCTiledMapPreprocessor, IMapLoadProcessor
{
    
    /// <summary>
    /// When set, each converter also runs CombineMesh right after AdjustTile.
    /// </summary>
    public bool CombineMesh=true;
    

    /// <summary>
    /// Walks every cell of every floor in the generated map data.
    /// </summary>
    public void PostProcess(System.Collections.Generic.List<FloorData> mapData, RandomWrapper rnd)
    {
        for (var floorIndex = 0; floorIndex < mapData.Count; floorIndex++) {
            var edcount = mapData[floorIndex].data.Count;
            var data = mapData[floorIndex].data;
            for (var index = 0; index < edcount; index++) {
                if (data != null &&
                    data?[index].CollapsedGO != null) {
                    var a = data[index].CollapsedGO.GetComponentInChildren<WFCAdaptiveTile>();
                    WFCTileCornerConvertBase c=null;
                        
                    // An adaptive tile with no active object yields no converter. The collapsed
                    // object itself is searched only when there is no adaptive tile.
                    if (a!=null) {
                        if (a.ActiveGO!=null) {
                            c=a.ActiveGO.GetComponentInChildren<WFCTileCornerConvertBase>();
                        }
                    }
                    else {
                        c=data[index].CollapsedGO.GetComponentInChildren<WFCTileCornerConvertBase>();
                    }

                    if (c!=null) {
                        // The flat index becomes a grid position using the first floor's width,
                        // with y set to 0. With width 10, index 23 gives (3,0,2).
                        c.AdjustTile(data,mapData[0].FloorSize,new Vector3Int(index%mapData[0].FloorSize.x,0,index/mapData[0].FloorSize.x));
                        if (CombineMesh) {
                            c.CombineMesh();
                        }
                    }
                }   
            }
        }

    }

    /// <summary>
    /// The same walk as the generation overload, applied to saved floor data.
    /// </summary>
    public void PostProcess(System.Collections.Generic.List<FloorSaveData> mapData)
    {
        for (var floorIndex = 0; floorIndex < mapData.Count; floorIndex++) {
            var edcount = mapData[floorIndex].data.Count;
            var data = mapData[floorIndex].data;
            for (var index = 0; index < edcount; index++) {
                if (data != null &&
                    data?[index].CollapsedGO != null) {
                    var a = data[index].CollapsedGO.GetComponentInChildren<WFCAdaptiveTile>();
                    WFCTileCornerConvertBase c=null;
                        
                    if (a!=null) {
                        if (a.ActiveGO!=null) {
                            c=a.ActiveGO.GetComponentInChildren<WFCTileCornerConvertBase>();
                        }
                    }
                    else {
                        c=data[index].CollapsedGO.GetComponentInChildren<WFCTileCornerConvertBase>();
                    }

                    if (c!=null) {
                        c.AdjustTile(data,mapData[0].FloorSize,new Vector3Int(index%mapData[0].FloorSize.x,0,index/mapData[0].FloorSize.x));
                        if (CombineMesh) {
                            c.CombineMesh();
                        }
                    }
                }   
            }
        }
    }

    public void ProcessSingleTile(System.Collections.Generic.List<FloorSaveData> mapData, Vector3Int Pos)
    {
        var floorIndex = Pos.y;
        var edcount = mapData[floorIndex].data.Count;
        var data = mapData[floorIndex].data;
        // Pos.y selects the floor, and x and z give the cell. With width 10, Pos (3,1,2) reads
        // floor 1 at index 23.
        var index = Pos.x + Pos.z * mapData[floorIndex].FloorSize.x;
        if (data != null &&
                        data?[index].CollapsedGO != null)
        {
            var a = data[index].CollapsedGO.GetComponentInChildren<WFCAdaptiveTile>();
            WFCTileCornerConvertBase c = null;

            if (a != null)
            {
                if (a.ActiveGO != null)
                {
                    c = a.ActiveGO.GetComponentInChildren<WFCTileCornerConvertBase>();
                }
            }
            else
            {
                c = data[index].CollapsedGO.GetComponentInChildren<WFCTileCornerConvertBase>();
            }

            if (c != null)
            {
                c.AdjustTile(data, mapData[0].FloorSize, Pos.x0z());
                if (CombineMesh)
                {
                    c.CombineMesh();
                }
            }
        }
    }

    public void PostProcessFloorData(System.Collections.Generic.List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
    {}

    public void PreProcess(System.Collections.Generic.List<FloorData> mapData,RandomWrapper rnd) {}


    public void PreProcessFloorData(System.Collections.Generic.List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
    {
    }
}
