/*
 * Turns a block-based source layout into constraints for a tiled wave-function-collapse generator,
 * then into gameplay objects. RunWFCGenerator sizes the WFCTiledMapGenerator on the same
 * GameObject from SourceData and starts it. During generation, the per-floor hooks prune each
 * cell's tile possibilities using the source height, wall, step, gate, barrack and building maps.
 * PostProcessFloorData then records barracks, the enemy base and building prefabs into
 * GeneratedMapInfo. PostProcess builds block triggers, wall groups and the barrack ordering, bakes
 * navigation and publishes a WFCTiledMapData. SourceData and GeneratedMapInfo belong to the
 * collection singleton and are changed in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Homebrew;
using Mivador.Unit;

namespace Mivador
{
public class WFCTiledMapPreProcessor_2DMap : MonoBehaviour, IWFCTiledMapPreprocessor
{
    /// <summary>
    /// Static request flag polled by the Update of every instance; the first instance to see it
    /// clears it and runs one generation with DebugGlobalGenerator.
    /// </summary>
    public static bool DebugGenerateGlobalMessage;

    /// <summary>
    /// Generator handed to RunWFCGenerator on debug runs; it is used only for retries when
    /// ForceGenerateSuccess is set, and may be null.
    /// </summary>
    public static IWFCMapGenerator DebugGlobalGenerator;

    [Foldout("Debug")]
    public bool TerrianOnly;

    [Foldout("Debug")]
    public bool Generate = false;

    [Foldout("Debug")]
    public bool ForceGenerateSuccess = false;

    #region SourceData
    /// <summary>
    /// Both references come from the collection singleton in Awake, so the edits made here are seen
    /// by every other user of that singleton. These edits include decremented wall counts, the
    /// inserted enemy-base barrack and the rebuilt block, trigger and barrack lists.
    /// </summary>
    BlockMapSourceData SourceData;
    WFCGeneratedMapInfo GeneratedMapInfo;
    #endregion

    #region Global Parameters
    /// <summary>
    /// Offset between the source grid and the WFC floor grid: source cell (sx, sz) is floor cell
    /// (sx + MarginWidth, sz + MarginWidth). With -1, source (1,1) is floor (0,0). Floor-to-source
    /// lookups subtract this value; world positions add it.
    /// </summary>
    const int MarginWidth = -1;
    /// <summary>
    /// Tile ID of the plain floor. Exact comparisons match only this tile, while Contains checks
    /// also match any ID that includes it.
    /// </summary>
    const string floorID = "empty";

    const int Horizontal = 0, Vertical = 1;

    /// <summary>
    /// Instantiated once per block trigger; its BoxCollider, TroopBuildingGroup and
    /// TroopEnterTriggerDetect components are each used only when present.
    /// </summary>
    public GameObject PrefabAreaTrigger;
    public GameObject PrefabMsgResponder;
    /// <summary>
    /// Optional; when set, it must hold a LORVIRA.CameraController, whose move range is fitted to
    /// the map.
    /// </summary>
    public GameObject GOCameraContainer;

    /// <summary>
    /// Optional marker moved onto the player base near the end of PostProcess.
    /// </summary>
    public GameObject GODeployPos;

    #endregion

    /// <summary>
    /// Because these references are cached here, RunWFCGenerator refuses to run if the singleton
    /// had no source data when this component woke.
    /// </summary>
    void Awake()
    {
        SourceData = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.SourceData;
        GeneratedMapInfo = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.GeneratedMapInfo;
    }

    void Update()
    {
        // Both flags are cleared before generating, so one request produces one run rather than
        // one run per frame.
        if (Generate || DebugGenerateGlobalMessage)
        {
            DebugGenerateGlobalMessage = false;
            Generate = false;
            RunWFCGenerator(DebugGlobalGenerator);
        }
    }

    /// <summary>
    /// Only loads the generator's tile set, and does nothing when there is no WFCTiledMapGenerator
    /// on this GameObject.
    /// </summary>
    public void PreLoad()
    {
        WFCTiledMapGenerator MapGen = GetComponent<WFCTiledMapGenerator>();

        if (MapGen != null)
        {
            MapGen.LoadTileSet();
        }
    }

    /// <summary>
    /// The rule list is assigned rather than merged, so it replaces whatever adjacency rules the
    /// generator held.
    /// </summary>
    public void UpdateRuleSet(AdjacencyRuleSetItem set)
    {
        WFCTiledMapGenerator MapGen = GetComponent<WFCTiledMapGenerator>();

        if (MapGen != null)
        {
            MapGen.ListAdjacencyRules = set.ListAdjacencyRules;
        }
    }

    public void RunWFCGenerator(IWFCMapGenerator Generator = null)
    {
        if (SourceData == null)
        {
            Debug.LogError("Map source is missing, processor cannot started!");
            return;
        }

        WFCTiledMapGenerator MapGen = GetComponent<WFCTiledMapGenerator>();

        if (MapGen != null)
        {
            bool Success = false;

            //Source的範圍本來是真實地圖，多交給MapGen去生成一個Margin
            MapGen.MapSize.x = SourceData.MapSize.x + MarginWidth * 2;
            // Together with the x and z lines, the generator grid is the source size adjusted by
            // the margin. With MarginWidth -1, a 20 x 5 x 20 source gives 18 x 7 x 18. The outer
            // ring of source cells in x and z has no floor cell, and _ProcessSingle reads it only
            // as neighbours.
            MapGen.MapSize.y = SourceData.MapSize.y + 2;
            MapGen.MapSize.z = SourceData.MapSize.z + MarginWidth * 2;

            if (ForceGenerateSuccess && Generator != null)
            {
                // Each failed attempt calls the supplied generator's GenerateMap and resets the
                // size before the WFC pass is tried again; the loop exits only on success.
                while (!Success)
                {
                    Success = MapGen.GenerateMap();

                    if (!Success)
                    {
                        Generator.GenerateMap();

                        // The size is restored from SourceData before every retry, so each attempt
                        // starts from the size derived from the current source data.
                        MapGen.MapSize.x = SourceData.MapSize.x + MarginWidth * 2;
                        MapGen.MapSize.y = SourceData.MapSize.y + 2;
                        MapGen.MapSize.z = SourceData.MapSize.z + MarginWidth * 2;
                    }
                }
            }
            else
            {
                // Without forcing, a single attempt is made and its result is not checked.
                MapGen.GenerateMap();
            }
        }
        else
        {
            Debug.LogError("WFC Module is missing!");
        }
    }

    // 檢查room面積發現左右橫擺
    void GroupingWallAndGate(List<FloorData> LMapData, List<Vector3Int> FinishedList, Vector3Int pos, int i, int bid)
    {
        // Collects the wall cells reachable from one gate into a WALL_GROUP_i object. pos is the
        // gate's source-grid position and bid is its index in SourceData.ListBlocks. FinishedList
        // is shared across all gates, so a cell grouped under one gate is never queued again for
        // another.
        FloorData floordata = null;

        var s = LMapData.Count;

        // Searches the floors bottom-up for the one where the gate cell collapsed to a gate tile.
        // If no floor has one, the gate is logged and skipped without creating a group.
        for (int z = 0; z < s; z++)
        {
            if (LMapData[z].data[(pos.x + MarginWidth) + (pos.z + MarginWidth) * LMapData[z].FloorSize.x].CollapseTileInfo.Tile.TileID.Contains("gate"))
            {
                floordata = LMapData[z];
                break;
            }
        }

        if (floordata == null)
        {
            Debug.Log("Gate #" + i + " Not Found");
            return;
        }

        GameObject GOWallGroup = Instantiate<GameObject>(new GameObject());
        GOWallGroup.name = "WALL_GROUP_" + i;
        TroopBuildingGroup GOWallGroup_TY = GOWallGroup.AddComponent<TroopBuildingGroup>();

        if (GOWallGroup_TY != null)
        {
            GOWallGroup_TY.BuildingGroupID = "WALL_GROUP_" + i;
        }
        GOWallGroup.transform.SetParent(this.transform);
        GOWallGroup.transform.localPosition = Vector3.zero;

        // The block index is flipped against ListBlockInfo, which SetTriggerInBlocks fills in
        // reverse block order; with 4 entries and bid 0, the gate records 3. This relies on
        // SetTriggerInBlocks having run first, as it does in PostProcess.
        GeneratedMapInfo.ListGateInfo.Add(new ItemGateInfo(floordata.data[(pos.x + MarginWidth) + (pos.z + MarginWidth) * floordata.FloorSize.x].CollapsedGO, "WALL_GROUP_" + i, (GeneratedMapInfo.ListBlockInfo.Count - bid) - 1, SourceData.ListBlocks[bid].OutDir));

        Queue<Vector3Int> q = new Queue<Vector3Int>();
        q.Enqueue(pos.x0z());

        // The flood fill is limited to cells with the same _Map value as the gate cell, so walls
        // at another height are not pulled into this group.
        var blockid = SourceData._Map[pos.x + pos.z * SourceData.MapSize.x];

        while (q.Count > 0)
        {
            var item = q.Dequeue();

            // A _WallMap count above 1 marks a shared cell. Each visit consumes one count and
            // lists the tile as a tower instead of grouping it: a cell with count 3 is a tower on
            // two visits and joins a group on the third. Such cells are not expanded, so the fill
            // stops there.
            if (SourceData._WallMap[item.x + item.z * SourceData.MapSize.x] > 1)
            {
                // Out of Wall Range
                SourceData._WallMap[item.x + item.z * SourceData.MapSize.x]--;
                GeneratedMapInfo.ListGOTowers.Add(floordata.data[item.x + MarginWidth + (item.z + MarginWidth) * floordata.FloorSize.x].CollapsedGO);
                continue;
            }

            // Recorded as finished so that later gates skip it; its collapsed tile is then
            // reparented under the group object.
            FinishedList.Add(item);

            floordata.data[(item.x + MarginWidth) + (item.z + MarginWidth) * floordata.FloorSize.x].CollapsedGO.transform.SetParent(GOWallGroup.transform);

            // 因為左右會有一格空缺，所以長度為2格時會進入下方判斷式、導致錯誤的左右方分類，因此只進行左右檢查 ( 換言之一個房間不能是 *_* 的形狀 )
            if (!FinishedList.Contains(item + Vector3Int.one.x00()) && !q.Contains(item + Vector3Int.one.x00()))
            {
                // A neighbour joins only if it lies inside the source grid, has a wall count above
                // 0 and shares the gate cell's _Map value. The same test is repeated for -x, +z
                // and -z.
                if (item.x < SourceData.MapSize.x - 1 &&
                    SourceData._WallMap[item.x + 1 + item.z * SourceData.MapSize.x] > 0
                    && SourceData._Map[item.x + 1 + item.z * SourceData.MapSize.x] == blockid)
                {
                    q.Enqueue(item + Vector3Int.one.x00());
                }
            }

            if (!FinishedList.Contains(item - Vector3Int.one.x00()) && !q.Contains(item - Vector3Int.one.x00()))
            {
                if (item.x > 0 && SourceData._WallMap[item.x - 1 + item.z * SourceData.MapSize.x] > 0
                    && SourceData._Map[item.x - 1 + item.z * SourceData.MapSize.x] == blockid)
                {
                    q.Enqueue(item - Vector3Int.one.x00());
                }
            }

            if (!FinishedList.Contains(item + Vector3Int.one._00z()) && !q.Contains(item + Vector3Int.one._00z()))
            {
                if (item.z < SourceData.MapSize.z - 1 && SourceData._WallMap[item.x + (item.z + 1) * SourceData.MapSize.x] > 0
                    && SourceData._Map[item.x + (item.z + 1) * SourceData.MapSize.x] == blockid)
                {
                    q.Enqueue(item + Vector3Int.one._00z());
                }
            }

            if (!FinishedList.Contains(item - Vector3Int.one._00z()) && !q.Contains(item - Vector3Int.one._00z()))
            {
                if (item.z > 0 && SourceData._WallMap[item.x + (item.z - 1) * SourceData.MapSize.x] > 0
                    && SourceData._Map[item.x + (item.z - 1) * SourceData.MapSize.x] == blockid)
                {
                    q.Enqueue(item - Vector3Int.one._00z());
                }
            }
        }
    }

    void SetTriggerInBlocks()
    {
        // With no blocks, neither triggers nor block info are created.
        if (SourceData.ListBlocks.Count < 1)
            return;

        var lastOne = SourceData.ListBlocks[SourceData.ListBlocks.Count - 1];

        // The last block only decides TriggerToSafe. Along its entrance axis, its extent is its
        // size plus 0.2; otherwise, it is the gap to the player base edge. For example,
        // PlayerBasePos.x 30, PlayerBaseSize.x 4 and Offset.x 24 give 2, which is under 3 and sets
        // TriggerToSafe.
        var lastSizeX = (lastOne.Entrance.y == 1 ? lastOne.Size.x + 0.2f : SourceData.PlayerBasePos.x - SourceData.PlayerBaseSize.x - lastOne.Offset.x);
        var lastSizeZ = (lastOne.Entrance.y == 0 ? lastOne.Size.z + 0.2f : SourceData.PlayerBasePos.z - SourceData.PlayerBaseSize.z - lastOne.Offset.z);

        bool TriggerToSafe = false;

        // Agent 寬度為 2 格，如果小於牆就要把最後一個房間的狀態解除
        if (lastSizeX < 3 || lastSizeZ < 3)
        {
            TriggerToSafe = true;
        }

        // Every block except the last gets a trigger. Entries are inserted at the front, so after
        // the loop ListTriggers and ListBlockInfo run from block n-2 down to block 0; the last
        // block's info is then put in front of them.
        for (int i = 0; i < SourceData.ListBlocks.Count - 1; i++)
        {
            var block = SourceData.ListBlocks[i];

            GameObject TriggerE = GameObject.Instantiate<GameObject>(PrefabAreaTrigger);
            TriggerE.transform.SetParent(this.transform);
            // Centre in world units: Offset.x 4 and Size.x 6 give 4 + 3 - 0.5 - 1 = 5.5 grid
            // units. The centre height is half the map plus 2 layers, and the box spans MapSize.y
            // + 3 layers.
            Vector3 pos = new Vector3((block.Offset.x + block.Size.x / 2.0f - 0.5f + MarginWidth) * GameUtility.GridSize.x, (SourceData.MapSize.y * 0.5f + 2) * GameUtility.GridSize.y, (block.Offset.z + block.Size.z / 2.0f - 0.5f + MarginWidth) * GameUtility.GridSize.z);
            TriggerE.transform.localPosition = pos;

            BoxCollider bdE = TriggerE.GetComponent<BoxCollider>();
            Vector3 sz = new Vector3(block.Size.x * GameUtility.GridSize.x, (SourceData.MapSize.y + 3) * GameUtility.GridSize.y, block.Size.z * GameUtility.GridSize.z);

            if (bdE != null)
            {
                bdE.size = sz;
            }

            var ATEnter_TY = TriggerE.GetComponent<TroopBuildingGroup>();
            // Trigger IDs count from the far end: with 4 blocks, block 0 is TRIGGER_ENTER_BLOCK_2
            // and block 2 is TRIGGER_ENTER_BLOCK_0.
            string ATEnter_ID = "TRIGGER_ENTER_BLOCK_" + (SourceData.ListBlocks.Count - 2 - i);

            if (ATEnter_TY != null)
            {
                ATEnter_TY.BuildingGroupID = ATEnter_ID;
            }

            // Difficulty is read at the source cell under the trigger centre: 5.5 - MarginWidth =
            // 6.5, which floors to column 6.
            var dbgID = SourceData._DifficultyMap[Mathf.FloorToInt(pos.x / GameUtility.GridSize.x - MarginWidth) + Mathf.FloorToInt(pos.z / GameUtility.GridSize.z - MarginWidth) * SourceData.MapSize.x];

            var triggerInfo = new ItemTriggerInfo(TriggerE, ATEnter_ID, dbgID, SourceData.ListBlocks.Count - 1 - i, pos, sz);

            GeneratedMapInfo.ListTriggers.Insert(0, triggerInfo);
            // The second value is the reversed block index, lowered by one unless TriggerToSafe is
            // set. With 4 blocks, block 0 stores 2, or 3 when the last block is too small. The
            // difficulty is stored minus one.
            GeneratedMapInfo.ListBlockInfo.Insert(0, new WFCGeneratedMapInfo.ItemBlockInfo(i, SourceData.ListBlocks.Count - 1 - i - (TriggerToSafe ? 0 : 1), dbgID - 1));

            var Trigger = TriggerE.GetComponent<TroopEnterTriggerDetect>();

            if (Trigger != null)
            {
                Trigger.triggerInfo = triggerInfo;
            }
        }

        // The last block gets no trigger; its entry, with -1 for both other values, ends up at
        // index 0.
        GeneratedMapInfo.ListBlockInfo.Insert(0, new WFCGeneratedMapInfo.ItemBlockInfo(SourceData.ListBlocks.Count - 1, -1, -1));
    }

    void RotateBarrack()
    {
        // Source barrack i is paired with ListBarracksInfo[num - i - 1] because PostProcess builds
        // that list in reverse. The enemy base is inserted at source index 0 and appended to the
        // info list, so it pairs with the last entry.
        var num = SourceData.ListBarracks.Count;

        for (int i = 0; i < num; i++)
        {
            // Only BarrackType 0 barracks are turned; other types keep their current transform.
            if (SourceData.ListBarracks[i].BarrackType > 0)
                continue;

            ItemBarrackInfo info = GeneratedMapInfo.ListBarracksInfo[num - i - 1];
            Vector3Int pos = SourceData.ListBarracks[i].Position;

            // A barrack within one cell of the enemy base, including the enemy base itself, skips
            // the block search and keeps its stored Rotation.
            if (Vector3.Distance(pos.x0z(), SourceData.EnemyBasePos.x0z()) > 1)
            {
                foreach (var block in SourceData.ListBlocks)
                {
                    // Only the first block whose area contains the barrack is used.
                    if (IsInsideArea(pos.x0z() - block.Offset.x0z(), block.Size, 0))
                    {
                        Vector3 offeset = (block.Entrance - pos).x0z();
                        offeset.Normalize();

                        // Takes the angle of the barrack-to-entrance direction from +z, mirrors it
                        // into 0..2π when it points toward -x, then rounds it to quarter turns. An
                        // entrance at +x gives π/2, so 1 (90°); at -x, π/2 becomes 3π/2, so 3
                        // (270°). An angle just under 2π rounds to 4, which is 360°, the same
                        // facing as 0.
                        float angle = Mathf.Acos(Vector3.Dot(offeset, Vector3.forward));

                        if (Vector3.Dot(offeset, Vector3.right) < 0)
                        {
                            angle = 2 * Mathf.PI - angle;
                        }

                        angle = (angle + 2 * Mathf.PI) % (2 * Mathf.PI);

                        int angleDiv90 = Mathf.RoundToInt(angle / (Mathf.PI / 2));

                        info.Rotation = angleDiv90;

                        break;
                    }
                }
            }

            // Applied to every type-0 barrack, whether Rotation was just computed or left as
            // stored.
            info.go.transform.localEulerAngles = new Vector3Int(0, info.Rotation * 90, 0);
        }
    }

    void SetBarrackConfig()
    {
        // Uses the same reversed pairing as RotateBarrack. Each source barrack with a PrefabConfig
        // gets an active copy of it under its generated object. If that copy has a
        // BarrackUnitList, its unit list is stored on the info entry.
        var num = SourceData.ListBarracks.Count;

        for (int i = 0; i < num; i++)
        {
            var go = GeneratedMapInfo.ListBarracksInfo[num - i - 1].go;
            var config = SourceData.ListBarracks[i].PrefabConfig;

            if (config != null)
            {
                GameObject OtherGO = Instantiate<GameObject>(config);
                OtherGO.transform.SetParent(go.transform);
                OtherGO.transform.localPosition = new Vector3(0, 0, 0);
                OtherGO.SetActive(true);

                var info = GeneratedMapInfo.ListBarracksInfo[num - i - 1];

                BarrackUnitList units = OtherGO.GetComponent<BarrackUnitList>();
                if (units != null)
                {
                    info.ListUnitCounts = units.ListUnits;
                }
            }
        }
    }

    void UpdateCameraRange()
    {
        if (GOCameraContainer == null)
            return;

        // Camera movement is limited to the full source extent in world units, starting at 0 on
        // both axes.
        var controller = GOCameraContainer.GetComponent<LORVIRA.CameraController>();
        controller.MoveRangeX = new Vector2(0, SourceData.MapSize.x * GameUtility.GridSize.x);
        controller.MoveRangeZ = new Vector2(0, SourceData.MapSize.z * GameUtility.GridSize.z);
    }

    public void BakeMesh()
    {
        // Every NavMeshSurface on this GameObject drops its old data and rebuilds from the scene
        // as it stands, so this call must follow tile spawning and barrack setup.
        UnityEngine.AI.NavMeshSurface[] surfaces = gameObject.GetComponents<UnityEngine.AI.NavMeshSurface>();

        foreach (var surface in surfaces)
        {
            surface.RemoveData();
            surface.BuildNavMesh();
        }
    }

    public WFCTiledMapData GenerateMapData()
    {
        // Bundles the generator with the shared source and result objects; PostProcess stores the
        // result on the singleton.
        return new WFCTiledMapData(GetComponent<WFCTiledMapGenerator>(), SourceData, GeneratedMapInfo);
    }

    void _ProcessSingle(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
    {
        // Prunes tile possibilities for one upper floor, cell by cell, from the source maps. Cells
        // whose source height is below this floor are shaped by base, wall, barrack, building,
        // step, gate and clearance rules; cells at or above it are limited to top tiles.
        var Gen = GetComponent<WFCTiledMapGenerator>();

        if (Gen == null)
            return;

        // Every tile allowed across the generator's full height range; the loops remove IDs from
        // each cell by checking against this list.
        var InGameTiles = Gen.TileSet.PossibleTileInfoByHeight(0, Gen.MapSize.y);

        FloorData floor = mapData[floorIndex];

        int xLen = floor.FloorSize.x;
        int zLen = floor.FloorSize.z;

        #region 基礎設定
        // With MarginWidth -1 the bound becomes xLen, so x runs 0..xLen-1, which is source columns
        // 1..xLen; z works the same way.
        for (int x = 0; x < xLen - MarginWidth - 1; x++) // -1：最後一個Grid超出範圍
        {
            for (int z = 0; z < zLen - MarginWidth - 1; z++) // -1：最後一個Grid超出範圍
            {
                int CountHeightSelf = 0;

                // Source indices of the cell and its eight neighbours. When the floor size is the
                // source size minus 2, source x stays in 1..MapSize.x-2, so no neighbour leaves
                // the source grid. For example, floor (0,0) is source (1,1), and its down-left
                // neighbour is source index 0.
                int GridIndex = x - MarginWidth + (z - MarginWidth) * SourceData.MapSize.x;

                int RightIndex = x - MarginWidth + 1 + (z - MarginWidth) * SourceData.MapSize.x;
                int LeftIndex = x - MarginWidth - 1 + (z - MarginWidth) * SourceData.MapSize.x;
                int UpIndex = x - MarginWidth + (z - MarginWidth + 1) * SourceData.MapSize.x;
                int UpRightIndex = UpIndex + 1;
                int UpLeftIndex = UpIndex - 1;
                int DownIndex = x - MarginWidth + (z - MarginWidth - 1) * SourceData.MapSize.x;
                int DownRightIndex = DownIndex + 1;
                int DownLeftIndex = DownIndex - 1;

                int CountHighNeighbor = 0;
                int CountSameHeightNeighbor = 0;

                if (SourceData._Map[RightIndex] < floorIndex)
                    CountHeightSelf++;
                if (SourceData._Map[LeftIndex] < floorIndex)
                    CountHeightSelf++;
                if (SourceData._Map[UpIndex] < floorIndex)
                    CountHeightSelf++;
                if (SourceData._Map[DownIndex] < floorIndex)
                    CountHeightSelf++;

                if (SourceData._Map[RightIndex] > floorIndex)
                    CountHighNeighbor++;
                if (SourceData._Map[LeftIndex] > floorIndex)
                    CountHighNeighbor++;
                if (SourceData._Map[UpIndex] > floorIndex)
                    CountHighNeighbor++;
                if (SourceData._Map[DownIndex] > floorIndex)
                    CountHighNeighbor++;

                if (SourceData._Map[RightIndex] >= floorIndex)
                    CountSameHeightNeighbor++;
                if (SourceData._Map[LeftIndex] >= floorIndex)
                    CountSameHeightNeighbor++;
                if (SourceData._Map[UpIndex] >= floorIndex)
                    CountSameHeightNeighbor++;
                if (SourceData._Map[DownIndex] >= floorIndex)
                    CountSameHeightNeighbor++;

                // Counts the four side and four corner neighbours whose height reaches this floor;
                // a count of 8 means the cell is fully surrounded.
                int CountSameHeightNeighborConner = CountSameHeightNeighbor;

                if (SourceData._Map[UpRightIndex] >= floorIndex)
                    CountSameHeightNeighborConner++;
                if (SourceData._Map[UpLeftIndex] >= floorIndex)
                    CountSameHeightNeighborConner++;
                if (SourceData._Map[DownRightIndex] >= floorIndex)
                    CountSameHeightNeighborConner++;
                if (SourceData._Map[DownLeftIndex] >= floorIndex)
                    CountSameHeightNeighborConner++;

                int CountHighNeighborConner = CountHighNeighbor;

                if (SourceData._Map[UpRightIndex] > floorIndex)
                    CountHighNeighborConner++;
                if (SourceData._Map[UpLeftIndex] > floorIndex)
                    CountHighNeighborConner++;
                if (SourceData._Map[DownRightIndex] > floorIndex)
                    CountHighNeighborConner++;
                if (SourceData._Map[DownLeftIndex] > floorIndex)
                    CountHighNeighborConner++;

                #region BASE FUNCTION
                // 如果自己地圖比這層地板低，則需要進行邊境、特殊物件的分配
                {
                    // Height below this floor means the cell is open at this layer. The tests with
                    // _Map + 1 == floorIndex pick out the layer directly above the terrain, where
                    // objects stand.
                    if (SourceData._Map[GridIndex] < floorIndex)
                    {
                        if (TerrianOnly)
                        {
                            // TerrianOnly leaves only the exact floor tile and skips every other
                            // rule for the cell.
                            var mixer = floor.data[x + z * floor.FloorSize.x];

                            for (int tl = 0; tl < InGameTiles.Count; tl++)
                            {
                                if (InGameTiles[tl].Tile.TileID != floorID)
                                {
                                    mixer.RemovePossibility(tl, false);
                                }
                            }

                            mixer.UpdateEntropy();

                            continue;
                        }

                        bool isBarrack = false;
                        bool isBlockPass = false;
                        bool isBlockGate = false;

                        // The enemy base cell, on the layer above its terrain, keeps only tiles
                        // whose ID contains enemy_base.
                        if (x - MarginWidth == SourceData.EnemyBasePos.x && z - MarginWidth == SourceData.EnemyBasePos.z && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                        {
                            foreach (WFCTileInfo t in InGameTiles)
                            {
                                if (!t.Tile.TileID.Contains("enemy_base"))
                                {
                                    floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                }
                            }

                            continue;
                        }

                        // A wall cell keeps only wall tiles. If its _WallRotationMap value is
                        // exactly one of 1, 2, 4 or 8, that value is passed with each wall tile to
                        // the RemovePossibility overload taking an int. Any other value leaves the
                        // wall tiles unfiltered.
                        if (SourceData._WallMap[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] > 0 && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                        {
                            foreach (WFCTileInfo t in InGameTiles)
                            {
                                if (!t.Tile.TileID.Contains("wall"))
                                {
                                    floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                }
                                else
                                {
                                    var rid = SourceData._WallRotationMap[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x];

                                    if (rid == 1 || rid == 2 || rid == 4 ||
                                        rid == 8)
                                    {
                                        floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, rid);
                                    }
                                }
                            }

                            continue;
                        }

                        // Barrack cells: type 0 keeps only IDs containing both barrack and tower;
                        // type 1 keeps only IDs containing both barrack and bonfire. In the
                        // building loop below, types 0 and 1 keep placeholder tiles. A match in
                        // either loop sets isBarrack, which skips every later rule for the cell.
                        foreach (var barrack in SourceData.ListBarracks)
                        {
                            var pos = barrack.Position;

                            if (x - MarginWidth == pos.x && z - MarginWidth == pos.z && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                            {
                                if (barrack.BarrackType == 0)
                                {
                                    foreach (WFCTileInfo t in InGameTiles)
                                    {
                                        if (!t.Tile.TileID.Contains("barrack") || !t.Tile.TileID.Contains("tower"))
                                        {
                                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                        }
                                    }
                                }

                                if (barrack.BarrackType == 1)
                                {
                                    foreach (WFCTileInfo t in InGameTiles)
                                    {
                                        if (!t.Tile.TileID.Contains("barrack") || !t.Tile.TileID.Contains("bonfire"))
                                        {
                                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                        }
                                    }
                                }

                                isBarrack = true;

                                break;
                            }
                        }

                        foreach (var building in SourceData.ListBuildings)
                        {
                            var pos = building.Position;

                            if (x - MarginWidth == pos.x && z - MarginWidth == pos.z && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                            {
                                if (building.BuildingType == 0 || building.BuildingType == 1)
                                {
                                    foreach (WFCTileInfo t in InGameTiles)
                                    {
                                        if (!t.Tile.TileID.Contains("placeholder"))
                                        {
                                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                        }
                                    }
                                }

                                isBarrack = true;

                                break;
                            }
                        }

                        if (isBarrack)
                            continue;

                        // Step cells keep the step tiles whose ladder flag matches step.y == -2,
                        // so ladders appear only where step.y is -2. Each kept tile is then passed
                        // with step.y to the int overload of RemovePossibility.
                        foreach (var step in SourceData.ListSteps)
                        {
                            // 每個樓梯高度差距為1
                            if (x - MarginWidth == step.x && z - MarginWidth == step.z && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                            {
                                foreach (WFCTileInfo t in InGameTiles)
                                {
                                    if (!t.Tile.TileID.Contains("step") || t.Tile.TileID.Contains("ladder") != (step.y == -2))
                                    {
                                        floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                    }
                                    else
                                    {
                                        floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, step.y);
                                    }
                                }

                                isBlockPass = true;

                                break;
                            }
                        }

                        // Marks cells in a gate column on any layer. With integer coordinates, the
                        // < 1 test means an exact match: gate x 5 matches only floor x 4.
                        foreach (var step in SourceData.ListGates)
                        {
                            if (Mathf.Abs(step.x - x + MarginWidth) < 1 &&
                                Mathf.Abs(step.z - z + MarginWidth) < 1)
                            {
                                isBlockGate = true;
                                break;
                            }
                        }

                        // A step cell is never turned into a gate. Otherwise, a gate position on
                        // the layer above its terrain keeps only gate tiles.
                        if (!isBlockPass)
                        {
                            foreach (var step in SourceData.ListGates)
                            {
                                if (x - MarginWidth == step.x && z - MarginWidth == step.z && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                                {
                                    foreach (WFCTileInfo t in InGameTiles)
                                    {
                                        if (!t.Tile.TileID.Contains("gate"))
                                        {
                                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                        }
                                    }

                                    isBlockPass = true;

                                    break;
                                }
                            }
                        }

                        // Step and gate cells are finished here; every other cell falls through to
                        // the floor and clearance rules.
                        if (isBlockPass)
                            continue;

                        // Ordinary cells keep floor tiles without ladders. Gate columns above the
                        // gate layer may also keep gate tiles.
                        if (!isBlockGate)
                        {
                            foreach (WFCTileInfo t in InGameTiles)
                            {
                                if (!t.Tile.TileID.Contains(floorID) || t.Tile.TileID.Contains("ladder"))
                                {
                                    floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                }
                            }
                        }
                        else
                        {
                            foreach (WFCTileInfo t in InGameTiles)
                            {
                                if (!t.Tile.TileID.Contains(floorID) && !t.Tile.TileID.Contains("gate"))
                                {
                                    floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                }
                            }
                        }

                        // On the surface layer, cells outside the play area lose the exact floor
                        // tile and all bonfire, mark and step tiles.
                        if (SourceData._PlayAreaMap[x - MarginWidth + (z - MarginWidth) * SourceData.MapSize.x] == 0 && SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                        {
                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(floorID, true);
                            // 玩家所有能到達的地圖十字方向都一定是floor，且不能放特殊物件
                            foreach (WFCTileInfo t in InGameTiles)
                            {
                                if (t.Tile.TileID.Contains("bonfire") || t.Tile.TileID.Contains("mark") ||
                                    t.Tile.TileID.Contains("step"))
                                {
                                    floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                }
                            }
                        }
                        else
                {
                            // Clear positions are cells near the enemy base (within half its size
                            // plus one), cells within the player base's half size, and cells
                            // flagged in _ClearMap.
                            bool isClearPos = false;

                            if (Mathf.Abs(x - MarginWidth - SourceData.EnemyBasePos.x) < SourceData.EnemyBaseSize.x / 2 + 1
                                && Mathf.Abs(z - MarginWidth - SourceData.EnemyBasePos.z) < SourceData.EnemyBaseSize.z / 2 + 1)
                            {
                                isClearPos = true;
                            }

                            if (Mathf.Abs(x - MarginWidth - SourceData.PlayerBasePos.x) < SourceData.PlayerBaseSize.x / 2
                                && Mathf.Abs(z - MarginWidth - SourceData.PlayerBasePos.z) < SourceData.PlayerBaseSize.z / 2)
                            {
                                isClearPos = true;
                            }

                            if (SourceData._ClearMap[x - MarginWidth + (z - MarginWidth) * SourceData.MapSize.x] > 0)
                                isClearPos = true;

                            if (isClearPos)
                            {
                                // Clear cells on the surface layer with a _DetailMap value of 0 or
                                // more keep only mark tiles. Any other clear cell, including those
                                // on higher layers, keeps only the exact floor tile.
                                if (SourceData._DetailMap[x - MarginWidth + (z - MarginWidth) * SourceData.MapSize.x] >= 0
                                    && SourceData._Map[x - MarginWidth + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                                {
                                    foreach (WFCTileInfo t in InGameTiles)
                                    {
                                        if (!t.Tile.TileID.Contains("mark"))
                                        {
                                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (WFCTileInfo t in InGameTiles)
                                    {
                                        if (t.Tile.TileID != floorID)
                                        {
                                            floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                        }
                                    }
                                }

                            }
                            else if (SourceData._Map[x - MarginWidth + (z - MarginWidth) * SourceData.MapSize.x] + 1 == floorIndex)
                            {
                                // Surface cells in the play area that are not clear lose the exact
                                // floor tile and step, bonfire and mark tiles, the same removals
                                // applied outside the play area.
                                floor.data[x + z * floor.FloorSize.x].RemovePossibility(floorID, true);
                                // 玩家所有能到達的地圖十字方向都一定是floor，且不能放特殊物件
                                foreach (WFCTileInfo t in InGameTiles)
                                {
                                    if (t.Tile.TileID.Contains("step") || t.Tile.TileID.Contains("bonfire") || t.Tile.TileID.Contains("mark"))
                                    {
                                        floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region 物件分布
                {
                    // Cells whose terrain reaches this floor keep only top tiles. A cell whose
                    // eight neighbours are all at this height or higher keeps only top_001.
                    if (SourceData._Map[GridIndex] >= floorIndex)
                    {
                        foreach (WFCTileInfo t in InGameTiles)
                        {
                            if (!t.Tile.TileID.Contains("top"))
                            {
                                floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                            }
                        }

                        if (CountSameHeightNeighborConner > 7)
                        {
                            foreach (WFCTileInfo t in InGameTiles)
                            {
                                if (!t.Tile.TileID.Contains("top_001"))
                                {
                                    floor.data[x + z * floor.FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                                }
                            }
                        }
                    }
                }
                #endregion // 如果自己地圖比這層地板高，則需要進另外一種處理
            }
        }
        #endregion 基礎設定
    }

    void _ProcessGround(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
    {
        // Ground-floor pass: removes low tiles from every cell that may not be lowered.
        var Gen = GetComponent<WFCTiledMapGenerator>();

        if (Gen == null)
            return;

        var InGameTiles = Gen.TileSet.PossibleTileInfoByHeight(0, Gen.MapSize.y);

        // With NeighborLength 1, the gate and step tests below match only the exact cell.
        int NeighborLength = 1;

        // x and z run one cell past each side of the floor (-1..FloorSize), so the source map's
        // outer ring is visited too. The bounds check before RemovePossibility keeps the floor
        // indices in range.
        for (int x = MarginWidth; x < mapData[floorIndex].FloorSize.x - MarginWidth; x++)
        {
            for (int z = MarginWidth; z < mapData[floorIndex].FloorSize.z - MarginWidth; z++)
            {
                bool allowLow = true;
                // Low tiles stay allowed only where the source height is negative and there is no
                // wall, gate or step.
                if (SourceData._Map[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] >= 0)
                {
                    allowLow = false;
                }
                if (SourceData._WallMap[(x - MarginWidth) + (z - MarginWidth) * SourceData.MapSize.x] > 0)
                {
                    allowLow = false;
                }

                foreach (var step in SourceData.ListGates)
                {
                    if (Mathf.Abs(step.x - x + MarginWidth) < NeighborLength &&
                        Mathf.Abs(step.z - z + MarginWidth) < NeighborLength)
                    {
                        allowLow = false;
                        break;
                    }
                }

                foreach (var step in SourceData.ListSteps)
                {
                    if (Mathf.Abs(step.x - x + MarginWidth) < NeighborLength &&
                        Mathf.Abs(step.z - z + MarginWidth) < NeighborLength)
                    {
                        allowLow = false;
                        break;
                    }
                }

                if (!allowLow)
                {
                    foreach (WFCTileInfo t in InGameTiles)
                    {
                        if (t.Tile.TileID.Contains("low") && x >- 1 && z > -1 && x < mapData[floorIndex].FloorSize.x && z < mapData[floorIndex].FloorSize.z)
                        {
                            mapData[floorIndex].data[x + z * mapData[floorIndex].FloorSize.x].RemovePossibility(t.Tile.TileID, true);
                        }
                    }
                }
            }
        }
    }

    public void PreProcess(List<FloorData> mapData, RandomWrapper rnd)
    {
        // Calls Init on the shared result object before the floor passes add barracks and the
        // enemy base to it.
        GeneratedMapInfo.Init();
    }
    public void PostProcess(List<FloorData> mapData, RandomWrapper rnd)
    {
        // Triggers must be created before wall grouping, because GroupingWallAndGate indexes the
        // ListBlockInfo built by SetTriggerInBlocks.
        if (!TerrianOnly)
        {
            SetTriggerInBlocks();

            List<Vector3Int> FinishedList = new List<Vector3Int>();

            // Gates are handled from last to first, and each one reads its block from the same
            // reversed position in ListGateBlockID.
            for (int i = 0; i < SourceData.ListGates.Count; i++)
            {
                GroupingWallAndGate(mapData, FinishedList, SourceData.ListGates[SourceData.ListGates.Count - i - 1], i, SourceData.ListGateBlockID[SourceData.ListGates.Count - i - 1]);
            }
        }

        if (GODeployPos != null)
        {
            // Converts the player base source cell to world space: x and z are shifted by
            // MarginWidth, and the marker is placed one layer above its y.
            GODeployPos.transform.position = new Vector3((SourceData.PlayerBasePos.x + MarginWidth) * GameUtility.GridSize.x, (SourceData.PlayerBasePos.y + 1) * GameUtility.GridSize.y, (SourceData.PlayerBasePos.z + MarginWidth) * GameUtility.GridSize.z);
        }

        if (!TerrianOnly)
        {
            // 排序 Barrack使得寫進去的Block能透過index回傳跟Barrack生成的一致
            List<ItemBarrackInfo> temp = new List<ItemBarrackInfo>();
            // Rebuilds ListBarracksInfo in reverse source order. Each source barrack is matched to
            // the generated object whose world position, converted back to a source cell, lies
            // less than one cell away, and the match is inserted at the front. The new entry
            // stores the reversed block index and the barrack type.
            int num = SourceData.ListBarracks.Count;

            for (int i = 0; i < num; i++)
            {
                var nav = SourceData.ListBarracks[i].Position;

                for (int j = 0; j < GeneratedMapInfo.ListBarracksInfo.Count; j++)
                {
                    var res = GeneratedMapInfo.ListBarracksInfo[j].go.transform.position;
                    res.x /= GameUtility.GridSize.x;
                    res.z /= GameUtility.GridSize.z;
                    res.y = 0;
                    res.x -= MarginWidth;
                    res.z -= MarginWidth;

                    // Flooring the distance accepts any offset under one cell; only the first
                    // match is taken.
                    if (Mathf.FloorToInt(Vector3.Distance(res, nav.x0z())) == 0)
                    {
                        temp.Insert(0, new ItemBarrackInfo(GeneratedMapInfo.ListBarracksInfo[j].go, SourceData.ListBlocks.Count - 1 - SourceData.ListBarracks[i].BlockID, SourceData.ListBarracks[i].BarrackType, 0, 0));

                        // 將部隊基地指派給區塊，使區塊完成目的時自動解鎖
                        foreach (var block in GeneratedMapInfo.ListBlockInfo)
                        {
                            // The barrack is added to each block info whose Index equals its
                            // BlockID. Count - (i + 1) is its position in temp only when every
                            // source barrack found a match.
                            if (block.Index == SourceData.ListBarracks[i].BlockID)
                            {
                                block.Barracks.Add(SourceData.ListBarracks.Count - (i + 1)); // 因為上方的排序顛倒，這裡要倒轉
                            }
                        }

                        break;
                    }
                }
            }

            // Source barracks without a matching generated object have no entry in the new list.
            GeneratedMapInfo.ListBarracksInfo = temp;

            // The enemy base joins as a barrack only when its x and z lie strictly between 0 and
            // MapSize - 1. It goes to the front of the source list and the end of the info list,
            // so the reversed pairing links the two.
            if (SourceData.EnemyBasePos.x > 0 && SourceData.EnemyBasePos.z > 0 && SourceData.EnemyBasePos.x < SourceData.MapSize.x + MarginWidth && SourceData.EnemyBasePos.z < SourceData.MapSize.z + MarginWidth)
            {
                SourceData.ListBarracks.Insert(0, new BlockMapSourceData.ItemBarrack(SourceData.EnemyBasePos, 0, SourceData.PrefabEnemyBaseConfig, 0, ""));

                GeneratedMapInfo.ListBarracksInfo.Add(new ItemBarrackInfo(GeneratedMapInfo.GOEnemyBase, SourceData.ListBlocks.Count - 1, -1, SourceData.EnemyBasePos.y, 0));
            }

            // 將部隊基地指派給區塊，使區塊完成目的時自動解鎖
            foreach (var block in GeneratedMapInfo.ListBlockInfo)
            {
                // The block with Index 0 gets the last info entry, which is the enemy base
                // whenever it was added above.
                if (block.Index == 0)
                {
                    block.Barracks.Add(GeneratedMapInfo.ListBarracksInfo.Count - 1); // 因為上方的排序顛倒，這裡要倒轉
                }
            }

            // Rotation and config both rely on the reversed pairing, so they must run after the
            // list is rebuilt.
            RotateBarrack();
            SetBarrackConfig();
        }

        // Navigation is baked only after every object is placed; the finished data is then
        // published to the singleton.
        BakeMesh();
        UpdateCameraRange();

        Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData = GenerateMapData();
    }
    public void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
    {
        // Floor 0 and any lower index get the ground pass; every higher floor gets the full
        // per-cell rules.
        if (floorIndex < 1)
        {
            _ProcessGround(mapData, floorIndex, rnd);
        }
        else
        {
            _ProcessSingle(mapData, floorIndex, rnd);
        }
    }

    public void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
    {
        // Runs after a floor has collapsed: it narrows the floor above and records objects found
        // on this one. On the top floor there is no layer above, so nothing is done.
        int UpperLayerIndex = floorIndex + 1;

        if (UpperLayerIndex >= mapData.Count)
            return;

        // Assumes both layers hold the same number of cells, with matching indices.
        int Length = mapData[floorIndex].data.Count;

        List<WFCTileSetMixer> CurLayer = mapData[floorIndex].data;
        List<WFCTileSetMixer> UpperLayer = mapData[UpperLayerIndex].data;

        var Gen = GetComponent<WFCTiledMapGenerator>();

        if (Gen == null)
            return;

        var InGameTiles = Gen.TileSet.PossibleTileInfoByHeight(0, Gen.MapSize.y);

        // 取得上一層Tile，設置不定格子可能性
        for (int i = 0; i < Length; i++)
        {
            // 自動定格則略過
            if (UpperLayer[i].Determined)
                continue;

            // The upper cell's possibilities are combined with the tiles this cell allows above
            // it.
            var TileList = CurLayer[i].PossibleAdjacency(LORVIRA.LocationEnum.Top);
            UpperLayer[i].CombinePossibleTile(TileList);

            // 邊界檢查
            if (Mathf.Abs(UpperLayer[i].Pos.x - SourceData.EnemyBasePos.x - MarginWidth) > 0
                || Mathf.Abs(UpperLayer[i].Pos.z - SourceData.EnemyBasePos.z - MarginWidth) > 0)
            {
                // Enemy base tiles survive only at the floor cell of EnemyBasePos, that is, floor
                // x = EnemyBasePos.x + MarginWidth, and the same for z.
                UpperLayer[i].RemovePossibility("enemy_base", true);
            }

            if (UpperLayer[i].Pos.x - MarginWidth < 1 || UpperLayer[i].Pos.x - MarginWidth > SourceData.MapSize.x - 2 //import 聯集在範圍內
                || UpperLayer[i].Pos.z - MarginWidth < 1 || UpperLayer[i].Pos.z - MarginWidth > SourceData.MapSize.z - 2)
            {
                // Cells whose source column is the first or last row or column lose barrack tiles,
                // but only while Entropy is above 1.
                foreach (WFCTileInfo t in InGameTiles)
                {
                    if (UpperLayer[i].Entropy > 1 && t.Tile.TileID.Contains("barrack"))
                    {
                        UpperLayer[i].RemovePossibility(t.Tile.TileID, true);
                    }
                }
            }

            // 生產基地
            if (CurLayer[i].CollapseTileInfo.Tile.TileID.Contains("barrack") && CurLayer[i].CollapsedGO != null)
            {
                // Each collapsed barrack object is recorded with zeros; PostProcess later replaces
                // these entries with matched, indexed ones.
                GeneratedMapInfo.ListBarracksInfo.Add(new ItemBarrackInfo(CurLayer[i].CollapsedGO, 0, 0, 0, 0));
            }

            // 敵人基地
            if (CurLayer[i].CollapseTileInfo.Tile.TileID.Contains("enemy_base") && CurLayer[i].CollapsedGO != null)
            {
                // If several enemy base tiles collapse, only the last one found is kept.
                GeneratedMapInfo.GOEnemyBase = CurLayer[i].CollapsedGO;
            }

            // 指定物件(建築、牆壁需特別處理)
            if (CurLayer[i].CollapseTileInfo.Tile.TileID.Contains("placeholder"))
            {
                // A collapsed placeholder gets an active copy of the building prefab set at that
                // source cell. The first building at the cell decides the outcome, even when its
                // prefab is null.
                GameObject existGO = null;
                if (CurLayer[i].CollapsedGO != null)
                    existGO = CurLayer[i].CollapsedGO;

                if (existGO != null)
                {
                    foreach (var building in SourceData.ListBuildings)
                    {
                        if (CurLayer[i].Pos.x - MarginWidth == building.Position.x && CurLayer[i].Pos.z - MarginWidth == building.Position.z)
                        {
                            if (building.PrefabGO == null)
                                break;

                            GameObject OtherGO = Instantiate<GameObject>(building.PrefabGO);
                            OtherGO.transform.SetParent(existGO.transform);
                            OtherGO.transform.localPosition = Vector3.zero;
                            OtherGO.SetActive(true);

                            break;
                        }
                    }
                }
            }
        }
    }

    bool IsInsideArea(Vector3Int pos, Vector3Int Size, int Margin = 0)
    {
        // True when Margin ≤ x < Size.x - Margin, and likewise for z; y is ignored. With Size 5
        // and Margin 0, x values 0..4 count as inside.
        if (pos.x < Size.x - Margin && pos.x > -1 + Margin && pos.z < Size.z - Margin && pos.z > -1 + Margin)
        {
            return true;
        }

        return false;
    }
}
}
