/*
 * Loads tiles and adjacency from a WFC tile set; loadForCache defaults to false.
 */
namespace Mivador {
    public interface IAdjacencyDataSetting {
        void LoadTiles(WFCTileSet tileSet, bool loadForCache = false);

        void LoadAdjacency(WFCTileSet tileSetm, bool loadForCache = false);
    }
}
