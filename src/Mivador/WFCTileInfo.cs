/*
 * One neighbour entry: a tile with a rotation or a mask of allowed rotations, plus optional child
 * entries used in its place.
 */
using System.Collections.Generic;

namespace Mivador
{
    public class WFCTileInfo
    {
        public WFCTile Tile;
        /// <summary>
        /// When non-null, WFCTile's adding code expands these values instead of storing this entry.
        /// </summary>
        public Dictionary<string, WFCTileInfo> DictChildrenTileInfo; //children's child
        public int RotationIndex;

        public int[] TilePriority = new int[4];
        public int ValidRotation = 15; // 1 + 2 + 4 + 8 in default

        /// <summary>
        /// Rotates the 4-bit mask left cyclically: bits pushed into positions 4-7 wrap to 0-3, so
        /// 0b1001 shifted by 1 gives 0b0011; bits shifted beyond position 7 are lost.
        /// </summary>
        public void RotateValidRotation(int rotationIndex)
        {
            var rotationValue = ValidRotation;
            rotationValue <<= rotationIndex;
            ValidRotation = (rotationValue & 15) + ((rotationValue & 240) >> 4);
        }


        /// <summary>
        /// The copy does not carry DictChildrenTileInfo, so it is treated as a plain entry.
        /// </summary>
        public WFCTileInfo CloneTileInfo()
        {
            var cloneInfo = new WFCTileInfo();
            cloneInfo.CopyDataFrom(this);
            return cloneInfo;
        }

        public void CopyDataFrom(WFCTileInfo info)
        {
            Tile = info.Tile;
            RotationIndex = info.RotationIndex;
            ValidRotation = info.ValidRotation;
            for (var i = 0; i < 4; i++) TilePriority[i] = info.TilePriority[i];
        }


        public WFCTileInfoSaveData GenerateSaveData()
        {
            return new WFCTileInfoSaveData {TileID = Tile.TileID, ValidRotation = ValidRotation};
        }
    }
}
