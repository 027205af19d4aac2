/*
 * Hooks that run before and after WFC map generation, either over all floors or over one floor by
 * index, each receiving a RandomWrapper.
 */
using System.Collections.Generic;

namespace Mivador {
    public interface IWFCTiledMapPreprocessor {
        void PreProcess(List<FloorData> mapData, RandomWrapper rnd);
        void PostProcess(List<FloorData> mapData, RandomWrapper rnd);

        void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd);
        void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd);
    }
}
