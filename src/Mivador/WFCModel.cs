/*
 * Runs a wave function collapse solver over one tiled floor of a map. Each WFCTileSetMixer keeps a
 * 4-bit mask of still-allowed rotations for every candidate tile, and its entropy is the total
 * count of set bits across those masks. FloorData owns one mixer per x/z cell, plus a
 * pre-collapsed margin mixer that stands in for neighbours outside the floor. Its Propagate
 * narrows queued cells by intersecting their masks with what each neighbour's PossibleAdjacency
 * allows, and spreads changes to the four neighbours through a work queue. It then collapses cells
 * with one option left and the lowest-entropy cell. Collapsing a tile that has children also
 * collapses and propagates the child cells, possibly on a higher floor.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// One grid cell's candidate set. Both lists are parallel clones in the order of the tile list
    /// given to Init. Index i therefore means the same tile in both, and in any list passed to
    /// ReplacePossibleTiles or CombinePossibleTile.
    /// </summary>
    public class WFCTileSetMixer
    {
        /// <summary>
        /// Entropy last read from each neighbour, indexed by direction value minus one.
        /// DeterminePossibility skips a neighbour until its entropy falls below the stored value.
        /// </summary>
        public int[] AdjacentTileEntropy = new int[8];
        public FloorData Parent;
        /// <summary>
        /// Pass number in which this cell was last processed. EnqueueTile compares it with
        /// FloorData.Propagation to avoid revisiting the cell in the same pass.
        /// </summary>
        public int Propagation = 0;
        public bool Determined;
        /// <summary>
        /// Set while the cell sits in FloorData's work queue, so it is queued at most once at a
        /// time.
        /// </summary>
        public bool IsEnqueue;
        public Vector3Int Pos = Vector3Int.zero;
        public WFCTileInfo CollapseTileInfo;
        public GameObject CollapsedGO;
        /// <summary>
        /// Cached count of allowed (tile, rotation) pairs; it changes only when UpdateEntropy runs.
        /// </summary>
        private int _Entropy;
        /// <summary>
        /// Working candidates: bit r of ValidRotation means rotation r (r × 90 degrees) is still
        /// allowed, and 0 rules the tile out.
        /// </summary>
        private List<WFCTileInfo> _listPossibleTile = new List<WFCTileInfo>();
        /// <summary>
        /// Scratch list that PossibleAdjacency overwrites and returns, so a caller must use the
        /// result before calling it again on this cell.
        /// </summary>
        private List<WFCTileInfo> _listPossibleAdjacentTile = new List<WFCTileInfo>();

        /// <summary>
        /// Clones every tile info twice, so this cell's masks can change without touching the
        /// shared input list. A source mask of 0 stays 0, and any non-zero mask is widened to
        /// 0b1111, all four rotations.
        /// </summary>
        public void Init(List<WFCTileInfo> listTileInfo)
        {
            _listPossibleTile.Clear();
            _listPossibleAdjacentTile.Clear();
            foreach (var tileInfo in listTileInfo)
            {
                var newInfo = tileInfo.CloneTileInfo();
                newInfo.ValidRotation = tileInfo.ValidRotation == 0 ? 0 : 0b1111;
                _listPossibleTile.Add(newInfo);
                newInfo = tileInfo.CloneTileInfo();
                newInfo.ValidRotation = tileInfo.ValidRotation == 0 ? 0 : 0b1111;
                _listPossibleAdjacentTile.Add(newInfo);
            }

            // Each neighbour slot starts at tileCount * 4; for example, 5 tiles give 20, the
            // entropy of a cell with every rotation of every tile open. A neighbour is then read
            // only once its entropy drops below that.
            var validAdjacentNumber = listTileInfo.Count;
            for (var i = 0; i < AdjacentTileEntropy.Length; i++)
            {
                AdjacentTileEntropy[i] = validAdjacentNumber * 4;
            }

            UpdateEntropy();
        }

        /// <summary>
        /// Clears every rotation of the tile at tileIndex. Nothing happens on a collapsed cell or
        /// an out-of-range index. Passing updateEntropy false lets a caller batch several removals
        /// and call UpdateEntropy once.
        /// </summary>
        public void RemovePossibility(int tileIndex, bool updateEntropy = true)
        {
            if (Determined)
            {
                return;
            }

            if (tileIndex < 0 || tileIndex >= _listPossibleTile.Count)
            {
                return;
            }

            _listPossibleTile[tileIndex].ValidRotation = 0;
            if (updateEntropy)
            {
                UpdateEntropy();
            }
        }

        /// <summary>
        /// Clears only the first candidate whose TileID matches. An unknown ID changes nothing, but
        /// entropy is still recomputed when asked.
        /// </summary>
        public void RemovePossibility(string tileID, bool updateEntropy = true)
        {
            if (Determined)
            {
                return;
            }

            foreach (var tile in _listPossibleTile)
            {
                if (tile.Tile.TileID == tileID)
                {
                    tile.ValidRotation = 0;
                    break;
                }
            }

            if (updateEntropy)
            {
                UpdateEntropy();
            }
        }

        /// <summary>
        /// Keeps only the rotations of tileID that are also set in rotation; for example, 0b1111
        /// &amp; 0b0101 leaves 0 and 180 degrees. A rotation of zero or less returns early instead
        /// of wiping the tile.
        /// </summary>
        public void RemovePossibility(string tileID, int rotation)
        {
            if (rotation <= 0)
            {
                return;
            }

            if (Determined)
            {
                return;
            }

            foreach (var tile in _listPossibleTile)
            {
                if (tile.Tile.TileID == tileID)
                {
                    tile.ValidRotation &= rotation;
                    break;
                }
            }

            UpdateEntropy();
        }

        /// <summary>
        /// Copies masks by index from theList, which must be at least as long as this cell's list
        /// and in the same tile order. Unlike RemovePossibility, it also runs on a collapsed cell.
        /// </summary>
        public void ReplacePossibleTiles(IList<WFCTileInfo> theList)
        {
            var size = _listPossibleTile.Count;
            for (var i = 0; i < size; i++)
            {
                _listPossibleTile[i].ValidRotation = theList[i].ValidRotation;
            }

            UpdateEntropy();
        }

        public void DebugOutput(Transform p, string name, Vector3 localPos)
        {
        }

        /// <summary>
        /// Forces this cell to tileID. If several candidates share the ID, the last one is chosen.
        /// If none matches, the cell is left unchanged and not Determined; otherwise every other
        /// candidate is cleared.
        /// </summary>
        public void Collapse(string tileID, int rotationIndex = -1, bool createGameObject = true)
        {
            WFCTileInfo selectInfo = null;
            foreach (var tileInfo in _listPossibleTile)
            {
                if (tileInfo.Tile.TileID == tileID)
                {
                    selectInfo = tileInfo;
                }
            }

            if (selectInfo == null)
            {
                return;
            }

            foreach (var info in _listPossibleTile)
            {
                if (info.Tile.TileID != tileID)
                {
                    info.ValidRotation = 0;
                }
            }

            // An explicit rotation is cut to its low two bits for the mask, so 5 gives 0b0010,
            // while RotationIndex keeps the value as passed. This overrides the mask even when
            // that rotation had been ruled out.
            if (rotationIndex >= 0)
            {
                selectInfo.ValidRotation = 1 << (rotationIndex & 0b11);
                selectInfo.RotationIndex = rotationIndex;
            }
            else
            {
                // Without a rotation, the lowest allowed rotation is taken. If the mask is already
                // 0, nothing is found: the mask stays 0 and RotationIndex keeps its old value.
                for (var j = 0; j < 4; j++)
                {
                    if ((selectInfo.ValidRotation & 1 << j) == 0)
                    {
                        continue;
                    }

                    selectInfo.RotationIndex = j;
                    selectInfo.ValidRotation = 1 << j;
                    break;
                }
            }

            CollapseTileInfo = selectInfo;
            // Margin tiles get no scene object unless debug output is on. Parent is read here, so
            // it must be set before a collapse that creates objects.
            if (createGameObject)
            {
                if (tileID != Parent.MarginTileID || Parent.DebugOutput)
                {
                    CreateGameObject(selectInfo, selectInfo.RotationIndex);
                }
            }

            UpdateEntropy();
            Determined = true;
        }

        private void CreateGameObject(WFCTileInfo tileInfo, int rotationSel)
        {
            // Instantiates the tile prefab under the floor's parent object. It is placed at Pos
            // scaled by the grid size, with x and z also scaled by GridCountEachTile, and turned
            // 90 degrees about Y per rotation step.
            var bakeScale = WFCTiledMapGenerator.GridCountEachTile;
            if (tileInfo.Tile.IsPlaceHolder)
            {
                return;
            }

            if (!Parent.DebugOutput && tileInfo.Tile.TileID == Parent.MarginTileID)
            {
                return;
            }

            // The random-tile components are called on the source prefab before Instantiate, so
            // whatever they set is carried into the copy.
            var randTiles = tileInfo.Tile.TileGameObject.GetComponentsInChildren<WFCRandomTile>();
            if (randTiles != null)
            {
                foreach (var tile in randTiles)
                {
                    tile.RandomGameObject();
                }
            }

            var realTile = GameObject.Instantiate(tileInfo.Tile.TileGameObject);
            realTile.transform.SetParent(Parent.ParentGameObjct.transform);
            realTile.transform.localPosition = new Vector3(
                Pos.x * GameUtility.GridSize.x * bakeScale,
                Pos.y * GameUtility.GridSize.y,
                Pos.z * GameUtility.GridSize.z * bakeScale);
            realTile.transform.localEulerAngles = new Vector3(0, 90 * rotationSel, 0);
            realTile.transform.localScale = Vector3.one;
            CollapsedGO = realTile;
        }

        /// <summary>
        /// Random collapse: it picks one of the candidates with any allowed rotation, using the
        /// floor's shared RandomWrapper, clears all others, then picks a rotation. A cell that is
        /// already collapsed is left alone.
        /// </summary>
        public void Collapse(bool createGameObject = true)
        {
            if (Determined)
            {
                return;
            }

            if (_listPossibleTile.Count < 0)
            {
                return;
            }

            var rand = Parent._rand;
            WFCTileInfo selectInfo = null;
            var tmpList = new List<WFCTileInfo>();
            _listPossibleTile.ForEach(e =>
            {
                if (e.ValidRotation > 0)
                {
                    tmpList.Add(e);
                }
            });
            selectInfo = tmpList[rand.RandomRange(0, tmpList.Count)];

            foreach (var info in _listPossibleTile)
            {
                if (selectInfo == info)
                {
                    continue;
                }

                info.ValidRotation = 0b0000;
            }

            // Starts at a random rotation and steps upward modulo 4 until it meets an allowed bit.
            // For example, mask 0b1001 starting at 1 tries 1, then 2, then takes 3. The loop ends
            // because the mask was just checked to be non-zero.
            var rotationSel = rand.RandomRange(0, 4);
            if (selectInfo.ValidRotation == 0)
            {
                return;
            }

            var selBit = 0b0001;
            while (true)
            {
                selBit = 1 << rotationSel;
                // If true, for example if _selectTile.ValidRotation is 0b1100, rotationSel must be 2 or 3
                if ((selectInfo.ValidRotation & selBit) != 0)
                {
                    selectInfo.ValidRotation = selBit;
                    selectInfo.RotationIndex = rotationSel;
                    CollapseTileInfo = selectInfo;
                    if (!createGameObject)
                    {
                        break;
                    }

                    CreateGameObject(selectInfo, rotationSel);
                    break;
                }

                // Masking with 0b11 wraps 3 + 1 back to 0.
                rotationSel = (rotationSel + 1) & 0b11;
            }

            UpdateEntropy();
            Determined = true;
        }

        /// <summary>
        /// Entropy counts every allowed (tile, rotation) pair; for example, masks 0b1111 and 0b0101
        /// give 4 + 2 = 6. Methods that edit the masks call this unless told not to.
        /// </summary>
        public void UpdateEntropy()
        {
            _Entropy = 0;
            foreach (var tileInfo in _listPossibleTile)
            {
                var val = tileInfo.ValidRotation;
                while (val > 0)
                {
                    // compute (x & (x-1)) to unset the rightmost set bit
                    val = val & (val - 1);
                    _Entropy++;
                }
            }
        }

        public int Entropy => _Entropy;

        /// <summary>
        /// Intersects each candidate's normalized mask with the entry at the same index in theList.
        /// It also runs on a collapsed cell, which can narrow that cell's mask.
        /// </summary>
        public void CombinePossibleTile(IList<WFCTileInfo> theList)
        {
            var size = _listPossibleTile.Count;
            for (var i = 0; i < size; i++)
            {
                var entry = _listPossibleTile[i];
                var normalizedValidRotation = entry.Tile.NormalizeValidRotation(entry.ValidRotation);
                entry.ValidRotation = normalizedValidRotation & theList[i].ValidRotation;
            }

            UpdateEntropy();
        }

        /// <summary>
        /// Builds, in the scratch list, the tiles and rotations that may sit next to this cell in
        /// the given world direction. For each candidate and each allowed rotation, it turns the
        /// direction into the candidate's local frame and reads that tile's adjacency list. It
        /// rotates each listed mask by the same amount and ORs it into the entry with the same
        /// index. The adjacency list is therefore read as parallel to Init's tile list.
        /// </summary>
        public IList<WFCTileInfo> PossibleAdjacency(LocationEnum direction)
        {
            // Reset first, because the scratch list still holds the previous call's result.
            foreach (var tile in _listPossibleAdjacentTile)
            {
                tile.ValidRotation = 0;
            }

            foreach (var derTile in _listPossibleTile)
            {
                for (var rotationMask = 0; rotationMask < 4; rotationMask++)
                {
                    // rotateModel是rotationMask(从0~3就代表0,90,180,270),指定要旋转的数量
                    var rotateModel = rotationMask;

                    // For Top and Bottom, a rotation counts if its normalized form overlaps the
                    // normalized allowed mask. Sideways, the exact bit must be set.
                    if (direction == LocationEnum.Top || direction == LocationEnum.Bottom)
                    {
                        if ((derTile.Tile.NormalizeValidRotation(1 << rotationMask) &
                             derTile.Tile.NormalizeValidRotation(derTile.ValidRotation)) == 0)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if ((1 << rotationMask & derTile.ValidRotation) == 0)
                        {
                            continue;
                        }
                    }

                    // Calc the direction local to the derTile
                    var rotateDirection = Utility.RotateLocationEnumArroundAxisY(direction, -rotateModel);
                    var validAdjacency = derTile.Tile.ValidAdjacencyList(rotateDirection);
                    if (validAdjacency == null)
                    {
                        continue;
                    }

                    for (int j = 0, size = validAdjacency.Count; j < size; j++)
                    {
                        var testTile = validAdjacency[j];
                        var validRotation = testTile.ValidRotation;
                        // Rotates the 4-bit mask left by rotateModel with wrap-around: bits pushed
                        // past bit 3 land in the upper nibble and are added back at the bottom.
                        // For example, 0b1010 << 1 = 0b10100 becomes 0b0100 + 0b0001 = 0b0101.
                        validRotation <<= rotateModel;
                        validRotation = (validRotation & 0xF) + ((validRotation & 0xF0) >> 4);
                        // Vertical results are ORed in raw, while sideways ones are normalized per
                        // tile first. Every entry is normalized again after the loops.
                        if (direction == LocationEnum.Top || direction == LocationEnum.Bottom)
                        {
                            _listPossibleAdjacentTile[j].ValidRotation |= validRotation;
                        }
                        else
                        {
                            _listPossibleAdjacentTile[j].ValidRotation |=
                                testTile.Tile.NormalizeValidRotation(validRotation);
                        }
                    }
                }
            }

            foreach (var tile in _listPossibleAdjacentTile)
            {
                tile.ValidRotation = tile.Tile.NormalizeValidRotation(tile.ValidRotation);
            }

            return _listPossibleAdjacentTile;
        }
    }

    /// <summary>
    /// One horizontal layer of the map. Mixers in data are stored row by row at index z *
    /// FloorSize.x + x; with width 10, cell (3, 2) sits at 23. FloorSize.y holds this floor's level
    /// index.
    /// </summary>
    public class FloorData
    {
        public enum StatusEnum
        {
            Running = 0,
            Failed = 1,
            Success
        }

        /// <summary>
        /// Static, so every floor shares one setting; the generator copies its own flag here before
        /// solving.
        /// </summary>
        public static bool CreateInstance = true;
        /// <summary>
        /// Cell from which the next _PropagateNext starts. Propagate moves it to the lowest-entropy
        /// cell it finds.
        /// </summary>
        public Vector3Int PropagationStartPos = Vector3Int.zero;
        public bool DebugOutput;
        public List<WFCTileSetMixer> data = new List<WFCTileSetMixer>();
        public WFCTiledMapGenerator Map;
        public int DebugCollapseIndex;
        public GameObject ParentGameObjct;
        /// <summary>
        /// Shared with every mixer on this floor through Parent, so the order of random draws
        /// shapes the result.
        /// </summary>
        public RandomWrapper _rand = null;
        /// <summary>
        /// Pass counter; 0 means _PropagateFirst has not run yet for this floor.
        /// </summary>
        public int Propagation;
        public Vector3Int FloorSize;
        public string MarginTileID;
        private WFCTileSet _TileSet;
        private Queue<WFCTileSetMixer> _workQueue = new Queue<WFCTileSetMixer>();
        /// <summary>
        /// Pre-collapsed neighbour used for every position outside the floor, so edge cells are
        /// constrained as if bordered by the margin tile.
        /// </summary>
        private WFCTileSetMixer MarginMixer = new WFCTileSetMixer();

        /// <summary>
        /// Only the flat index is range-checked, so an x outside the row width lands in a nearby
        /// row. For example, width 10 and (12, 0) give cell (2, 1).
        /// </summary>
        public WFCTileSetMixer MixerByPos(int x, int z)
        {
            var index = z * FloorSize.x + x;
            if (index < 0 || index >= data.Count)
            {
                return null;
            }

            return data[index];
        }

        /// <summary>
        /// FloorSize must be filled in first, because FloorSize.y selects the height-filtered tile
        /// list for the margin mixer. The margin mixer is collapsed to rotation 0 without creating
        /// an object, so it needs no Parent.
        /// </summary>
        public void Init(string marginTileID, WFCTileSet tileSet, int totalHeightLevelCount)
        {
            MarginTileID = marginTileID;
            MarginMixer.Init(tileSet.PossibleTileInfoByHeight(FloorSize.y, totalHeightLevelCount));
            MarginMixer.Collapse(marginTileID, 0, false);
        }


        /// <summary>
        /// Narrows m by what its neighbour in the given direction allows.
        /// </summary>
        private void DeterminePossibility(WFCTileSetMixer m, LocationEnum direction)
        {
            var testPos = m.Pos;
            switch (direction)
            {
                case LocationEnum.Right_2d:
                    testPos.x += 1;
                    break;
                case LocationEnum.Down_2d:
                    testPos.z -= 1;
                    break;
                case LocationEnum.Left_2d:
                    testPos.x -= 1;
                    break;
                case LocationEnum.Up_2d:
                    testPos.z += 1;
                    break;
                case LocationEnum.DownRight:
                    break;
            }

            // Neighbours outside the floor fall back to the margin mixer. The separate x and z
            // checks stop a position past the row end from wrapping onto the next row.
            var index = testPos.z * FloorSize.x + testPos.x;
            var testTile = MarginMixer;

            if (index >= 0 && index < data.Count && testPos.x >= 0 && testPos.x < FloorSize.x && testPos.z >= 0 &&
                testPos.z < FloorSize.z)
            {
                testTile = data[index];
                // No need to propagation to test tile if m(the centered tile) still does not change
                if (testTile.Entropy >= m.AdjacentTileEntropy[(int) direction - 1])
                {
                    return;
                }
            }

            // The neighbour is asked about the direction rotated by 2 steps, the side facing back
            // toward m, and the result is intersected into m.
            m.CombinePossibleTile(testTile.PossibleAdjacency(Utility.RotateLocationEnumArroundAxisY(direction, 2)));

            // Remembering this entropy lets later passes skip the neighbour until it narrows
            // further. The margin neighbour bypasses the check and is read every time.
            m.AdjacentTileEntropy[(int) direction - 1] = testTile.Entropy;
        }

        /// <summary>
        /// Queues an in-bounds, undetermined cell that is not already queued. When the caller's
        /// entropy did not change, a cell already processed in this pass is skipped, which is what
        /// lets the wave die out.
        /// </summary>
        private void EnqueueTile(int x, int z, bool entropyChange)
        {
            if (x < 0 || x >= FloorSize.x)
            {
                return;
            }

            if (z < 0 || z >= FloorSize.z)
            {
                return;
            }

            var index = z * FloorSize.x + x;
            if (index < 0 || index >= data.Count)
            {
                return;
            }

            var enqueueTile = data[index];

            if (enqueueTile.Determined)
            {
                return;
            }

            // 如果是相同一生的节点，略过
            if (!entropyChange && enqueueTile.Propagation >= Propagation)
            {
                return;
            }

            if (enqueueTile.IsEnqueue)
            {
                return;
            }

            enqueueTile.IsEnqueue = true;
            _workQueue.Enqueue(data[index]);
        }

        /// <summary>
        /// Queues all but one determined cell in random order and keeps the last one as
        /// PropagationStartPos, which Propagate then queues itself. With no determined cells,
        /// nothing is queued and the start position stays as it was.
        /// </summary>
        private void _PropagateFirst()
        {
            var determinedList = new List<WFCTileSetMixer>();
            foreach (var pos3d in data)
            {
                if (pos3d.Determined)
                {
                    determinedList.Add(pos3d);
                }
            }

            if (determinedList.Count > 0)
            {
                while (determinedList.Count > 1)
                {
                    var trand = _rand.RandomRange(0, determinedList.Count);
                    _workQueue.Enqueue(determinedList[trand]);
                    determinedList.RemoveAt(trand);
                }

                if (determinedList.Count > 0)
                    PropagationStartPos = determinedList[0].Pos;
            }
        }

        /// <summary>
        /// Breadth-first propagation over the work queue: each undetermined cell is narrowed from
        /// its four neighbours, then its neighbours are queued. It returns false as soon as an
        /// undetermined cell reaches entropy 0, leaving the rest of the queue for Propagate to
        /// clear at its next start.
        /// </summary>
        private bool _PropagateNext(WFCTileSetMixer tileEnqueue = null)
        {
            if (tileEnqueue != null)
                _workQueue.Enqueue(tileEnqueue);
            var entropyChange = true;
            while (_workQueue.Count > 0)
            {
                var curTile = _workQueue.Dequeue();
                curTile.IsEnqueue = false;
                entropyChange = true;
                if (!curTile.Determined)
                {
                    var tmpEntropy = curTile.Entropy;
                    DeterminePossibility(curTile, LocationEnum.Down_2d);
                    DeterminePossibility(curTile, LocationEnum.Right_2d);
                    DeterminePossibility(curTile, LocationEnum.Left_2d);
                    DeterminePossibility(curTile, LocationEnum.Up_2d);
                    // A collapsed cell keeps entropyChange true, so its neighbours are queued even
                    // if they were already visited in this pass.
                    entropyChange = tmpEntropy != curTile.Entropy;
                }

                var unresolvableTile = (!curTile.Determined && curTile.Entropy == 0);
                if (unresolvableTile)
                {
                    return false;
                }

                // Stamping the pass number marks the cell as visited for EnqueueTile's same-pass
                // check.
                curTile.Propagation = Propagation;

                EnqueueTile(curTile.Pos.x + 1, curTile.Pos.z, entropyChange);
                EnqueueTile(curTile.Pos.x - 1, curTile.Pos.z, entropyChange);
                EnqueueTile(curTile.Pos.x, curTile.Pos.z + 1, entropyChange);
                EnqueueTile(curTile.Pos.x, curTile.Pos.z - 1, entropyChange);
            }

            return true;
        }

        /// <summary>
        /// Restarting the counter at 0 makes the next Propagate run _PropagateFirst again.
        /// </summary>
        public void ResetPropagateIndex()
        {
            Propagation = 0;
            foreach (var tile in data)
            {
                tile.Propagation = Propagation;
            }
        }

        /// <summary>
        /// One solver step: propagate from PropagationStartPos, then, when collapse is true,
        /// collapse the cells with entropy 1 and the undetermined cell of lowest entropy. It
        /// returns Failed on a contradiction, Success once the scan finds nothing undetermined, and
        /// Running otherwise, so the caller keeps looping.
        /// </summary>
        public StatusEnum Propagate(bool collapse = true)
        {
            _workQueue.Clear();
            // Clears IsEnqueue flags left on cells that were still queued when a failed pass
            // returned early.
            data.ForEach(e => e.IsEnqueue = false);
            if (Propagation == 0)
            {
                _PropagateFirst();
            }

            Propagation++;
            if (!_PropagateNext(data[PropagationStartPos.z * FloorSize.x + PropagationStartPos.x]))
            {
                return StatusEnum.Failed;
            }

            if (!collapse)
            {
                return StatusEnum.Running;
            }

            var cnt = data.Count;
            var minEntropy = int.MaxValue;
            var bSuccess = false;
            WFCTileSetMixer minEntropyTile = null;
            for (var i = 0; i < cnt; i++)
            {
                var v = data[i];
                var entropy = v.Entropy;
                // Cells with one option left are collapsed during the scan. Once collapsed, they
                // fail the !Determined test below and drop out of the minimum search.
                if (!v.Determined && v.Entropy == 1)
                {
                    CollapseTile(v);
                }

                if (entropy < minEntropy && !v.Determined)
                {
                    minEntropy = entropy;
                    PropagationStartPos = v.Pos;
                    minEntropyTile = v;
                    bSuccess = true;
                }

                if (entropy <= 0)
                {
                    return StatusEnum.Failed;
                }
            }

            // On the first pass only the single-option cells are collapsed. The lowest-entropy
            // cell, already stored in PropagationStartPos, becomes the start of the next call.
            if (Propagation == 1)
            {
                return StatusEnum.Running;
            }

            // bSuccess means some cell was still undetermined; collapsing it and returning Running
            // makes the next call propagate from it.
            if (bSuccess)
            {
                CollapseTile(minEntropyTile);
                return StatusEnum.Running;
            }

            return StatusEnum.Success;
        }

        /// <summary>
        /// Collapses mix to tileID, or randomly when tileID is null or empty, then places the
        /// chosen tile's children. Each child offset is rotated with the parent, and children with
        /// negative y are skipped. A child with positive y goes to the floor that many levels up.
        /// Each child cell is force-collapsed and propagated at once on its own floor.
        /// </summary>
        public void CollapseTile(WFCTileSetMixer mix, string tileID,
            int rotationIndex = -1, bool createGameObject = true)
        {
            if (string.IsNullOrEmpty(tileID))
            {
                mix.Collapse(createGameObject);
            }
            else
            {
                mix.Collapse(tileID, rotationIndex, createGameObject);
            }

            if (mix.CollapseTileInfo.Tile.HasChildren)
            {
                foreach (var childTile in mix.CollapseTileInfo.Tile.ListChildrenTile)
                {
                    var offset = childTile.LocalOffset;
                    // Turns the x/z offset by the parent's quarter turns. For example, (1, 0, 0)
                    // becomes (0, 0, -1) at rotation 1 and (-1, 0, 0) at rotation 2; any other
                    // index leaves it unchanged.
                    switch (mix.CollapseTileInfo.RotationIndex)
                    {
                        case 1:
                            offset = new Vector3Int(offset.z, offset.y, -offset.x);
                            break;
                        case 2:
                            offset = new Vector3Int(-offset.x, offset.y, -offset.z);
                            break;
                        case 3:
                            offset = new Vector3Int(-offset.z, offset.y, offset.x);
                            break;
                    }

                    var childPos = mix.Pos + offset;
                    if (childTile.LocalOffset.y < 0)
                    {
                        continue;
                    }

                    var floorData = this;
                    if (childTile.LocalOffset.y > 0)
                    {
                        // A level outside the map makes MapFloorByIndex return null, and the child
                        // is skipped.
                        floorData = Map.MapFloorByIndex(mix.Pos.y + childTile.LocalOffset.y);
                    }

                    if (floorData == null)
                    {
                        continue;
                    }

                    var childMix = floorData.MixerByPos(childPos.x, childPos.z);
                    if (childMix == null || childMix.Determined)
                    {
                        continue;
                    }

                    // The child takes the parent's rotation. Propagation runs immediately on that
                    // floor's work queue, without the queue reset that Propagate does.
                    childMix.Collapse(childTile.TileID, mix.CollapseTileInfo.RotationIndex, CreateInstance);
                    floorData.PropagationStartPos = childMix.Pos;
                    floorData._PropagateNext(childMix);
                }
            }
        }

        /// <summary>
        /// Random collapse that follows the shared CreateInstance flag for object creation.
        /// </summary>
        public void CollapseTile(WFCTileSetMixer mix)
        {
            CollapseTile(mix, string.Empty, -1, CreateInstance);
        }

        public void DebugOutputInternal()
        {
        }


        public void DebugOutputInternal(Vector3Int pos)
        {
        }
    }
}
