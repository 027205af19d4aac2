/*
 * Switches optional decoration objects on a placed tile according to the tiles next to it. For
 * each of four sides, every key/object pair is tested: a neighbour is chosen from the side and the
 * tile's own y rotation, and the object is shown only if that neighbour's TileID contains the key.
 * When UseDefault is set and no key matches, the first object of that side is shown. The two
 * AdjustTile overloads do this for collapse results and for saved tile data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class WFCTileConnectorConvert : MonoBehaviour
    {
        /// <summary>
        /// These are side indices for GetCornerStat, and each step adds 90 degrees to the tested
        /// angle.
        /// </summary>
        private const int N = 0;
        private const int E = 1;
        private const int S = 2;
        private const int W = 3;
        //compatible with old editor
        [Homebrew.Foldout("Tile N", false)]
        public bool UseDefault_N = false;
        [Homebrew.Foldout("Tile N", false)]
        public List<ItemKeyGOPair> ListKeyGO_N;


        //compatible with old editor
        [Homebrew.Foldout("Tile E", false)]
        public bool UseDefault_E = false;
        [Homebrew.Foldout("Tile E", false)]
        public List<ItemKeyGOPair> ListKeyGO_E;


        //compatible with old editor
        [Homebrew.Foldout("Tile S", false)]
        public bool UseDefault_S = false;
        [Homebrew.Foldout("Tile S", false)]
        public List<ItemKeyGOPair> ListKeyGO_S;


        //compatible with old editor
        [Homebrew.Foldout("Tile W", false)]
        public bool UseDefault_W = false;
        [Homebrew.Foldout("Tile W", false)]
        public List<ItemKeyGOPair> ListKeyGO_W;

        /// <summary>
        /// Marked serializable, so Unity saves these lists with the component.
        /// </summary>
        [System.Serializable]
        public class ItemKeyGOPair
        {
            /// <summary>
            /// This is the substring searched for in the neighbour's TileID. An empty key matches
            /// any neighbour inside the grid.
            /// </summary>
            public string Key;
            public GameObject KeyObject;
        }
        
        /// <summary>
        /// floorData is stored by x, then z, so cell (x, z) is at x + z * size.x. On a 4-wide grid,
        /// (2, 1) is index 6. All four lists and every KeyObject must be assigned.
        /// </summary>
        public void AdjustTile(List<WFCTileSetMixer> floorData, Vector3Int size, Vector3Int pos)
        {
            var cur_index = floorData[pos.x + pos.z * size.x].CollapseTileInfo.RotationIndex;

            //floor "N"
            var anyTrue = false;
            foreach (var item in ListKeyGO_N)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, N);
                anyTrue |= detect;
                // Each object follows its own key, so several objects can be on at once, and
                // anyTrue records whether any key matched.
                item.KeyObject.SetActive(detect);
            }
            // The default runs after the loop, turning entry 0 back on after the loop set it off
            // when nothing matched.
            if (UseDefault_N && anyTrue == false && ListKeyGO_N.Count > 0)
            {
                ListKeyGO_N[0].KeyObject.SetActive(true);
            }
                        
            //floor "E"
            anyTrue = false;
            foreach (var item in ListKeyGO_E)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, E);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_E && anyTrue == false && ListKeyGO_E.Count > 0)
            {
                ListKeyGO_E[0].KeyObject.SetActive(true);
            }

            //floor "S"
            anyTrue = false;
            foreach (var item in ListKeyGO_S)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, S);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_S && anyTrue == false && ListKeyGO_S.Count > 0)
            {
                ListKeyGO_S[0].KeyObject.SetActive(true);
            }

            //floor "W"
            anyTrue = false;
            foreach (var item in ListKeyGO_W)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, W);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_W && anyTrue == false && ListKeyGO_W.Count > 0)
            {
                ListKeyGO_W[0].KeyObject.SetActive(true);
            }
        }

        /// <summary>
        /// Takes the same steps as the overload above, but reads the rotation and TileID from saved
        /// tile data.
        /// </summary>
        public void AdjustTile(List<TileSaveData> floorData, Vector3Int size, Vector3Int pos)
        {
            var cur_index = floorData[pos.x + pos.z * size.x].RotationIndex;

            //floor "N"
            var anyTrue = false;
            foreach (var item in ListKeyGO_N)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, N);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_N && anyTrue == false && ListKeyGO_N.Count > 0)
            {
                ListKeyGO_N[0].KeyObject.SetActive(true);
            }

            //floor "E"
            anyTrue = false;
            foreach (var item in ListKeyGO_E)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, E);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_E && anyTrue == false && ListKeyGO_E.Count > 0)
            {
                ListKeyGO_E[0].KeyObject.SetActive(true);
            }

            //floor "S"
            anyTrue = false;
            foreach (var item in ListKeyGO_S)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, S);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_S && anyTrue == false && ListKeyGO_S.Count > 0)
            {
                ListKeyGO_S[0].KeyObject.SetActive(true);
            }

            //floor "W"
            anyTrue = false;
            foreach (var item in ListKeyGO_W)
            {
                var detect = GetCornerStat(floorData, item.Key, pos, size, W);
                anyTrue |= detect;
                item.KeyObject.SetActive(detect);
            }
            if (UseDefault_W && anyTrue == false && ListKeyGO_W.Count > 0)
            {
                ListKeyGO_W[0].KeyObject.SetActive(true);
            }
        }

        /// <summary>
        /// Picks the neighbour from the signs of the side angle plus 45 degrees plus the tile's y
        /// rotation, and of the quarter after it. For side E with no rotation, deg = 135 gives i =
        /// -1, and 225 &gt; 180 gives ni = 1. Because they differ, the step is one cell along -x.
        /// When i and ni agree, the step is Vector3Int.right._00x() times i. A neighbour outside
        /// the grid counts as no match.
        /// </summary>
        private bool GetCornerStat(List<WFCTileSetMixer> data, string key, Vector3Int pos, Vector3Int size, int corner)
        {
            var deg = (corner * 90 + 45 + Mathf.FloorToInt(data[pos.x + pos.z * size.x].CollapsedGO.transform.localRotation.eulerAngles.y)) % 360;
            var i = (deg > 180) ? 1 : -1;
            var ni = ((deg + 90) % 360 > 180) ? 1 : -1;
            // pos is a struct copy, so this step leaves the caller's position unchanged.
            pos += (i == ni) ? Vector3Int.right._00x() * i : (Vector3Int.right * i);
            if (pos.x < 0 || pos.z < 0 || pos.z > size.z - 1 || pos.x > size.x - 1)
            {
                return false;
            }
            return data[pos.x + pos.z * size.x].CollapseTileInfo.Tile.TileID.Contains(key);
        }

        //same function. compare string due to different tile set.
        private bool GetCornerStat(List<TileSaveData> data, string key, Vector3Int pos, Vector3Int size, int corner)
        {
            // Chooses the neighbour the same way as above, but matches the key against the saved
            // TileID.
            var deg = (corner * 90 + 45 + Mathf.FloorToInt(data[pos.x + pos.z * size.x].CollapsedGO.transform.localRotation.eulerAngles.y)) % 360;
            var i = (deg > 180) ? 1 : -1;
            var ni = ((deg + 90) % 360 > 180) ? 1 : -1;
            pos += (i == ni) ? Vector3Int.right._00x() * i : (Vector3Int.right * i);
            if (pos.x < 0 || pos.z < 0 || pos.z > size.z - 1 || pos.x > size.x - 1)
            {
                return false;
            }
            return data[pos.x + pos.z * size.x].TileID.Contains(key);
        }
    }
}
