using System.Collections.Generic;
using UnityEngine;
namespace Mivador
{
    /// <summary>
    /// The Data for one single collapsing for a WFC Map Tile
    /// </summary>
    public class TileCollapseInfo
    {
        //All the possibility accompanying with details of an entry point (A moment to make minimal entropy)
        public Dictionary<string, WFCTileInfo> TilePossible;

        //What's the tile group it's referring to.
        public string TileGroup;

        //Is the tile collapsed?
        public bool Collapsed;
        /// <summary>
        /// Entropy is only refreshed by UpdateEntropy, so it goes stale whenever TilePossible or a
        /// ValidRotation changes until that is called again.
        /// </summary>
        public int Entropy;

        //The entropy represented the current number of possible tiles.
        public void UpdateEntropy()
        {
            // A cell with no possibility table reports zero entropy rather than failing.
            if (TilePossible == null)
            {
                Entropy = 0;
                return;
            }
            int ret = 0;
            int rotation = 0;
            foreach(WFCTileInfo t in TilePossible.Values)
            {
                rotation = t.ValidRotation;
                while(rotation > 0)
                {
                    // Clearing the lowest set bit each pass counts the set bits of ValidRotation,
                    // so a mask of 0b0101 adds 2 to the entropy.
                    rotation = rotation & (rotation-1);
                    ret+=1;
                }
            }

            Entropy = ret;
        }

    }
}
