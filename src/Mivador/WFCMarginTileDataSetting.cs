/*
 * Runs the base initialisation, then adds WFCTile.MarginTag to the Tile's tags and returns the
 * base result.
 */
using UnityEngine;

namespace Mivador
{
    public class WFCMarginTileDataSetting : WFCTileDataSetting
    {
        public override WFCTile InitData(bool loadForCache = false)
        {
            WFCTile result = base.InitData(loadForCache);

            Tile.Tags.Add(WFCTile.MarginTag);
            return result;
        }
    }
}
