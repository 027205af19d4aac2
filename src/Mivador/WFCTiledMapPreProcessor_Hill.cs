/*
 * Constrains stacked tiled floors through the per-floor hooks, while the whole-map hooks do
 * nothing. The pre-step collapses the outer two rings of a floor to its margin tile. The post-step
 * copies each tile's possible bottom neighbours into the tile directly beneath it. Both steps skip
 * floor 0.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;

namespace Mivador
{
    public class WFCTiledMapPreprocessor_Hill : WFCTiledMapPreprocessor
    {
        public int HillCount = 1;
        
        public override void PreProcess(List<FloorData> mapData,RandomWrapper rnd)
        {
            
        }

        public override void PostProcess(List<FloorData> mapData, RandomWrapper rnd)
        {
            
        }
        
        public override void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
        {
            
            // Floor 0 has no floor below it, so it is left as it is.
            if (floorIndex - 1 < 0)
                return;
            
            int curRing = 0;
            FloorData curFloor = mapData[floorIndex];
            Vector2Int BreachedXRange = new Vector2Int(0, curFloor.FloorSize.x);
            Vector2Int BreachedZRange = new Vector2Int(0, curFloor.FloorSize.z);

            
            // Tiles are indexed as x + z * FloorSize.x, and the loop stops after two rings. Worked
            // example on a 5×4 floor: ring 0 covers rows z=0 and z=3 plus columns x=0 and x=4 for
            // z=1..2. Ring 1 covers x=1..3 on rows z=1 and z=2, with no column tiles left.
            while (BreachedXRange.x + curRing <= BreachedXRange.y - curRing && BreachedZRange.x + curRing <= BreachedZRange.y - curRing )
            {
                // Mark first/ last index
                for (int i = BreachedXRange.x + curRing; i < BreachedXRange.y - curRing; i++)
                {
                    curFloor.data[i + (BreachedZRange.x + curRing) * curFloor.FloorSize.x].Collapse( curFloor.MarginTileID,0 , true);
                    curFloor.data[i + (BreachedZRange.y - 1 - curRing) * curFloor.FloorSize.x].Collapse( curFloor.MarginTileID,0 , true);
                }

                // The corners were already set by the row loop, so the column loop starts one row
                // in and stops one row early.
                for (int i = BreachedZRange.x + curRing+1; i < BreachedZRange.y - curRing-1; i++)
                {
                    curFloor.data[BreachedXRange.x + curRing + i * curFloor.FloorSize.x].Collapse( curFloor.MarginTileID,0 , true);
                    curFloor.data[BreachedXRange.y - 1 - curRing + i * curFloor.FloorSize.x].Collapse( curFloor.MarginTileID,0 , true);
                }

                curRing++;
                if (curRing >= 2)
                {
                    break;
                }
            }
           
            
        }

        public override void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
        {
            
           int downFloorIdx = floorIndex -1;
            
            
            if (downFloorIdx < 0)
                return;

            // The floor below is read with the same index i, so it must have at least as many
            // tiles as this floor.
            int mapSize = mapData[floorIndex].data.Count;
            List<WFCTileSetMixer> upFloor = mapData[floorIndex].data;
            List<WFCTileSetMixer> downFloor = mapData[downFloorIdx].data;
            

            
            bool noHole = false;
            
            for (int i = 0; i < mapSize; i++)
            {
                
                // The tile below is replaced only when some bottom neighbour has ValidRotation
                // above 0. An empty set leaves it unchanged.
                noHole = true;
                
                var val = upFloor[i].PossibleAdjacency(LocationEnum.Bottom);

                foreach (var v in val)
                {
                    if (v.ValidRotation > 0)
                        noHole = false;
                }

                if (!noHole)
                {
                    downFloor[i].ReplacePossibleTiles(val);
                }
            }
        }
        
    }
}
