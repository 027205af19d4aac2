/*
 * Generates a layered tile map as a Unity component; setting GenerateAMap triggers GenerateMap on
 * the next Update. GenerateMap loads the tile set, destroys the old child objects, seeds the
 * random source and builds one FloorData per level. It then applies template prefabs that
 * pre-collapse chosen cells, runs the preprocessors, and solves the floors from level 0 upward.
 * Each floor steps FloorData.Propagate until Success or Failed, and a solved floor's Top adjacency
 * narrows the floor above it. The outcome is announced through the shared MessageCenter.
 */
using System;
using System.Collections.Generic;
using Homebrew;
using LORVIRA;
using UnityEngine;
using Mivador.Unit;
using Action = System.Action;

namespace Mivador
{
    public class WFCTiledMapGenerator : MonoBehaviour
    {
        /// <summary>
        /// Last instance to run Awake; OnDestroy clears it again.
        /// </summary>
        public static WFCTiledMapGenerator Current;
        public bool CreateInstance = true;
        public bool DebugOutput;
        public List<GameObject> ListAdjacencyGoRules = new List<GameObject>();
        [Header("规则目录相对路径")]
        public List<string> ListAdjacencyRules = new List<string>();
        [HideInInspector] public List<FloorData> MapData = new List<FloorData>();
        [Header("地图模板列表")]
        public List<GameObject> ListPrefabTemplate = new List<GameObject>();
        [Header("OR 随机选择一个模板生效; AND 全部生效")]
        public Condition.ConditionAndOr.ConditionAndOrEnum TemplateConditionType = Condition.ConditionAndOr.ConditionAndOrEnum.OR;

        [Header("标记地图边缘的 Tile ID")]
        public string DefaultMarginTileID = "empty";

        [Header("标记每一层地图边缘的 Tile ID")]
        public List<string> ListMarginTileID = new List<string>();

        /// <summary>
        /// Grid cells per tile along x and z, used to scale object positions and template indices.
        /// </summary>
        public const int GridCountEachTile = 1;
        /// <summary>
        /// GenerateMap makes at most this many attempts before reporting failure.
        /// </summary>
        private const int MaxRetry = 1;
        
        /// <summary>
        /// Without UserAssignRandomSeed, each attempt overwrites RandomSeed from the clock, so the
        /// seed actually used stays visible here.
        /// </summary>
        [Foldout("Random", false)] public bool UserAssignRandomSeed;
        [Foldout("Random", false)] public int RandomSeed = -1;

        [HideInInspector] public RandomWrapper _rand = null;

        public bool GenerateAMap;
        public Vector3Int MapSize;
        public WFCTileSet TileSet;

        private void Awake()
        {
            Current = this;
        }

        private void OnDestroy()
        {
            Current = null;
            Clear();
        }

        private void Update()
        {
            if (GenerateAMap)
            {
                GenerateAMap = false;
                GenerateMap();
            }
        }

        /// <summary>
        /// Rebuilds MapData with one floor per y level and one mixer per x/z cell, with x varying
        /// fastest as FloorData's indexing expects. Any non-positive size component leaves MapData
        /// empty.
        /// </summary>
        private void InitMapData(Vector3Int mapSize)
        {
            MapData.Clear();
            if (mapSize.x <= 0 || mapSize.y <= 0 || mapSize.z <= 0)
            {
                return;
            }

            for (var y = 0; y < mapSize.y; y++)
            {
                var listTileInfoByHeight = TileSet.PossibleTileInfoByHeight(y, mapSize.y);
                var floorData = new FloorData();
                floorData.Map = this;
                floorData._rand = _rand;
                floorData.FloorSize.x = mapSize.x;
                // FloorSize.y carries the level index, which FloorData.Init uses to pick the
                // margin tile list by height.
                floorData.FloorSize.y = y;
                floorData.FloorSize.z = mapSize.z;
                floorData.Propagation = 0;
                floorData.ParentGameObjct = gameObject;
                floorData.DebugOutput = DebugOutput;
                // Levels beyond ListMarginTileID use DefaultMarginTileID; with two entries, level
                // 2 gets the default.
                var marginTileID = y < ListMarginTileID.Count ? ListMarginTileID[y] : DefaultMarginTileID;
                floorData.Init(marginTileID, TileSet, mapSize.y);

                for (var z = 0; z < mapSize.z; z++)
                {
                    for (var x = 0; x < mapSize.x; x++)
                    {
                        var tileSetMixer = new WFCTileSetMixer();
                        tileSetMixer.Pos.x = x;
                        tileSetMixer.Pos.y = y;
                        tileSetMixer.Pos.z = z;
                        tileSetMixer.Parent = floorData;
                        // Every cell on a floor starts from the same height-filtered list, which
                        // Init clones per cell.
                        tileSetMixer.Init(listTileInfoByHeight);
                        floorData.data.Add(tileSetMixer);
                    }
                }

                MapData.Add(floorData);
            }
        }

        /// <summary>
        /// A user seed is kept as it is; otherwise the clock's tick count is truncated to int.
        /// </summary>
        private void GenerateRandomSeed()
        {
            if (!UserAssignRandomSeed)
            {
                var now = DateTime.Now;
                RandomSeed = (int) now.Ticks;
            }

            _rand = new RandomWrapper(RandomSeed);
        }

        /// <summary>
        /// Solves the floors in order from level 0 upward. Each floor resets its pass counter, runs
        /// the per-floor preprocessors, then gets up to 5000 Propagate steps. Running out of steps
        /// without Success or Failed still moves on to post-processing.
        /// </summary>
        private bool Propagate()
        {
            var levelCount = MapData.Count;
            for (var i = 0; i < levelCount; i++)
            {
                var before = DateTime.Now;
                var floorData = MapData[i];
                var maxLoop = 5000;
                var bFailed = false;
                floorData.ResetPropagateIndex();
                PreProcessFloorData(MapData, i, _rand);
                var time = DateTime.Now - before;
                Debug.LogErrorFormat("Loop preprocess time consumed : {0} ms", time.TotalMilliseconds);
                while (maxLoop-- > 0)
                {
                    var value = floorData.Propagate();
                    switch (value)
                    {
                        case FloorData.StatusEnum.Success:
                        case FloorData.StatusEnum.Failed:
                            if (value == FloorData.StatusEnum.Failed)
                            {
                                bFailed = true;
                            }
                            // The goto leaves both the switch and the while loop at once.
                            goto BreakLoop;
                    }
                }

                BreakLoop:

                var span = DateTime.Now - before;
                Debug.LogErrorFormat("Loop propagate time consumed : {0} ms", span.TotalMilliseconds);
                if (bFailed)
                {
                    return false;
                }

                PostProcessFloorData(MapData, i, _rand);
                var span2 = DateTime.Now - before;
                Debug.LogErrorFormat("Loop time consumed : {0} ms", span2.TotalMilliseconds);
                Debug.LogErrorFormat("loop count : {0}", 5000 - maxLoop);
            }

            return true;
        }

        public void Clear()
        {
            if (TileSet != null) TileSet.Clear();
            TileSet = null;
        }

        /// <summary>
        /// Replaces the tile set. GameObject rules take precedence, and the path list is used only
        /// when no GameObject rules are set.
        /// </summary>
        public void LoadTileSet()
        {
            Clear();
            TileSet = new WFCTileSet();
            TileSet.DebugOutput = DebugOutput;
            TileSet.InitDataAfterInstance(name + " TileSet");
            if (ListAdjacencyGoRules != null && ListAdjacencyGoRules.Count > 0)
            {
                TileSet.LoadAdjacency(ListAdjacencyGoRules);
            }
            else
            {
                TileSet.LoadAdjacency(ListAdjacencyRules);
            }
            TileSet.DebugInfo();
        }

        /// <summary>
        /// Returns false and sends the failure message when every attempt fails. Otherwise it runs
        /// PostProcess and sends the completion message.
        /// </summary>
        public bool GenerateMap()
        {
            var before = DateTime.Now;
            // Copied before any collapse, because FloorData.CollapseTile reads this static flag.
            FloorData.CreateInstance = CreateInstance;
            LoadTileSet();
            var retryCount = 0;
            var success = false;

            while (!success && retryCount < MaxRetry)
            {
                // Every descendant transform is detached and destroyed, so objects from a previous
                // map do not remain.
                var trans = GetComponentsInChildren<Transform>();
                foreach (var t in trans)
                {
                    if (t != transform)
                    {
                        t.SetParent(null);
                        Destroy(t.gameObject);
                    }
                }

                // Order matters: the random source must exist before InitMapData hands it to each
                // floor, and templates need the fresh MapData.
                GenerateRandomSeed();
                InitMapData(MapSize);
                DealTemplate(MapData, MapSize, ListPrefabTemplate, TemplateConditionType);
                retryCount++;
                PreProcess(MapData, _rand);
                var time = DateTime.Now - before;
                Debug.LogErrorFormat("Preprocess time consumed : {0} ms", time.TotalMilliseconds);
                success = Propagate();

                if (!success)
                {
                    Debug.Log("GenerateFailed");
                }
                var propagateTime = DateTime.Now - before;
                Debug.LogErrorFormat("Propagate time consumed : {0} ms", propagateTime.TotalMilliseconds);
            }

            if (!success)
            {
                Share<MessageCenter>.shared.SendMessage("WM.WFC.GENERATE_FAILURE", null);
                return false;
            }
            PostProcess(MapData, _rand);
            var span = DateTime.Now - before;
            Debug.LogErrorFormat("time consumed : {0} ms", span.TotalMilliseconds);
            Share<MessageCenter>.shared.SendMessage("WM.WFC.GENERATE_COMPLETE", null);
            return true;
        }

        /// <summary>
        /// Fixes cells from template prefabs before solving. With OR, one template picked with
        /// UnityEngine.Random is used; with AND, all are. Each WFCTileDataSetting is mapped by its
        /// centred world position to a grid index, and the matching cell is collapsed to that
        /// setting's TileID and Y rotation.
        /// </summary>
        private void DealTemplate(List<FloorData> mapData, Vector3Int mapSize, List<GameObject> listTemplates, Condition.ConditionAndOr.ConditionAndOrEnum conditonType)
        {
            var count = listTemplates.Count;
            if (count == 0)
            {
                return;
            }
            var templateDic = new Dictionary<Vector3Int, WFCTileDataSetting>();
            var rand = UnityEngine.Random.Range(0, count);
            for (var i = 0; i < count; i++)
            {
                if (conditonType == Condition.ConditionAndOr.ConditionAndOrEnum.OR && i != rand)
                {
                    continue;
                }
                var templateGo = listTemplates[i];
                // Offset that puts a template's origin at the map centre; a 9 by 9 map shifts by 4
                // cells along x and z.
                var initPos = new Vector3(
                    (mapSize.x / 2) * GameUtility.GridSize.x * GridCountEachTile,
                    0,
                    (mapSize.z / 2) * GameUtility.GridSize.z * GridCountEachTile
                );
                var tileDataSetting = templateGo.GetComponentsInChildren<WFCTileDataSetting>();
                if (tileDataSetting != null && tileDataSetting.Length > 0)
                {
                    foreach (var dataSetting in tileDataSetting)
                    {
                        var index = VectorUtility.Vector3GridIndex(dataSetting.transform.position + initPos);
                        index.x /= GridCountEachTile;
                        index.z /= GridCountEachTile;
                        // A later setting at the same index replaces an earlier one.
                        templateDic[index] = dataSetting;
                    }
                }
                var itemInfos = templateGo.GetComponentsInChildren<ItemInfo>();
                if (itemInfos != null)
                {
                    foreach (var itemInfo in itemInfos)
                    {
                        // ItemInfo objects are copied into the scene under this generator, using
                        // the same centred offset.
                        var entityGo = GameObject.Instantiate(itemInfo.gameObject);
                        entityGo.transform.position = initPos + itemInfo.transform.position;
                        entityGo.transform.SetParent(transform);
                    }
                }
            }

            foreach (var floor in mapData)
            {
                foreach (var tile in floor.data)
                {
                    // The key includes y, so a setting's height also chooses the floor. The
                    // rotation is eulerAngles.y / 90 rounded, so 270 gives 3.
                    if (templateDic.ContainsKey(tile.Pos))
                    {
                        var dataSetting = templateDic[tile.Pos];
                        floor.CollapseTile(tile, dataSetting.TileID, Mathf.RoundToInt(dataSetting.transform.eulerAngles.y / 90), CreateInstance);
                    }
                }
            }

            var mapSizeY = mapData.Count;
            // 反向遍历
            for (var i = mapSizeY - 1; i >= 0; i--)
            {
                var floor = mapData[i];
                for (int j = 0, size = floor.data.Count; j < size; j++)
                {
                    var mix = floor.data[j];
                    // Propagating without collapsing spreads template constraints, top floor
                    // first. Since Propagation is still 0, _PropagateFirst also queues every other
                    // collapsed cell on the floor.
                    if (mix.Determined)
                    {
                        floor.PropagationStartPos = mix.Pos;
                        floor.Propagate(false);
                        break;
                    }
                }
            }
            // 上层传播到下一层
            for (var i = mapSizeY - 1; i >= 1; i--)
            {
                var floorUpper = mapData[i];
                var floor = mapData[i - 1];
                for (int j = 0, size = floorUpper.data.Count; j < size; j++)
                {
                    // Cells are matched by list index, which works because every floor has the
                    // same x/z size and order. Each undetermined lower cell is narrowed to what
                    // may sit below the cell above it.
                    var possibleList = floorUpper.data[j].PossibleAdjacency(LocationEnum.Bottom);
                    var mix = floor.data[j];
                    if (!mix.Determined)
                    {
                        floor.data[j].CombinePossibleTile(possibleList);
                    }
                }
                // Resetting makes this Propagate run _PropagateFirst again and start from every
                // collapsed cell on the floor.
                floor.ResetPropagateIndex();
                floor.Propagate(false);
            }
        }

        public FloorData MapFloorByIndex(int floorIndex)
        {
            // Returns null for a level outside MapData, which CollapseTile treats as no floor for
            // a child tile.
            if (floorIndex < 0 || floorIndex >= MapData.Count)
            {
                return null;
            }

            return MapData[floorIndex];
        }

        /// <summary>
        /// 生成地图前的预处理
        /// </summary>
        public virtual void PreProcess(List<FloorData> mapData, RandomWrapper rnd)
        {
            // Runs each IWFCTiledMapPreprocessor attached to this GameObject, in GetComponents
            // order, passing MapData and _rand.
            var arr = GetComponents<IWFCTiledMapPreprocessor>();
            if (arr != null)
            {
                foreach (var processor in arr)
                {
                    processor.PreProcess(MapData, _rand);
                }
            }
        }

        /// <summary>
        /// 生成地图后的处理
        /// </summary>
        public virtual void PostProcess(List<FloorData> mapData, RandomWrapper rnd)
        {
            // Same preprocessor set as PreProcess, called once after every floor has been solved.
            var arr = GetComponents<IWFCTiledMapPreprocessor>();
            if (arr != null)
            {
                foreach (var processor in arr)
                {
                    processor.PostProcess(MapData, _rand);
                }
            }
        }

        /// <summary>
        /// 生成某层楼地图前的预处理
        /// </summary>
        public virtual void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
        {
            // Called for each floor just before its propagation loop starts.
            var arr = GetComponents<IWFCTiledMapPreprocessor>();
            if (arr != null)
            {
                foreach (var processor in arr)
                {
                    processor.PreProcessFloorData(MapData, floorIndex, _rand);
                }
            }
        }

        /// <summary>
        /// 生成某层楼地图后的处理
        /// </summary>
        public virtual void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
        {
            // Processors run before the upward narrowing below, so their changes to this floor
            // affect it.
            var arr = GetComponents<IWFCTiledMapPreprocessor>();
            if (arr != null)
            {
                foreach (var processor in arr)
                {
                    processor.PostProcessFloorData(MapData, floorIndex, _rand);
                }
            }

            {
                // 上一层
                var nextFloor = floorIndex + 1;
                // After a floor is solved, each undetermined cell of the floor above is narrowed
                // to what may sit on top of the cell at the same index. The top floor has nothing
                // above it and returns here.
                if (nextFloor >= mapData.Count)
                {
                    return;
                }
                var floorSizeXZ = mapData[floorIndex].data.Count;
                var floorData = mapData[floorIndex].data;
                var floorData2 = mapData[nextFloor].data;
                for (var i = 0; i < floorSizeXZ; i++)
                {
                    if (!floorData2[i].Determined)
                    {
                        var possibleList = floorData[i].PossibleAdjacency(LocationEnum.Top);
                        floorData2[i].CombinePossibleTile(possibleList);
                    }
                }
            }
        }
    }
}
