/*
 * Per-tile component holding a grid position, a troop flag and a spawn position.
 */
using UnityEngine;

namespace Mivador
{
    public class MapEditTileItem : MonoBehaviour
    {
        public Vector3Int TilePos;
        public bool isTroop;
        public Vector3 SpawnPos;
    }
}
