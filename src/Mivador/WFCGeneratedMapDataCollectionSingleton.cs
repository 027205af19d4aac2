/*
 * Groups source data, generated map info and tiled map data on one Singleton-derived object. The
 * private constructor creates the first two, while MapData stays null until it is assigned.
 */
namespace Mivador
{
    public class WFCGeneratedMapDataCollectionSingleton : Singleton<WFCGeneratedMapDataCollectionSingleton>
    {
        public BlockMapSourceData SourceData;
        public WFCGeneratedMapInfo GeneratedMapInfo;
        public WFCTiledMapData MapData;

        private WFCGeneratedMapDataCollectionSingleton ()
        {
            SourceData = new BlockMapSourceData();
            GeneratedMapInfo = new WFCGeneratedMapInfo();
        }
    }
}
