/*
 * Toggles paired corner decorations on a tile using GetCornerStat from WFCTileCornerConvertBase.
 * For each corner whose Detect flag is on, a true result shows the key object and hides the
 * non-key object, and a false result does the reverse. Corners whose Detect flag is off are left
 * as they are. Both AdjustTile overrides follow these steps, one for collapse results and one for
 * saved tile data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{

    public class WFCTileCornerConvert : WFCTileCornerConvertBase
    {
        /// <summary>
        /// Turns the NE check on. While it is off, AdjustTile changes neither NE object.
        /// </summary>
        [Homebrew.Foldout("Tile NE", false)]
        public bool Detect_NE = false;
        //a GameObject is on when tile has edge on it. 
        [Homebrew.Foldout("Tile NE", false)]
        public GameObject GOKey_NE;
        //a GameObject is on when tile do not has edge on it.
        [Homebrew.Foldout("Tile NE", false)]
        public GameObject GONonKey_NE;

        /// <summary>
        /// NW, SE and SW follow the same three-field pattern as NE. Both objects of a pair must be
        /// assigned whenever its Detect flag is on.
        /// </summary>
        [Homebrew.Foldout("Tile NW", false)]
        public bool Detect_NW = false;
        [Homebrew.Foldout("Tile NW", false)]
        public GameObject GOKey_NW;
        [Homebrew.Foldout("Tile NW", false)]
        public GameObject GONonKey_NW;

        [Homebrew.Foldout("Tile SE", false)]
        public bool Detect_SE = false;
        [Homebrew.Foldout("Tile SE", false)]
        public GameObject GOKey_SE;
        [Homebrew.Foldout("Tile SE", false)]
        public GameObject GONonKey_SE;

        [Homebrew.Foldout("Tile SW", false)]
        public bool Detect_SW = false;
        [Homebrew.Foldout("Tile SW", false)]
        public GameObject GOKey_SW;
        [Homebrew.Foldout("Tile SW", false)]
        public GameObject GONonKey_SW;

        /// <summary>
        /// floorData is indexed as x + z * size.x, so a 5-wide grid puts (3, 2) at 13, and pos must
        /// lie inside the grid. NE, NW, SE and SW come from the base class.
        /// </summary>
        public override void AdjustTile( List<WFCTileSetMixer> floorData, Vector3Int size, Vector3Int pos)
        {
            var cur_index = floorData[pos.x + pos.z * size.x].CollapseTileInfo.RotationIndex;
            if (Detect_NE)
            {
                var detect = GetCornerStat(floorData, pos, size, NE);
                // Exactly one object of the pair is active afterwards, whatever state the prefab
                // started in.
                if(detect)
                {
                    GOKey_NE.SetActive(true);
                    GONonKey_NE.SetActive(false);
                }
                else
                {
                    GOKey_NE.SetActive(false);
                    GONonKey_NE.SetActive(true);
                }
            }

            // Each corner is set on its own, so a tile can show key objects on some corners and
            // non-key objects on others.
            if (Detect_NW)
            {
                var detect = GetCornerStat(floorData, pos, size, NW);
                if (detect)
                {
                    GOKey_NW.SetActive(true);
                    GONonKey_NW.SetActive(false);
                }
                else
                {
                    GOKey_NW.SetActive(false);
                    GONonKey_NW.SetActive(true);
                }
            }
        
            if (Detect_SE)
            {
                var detect = GetCornerStat(floorData, pos, size, SE);
                if (detect)
                {
                    GOKey_SE.SetActive(true);
                    GONonKey_SE.SetActive(false);
                }
                else
                {
                    GOKey_SE.SetActive(false);
                    GONonKey_SE.SetActive(true);
                }
            }
            
            if (Detect_SW)
            {
                var detect = GetCornerStat(floorData, pos, size, SW);
                if (detect)
                {
                    GOKey_SW.SetActive(true);
                    GONonKey_SW.SetActive(false);
                }
                else
                { 
                    GOKey_SW.SetActive(false);
                    GONonKey_SW.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Matches the overload above, but passes saved tile data to GetCornerStat, and each
        /// corner's pair is set the same way.
        /// </summary>
        public override void AdjustTile(List<TileSaveData> floorData, Vector3Int size, Vector3Int pos)
        {
            var cur_index = floorData[pos.x + pos.z * size.x].RotationIndex;
            if (Detect_NE)
            {
                var detect = GetCornerStat(floorData, pos, size, NE);
                if (detect)
                {
                    GOKey_NE.SetActive(true);
                    GONonKey_NE.SetActive(false);
                }
                else
                {
                    GOKey_NE.SetActive(false);
                    GONonKey_NE.SetActive(true);
                }
            }

            if (Detect_NW)
            {
                var detect = GetCornerStat(floorData, pos, size, NW);
                if (detect)
                {
                    GOKey_NW.SetActive(true);
                    GONonKey_NW.SetActive(false);
                }
                else
                {
                    GOKey_NW.SetActive(false);
                    GONonKey_NW.SetActive(true);
                }
            }

            if (Detect_SE)
            {
                var detect = GetCornerStat(floorData, pos, size, SE);
                if (detect)
                {
                    GOKey_SE.SetActive(true);
                    GONonKey_SE.SetActive(false);
                }
                else
                {
                    GOKey_SE.SetActive(false);
                    GONonKey_SE.SetActive(true);
                }
            }

            if (Detect_SW)
            {
                var detect = GetCornerStat(floorData, pos, size, SW);
                if (detect)
                {
                    GOKey_SW.SetActive(true);
                    GONonKey_SW.SetActive(false);
                }
                else
                {
                    GOKey_SW.SetActive(false);
                    GONonKey_SW.SetActive(true);
                }
            }
        }
    }
}
