/*
 * Marks the tile built by the base setting as shared, copies MatchGroup onto it and sets its
 * TileID to "Share" for every instance.
 */
using UnityEngine;

namespace Mivador
{    
    public class WFCShareDataSetting : WFCTileDataSetting
    { 
        public bool MatchGroup = false; 
        public override WFCTile InitData(bool loadForCache = false)
        {
            WFCTile result = base.InitData(loadForCache);
            result.ShareTile = true;
            result.MatchGroup = MatchGroup;
            //force to eigenvalue "Share"
            result.TileID = "Share";
            return result;
        }
    }
}
