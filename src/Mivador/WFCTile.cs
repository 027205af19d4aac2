/*
 * Holds, for one tile, the neighbour tiles allowed in each direction, and turns them into per-tile
 * rotation masks. Callers add raw entries through AddValidAdjacency, which expands child entries
 * and, when asked, copies each entry to the other horizontal directions that the tile's rotation
 * or adjacency symmetry makes equivalent, registering the reverse entry on the neighbour.
 * NormalizeAdjacentList then merges each direction into one entry per non-virtual tile with a
 * ValidRotation bit mask, and fills the lookup table NormalizeValidRotation reads. WFCTileSaveData
 * and WFCTileInfoSaveData carry those masks out and replay them back through AddValidAdjacency.
 */
using System;
using UnityEngine;
using LORVIRA;
using System.Collections.Generic;

namespace Mivador
{
    public class WFCTile
    {
        public static string MarginTag = "WFCTile_MARGIN_a0efc6fe-c481-4a1e-860e-06ad88032eda";

        /// <summary>
        /// Allowed neighbours per direction. Lists are created on first access, and
        /// NormalizeAdjacentList refills them in place, so a list returned by ValidAdjacencyList
        /// stays the same object.
        /// </summary>
        private Dictionary<LocationEnum, IList<WFCTileInfo>> _dict = new Dictionary<LocationEnum, IList<WFCTileInfo>>();

        private readonly List<WFCTileSymmetryInfo> _listRotationSymmetryInfo = new List<WFCTileSymmetryInfo>();
        private readonly List<WFCTileSymmetryInfo> _listAdjacencySymmetryInfo = new List<WFCTileSymmetryInfo>();

        /// <summary>
        /// Lookup from a 4-bit rotation mask to the same mask with each rotation replaced by its
        /// symmetry-normalized index; it stays all zero until NormalizeAdjacentList fills it.
        /// </summary>
        private readonly int[] _validRotation = new int[16];

        public int TileIndex;
        public int Priority;

        public bool IsVirtualTile;
        public WFCVirtualTileDataSetting.ConnectionTypeEnum VirtualConnectionType;
        public WFCTile ParentTile;
        public List<WFCTile> ListChildrenTile;
        public bool IsPlaceHolder;
        public bool ShareTile;
        public bool MatchGroup;
        public bool RepeatC6C12;
        public bool RepeatC3C9;
        public bool RepeatVertical;
        public int ValidHeighMask;
        public int ExcludeTopLevels;
        public Vector3Int LocalOffset = Vector3Int.zero;
        public string TileID;
        public string PlaceCueName { get; set; }
        public string TileResourceLocation;
        public string TileGroup;
        public HashSet<string> Tags = new HashSet<string>();
        public HashSet<string> Properties = new HashSet<string>();
        public WFCTileFlipInfo FlipInfo;


        public GameObject TileGameObject;
        public string TileName;
        public bool HasChildren => ListChildrenTile != null && ListChildrenTile.Count > 0;

        /// <summary>
        /// Creates and stores an empty list for a direction not seen before, so callers never
        /// receive null.
        /// </summary>
        private IList<WFCTileInfo> ValidAdjacencyListInternal(LocationEnum direction)
        {
            IList<WFCTileInfo> list = null;
            if (!_dict.ContainsKey(direction))
            {
                list = new List<WFCTileInfo>();
                _dict[direction] = list;
            }

            list = _dict[direction];
            return list;
        }

        /// <summary>
        /// True when at least one rotation symmetry info has all four flags set, so the tile
        /// matches itself under every quarter turn; false when no info was set.
        /// </summary>
        public bool SupportAnyRotation
        {
            get
            {
                var ret = false;
                if (_listRotationSymmetryInfo != null)
                    foreach (var info in _listRotationSymmetryInfo)
                        if (info.AllTure)
                        {
                            ret = true;
                            break;
                        }

                return ret;
            }
        }
        /// <summary>
        /// Converts a direction to a quarter-turn count (Down_2d 1, Left_2d 2, Up_2d 3, anything
        /// else including Top and Bottom 0), then applies the rotation symmetry.
        /// </summary>
        public int NormalizeRotationIndex(LocationEnum direction)
        {
            var rotationIndex = 0;
            switch (direction)
            {
                case LocationEnum.Down_2d:
                    rotationIndex = 1;
                    break;
                case LocationEnum.Left_2d:
                    rotationIndex = 2;
                    break;
                case LocationEnum.Up_2d:
                    rotationIndex = 3;
                    break;
            }

            return NormalizeRotationIndex(rotationIndex);
        }

        /// <summary>
        /// Indexes the table NormalizeAdjacentList builds for masks 0 to 15; any other value comes
        /// back unchanged, and before that call every in-range mask maps to 0.
        /// </summary>
        public int NormalizeValidRotation(int validRotationMask)
        {
            if (validRotationMask >= 0 && validRotationMask < 16) return _validRotation[validRotationMask];
            return validRotationMask;
        }


        /// <summary>
        /// Wraps the index into 0-3 first; adding 2^27 keeps a negative index positive before
        /// masking, so -1 becomes 3. With symmetry infos set, each info's Normalize runs on the
        /// original index, and the value from the last info in the list is returned. Example with
        /// one info having C3 and C9: 2 becomes 0 and 1 stays 1.
        /// </summary>
        public int NormalizeRotationIndex(int rotationIndex)
        {
            var ret = rotationIndex < 0 ? (rotationIndex + (1 << 27)) & 3 : rotationIndex & 3;
            if (_listRotationSymmetryInfo == null || _listRotationSymmetryInfo.Count == 0)
                // default: no symmetry
                return ret;
            foreach (var info in _listRotationSymmetryInfo) ret = info.Normalize(rotationIndex);
            return ret;
        }


        /// <summary>
        /// Replaces the rotation symmetry list with whichever of the two infos is non-null and has
        /// a flag set, calling Init on each first so its BitMask and normalized index are ready for
        /// NormalizeRotationIndex.
        /// </summary>
        public void SetRotationSymmetryInfo(WFCTileSymmetryInfo info1, WFCTileSymmetryInfo info2)
        {
            _listRotationSymmetryInfo.Clear();
            if (info1 != null && !info1.AllFalse)
            {
                info1.Init();
                _listRotationSymmetryInfo.Add(info1);
            }

            if (info2 != null && !info2.AllFalse)
            {
                info2.Init();
                _listRotationSymmetryInfo.Add(info2);
            }
        }

        /// <summary>
        /// Same as SetRotationSymmetryInfo, but fills the list that IsAdjacencySymmetrical reads.
        /// </summary>
        public void SetAdjacencySymmetryInfo(WFCTileSymmetryInfo info1, WFCTileSymmetryInfo info2)
        {
            _listAdjacencySymmetryInfo.Clear();
            if (info1 != null && !info1.AllFalse)
            {
                info1.Init();
                _listAdjacencySymmetryInfo.Add(info1);
            }

            if (info2 != null && !info2.AllFalse)
            {
                info2.Init();
                _listAdjacencySymmetryInfo.Add(info2);
            }
        }

        /// <summary>
        /// Recursive worker behind AddValidAdjacency. An entry that carries children is never
        /// stored itself; each child is added in its place.
        /// </summary>
        private void _AddValidAdjacency(LocationEnum direction, WFCTileInfo tileInfo, bool autoAddToSymmetricalAdjacency, bool AutoAddSelf2TileInfo)
        {
            if (tileInfo == null)
                return;

            if (tileInfo.DictChildrenTileInfo != null)
            {
                // Children are filtered by group only when this tile's parent and the neighbour
                // tile both have ShareTile and MatchGroup set; then a child whose TileGroup
                // differs from this tile's is skipped.
                var matchGroup = false;
                if (ParentTile != null && ParentTile.ShareTile && tileInfo.Tile.ShareTile)
                    matchGroup = ParentTile.MatchGroup && tileInfo.Tile.MatchGroup;

                foreach (var pair in tileInfo.DictChildrenTileInfo)
                {
                    if (matchGroup && pair.Value.Tile.TileGroup != this.TileGroup)
                        continue;
                    
                    _AddValidAdjacency(direction, pair.Value, autoAddToSymmetricalAdjacency, AutoAddSelf2TileInfo);
                }
                    

                return;
            }

            ValidAdjacencyListInternal(direction).Add(tileInfo);

            // Vertical neighbours are never copied to other directions; only the four horizontal
            // directions take part in symmetry expansion.
            if (!autoAddToSymmetricalAdjacency || direction == LocationEnum.Top || direction == LocationEnum.Bottom) return;

            // For each other quarter turn i, a clone turned by (RotationIndex + i) & 3 is added
            // under the rotated direction. The recursive calls pass false twice, so the copies do
            // not expand again. When both checks pass, the same clone is added twice, and
            // NormalizeAdjacentList later merges the two by OR-ing rotations per TileID.
            for (var i = 1; i < 4; i++)
            {
                var targetDirection = Utility.RotateLocationEnumArroundAxisY(direction, i);

                if (IsRotationSymmetrical(direction, targetDirection))
                {
                    var rotationInfo = tileInfo.CloneTileInfo();
                    rotationInfo.RotationIndex = tileInfo.RotationIndex + i & 3;
                    _AddValidAdjacency(targetDirection, rotationInfo, false, false);
                }

                // This check can hold even when the tile's own rotation symmetry does not.
                if (IsAdjacencySymmetrical(direction, targetDirection))
                {
                    var rotationInfo = tileInfo.CloneTileInfo();
                    rotationInfo.RotationIndex = tileInfo.RotationIndex + i & 3;
                    _AddValidAdjacency(targetDirection, rotationInfo, false, false);
                    // Registers this tile on the neighbour, facing back. The direction is the
                    // opposite one turned by -RotationIndex into the neighbour's frame, and the
                    // rotation is (-i - RotationIndex) & 3, with 2^27 added to stay non-negative;
                    // for example, i 1 and RotationIndex 0 give rotation 3. The neighbour gets
                    // autoAdd true but self-add false, so it expands symmetrically without
                    // registering back again.
                    if (AutoAddSelf2TileInfo)
                    {
                        WFCTileInfo selfInfo = new WFCTileInfo();
                        selfInfo.Tile = this;
                        selfInfo.RotationIndex = (134217728 - i) - tileInfo.RotationIndex & 3;
                        var selfDirection = Utility.RotateLocationEnumArroundAxisY(direction, 2);
                        selfDirection = Utility.RotateLocationEnumArroundAxisY(selfDirection, -tileInfo.RotationIndex);
                        tileInfo.Tile._AddValidAdjacency(selfDirection, selfInfo, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point. With the flag false, the entry (or its children) is only stored;
        /// with it true, the symmetric copies and, where adjacency symmetry matches, the reverse
        /// registration on the neighbour are also made.
        /// </summary>
        public void AddValidAdjacency(LocationEnum direction, WFCTileInfo tileInfo, bool autoAddToSymmetricalAdjacency = false)
        {
            _AddValidAdjacency(direction, tileInfo, autoAddToSymmetricalAdjacency, true);
        }

        /// <summary>
        /// Collapses every direction's list into one entry per non-virtual tile in allTiles, in
        /// that order, whose ValidRotation bit r means rotation r is allowed; tiles never mentioned
        /// get mask 0. Entries are rebuilt as new WFCTileInfo objects, so RotationIndex and
        /// TilePriority drop back to zero, while the list object itself is reused.
        /// </summary>
        public void NormalizeAdjacentList(IList<WFCTile> allTiles)
        {
            Dictionary<string, WFCTileInfo> dict = new Dictionary<string, WFCTileInfo>();
            foreach (var pair in _dict)
            {
                dict.Clear();
                foreach (var info in pair.Value)
                {
                    // A virtual neighbour is replaced by the real tiles on its own list for the
                    // matching direction, taken in the virtual tile's frame by turning the
                    // direction back by its RotationIndex. Each real tile's rotation is shifted by
                    // the virtual tile's rotation; for example, entry rotation 1 under virtual
                    // rotation 3 sets bit 0. It reads RotationIndex, not ValidRotation, from those
                    // entries, so the virtual tile's lists are expected to still hold per-rotation
                    // entries.
                    if (info.Tile.IsVirtualTile)
                    {
                        LocationEnum dir;
                        var rotation = 0;
                        if (pair.Key == LocationEnum.Top || pair.Key == LocationEnum.Bottom)
                        {
                            dir = pair.Key;
                            rotation = (1 << 27) + info.RotationIndex & 3; // fix some extremely large negative numbers
                        }
                        else
                        {
                            dir = Utility.RotateLocationEnumArroundAxisY(pair.Key, -info.RotationIndex);
                            rotation = (1 << 27) + info.RotationIndex & 3; // fix some extremely large negative numbers
                        }

                        var adjacencyList = info.Tile.VirtualValidAdjacencyList(dir);
                        if (adjacencyList != null)
                            foreach (var tileInfo in adjacencyList)
                                if (!tileInfo.Tile.IsVirtualTile)
                                {
                                    WFCTileInfo tinfo = null;
                                    // The first sighting of a TileID stores a clone carrying only
                                    // that rotation bit; later sightings OR in more bits.
                                    if (dict.TryGetValue(tileInfo.Tile.TileID, out tinfo))
                                        tinfo.ValidRotation |= 1 << ((134217728 + tileInfo.RotationIndex) + rotation & 3);
                                    else
                                    {
                                        var cloneInfo = tileInfo.CloneTileInfo();
                                        dict[cloneInfo.Tile.TileID] = cloneInfo;
                                        cloneInfo.ValidRotation = 1 << ((134217728 + tileInfo.RotationIndex) + rotation & 3);
                                    }
                                }
                    }
                    else
                    {
                        // A real neighbour's first entry for a TileID is kept in dict itself, with
                        // its ValidRotation overwritten by its single rotation bit.
                        WFCTileInfo tinfo = null;
                        if (dict.TryGetValue(info.Tile.TileID, out tinfo))
                            tinfo.ValidRotation |= 1 << info.RotationIndex;
                        else
                        {
                            dict[info.Tile.TileID] = info;
                            info.ValidRotation = 1 << info.RotationIndex;
                        }
                    }
                }

                pair.Value.Clear();
                // Virtual tiles are left out of the rebuilt list.
                foreach (var tile in allTiles)
                {
                    if (tile.IsVirtualTile) continue;

                    if (dict.TryGetValue(tile.TileID, out var tinfo))
                    {
                        tinfo = new WFCTileInfo {Tile = tile, ValidRotation = tinfo.ValidRotation};
                    }
                    else
                    {
                        tinfo = new WFCTileInfo();
                        tinfo.Tile = tile;
                        tinfo.ValidRotation = 0;
                    }

                    pair.Value.Add(tinfo);
                }
            }

            // Builds the mask table by moving each set bit j of i to NormalizeRotationIndex(j).
            // With one rotation info having C3 and C9, mask 0b0110 (rotations 1 and 2) becomes
            // 0b0011.
            _validRotation[0] = 0;
            for (var i = 1; i < 16; i++)
            {
                var ret = 0;
                for (var j = 0; j < 4; j++)
                    if ((i & 1 << j) != 0)
                        ret |= 1 << NormalizeRotationIndex(j);
                _validRotation[i] = ret;
            }
        }


        /// <summary>
        /// Exposes a virtual tile's list only for the directions its connection type covers: C3C9
        /// gives Right_2d and Left_2d, C6C12 gives Down_2d and Up_2d, and TOPBOTTOM gives Top and
        /// Bottom. In every other case, and for non-virtual tiles, it returns null.
        /// </summary>
        private IList<WFCTileInfo> VirtualValidAdjacencyList(LocationEnum direction)
        {
            if (!IsVirtualTile) return null;

            var acceptDirection = false;
            switch (VirtualConnectionType)
            {
                case WFCVirtualTileDataSetting.ConnectionTypeEnum.C3C9:
                    acceptDirection = direction == LocationEnum.Right_2d || direction == LocationEnum.Left_2d;
                    break;
                case WFCVirtualTileDataSetting.ConnectionTypeEnum.C6C12:
                    acceptDirection = direction == LocationEnum.Down_2d || direction == LocationEnum.Up_2d;
                    break;
                case WFCVirtualTileDataSetting.ConnectionTypeEnum.TOPBOTTOM:
                    acceptDirection = direction == LocationEnum.Top || direction == LocationEnum.Bottom;
                    break;
            }

            if (!acceptDirection) return null;

            return ValidAdjacencyList(direction);
        }


        /// <summary>
        /// Returns the stored list itself, creating it if missing, so edits made by the caller
        /// change this tile's rules.
        /// </summary>
        public IList<WFCTileInfo> ValidAdjacencyList(LocationEnum direction)
        {
            return ValidAdjacencyListInternal(direction);
        }

        public bool IsValidAdjacency(LocationEnum direction, WFCTileInfo tile)
        {
            return false;
        }

        /// <summary>
        /// True when both directions normalize to the same rotation index; with no symmetry info,
        /// that happens only when their quarter-turn counts match.
        /// </summary>
        public bool IsRotationSymmetrical(LocationEnum direction1, LocationEnum direction2)
        {
            return NormalizeRotationIndex(direction1) == NormalizeRotationIndex(direction2);
        }

        /// <summary>
        /// Tests each adjacency symmetry info's BitMask against the directions' integer enum
        /// values; true when one info shares a set bit with both directions.
        /// </summary>
        public bool IsAdjacencySymmetrical(LocationEnum direction1, LocationEnum direction2)
        {
            foreach (var info in _listAdjacencySymmetryInfo)
                if ((info.BitMask & (int) direction1) != 0 && (info.BitMask & (int) direction2) != 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Stores each direction's entries as TileID and ValidRotation pairs, so the masks set by
        /// NormalizeAdjacentList are what gets saved; RotationIndex is not kept.
        /// </summary>
        public WFCTileSaveData GenerateSaveData()
        {
            var ret = new WFCTileSaveData();

            foreach (var pair in _dict)
            {
                var itemList = new WFCTileSaveData.AdjacencyDataItem();

                foreach (var info in pair.Value) itemList.ListTileInfo.Add(info.GenerateSaveData());
                ret._dict.Dict.Add(pair.Key, itemList);
            }


            ret.TileID = TileID;
            return ret;
        }
    }

    /// <summary>
    /// Serializable snapshot of one tile's adjacency lists, keyed by direction.
    /// </summary>
    [Serializable]
    public class WFCTileSaveData
    {
        [Serializable]
        public class AdjacencyDataItem
        {
            public List<WFCTileInfoSaveData> ListTileInfo = new List<WFCTileInfoSaveData>();

            public AdjacencyDataItem()
            {
                ListTileInfo = new List<WFCTileInfoSaveData>();
            }
        }

        public string TileID;
        public SerializationDictionary<LocationEnum, AdjacencyDataItem> _dict = new SerializationDictionary<LocationEnum, AdjacencyDataItem>();
    }

    [Serializable]
    public class WFCTileInfoSaveData
    {
        public string TileID;
        public int ValidRotation;

        /// <summary>
        /// Replays a saved mask: for each set bit i, selfTile at rotation i is added to targetTile
        /// in dir with symmetric expansion on, so mask 0b1010 adds rotations 1 and 3. Where
        /// adjacency symmetry matches, a call also registers targetTile back on selfTile.
        /// </summary>
        public void AddInfoToTile(WFCTile targetTile, LocationEnum dir, WFCTile selfTile)
        {
            for (var i = 0; i < 4; i++)
                if ((ValidRotation & 1 << i) != 0)
                {
                    var info = new WFCTileInfo();
                    info.Tile = selfTile;
                    info.RotationIndex = i;
                    targetTile.AddValidAdjacency(dir, info, true);
                }
        }
    }
}
