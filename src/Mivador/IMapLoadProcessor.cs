/*
 * Processes loaded floor save data, either for the whole map or for a single tile position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador {
    public interface IMapLoadProcessor {
        void PostProcess(List<FloorSaveData> mapData);
        void ProcessSingleTile(List<FloorSaveData> mapData, Vector3Int Pos);
    }
}
