/*
 * Models one rectangular block of a generated map as four flat per-cell grids (height, wall,
 * clear, goal), each indexed x + z * Size.x, plus lists of gates, steps and barracks. Offset turns
 * local cell coordinates into map coordinates, and the Exit and Entrance properties apply it. The
 * entrance and exit come from SetEntranceExit, SetEntranceAtCenter or SetTarget. Walls and gates
 * are then drawn, and terrain is filled by noise or hill layers. CheckConnectivity opens obstacles
 * and adds steps until the exit can be reached from the entrance, and AStarPathFinding returns a
 * route. GenerateGateArea reads the runs that CanPlaceWall collects, and GenerateGateStright reads
 * the wall ends that SetEntranceExit stores for an exit.
 */
namespace Mivador
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    [System.Serializable]public class Generator_BlockInfo
    {
        /// <summary>
        /// Only x and z size the grids, so each array has Size.x * Size.z cells; for example Size
        /// (8, 1, 6) gives 48 cells, and cell (3, z=2) is index 3 + 2 * 8 = 19.
        /// </summary>
        public Vector3Int Size;
        /// <summary>
        /// Height level per cell. The noise pass adds 0 to 2 per cell, hill layers write 1..Height,
        /// and the searches treat a difference of exactly 1 as climbable.
        /// </summary>
        public int[] HeightMap;
        /// <summary>
        /// Any value above 0 is a wall. The flood fill and the A* search never enter such a cell,
        /// and checkAdjacent rejects cells next to one.
        /// </summary>
        public int[] WallMap;
        /// <summary>
        /// 0 is an obstacle that CheckConnectivity may open, and OpenArea (1) is passable. Values
        /// above 1 come from SetTarget and are left alone by the first noise pass.
        /// </summary>
        public int[] ClearArea;
        /// <summary>
        /// Cells above 0 belong to the building footprint from SetTarget; the exit cell itself is
        /// reset to 0 so the search can end on it.
        /// </summary>
        public int[] GoalArea;
        /// <summary>
        /// Gate positions in map coordinates. GenerateGateArea stores 1 or 0 in y to tell a gate on
        /// an x-running wall from one on a z-running wall.
        /// </summary>
        public List<Vector3Int> ListGates;
        /// <summary>
        /// Step positions in map coordinates. Up-steps carry 1, 2, 4 or 8 in y, taken from the
        /// neighbour loop in ClearAndConnectTile.
        /// </summary>
        public List<Vector3Int> ListSteps;
        public int AreaDiff;
        /// <summary>
        /// Masking each constant with DIR_MASK keeps its low four bits: right gives 1, down 2, left
        /// 4 and up 8. InDir and OutDir are always compared against these masked values.
        /// </summary>
        const int DIR_RIGHT = 0b_0100_0001;//65
        const int DIR_DOWN = 0b_1000_0010;//130
        const int DIR_LEFT = 0b_0001_0100;//20
        const int DIR_UP = 0b_0010_1000;//40
        const int DIR_MASK = 0b_0000_1111;
        /// <summary>
        /// Set by GenerateHillArea; while true, barracks are lifted by the height of their cell.
        /// </summary>
        public bool Hill;
        /// <summary>
        /// Masked side of the entrance and exit, written by SetEntranceExit. The default 0 matches
        /// no side, so WarpBarrackAtSide then uses all four sides.
        /// </summary>
        public int InDir;
        public int OutDir;
        /// <summary>
        /// Local ends of the exit wall span from SetEntranceExit; GenerateGateStright draws its
        /// wall between them.
        /// </summary>
        public Vector3Int WallPoint1;
        public Vector3Int WallPoint2;
        /// <summary>
        /// Local cell coordinates; use the Exit and Entrance properties when map coordinates are
        /// needed.
        /// </summary>
        public Vector3Int _Exit;
        public Vector3Int _Entrance;
        /// <summary>
        /// Map position of local cell (0, 0). IsInBlock, GetMarginPos and every conversion between
        /// list and grid coordinates add or subtract it.
        /// </summary>
        public Vector3Int Offset;
        /// <summary>
        /// Indices into ListMarginWalls, used as the first and second collected run in
        /// GenerateGateArea.
        /// </summary>
        public const int Horizontal = 0;
        public const int Vertical = 1;
        /// <summary>
        /// EmptyArea is compared against the whole-map grid in CanPlaceWall, and OpenArea is the
        /// passable value of ClearArea.
        /// </summary>
        public const int EmptyArea = 0;
        public const int OpenArea = 1;
        public const int Gate = 2;
        /// <summary>
        /// The setter stores the value relative to the current Offset, so with Offset (10,0,0),
        /// setting Exit to (12,0,3) stores _Exit (2,0,3). If Offset changes later, Exit moves with
        /// it.
        /// </summary>
        public Vector3Int Exit
        {
            get { return _Exit + Offset; }
            set { _Exit = value - Offset; }
        }
        public Vector3Int Entrance
        {
            get { return _Entrance + Offset; }
            set { _Entrance = value - Offset; }
        }

        //壁沿いの始点をリストで保持
        public List<List<int>> ListMarginWalls;
        /// <summary>
        /// Allocated by Init; no method in this class fills it.
        /// </summary>
        public List<GameObject> ListGOBarracks;
        /// <summary>
        /// Barracks placed in map coordinates. checkAdjacent keeps steps and further barracks under
        /// 2 cells away from these positions.
        /// </summary>
        public List<BlockMapSourceData.ItemBarrack> ListBarracks;
        /// <summary>
        /// Copies the four grids cell by cell and appends the gate, step and barrack lists.
        /// Entrance is assigned after Init has set Offset, so the copy's _Entrance equals the
        /// source's. ListMarginWalls, Hill, InDir, OutDir and the wall points keep Init's values or
        /// their defaults.
        /// </summary>
        public Generator_BlockInfo(Generator_BlockInfo info)
        {
            // Init assigns Exit while Offset is still zero, so it takes the local _Exit.
            Init(info.Size, info._Exit, info.Offset);
            // Init has already sized all four arrays from info.Size, so each of them has
            // HeightMap.Length cells.
            for (int i = 0; i < HeightMap.Length; i++)
            {
                HeightMap[i] = info.HeightMap[i];
                WallMap[i] = info.WallMap[i];
                ClearArea[i] = info.ClearArea[i];
                GoalArea[i] = info.GoalArea[i];
            }
            ListGates.AddRange(info.ListGates);
            ListSteps.AddRange(info.ListSteps);
            ListBarracks.AddRange(info.ListBarracks);
            Entrance = info.Entrance;
        }
        /// <summary>
        /// e is the exit in local coordinates and o the block's map offset; a fresh object still
        /// has a zero Offset when Init sets Exit, so e lands unchanged in _Exit.
        /// </summary>
        public Generator_BlockInfo(Vector3Int Size, Vector3Int e, Vector3Int o, int AreaType = 0)
        {
            Init(Size, e, o);
        }
        public Generator_BlockInfo(Vector3Int Size)
        {
            Init(Size, Vector3Int.zero, Vector3Int.zero);
        }
        /// <summary>
        /// Replaces every grid and list with a new empty one, so anything generated before is
        /// dropped. Exit is assigned before Offset, which means _Exit = e minus the old Offset; a
        /// fresh object's old Offset is zero.
        /// </summary>
        public void Init(Vector3Int size, Vector3Int e, Vector3Int o)
        {
            Size = size;
            HeightMap = new int[Size.x * Size.z];
            WallMap = new int[Size.x * Size.z];
            ClearArea = new int[Size.x * Size.z];
            GoalArea = new int[Size.x * Size.z];
            ListGates = new List<Vector3Int>();
            ListSteps = new List<Vector3Int>();

            ListMarginWalls = new List<List<int>>();
            ListBarracks = new List<BlockMapSourceData.ItemBarrack>();
            ListGOBarracks = new List<GameObject>();
            Exit = e;
            Offset = o;
            // Setting Entrance after Offset makes _Entrance (0,0,0) minus Offset, so the map-space
            // entrance lands on Offset, which is local cell (0,0).
            Entrance = new Vector3Int(0, 0, 0);
            //出入口は常にクリア済み
            for (int i = 0; i < ClearArea.Length; i++)
            {
                ClearArea[i] = OpenArea;
            }
        }
        /// <summary>
        /// No bounds check is made. x and z are local, and the index is x + z * Size.x, as in every
        /// grid.
        /// </summary>
        public int GetHeight(int x, int z)
        {
            return HeightMap[x + z * Size.x];
        }
        /// <summary>
        /// With calculateOffset the test uses map coordinates in [Offset, Offset + Size). Without
        /// it, the test uses local coordinates in [0, Size). y is ignored in both cases. For
        /// example, with Offset (10,0,4) and Size (8,1,6), map (17,0,9) is inside and (18,0,9) is
        /// not.
        /// </summary>
        public bool IsInBlock(Vector3Int pos, bool calculateOffset = true)
        {
            if (calculateOffset)
            {
                if (pos.x >= Offset.x && pos.x < Offset.x + Size.x && pos.z >= Offset.z && pos.z < Offset.z + Size.z)
                {
                    return true;
                }
            }
            else
            {
                if (pos.x >= 0 && pos.x < Size.x && pos.z >= 0 && pos.z < Size.z)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs three passes over the grid: noise heights, then noise obstacles in ClearArea, then
        /// flattening around walls. The noise is sampled at map coordinates, so blocks with
        /// different Offsets read adjacent parts of one noise field.
        /// </summary>
        public void GenerateRandomObstacles(float noiseOffsetX = 0, float noiseOffsetY = 0)
        {
            // Index of the entrance cell, which the height pass leaves untouched.
            int b = _Entrance.x + _Entrance.z * Size.x;
            //最初はランダムに高さを変える。パーリンノイズを用いる。
            for (int i = 0; i < HeightMap.Length; i++)
            {
                // Goal, wall and SetTarget-marked cells keep their current height.
                if (i == b || GoalArea[i] > 0 || WallMap[i] > 0 || ClearArea[i] > 1)
                {
                    continue;
                }
                //high frequency
                HeightMap[i] += Mathf.Clamp(
                Mathf.FloorToInt(Mathf.PerlinNoise((i % Size.x + Offset.x) * 0.3f + 0.5f + noiseOffsetX, (i / Size.x + Offset.z) * 0.3f + 0.5f + noiseOffsetY) * 3.0f - 0.9f),
                0, 2);
            }
            // The second pass overwrites every ClearArea cell. Goal cells and cells marked above 1
            // become OpenArea, so SetTarget's marks last only until here. The entrance cell is not
            // protected, but CheckConnectivity reopens it.
            for (int i = 0; i < ClearArea.Length; i++)
            {
                if (GoalArea[i] > 0 || ClearArea[i] > 1)
                {
                    ClearArea[i] = 1;
                    continue;
                }
                //low frequency
                ClearArea[i] = 1 - Mathf.Clamp(
                Mathf.FloorToInt(Mathf.PerlinNoise((i % Size.x + Offset.x + noiseOffsetX) * 0.3f + 0.5f, (i / Size.x + Offset.z) * 0.3f + 0.5f + noiseOffsetY) * 3.0f - 0.7f),
                0, 1);
            }
            // Every in-bounds cell in the 3x3 square around a wall cell gets height 0, the wall
            // cell included.
            for (int x = 0; x < Size.x; x++)
            {
                for (int z = 0; z < Size.z; z++)
                {
                    if (WallMap[x + z * Size.x] > 0)
                    {
                        for (int x1 = -1; x1 < 2; x1++)
                        {
                            for (int z1 = -1; z1 < 2; z1++)
                            {
                                int x2 = x + x1, z2 = z + z1;
                                if (x2 > -1 && z2 > -1 && x2 < Size.x && z2 < Size.z)
                                {
                                    HeightMap[x + x1 + (z + z1) * Size.x] = 0;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds an L-shaped wall from a run in ListMarginWalls[0] to a run in ListMarginWalls[1],
        /// leaving one gate near the middle of each long enough leg. Both entries must exist and be
        /// non-empty, or the indexing throws. The HeightMap parameter is never read.
        /// </summary>
        public void GenerateGateArea(int[] HeightMap = null)
        {
            // vf and vs end as the indices of the margin cells nearest Exit; the comparison is
            // strict, so on a tie the earlier index stays.
            var vf = 0;
            var vs = 0;
            for (int i = 0; i < ListMarginWalls[Horizontal].Count; i++)
            {
                //目標から最も近い壁の箇所を選択する
                if (Vector3.Distance(Exit.x0z(), GetMarginPos(ListMarginWalls[Horizontal][i])
                ) < Vector3.Distance(Exit.x0z(), GetMarginPos(ListMarginWalls[Horizontal][vf])
                    ))
                {
                    vf = i;
                }
            }
            for (int i = 0; i < ListMarginWalls[Vertical].Count; i++)
            {
                //目標から最も近い壁の箇所を選択する
                if (Vector3.Distance(Exit.x0z(), GetMarginPos(ListMarginWalls[Vertical][i])
                ) < Vector3.Distance(Exit.x0z(), GetMarginPos(ListMarginWalls[Vertical][vs])
                    ))
                {
                    vs = i;
                }
            }
            //次に直線状の二点を線分で衝突判定
            //入口と出口は同時に作られるためゲートが垂直水平にだけ作られるなどを考える必要はない(入口出口間の直線が通ってる場合は想定しない)
            var spos1 = GetMarginPos(ListMarginWalls[Horizontal][vf]) - Offset;
            var spos2 = GetMarginPos(ListMarginWalls[Vertical][vs]) - Offset;
            Vector3Int bridgeCenter = new Vector3Int();
            // Moves spos2 one cell inward on whichever axis is outside; for example, with Size.x
            // 10, x = 10 becomes 9 and x = -1 becomes 0.
            if (spos2.x < 0 || spos2.x >= Size.x)
            {
                //spos2がブロックの左右の壁にある場合は、内側に一つ済めてbridgecenterの点を計算する
                spos2.x += spos2.x > 0 ? -1 : 1;
            }
            else
            {
                //上下の壁にある時も同様
                spos2.z += spos2.z > 0 ? -1 : 1;
            }
            // bridgeCenter takes spos1's inward coordinate on spos1's axis and spos2's other
            // coordinate. Each leg therefore runs along one axis only. For example, spos1 (0,0,3)
            // and spos2 (5,0,0) give bridgeCenter (0,0,0).
            if (spos1.x < 0 || spos1.x >= Size.x)
            {
                //spos1がブロックの左右の壁にある場合は、内側に一つ済めてbridgecenterの点を計算する
                spos1.x += spos1.x > 0 ? -1 : 1;
                bridgeCenter.z = spos2.z;
                bridgeCenter.x = spos1.x;
            }
            else
            {
                //上下の壁にある時も同様
                spos1.z += spos1.z > 0 ? -1 : 1;
                bridgeCenter.x = spos2.x;
                bridgeCenter.z = spos1.z;
            }
            //直線の差
            int d = Mathf.FloorToInt((spos1 - bridgeCenter).magnitude / 2f) + 1;
            //直線でゲートを繋げる
            for (int k = 0; k < (spos1 - bridgeCenter).magnitude; k++)
            {
                d--;
                // The divisor is never zero, because a zero-length leg never enters the loop.
                var pos2 = spos1 + (bridgeCenter - spos1) * k / Mathf.RoundToInt((spos1 - bridgeCenter).magnitude);
                if (d == 0)
                {
                    // For len 3 the middle is k = 1, which falls within the first two cells, so d
                    // is pushed back and the leg becomes all wall with no gate.
                    if (k < 2 || (spos1 - bridgeCenter).magnitude - k - 1 < 2)//入口と出口を封鎖しない
                    {
                        d++;
                        WallMap[pos2.x + pos2.z * Size.x] = 1;
                    }
                    else
                    {
                        //垂直方向にゲートを作るか水平方向にゲートを作るか。
                        ListGates.Add(((pos2) + Offset).x0z() + Vector3Int.up * (Mathf.Abs(Vector3.Dot(((Vector3)(bridgeCenter - spos1)).normalized.x0z(), Vector3.right)) > 0.7071f ? 1 : 0));
                    }
                }
                else
                {
                    WallMap[pos2.x + pos2.z * Size.x] = 1;
                }
            }
            //直線の差
            d = Mathf.FloorToInt((bridgeCenter - spos2).magnitude / 2f) + 1;
            //橋と目標直線でつなげる
            for (int k = 0; k < (bridgeCenter - spos2).magnitude; k++)
            {
                d--;
                var pos2 = bridgeCenter + (spos2 - bridgeCenter) * k / Mathf.RoundToInt((spos2 - bridgeCenter).magnitude);
                if (d == 0)
                {
                    if (k < 2 || (bridgeCenter - spos2).magnitude - k - 1 < 2)//入口と出口を封鎖しない
                    {
                        d++;
                        WallMap[pos2.x + pos2.z * Size.x] = 1;
                    }
                    else
                    {
                        // This gate is added only while the list holds fewer than two entries.
                        if (ListGates.Count < 2)
                        {
                            ListGates.Add(((pos2) + Offset).x0z() + Vector3Int.up * (Mathf.Abs(Vector3.Dot(((Vector3)(bridgeCenter - spos2)).normalized.x0z(), Vector3.right)) > 0.7071f ? 1 : 0));
                        }
                    }
                }
                else
                {
                    WallMap[pos2.x + pos2.z * Size.x] = 1;
                }
            }
            //目標の壁を埋める。
            WallMap[spos2.x + spos2.z * Size.x] = 1;

            //出口座標を更新する
            if (ListGates.Count > 0)
            {
                Exit = ListGates[0];
            }
        }
        /// <summary>
        /// Walls the straight segment from WallPoint1 to WallPoint2, reaching one cell past each
        /// end and clipped to the block. The midpoint is then reopened as the gate. For example,
        /// (9,0,2) to (9,0,6) gives v = 4, i runs from -1 to 5, cells z 1..7 are walled, and
        /// (9,0,4) is reopened.
        /// </summary>
        public void GenerateGateStright()
        {
            //直線でゲートを繋げる
            int v = Mathf.RoundToInt((WallPoint2 - WallPoint1).magnitude);
            // When the ends coincide, the method returns before drawing any wall or adding any
            // gate.
            if (v == 0) { return; }
            for (int i = -1; i < v + 2; i++)
            {
                // Integer multiply then divide, so i = -1 on a length-4 step of (0,0,4) gives
                // (0,0,-1).
                var pos2 = WallPoint1 + (WallPoint2 - WallPoint1) * i / v;
                if (IsInBlock(pos2, false))
                {
                    WallMap[pos2.x + pos2.z * Size.x] = 1;
                }
            }
            // The midpoint is not bounds-checked; SetEntranceExit puts both ends on one edge of
            // the block.
            var center = (WallPoint1 + WallPoint2) / 2;
            WallMap[center.x + center.z * Size.x] = 0;
            //入口と出口を作る。
            ListGates.Add(center + Offset);
        }
        /// <summary>
        /// Flattens the block, stacks layers from Height down to 1 around the exit, then raises
        /// every wall cell to Height. For example, Height 3 writes 3 near the exit and rings of 2
        /// and 1 farther out.
        /// </summary>
        public void GenerateHillArea(int Height = 3, bool CalculateOffset = true)
        {
            //丘の根本を作る
            for (int i = 0; i < HeightMap.Length; i++)
            {
                HeightMap[i] = 0;
            }
            // CalculateOffset chooses whether Exit has Offset removed before use as a local cell.
            GenerateHillRecursive(Height, CalculateOffset);
            List<Vector3Int>[] ListRoots = new List<Vector3Int>[Height];
            for (int i = 0; i < ListRoots.Length; i++)
            {
                ListRoots[i] = new List<Vector3Int>();
            }
            for (int x = 0; x < Size.x; x++)
            {
                for (int z = 0; z < Size.z; z++)
                {
                    if (WallMap[x + z * Size.x] > 0)
                    {
                        HeightMap[x + z * Size.x] = Height;
                    }
                }
            }

            Hill = true;
        }
        /// <summary>
        /// Each call raises up to a rectangle of still-flat cells to the given height. The first
        /// call centres its rectangle on the exit. Later calls centre theirs on a random cell of
        /// the previous layer, so the terraces step down away from the exit. The recursion ends at
        /// height 0.
        /// </summary>
        void GenerateHillRecursive(int height, bool CalculateOffset = true, List<Vector3Int> ListTop = null)
        {
            List<Vector3Int> nextTop = new List<Vector3Int>();
            if (height <= 0)
            {
                return;
            }
            Vector3Int pos = Exit;
            if (CalculateOffset)
            {
                pos -= Offset.x0z();
            }
            bool v = false;
            if (ListTop == null)
            {
                ListTop = new List<Vector3Int>();
                v = true;
            }
            // 一辺が6以下の長方形
            int tryCount = 0;
            // Keeps drawing rectangles until one covers at least 10 flat in-bounds cells or 20000
            // tries pass. Only the last rectangle drawn is written.
            while (nextTop.Count < 10 && tryCount < 20000)
            {
                // Width is 5 or 6 and depth 3 to 5, because Random.Range with ints excludes the
                // upper bound.
                Vector3Int areaSize = new Vector3Int(UnityEngine.Random.Range(5, 7), 0, UnityEngine.Random.Range(3, 6));
                tryCount++;
                if (!v)
                {
                    // With an empty previous layer there is no centre to pick, so the recursion
                    // stops and the lower layers are not made.
                    if (ListTop.Count == 0)
                    {
                        Debug.Log("Hill Generate Error");
                        return;
                    }
                    pos = ListTop[UnityEngine.Random.Range(0, ListTop.Count)];
                }
                nextTop.Clear();
                // Width 5 spans pos.x - 2 .. pos.x + 2, because CeilToInt(2.5) = 3 is exclusive.
                // Width 6 spans pos.x - 3 .. pos.x + 2.
                for (int x = pos.x - (areaSize.x / 2); x < pos.x + Mathf.CeilToInt(areaSize.x / 2f); x++)
                {
                    for (int z = pos.z - (areaSize.z / 2); z < pos.z + Mathf.CeilToInt(areaSize.z / 2f); z++)
                    {
                        // Only cells still at height 0 or below are taken, so a later, lower layer
                        // never overwrites a higher one.
                        if (x >= 0 && z >= 0 && x <= Size.x - 1 && z <= Size.z - 1 && HeightMap[x + z * Size.x] <= 0)
                        {
                            nextTop.Add(new Vector3Int(x, 1, z));
                        }
                    }
                }

            }
            foreach (Vector3Int pos2 in nextTop)
            {
                HeightMap[pos2.x + pos2.z * Size.x] = height;
            }
            ListTop = nextTop;
            ListTop.Remove(pos);
            //一定の面積毎に繰り返す。
            GenerateHillRecursive(height - 1, CalculateOffset, ListTop);
        }
        /// <summary>
        /// Reads the whole-map grid m at the margin cell's map position, indexing with Mapsize.x.
        /// The ring just outside the block must lie inside that grid.
        /// </summary>
        public int GetMarginAreaInfo(int count, int[] m, Vector3Int Mapsize)
        {
            //時計回りに最外周を回る
            //左下から順に
            count = count % ((Size.x + Size.z) * 2);
            Vector3Int pos = GetMarginPos(count);
            return m[pos.x + pos.z * Mapsize.x];
        }
        /// <summary>
        /// Indexes the ring of cells just outside the block, corners excluded. The ring has 2 *
        /// (Size.x + Size.z) cells: bottom row left to right, right column upward, top row right to
        /// left, then left column downward. count should be non-negative, since % keeps the sign.
        /// </summary>
        public Vector3Int GetMarginPos(int count)
        {
            count = count % ((Size.x + Size.z) * 2);
            // For Size (4,1,3) and Offset (10,0,20): count 0 gives (10,0,19), 4 gives (14,0,20), 7
            // gives (13,0,23), 11 gives (9,0,22) and 13 gives (9,0,20); count 14 wraps to 0.
            if (count < Size.x)
            {
                //下
                return new Vector3Int(Offset.x + count, 0, Offset.z - 1);
            }
            else if (count < Size.x + Size.z)
            {
                //右側
                return new Vector3Int(Offset.x + Size.x, 0, Offset.z +
                 (count - Size.x));
            }
            else if (count < Size.x + Size.z + Size.x)
            {
                //上
                return new Vector3Int(Offset.x + Size.x - 1 - (count -
                 Size.x - Size.z), 0, Offset.z + Size.z);
            }
            else
            {
                //左側
                return new Vector3Int(Offset.x - 1, 0, Offset.z + Size.z -
                 (count - Size.x * 2 - Size.z) - 1);
            }
        }
        /// <summary>
        /// Splits the outer ring into runs of EmptyArea cells and appends each run's margin indices
        /// to ListMarginWalls, returning true when more than one run is stored. Init is the only
        /// place that resets the list, so repeated calls keep adding runs. Indices may exceed the
        /// ring length; GetMarginPos wraps them.
        /// </summary>
        public bool CanPlaceWall(int[] PlayAreaMap, Vector3Int Mapsize)
        {
            //壁の設置を考える
            //壁はすでに配置した区域や、あらかじめ開けておいた出入口への経路の片方を封鎖しなような位置にする必要がある
            //つまり壁沿いに2断片の場所を見つけて、両断片の片側を封鎖する。
            //一個前に見たエリア
            bool bef = GetMarginAreaInfo(0, PlayAreaMap, Mapsize) == EmptyArea;
            int NextInfo = 0;
            //開始地点の壁の位置を見つける
            for (NextInfo = 0; NextInfo < (Size.x + Size.z) * 2; NextInfo++)
            {
                NextInfo %= (Size.x + Size.z) * 2;
                if ((GetMarginAreaInfo(NextInfo, PlayAreaMap, Mapsize) == EmptyArea ^ bef))
                {
                    bef = !bef;
                    break;
                }
            }
            //ここが開始地点の壁
            bool startEmpty = bef;
            List<int> NewList = new List<int>();
            // Ring states E E W W E W give NextInfo 2 and startEmpty false. The walk from v = 2 to
            // 8 stores [4] when v = 5 turns walled, then [6,7] when v = 8 turns walled, and
            // returns true. The extra +1 step lets the run that wraps past index 0 close.
            for (int o = 0; o < (Size.x + Size.z) * 2 + 1; o++)
            {
                var v = NextInfo + o;
                var info = GetMarginAreaInfo(v, PlayAreaMap, Mapsize);
                if ((info == EmptyArea) ^ bef)
                {
                    //入れ替わった場合
                    bef = info == EmptyArea;
                    if ((info == EmptyArea) == startEmpty)
                    {
                        //リストをつかう
                        //次の区間へ
                        ListMarginWalls.Add(NewList);
                        NewList = new List<int>();
                    }

                }
                if (info == EmptyArea)
                {
                    //新しい場所として記録する。
                    NewList.Add(v);
                }
            }

            //2カ所以上の断片があれば条件を満たしている
            return ListMarginWalls.Count > 1;

        }
        /// <summary>
        /// Places a BaseSize footprint with pivot BasePivot at a random interior cell that fits the
        /// block. _Exit takes that cell with y set to the number of quarter turns, and the
        /// footprint is marked in GoalArea. Returns the exit in map coordinates. rot -1 derives the
        /// turn from the direction of the entrance, and values above 3 wrap modulo 4.
        /// </summary>
        public Vector3Int SetTarget(Vector3Int BaseSize, Vector3Int BasePivot, int rot = -1)
        {
            if (rot > 3)
            {
                rot = rot % 4;
            }
            Vector3Int[] eps = new Vector3Int[4];
            eps[0] = (BasePivot).x00();
            eps[1] = (BasePivot)._00z();
            eps[2] = (BasePivot).x00() - BaseSize.x00() + Vector3Int.right;
            eps[3] = (BasePivot)._00z() - BaseSize._00z() + Vector3Int.right._00x();
            int p = 0;
            // Chooses the candidate with the smallest magnitude, keeping the lower index on ties,
            // and subtracts it from the pivot.
            for (int i = 0; i < 4; i++)
            {
                if (eps[p].magnitude > eps[i].magnitude)
                {
                    p = i;
                }
            }
            BasePivot -= eps[p];

            int tryCount = 2000;
            // Random.Range excludes the top value, so with Size.x 10 the candidate x is 1..7.
            int xx = UnityEngine.Random.Range(1, Size.x - 2), zz = UnityEngine.Random.Range(1, Size.z - 2);
            //空白を見つける
            int dd;
            // Measures the angle from +z to the vector toward the entrance, turned to 360 - a on
            // the -x side, then rounds it to quarter turns. Pointing along +x gives 90, so dd 1;
            // along -z gives 2; along -x gives 270, so 3. Near +z from the -x side, 350 rounds to
            // 4, which after four rotations matches 0.
            if (rot == -1)
            {
                Vector3 eulerV = _Entrance.x0z() - new Vector3Int(xx, 0, zz);
                eulerV.Normalize();
                float a = Vector3.Angle(Vector3.forward, eulerV);
                if (Vector3.Angle(Vector3.right, eulerV) > 90)
                {
                    a = 360 - a;
                }
                a /= 90;
                dd = Mathf.RoundToInt(a);
            }
            else
            {
                dd = rot;
            }
            bool f = CheckBuilidingInBlock(new Vector3Int(xx, dd, zz), BaseSize, BasePivot);
            // Tries up to 2000 more random cells and turns until the footprint fits.
            while (!f && tryCount > 0)
            {
                tryCount--;
                xx = UnityEngine.Random.Range(1, Size.x - 2);
                zz = UnityEngine.Random.Range(1, Size.z - 2);
                if (rot == -1)
                {
                    Vector3 eulerV = _Entrance.x0z() - new Vector3Int(xx, 0, zz);
                    eulerV.Normalize();
                    float a = Vector3.Angle(Vector3.forward, eulerV);
                    if (Vector3.Angle(Vector3.right, eulerV) > 90)
                    {
                        a = 360 - a;
                    }
                    a /= 90;
                    dd = Mathf.RoundToInt(a);
                }
                else
                {
                    dd = rot;
                }
                f = CheckBuilidingInBlock(new Vector3Int(xx, dd, zz), BaseSize, BasePivot);

            }
            // _Exit is copied here, so it keeps y = dd while the rotation loop below counts bpos.y
            // down.
            Vector3Int bpos = new Vector3Int(xx, dd, zz);
            _Exit = bpos;
            // Writes 2 into the exit cell's ClearArea when any tested cell is in the block. The
            // first noise pass then keeps that cell's height, and the second resets it to
            // OpenArea.
            for (int x = -1; x < 1; x++)
            {
                for (int z = -1; z < 1; z++)
                {
                    if (IsInBlock(new Vector3Int(x, 0, z) + bpos.x0z(), false))
                    {
                        ClearArea[bpos.x + bpos.z * Size.x] = 2;
                    }
                }
            }


            // When nothing fits, the last candidate is still kept in _Exit, but no GoalArea cells
            // are marked.
            if (!f)
            {
                Debug.LogError("Base size or pivot set incorrect.");
                return _Exit + Offset.x0z();
            }

            // Applies the same quarter-turn step as CheckBuilidingInBlock so the marked footprint
            // matches the one checked. One step maps pivot (px, pz) to (pz, size.x - px - 1); for
            // size.x 3, pivot (0,_,1) becomes (1,_,2).
            while (bpos.y > 0)
            {
                int d = BasePivot.z;
                BasePivot.z = BaseSize.x - BasePivot.x - 1;
                BasePivot.x = d;
                BaseSize = BaseSize.z0x();
                bpos.y--;
            }
            // No bounds check is needed here, because CheckBuilidingInBlock has just accepted
            // these same cells.
            for (int x = 0; x < BaseSize.x; x++)
            {
                for (int z = 0; z < BaseSize.z; z++)
                {
                    var pos = bpos - BasePivot + Vector3Int.right * x + Vector3Int.right._00x() * z;

                    GoalArea[pos.x + pos.z * Size.x] = 1;
                }
            }
            // The exit cell is cleared from GoalArea so it stays a reachable target for the
            // searches.
            GoalArea[_Exit.x + _Exit.z * Size.x] = 0;
            return _Exit + Offset.x0z();
        }
        /// <summary>
        /// pos.y is the number of quarter turns. size and pivot are structs copied in, so rotating
        /// them leaves the caller's values unchanged. Returns true only when every footprint cell
        /// is inside the block; walls and goal cells are not checked.
        /// </summary>
        bool CheckBuilidingInBlock(Vector3Int pos, Vector3Int size, Vector3Int pivot)
        {

            //向きをposに合わせる
            while (pos.y > 0)
            {
                int d = pivot.z;
                pivot.z = size.x - pivot.x - 1;
                pivot.x = d;
                size = size.z0x();
                pos.y--;
            }
            for (int x = 0; x < size.x; x++)
            {
                for (int z = 0; z < size.z; z++)
                {
                    var pos2 = pos - pivot + Vector3Int.right * x + Vector3Int.right._00x() * z;
                    //まずMapの領域内か確認する
                    if (!(IsInBlock(pos2, false)))
                    {
                        //範囲外だった場合は中止する。
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The 2000 rejections are shared by all barracks in one call. After they run out,
        /// checkAdjacent is no longer consulted and any random cell is accepted.
        /// </summary>
        public void WarpBarrackSimple(int count)
        {
            //2000回失敗したらあきらめる。
            int v = 2000;
            while (count > 0)
            {
                //ランダムな場所に配置する
                Vector3Int pos = new Vector3Int(UnityEngine.Random.Range(0, Size.x), 0, UnityEngine.Random.Range(0, Size.z));
                if (v > 0 && checkAdjacent(pos))
                {
                    //条件不可
                    v--;
                    continue;
                }
                count--;
                int h = 0;
                if (Hill)
                {
                    h = HeightMap[pos.x + pos.z * Size.x];
                }
                // Position is in map coordinates, lifted by the cell height only on hill blocks.
                ListBarracks.Add(new BlockMapSourceData.ItemBarrack(pos + Offset + h * Vector3Int.up, 0, null));
            }
        }
        /// <summary>
        /// Places count barracks on random edge cells, skipping any side recorded in InDir or
        /// OutDir. Rows use x 2..Size.x - 3 and columns use z 1..Size.z - 2, so corners are never
        /// picked. There must be at least one candidate cell, or the index at the pick throws. Two
        /// barracks may land on the same cell.
        /// </summary>
        public void WarpBarrackAtSide(int count)
        {
            List<Vector3Int> marginPos = new List<Vector3Int>();
            while (count > 0)
            {
                //ランダムな場所に配置する
                marginPos.Clear();
                //壁沿い
                //入口と出口がある部分を避ける
                for (int x = 2; x < Size.x - 2; x++)
                {
                    if (InDir != (DIR_DOWN & DIR_MASK) && OutDir != (DIR_DOWN & DIR_MASK))
                    {
                        marginPos.Add(new Vector3Int(x, 0, 0));
                    }
                    if (InDir != (DIR_UP & DIR_MASK) && OutDir != (DIR_UP & DIR_MASK))
                    {
                        marginPos.Add(new Vector3Int(x, 0, Size.z - 1));
                    }
                }
                for (int z = 1; z < Size.z - 1; z++)
                {
                    if (InDir != (DIR_LEFT & DIR_MASK) && OutDir != (DIR_LEFT & DIR_MASK))
                    {
                        marginPos.Add(new Vector3Int(0, 0, z));
                    }
                    if (InDir != (DIR_RIGHT & DIR_MASK) && OutDir != (DIR_RIGHT & DIR_MASK))
                    {
                        marginPos.Add(new Vector3Int(Size.x - 1, 0, z));
                    }
                }
                var pos = marginPos[UnityEngine.Random.Range(0, marginPos.Count)];
                int h = 0;
                if (Hill)
                {
                    h = HeightMap[pos.x + pos.z * Size.x];
                }
                ListBarracks.Add(new BlockMapSourceData.ItemBarrack(pos + Offset + h * Vector3Int.up, 0, null, BT: 1));
                count--;
            }
        }

        /// <summary>
        /// Returns the largest of the four edge neighbours' values in m, or 0 when all are lower or
        /// none is in bounds.
        /// </summary>
        int GetMaxAdjacent(Vector3Int pos, int[] m)
        {
            int max = 0;
            if (pos.x > 0)
            {
                if (m[(pos.x - 1) + pos.z * Size.x] > max)
                {
                    max = m[(pos.x - 1) + pos.z * Size.x];
                }
            }
            if (pos.x < Size.x - 1)
            {
                if (m[(pos.x + 1) + pos.z * Size.x] > max)
                {
                    max = m[(pos.x + 1) + pos.z * Size.x];
                }
            }
            if (pos.z > 0)
            {
                if (m[pos.x + (pos.z - 1) * Size.x] > max)
                {
                    max = m[pos.x + (pos.z - 1) * Size.x];
                }
            }
            if (pos.z < Size.z - 1)
            {
                if (m[pos.x + (pos.z + 1) * Size.x] > max)
                {
                    max = m[pos.x + (pos.z + 1) * Size.x];
                }
            }

            return max;
        }
        /// <summary>
        /// Each neighbour's difference from the centre is clamped to -1..1, with a missing
        /// neighbour read as -1 first. The result is the larger of the x and z spreads, 0..2. For
        /// example, a centre of 2 with left 3 and right 1 gives 1 - (-1) = 2.
        /// </summary>
        private int GetMaxGradient(Vector3Int pos, int[] m)
        {
            int x1 = -1, x2 = -1, z1 = -1, z2 = -1;
            var p = m[pos.x + pos.z * Size.x];
            if (pos.x > 0)
            {
                x1 = m[(pos.x - 1) + pos.z * Size.x];
            }
            if (pos.x < Size.x - 1)
            {
                x2 = m[(pos.x + 1) + pos.z * Size.x];
            }
            if (pos.z > 0)
            {
                z1 = m[pos.x + (pos.z - 1) * Size.x];
            }
            if (pos.z < Size.z - 1)
            {
                z2 = m[pos.x + (pos.z + 1) * Size.x];
            }
            x1 = Mathf.Clamp(x1 - p, -1, 1);
            x2 = Mathf.Clamp(x2 - p, -1, 1);
            z1 = Mathf.Clamp(z1 - p, -1, 1);
            z2 = Mathf.Clamp(z2 - p, -1, 1);
            return Mathf.Max(Mathf.Abs(x1 - x2), Mathf.Abs(z1 - z2));

        }

        /// <summary>
        /// Flood-fills level, open, wall-free cells from the entrance. Each blocker on the boundary
        /// goes into TempList: y 0 for an obstacle, y 1 for a cell one level up and, in the later
        /// phase, y -1 for one level down. It then repeatedly opens one blocker with
        /// ClearAndConnectTile and resumes the fill from it. This ends when the exit cell is
        /// reached or TempList empties.
        /// </summary>
        public void CheckConnectivity()
        {
            //GoalArea Wallは封鎖前提
            //ClearAreaは封鎖を通行に置き換え可能
            //TerrainMapは封鎖を通行に置き換え可能
            //一時保管用のマップ
            //若干修正がつらいのでいったんリストで作成する。
            List<Vector3Int> TempList = new List<Vector3Int>();
            //もしマップの広さによってCloseList作成がつらくなってきたら、CloseListをマップ情報のリストにして作成する。
            Queue<Vector3Int> OpenList = new Queue<Vector3Int>();
            int[] tempMap = new int[Size.x * Size.z];
            List<Vector3Int> nextMarginList;
            //初期化する
            for (int i = 0; i < tempMap.Length; i++)
            {
                tempMap[i] = 0;
            }
            // The entrance is forced open and flat so the fill starts on a passable cell.
            OpenList.Enqueue((Entrance - Offset).x0z());
            ClearArea[(Entrance - Offset).x + (Entrance - Offset).z * Size.x] = OpenArea;
            HeightMap[(Entrance - Offset).x + (Entrance - Offset).z * Size.x] = 0;
            while (OpenList.Count > 0)
            {
                var selectTile = OpenList.Dequeue();
                // A tile that was recorded as a blocker leaves TempList once the fill reaches it.
                ContainsPos(TempList, selectTile, true);
                var selectTileHeight = HeightMap[selectTile.x + selectTile.z * Size.x];
                // tempMap marks cells only when they are dequeued; the Contains test at enqueue
                // keeps duplicates out of the queue.
                tempMap[selectTile.x + selectTile.z * Size.x] = OpenArea;
                if (selectTile.x0z() == (Exit - Offset).x0z())
                //目標に到達
                {
                    Debug.Log("This block has been connected.");
                    return;
                }
                // When the current tile holds a step, HeightDis counts it one level higher.
                var stepOnList = ContainsPos(ListSteps, selectTile + Offset);
                for (int z1 = -1; z1 <= 1; z1 += 2)
                {
                    for (int x1 = -1; x1 <= 1; x1 += 2)
                    {
                        int h = 0;
                        if (z1 > 0) { h = 0b_0000_0001; } else { h = 0b_0000_0100; }
                        if (x1 > 0) { h <<= 1; }
                        var nextTile = selectTile;
                        if (x1 < 0) { nextTile = selectTile + Vector3Int.right * z1; } else { nextTile = selectTile - Vector3Int.right._00x() * z1; }
                        // The out-of-grid test also covers the neighbour offsets that leave the
                        // block.
                        if (nextTile.x < 0 || nextTile.z < 0 || nextTile.x > Size.x - 1 || nextTile.z > Size.z - 1)
                        {
                            //マップ外の場合
                            continue;
                        }
                        if (WallMap[nextTile.x + nextTile.z * Size.x] > 0)
                        {
                            //壁がある場合は追加しない
                            continue;
                        }
                        if (tempMap[nextTile.x + nextTile.z * Size.x] > 0)
                        {
                            continue;
                        }
                        bool clearArea = ClearArea[nextTile.x + nextTile.z * Size.x] > 0;
                        var dd = HeightDis(nextTile, selectTileHeight, stepOnList);
                        if (clearArea && dd == 0)
                        {
                            if (!OpenList.Contains(nextTile.x0z()))
                            {
                                OpenList.Enqueue(nextTile.x0z());
                            }
                        }
                        else
                        {
                            // Height differences of 2 or more are never recorded. In this first
                            // phase a downhill difference of -1 is not recorded either.
                            if (dd == 1)
                            {
                                //差が1の場合は片段差があるので、登ったらふさぐ必要がある
                                AddPosToMarginList(TempList, nextTile.x0z() + Vector3Int.up);
                            }
                            if (dd == 0 && !clearArea)
                            {
                                //障害物既に見つかっている場合はそれを選ぶ。
                                AddPosToMarginList(TempList, nextTile.x0z());
                            }
                        }
                    }
                }
            }
            OpenList.Clear();

            //次に周囲の選択
            nextMarginList = new List<Vector3Int>();
            // Each round opens one blocker and resumes the fill; TempList shrinks as the fill
            // reaches its entries.
            while (TempList.Count > 0)
            {

                //TempListの周囲のタイルを辿る。
                nextMarginList.Clear();
                // nextMarginList collects blockers with at least one unvisited, open, level
                // neighbour, so opening one of them leads into new ground.
                foreach (var pos in TempList)
                {

                    var TempListHeight = HeightMap[pos.x + pos.z * Size.x];
                    var stepOnList = ContainsPos(ListSteps, pos + Offset);
                    for (int z1 = -1; z1 <= 1; z1 += 2)
                    {
                        for (int x1 = -1; x1 <= 1; x1 += 2)
                        {
                            var nextTile = pos;
                            if (x1 < 0) { nextTile = pos + Vector3Int.right * z1; } else { nextTile = pos + Vector3Int.right._00x() * z1; }
                            //まずはマップ内が探す
                            if (nextTile.x < 0 || nextTile.z < 0 || nextTile.x > Size.x - 1 || nextTile.z > Size.z - 1)
                            {
                                //マップ外の場合
                                continue;
                            }
                            if (tempMap[nextTile.x + nextTile.z * Size.x] > 0)
                            {
                                continue;
                            }
                            if (WallMap[nextTile.x + nextTile.z * Size.x] > 0)
                            {
                                //壁がある場合は追加しない
                                continue;
                            }
                            bool clearArea = ClearArea[nextTile.x + nextTile.z * Size.x] > 0;
                            var dd = HeightDis(nextTile, TempListHeight, stepOnList);
                            if (clearArea && dd == 0 && (!ContainsPos(nextMarginList, pos)))
                            {
                                nextMarginList.Add(pos);
                            }
                        }
                    }
                }
                //たどった周囲のタイルから選ぶ
                var selectPos = Vector3Int.one * -1;
                //nextMarginListが空の状態で処理すると処理が進まない
                //段差がなく、隣接している場合はまとめて処理する。
                var vx = 0;
                //クリアできなかった時点での最大の誤差
                while (!ClearAndConnectTile(selectPos, tempMap) && vx < 2000)
                {
                    // Blockers from nextMarginList are tried first, and each is removed once
                    // tried. After that, random TempList entries are tried, at most 2000 times.
                    if (nextMarginList.Count > 0)
                    {
                        //nextListから選ぶ。
                        selectPos = nextMarginList[UnityEngine.Random.Range(0, nextMarginList.Count)];
                        nextMarginList.Remove(selectPos);
                    }
                    else
                    {
                        //nextListからもう選べるところがないのでランダムに選ぶ
                        selectPos = TempList[UnityEngine.Random.Range(0, TempList.Count)];
                        vx++;
                    }
                    //nextからでなくTempListから入りなおす。
                    //ClearAndConnectTileにtrueがレスポンスされるまで続ける。
                }
                //nextListの最初の要素から巡回再開
                OpenList.Enqueue(selectPos);


                while (OpenList.Count > 0)
                {
                    var selectTile = OpenList.Dequeue();
                    ContainsPos(TempList, selectTile, true);
                    var selectTileHeight = HeightMap[selectTile.x + selectTile.z * Size.x];
                    tempMap[selectTile.x + selectTile.z * Size.x] = OpenArea;
                    if (selectTile.x0z() == (Exit - Offset).x0z())
                    //目標に到達
                    {
                        Debug.Log("Connected.");
                        return;
                    }
                    var stepOnList = ContainsPos(ListSteps, selectTile + Offset);
                    for (int z1 = -1; z1 <= 1; z1 += 2)
                    {
                        for (int x1 = -1; x1 <= 1; x1 += 2)
                        {
                            int h = 0;
                            if (z1 > 0) { h = 0b_0000_0001; } else { h = 0b_0000_0100; }
                            if (x1 > 0) { h <<= 1; }
                            var nextTile = selectTile;
                            if (x1 < 0) { nextTile = selectTile + Vector3Int.right * z1; } else { nextTile = selectTile - Vector3Int.right._00x() * z1; }
                            if (nextTile.x < 0 || nextTile.z < 0 || nextTile.x > Size.x - 1 || nextTile.z > Size.z - 1)
                            {
                                //マップ外の場合
                                continue;
                            }
                            if (WallMap[nextTile.x + nextTile.z * Size.x] > 0)
                            {
                                //壁がある場合は追加しない
                                continue;
                            }
                            if (tempMap[nextTile.x + nextTile.z * Size.x] > 0)
                            {
                                continue;
                            }
                            bool clearArea = ClearArea[nextTile.x + nextTile.z * Size.x] > 0;
                            var dd = HeightDis(nextTile, selectTileHeight, stepOnList);
                            if (clearArea && dd == 0)
                            {
                                if (!OpenList.Contains(nextTile.x0z()))
                                {
                                    OpenList.Enqueue(nextTile.x0z());
                                    //探査予約に追加して終了
                                }
                            }
                            else
                            {
                                if (dd == 1)
                                {
                                    //差が1の場合は片段差があるので、登ったらふさぐ必要がある
                                    AddPosToMarginList(TempList, nextTile.x0z() + Vector3Int.up);
                                }
                                if (dd == 0 && !clearArea)
                                {
                                    //障害物既に見つかっている場合はそれを選ぶ。
                                    AddPosToMarginList(TempList, nextTile.x0z());
                                }
                                // In this phase a neighbour one level lower is recorded with y -1;
                                // ClearAndConnectTile turns it into a down step.
                                if (dd == -1)
                                {
                                    //差が-1の場合は下る必要があるのでふさぐ
                                    //障害物既に見つかっている場合はそれを選ぶ。
                                    AddPosToMarginList(TempList, nextTile.x0z() - Vector3Int.up);
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when TempList runs out before the exit is dequeued.
            Debug.Log("Connection failed");
        }

        /// <summary>
        /// Entries whose x0z forms match count as the same cell. Only the first match is removed.
        /// Returning right after Remove keeps the foreach from advancing over a changed list, which
        /// would throw.
        /// </summary>
        bool ContainsPos(List<Vector3Int> l, Vector3Int p, bool remove = false)
        {
            foreach (var item in l)
            {
                if (item.x0z() == p.x0z())
                {
                    if (remove)
                    {
                        l.Remove(item);
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For a cell already listed, the entry with the smaller absolute y is kept, and an equal
        /// value keeps the old entry. For example, adding (3,0,4) replaces (3,1,4), while adding
        /// (3,-1,4) is ignored when (3,0,4) is present. Obstacles therefore win over steps.
        /// </summary>
        void AddPosToMarginList(List<Vector3Int> l, Vector3Int item)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i].x0z() == item.x0z())
                {
                    //yは作成済みかどうかの変数として使う
                    if (Mathf.Abs(item.y) < Mathf.Abs(l[i].y))
                    {
                        l.RemoveAt(i);
                        i--;
                        continue;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            l.Add(item);
        }
        /// <summary>
        /// Equal raw heights always give 0. Otherwise the current tile counts one higher when it
        /// holds a step, and so does the target tile. For example, from height 1 on a step to a
        /// neighbour at height 2, h becomes 2 and the result is 0, so the step links the levels.
        /// </summary>
        int HeightDis(Vector3Int pos, int h, bool step)
        {
            int ph = HeightMap[pos.x + pos.z * Size.x];
            if (ph == h)
            {
                return 0;
            }
            else
            {
                //入り乱れて高さが分からなくなることを防ぐ
                if (step)
                {
                    h += 1;
                }
                if (ContainsPos(ListSteps, pos + Offset))
                {
                    ph++;
                }
                return ph - h;
            }
        }
        /// <summary>
        /// Opens the blocker at pos according to its y. A y above 0 needs an up-step placed beside
        /// it, a y below 0 adds a down step on pos itself, and 0 simply clears the obstacle.
        /// Returns false when pos is out of range or no step can be placed. On false, ClearArea is
        /// unchanged, though up-steps toward unvisited neighbours may already have been added.
        /// </summary>
        bool ClearAndConnectTile(Vector3Int pos, int[] tempMap)
        {
            if (pos.x < 0 || pos.z < 0 || pos.x > Size.x - 1 || pos.z > Size.z - 1)
            //範囲外
            {
                return false;
            }
            var ph = HeightMap[pos.x + pos.z * Size.x];
            // Up-steps are refused on the outer ring of the block, and candidate neighbours must
            // lie inside it too.
            bool margin = (pos.x < 1 || pos.z < 1 || pos.x > Size.x - 2 || pos.z > Size.z - 2);
            if (pos.y > 0)
            //段差modifier作る
            {
                if (margin)
                //入口の近くを避ける
                {
                    return false;
                }
                var l = new List<Vector3Int>();
                for (int z1 = -1; z1 <= 1; z1 += 2)
                {
                    for (int x1 = -1; x1 <= 1; x1 += 2)
                    {
                        // h is 1 or 4 from z1, doubled to 2 or 8 when x1 > 0, and is stored as the
                        // new step's y.
                        int h = 0;
                        if (z1 > 0) { h = 0b_0000_0001; } else { h = 0b_0000_0100; }
                        if (x1 > 0) { h <<= 1; }
                        var nextTile = pos;
                        if (x1 < 0) { nextTile = pos + Vector3Int.right * z1; } else { nextTile = pos - Vector3Int.right._00x() * z1; }
                        if (nextTile.x < 1 || nextTile.z < 1 || nextTile.x > Size.x - 2 || nextTile.z > Size.z - 2)
                        {
                            //マップ外、出入口付近を避ける
                            continue;
                        }
                        if (HeightMap[nextTile.x + nextTile.z * Size.x] == ph - 1)
                        //高さが段差状のため段差を作るのでリストに保存
                        {

                            // A neighbour the fill has already visited only becomes a candidate,
                            // and one of these is chosen at random below. An unvisited open
                            // neighbour gets its step at once.
                            if (tempMap[nextTile.x + nextTile.z * Size.x] > 0)
                            //壁棒の先なら壁の上に歩道を作る。
                            {
                                if (!(checkAdjacent(nextTile)))
                                //近い場合は追加できない。
                                {
                                    l.Add((nextTile + Offset).x0z() + Vector3Int.up * h);
                                }
                            }
                            else if (ClearArea[nextTile.x + nextTile.z * Size.x] > 0)
                            //次の段差に乗り上げる
                            {
                                if (!(checkAdjacent(nextTile)))
                                //近い場合は追加できない。
                                {
                                    ListSteps.Add((nextTile + Offset).x0z() + Vector3Int.up * h);
                                    Debug.Log("Add step at" + (nextTile + Offset + Vector3Int.up * h).ToString());
                                }
                            }
                        }
                    }
                }
                // If no visited neighbour qualified, the attempt fails even if steps were added in
                // the other branch.
                if (l.Count > 0)
                {
                    var selectList = l[UnityEngine.Random.Range(0, l.Count)];
                    ListSteps.Add(selectList);
                    Debug.Log("Add step at" + selectList + " , selected from" + l.Count + "Positions.");
                }
                else
                {
                    return false;
                }
                //候補がない場合は撤退する。
            }
            else if (pos.y < 0)
            {
                if (!(checkAdjacent(pos)))
                {
                    ListSteps.Add(pos + Offset);
                    Debug.Log("Add down step at" + (pos + Offset).ToString());
                }
                else
                {
                    return false;
                }
            }
            else
            {
                Debug.Log("Clear Obstacles at" + (pos + Offset).ToString());
            }
            // Drops a step already recorded on pos's cell; a down step keeps the entry it has just
            // added.
            if (pos.y >= 0)
            {
                ContainsPos(ListSteps, pos + Offset, true);
            }
            ClearArea[pos.x + pos.z * Size.x] = OpenArea;
            //近辺が塞がっている場合は封鎖を行わない
            return true;
        }
        /// <summary>
        /// Returns true when pos is too close to something: within 1.4 of a step or gate, so edge
        /// neighbours count but diagonals at about 1.414 do not. It also returns true within 2 of a
        /// barrack, on a goal, entrance or exit cell, or when any edge neighbour is off the block,
        /// a wall or a goal. pos is local and must be in bounds; distances are taken in map
        /// coordinates.
        /// </summary>
        bool checkAdjacent(Vector3Int pos)
        {
            //トラップ設置近辺の目標地点を避ける
            foreach (var v in ListSteps)
            {
                if (Vector3Int.Distance((pos + Offset).x0z(), v.x0z()) < 1.4f)
                {
                    return true;
                }
            }
            //トラップ設置近辺の出入口を避ける
            foreach (var v in ListGates)
            {
                if (Vector3Int.Distance((pos + Offset).x0z(), v.x0z()) < 1.4f)
                {
                    return true;
                }
            }

            //兵舎がある場所を避ける
            foreach (var v in ListBarracks)
            {
                if (Vector3Int.Distance((pos + Offset).x0z(), v.Position.x0z()) < 2f)
                {
                    return true;
                }
            }

            //目標地点を覆う可能性があるので避ける
            if (GoalArea[pos.x + pos.z * Size.x] > 0)
            {
                return true;
            }
            if (pos.x0z() == _Entrance.x0z())
            {
                return true;
            }
            if (pos.x0z() == _Exit.x0z())
            {
                return true;
            }
            for (int z1 = -1; z1 <= 1; z1 += 2)
            {
                for (int x1 = -1; x1 <= 1; x1 += 2)
                {
                    //情報がどのタイルにあるのか出す。
                    var nextTile = pos;
                    if (x1 < 0) { nextTile = pos + Vector3Int.right * z1; } else { nextTile = pos - Vector3Int.right._00x() * z1; }
                    if (nextTile.x < 0 || nextTile.z < 0 || nextTile.x > Size.x - 1 || nextTile.z > Size.z - 1)
                    {
                        //壁がある場合、きっちり塞がるので追加する
                        return true;
                    }
                    if (WallMap[nextTile.x + nextTile.z * Size.x] > 0)
                    {
                        //壁がある場合、きっちり塞がるので追加する
                        return true;
                    }
                    if (GoalArea[nextTile.x + nextTile.z * Size.x] > 0)
                    {
                        //壁がある場合、きっちり塞がるので追加する
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Dir must be one of the masked values 1, 2, 4 or 8; any other value takes the last branch
        /// and is treated as the left side (x = 0). v1 and v2 give the span along that side. The
        /// out-of-range case is only logged. An entrance keeps the span's midpoint. An exit also
        /// keeps both ends in WallPoint1/WallPoint2 for GenerateGateStright.
        /// </summary>
        public void SetEntranceExit(int Dir, int v1, int v2, bool IsEntrance)
        {




            Vector3Int start = Vector3Int.zero, end = Vector3Int.zero, gatePos = Vector3Int.zero;
            int wallCenter = v1 + v2 / 2;
            if (IsEntrance)
            {
                InDir = Dir;
            }
            else
            {
                OutDir = Dir;
            }
            if (Dir == (DIR_DOWN & DIR_MASK) || Dir == (DIR_UP & DIR_MASK))
            {
                start.x = v1; end.x = v2;
                if (v1 < 0 || v2 >= Size.x)
                {
                    Debug.Log("Error");
                }
                if (wallCenter < Size.x / 2)
                {
                    //四捨五入で少ない方に傾くため
                    wallCenter += 1;
                }
                gatePos.x = wallCenter;
                if (Dir == (DIR_UP & DIR_MASK))
                {
                    start.z = Size.z - 1;
                    end.z = Size.z - 1;
                    gatePos.z = Size.z - 1;
                }
                else
                {
                    start.z = 0;
                    end.z = 0;
                    gatePos.z = 0;
                }
            }
            else
            {
                start.z = v1; end.z = v2;
                if (v1 < 0 || v2 >= Size.z)
                {
                    Debug.Log("Error");
                }
                if (wallCenter < Size.z / 2)
                {
                    //四捨五入で少ない方に傾くため
                    wallCenter += 1;
                }
                gatePos.z = wallCenter;
                if (Dir == (DIR_RIGHT & DIR_MASK))
                {
                    start.x = Size.x - 1;
                    end.x = Size.x - 1;
                    gatePos.x = Size.x - 1;
                }
                else
                {
                    start.x = 0;
                    end.x = 0;
                    gatePos.x = 0;
                }
            }
            if (IsEntrance)
            {
                // Integer division: for up with v1 2, v2 7 and Size.z 10, start (2,0,9) and end
                // (7,0,9) give (4,0,9).
                _Entrance = (start + end) / 2;
            }
            else
            {
                WallPoint1 = start;
                WallPoint2 = end;
                _Exit = (start + end) / 2;
            }
        }
        public Vector3Int SetEntranceAtCenter()
        {
            //入口を作りたくない場合。
            _Entrance = Size / 2;
            return Entrance;
        }
        /// <summary>
        /// Searches from the entrance toward the exit with cost g in tempMap and a Manhattan
        /// distance to the exit as the estimate. Returns map positions from the exit back to the
        /// entrance. If the exit is never reached, the list holds only the exit.
        /// </summary>
        public List<Vector3Int> AStarPathFinding()
        {
            //出口から入口への経路探索を実施し、経路となるタイルのマップ座標を返す。
            List<Vector3Int> temp = new List<Vector3Int>();
            int[] tempMap = new int[Size.x * Size.z];
            List<Vector3Int> OpenList = new List<Vector3Int>();
            int[] tempCameFrom = new int[Size.x * Size.z];
            List<Vector3Int> CloseList = new List<Vector3Int>();
            Vector3Int searchGoalPos = Exit - Offset;
            bool finded;
            for (int i = 0; i < tempMap.Length; i++)
            {
                tempCameFrom[i] = -1;
                // 999 stands for a cell not yet reached, and -1 in tempCameFrom marks a cell with
                // no predecessor.
                tempMap[i] = 999;
            }
            tempMap[(Entrance - Offset).x + (Entrance - Offset).z * Size.x] = 0;
            OpenList.Add(Entrance - Offset);
            finded = false;
            //コストの計算式
            //一次元化
            while (OpenList.Count > 0)
            {
                var selectTile = Vector3Int.one * -1;
                int score = 999;
                // The strict less-than keeps the earliest open entry on equal scores.
                foreach (var p in OpenList)
                {
                    int temptemp = tempMap[p.x + p.z * Size.x] + Mathf.Abs((p - searchGoalPos).x) + Mathf.Abs((p - searchGoalPos).z);
                    if (temptemp < score)
                    {
                        selectTile = p;
                        score = temptemp;
                    }
                }
                OpenList.Remove(selectTile);
                CloseList.Add(selectTile);
                var bef = tempMap[selectTile.x + selectTile.z * Size.x];

                //斜めの移動はない
                for (int z1 = -1; z1 <= 1; z1 += 2)
                {
                    for (int x1 = -1; x1 <= 1; x1 += 2)
                    {
                        //情報がどのタイルにあるのか出す。
                        var nextTile = selectTile;
                        if (x1 < 0) { nextTile = selectTile + Vector3Int.right * z1; } else { nextTile = selectTile - Vector3Int.right._00x() * z1; }

                        //ノートとノートの間に必ず段差はある？
                        if (nextTile.x < 0 || nextTile.z < 0 || nextTile.x > Size.x - 1 || nextTile.z > Size.z - 1)
                        {
                            continue;
                        }
                        //次のタイルをCloseListで検索する
                        if (CloseList.Contains(nextTile))
                        {
                            continue;
                        }
                        if (WallMap[nextTile.x + nextTile.z * Size.x] > 0)
                        {
                            continue;
                        }
                        // Each move costs 1; a height change of exactly 1 adds 5, an obstacle adds
                        // 5 more, and larger height changes are skipped.
                        int h = bef + 1;
                        //段差があるかチェックしていく
                        if (HeightMap[nextTile.x + nextTile.z * Size.x] != HeightMap[selectTile.x + selectTile.z * Size.x])
                        {
                            if (Mathf.Abs(HeightMap[nextTile.x + nextTile.z * Size.x] - HeightMap[selectTile.x + selectTile.z * Size.x]) != 1)
                            {
                                continue;
                            }
                            h += 5;
                        }
                        if (ClearArea[nextTile.x + nextTile.z * Size.x] == 0)
                        {
                            //障害物がある場合は大きく距離を足す
                            h += 5;
                        }
                        // The search ends as soon as the exit appears as a neighbour, recording
                        // the current tile as its predecessor.
                        if (nextTile.x0z() == searchGoalPos.x0z())
                        {
                            tempCameFrom[nextTile.x + nextTile.z * Size.x] = selectTile.x + selectTile.z * Size.x;

                            finded = true;
                            break;
                        }
                        else
                        {
                            if (OpenList.Contains(nextTile))
                            {
                                //探査予約に入っている場合は、コストを検討する
                                if(h< tempMap[nextTile.x+nextTile.z*Size.x])
                                {
                                    tempMap[nextTile.x+nextTile.z*Size.x]=h;
                                    tempCameFrom[nextTile.x + nextTile.z * Size.x] = selectTile.x + selectTile.z * Size.x;
                                }
                            }
                            else
                            {
                                OpenList.Add(nextTile);
                                tempMap[nextTile.x + nextTile.z * Size.x] = h;
                                tempCameFrom[nextTile.x + nextTile.z * Size.x] = selectTile.x + selectTile.z * Size.x;
                            }

                        }
                    }
                }
                if (finded)
                {
                    break;
                }
            }
            temp.Add(Exit.x0z());
            int ph = tempCameFrom[searchGoalPos.x + searchGoalPos.z * Size.x];
            while (ph > -1)
            {
                // Decodes the flat index back to a cell; with Size.x 10, index 23 is (3,0,2).
                temp.Add(new Vector3Int(ph % Size.x, 0, ph / Size.x) + Offset.x0z());
                if (ph % Size.x == (Entrance - Offset).x)
                {
                    if (ph / Size.x == (Entrance - Offset).z)
                    {
                        break;
                    }
                }

                // The entrance cell itself has predecessor -1, but the check above breaks out
                // first, so a successful trace never ends on -1.
                ph = tempCameFrom[ph];
            }
            if (ph == -1)
            {
                Debug.Log("Route Finding Error");
            }
            return temp;
        }
    }
}
