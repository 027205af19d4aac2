using System.Collections.Generic;
using UnityEngine;
using LORVIRA;

namespace Mivador
{
    //symmetrical calculator:  get the same edge type with two tile, calculate the rotation of relative tile.
    //base on the two tile can share a edge if the have same edge type.
    public class WFCSymmetricalAdjacencyDataSetting : WFCAdjacencyDataSetting
    {
        private Dictionary<string, List<int>> _dict = new Dictionary<string, List<int>>();
        private Dictionary<int, string> _dictIndex2Type = new Dictionary<int, string>();
        /// <summary>
        /// Sorts single tiles by the text after the last underscore of their TileID into the T, I,
        /// L, CROSS and END groups.
        /// </summary>
        public override void LoadTiles(WFCTileSet tileSet, bool loadForCache = false)
        {
            base.LoadTiles(tileSet, loadForCache);
            _dict.Clear();
            List<string> keyList = new List<string>() { "T", "I", "L" ,"CROSS" ,"END" };
            keyList.ForEach((string e) => {
                _dict[e] = new List<int>();
            });
            WFCTileDataSetting[] arr_tile = this.GetComponentsInChildren<WFCTileDataSetting>(false);
            if (arr_tile == null || arr_tile.Length == 0)
            {
                return;
            }
            foreach (var tile in arr_tile)
            {
                // Skips tiles without an ID and tiles that sit inside another tile setting.
                if (string.IsNullOrEmpty(tile.TileID) || (tile.transform.parent != null && tile.transform.parent.GetComponentInParent<WFCTileDataSetting>() != null)) continue;
                var arr_sub = tile.transform.GetComponentsInChildren<WFCTileDataSetting>();
                // The child search includes the tile itself, so two or more results mean it has
                // nested tile settings.
                if (arr_sub != null && arr_sub.Length >= 2)
                {
                    //skip GO witch has children.
                    continue;
                }
                var arr_str = tile.TileID.Split('_');
                // An ID without an underscore has no type suffix and is left out.
                if (arr_str == null || arr_str.Length <= 1 ) continue;
                var type = arr_str[arr_str.Length-1].ToUpper();
                foreach (var key in keyList)
                {
                    // Prefix match against the order of keyList, so the first key that fits wins.
                    if (type.StartsWith(key))
                    {                        
                        int tileIndex = tileSet[tile.TileID].TileIndex;
                        _dict[key].Add(tileIndex);
                        _dictIndex2Type[tileIndex] = key;
                        break;
                    }
                }                
            }
        }

        /// <summary>
        /// Pairs every grouped tile with every grouped tile, itself included, in both directions.
        /// </summary>
        public override void LoadAdjacency(WFCTileSet tileSet, bool loadForCache = false) 
        {
            if (_dictIndex2Type.Count == 0) return;
            //apply
            foreach(var tile_1 in _dictIndex2Type)
            {
                WFCTile T1 = tileSet[tile_1.Key];
                foreach (var tile_2 in _dictIndex2Type)
                {
                    WFCTile T2 = tileSet[tile_2.Key];
                    AddAdjacency(T1, TileType2Mask(tile_1.Value), T2, TileType2Mask(tile_2.Value));
                }
            }
        }

        //mask 1 => edge side; mask 2 => socket. mask 2 is 4bit, hight 2bit is x compared to current, low 2bit is y coordinate of next socket
        private static LORVIRA.LocationEnum[] _assist = new LORVIRA.LocationEnum[] {
                    LORVIRA.LocationEnum.Right_2d,
                    LORVIRA.LocationEnum.Down_2d,
                    LORVIRA.LocationEnum.Left_2d,
                    LORVIRA.LocationEnum.Up_2d
                };
        /// <summary>
        /// Entry i is the bit of the facing side for side i. Side bit 0 matches bit 2 (value 4),
        /// bit 1 matches bit 3 (value 8), bit 2 matches bit 0, bit 3 matches bit 1.
        /// </summary>
        private static int[] _bitMask = new int[] { 4, 8, 1, 2 };
        /// <summary>
        /// Each bit of the 4-bit mask marks a side with an edge. Any other type gives 0, so the
        /// tile has no edge on any side.
        /// </summary>
        private int TileType2Mask(string tileType)//this part should set by designer and transfer from a config.
        {
            int result = 0;
            switch (tileType)
            {
                case "T": result = 7; break; //0111
                case "L": result = 9; break; //1001
                case "I": result = 10; break; //1010
                case "CROSS": result = 15; break; //1111
                case "END": result = 1; break; //0001
            }
            return result;
        }
        /// <summary>
        /// First pass: for each side of tile with an edge, tries the four rotations of tile2 and
        /// allows each rotation that puts an edge of tile2 on the facing side. Second pass: for
        /// each side without an edge, allows tile2 at rotations chosen from its edgeless bits.
        /// </summary>
        private void AddAdjacency(WFCTile tile,int mask1, WFCTile tile2,int mask2)
        {
            int tmp = 0;
            for (int i = 0; i < 4; i++)
            {
                if ((mask1 & (1 << i)) != 0)//which side has edge
                {
                    for (int j = 0; j < 4; j++)
                    {
                        tmp = (mask2 << j);
                        // Folds bits shifted above bit 3 back to the low bits, rotating the mask.
                        // Example: L (9) shifted by 1 is 18; 2 plus 1 gives 3.
                        tmp =  (tmp & 0xF) + ((tmp & 0xF0) >> 4);//get the second value
                        if ((_bitMask[i] & tmp) != 0)//compared with first edge
                        {
                            WFCTileInfo tf = new WFCTileInfo();
                            tf.Tile = tile2;
                            tf.RotationIndex = j;//this index is calculate by top tile.
                            tile.AddValidAdjacency(_assist[i], tf);
                        }
                    }
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if ((mask1 & (1 << i)) == 0)//side without edge
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if ((mask2 & (1 << j)) == 0)//tile2 has no edge too
                        {
                            WFCTileInfo tf = new WFCTileInfo();
                            tf.Tile = tile2;
                            // + binds before &, so this is (2^27 + i - 2 - j) & 3. The large term
                            // keeps the sum positive, and the result is always in 0..3.
                            tf.RotationIndex = (1 << 27) + (i - 2 - j) & 0x3;//this index is calculate by top tile.
                            tile.AddValidAdjacency(_assist[i], tf);
                        }
                    }
                }
            }
        }        
    }
}
