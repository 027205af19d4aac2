/*
 * Builds a playable level from map-editor data by creating scene objects for each record list in a
 * WFCTiledMapData. The Instantiate methods read the map from the
 * WFCGeneratedMapDataCollectionSingleton, not from their argument, so that singleton must be set
 * before LoadLevel runs. LoadLevel() sets it from saved editor data, and DuplicateMapAndLoadLevel
 * sets it from a copy of the editor's live tiles placed in a disposable map. ResetLevel undoes a
 * duplicate run: it destroys the copies, shows the hidden originals again, restores backed-up grid
 * info and removes the added win/lose components. The loader enters and leaves play mode on
 * message-center messages and counts live instances in a static field.
 */
using UnityEngine;
using LORVIRA;
using LORVIRA.UI;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine.AI;
using UnityEngine.Events;
using Mivador.UI;
using System.Linq;
using System;

/// <summary>
/// 从MapEditor加载出来一个Level
/// </summary>
namespace Mivador
{
    /// <summary>
    /// GameMode is copied into GameSaveMgr in Awake, so changing the field afterwards does not
    /// change the saved mode.
    /// </summary>
    public class MapEditLevelLoader : MonoBehaviour
    {
        /// <summary>
        /// 这个的值决定了生成的地图是玩家友好，还是不友好。 EDITOR = 不友好 PLAY = 友好
        /// </summary>
        public GameSaveMgr.GameMode GameMode = GameSaveMgr.GameMode.Sandbox;

        /// <summary>
        /// Overwritten in Start with TestTiledMapEdit.current, so an inspector value only matters
        /// before Start. LoadLevel() returns early while it is null.
        /// </summary>
        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// 部分关卡需要将部队部署到可视的部署容器中，需要注意一下
        /// </summary>
        public GameObject GODeployPos;

        /// <summary>
        /// 关卡条件（胜利失败）会被加入到GOConditionContainer下面
        /// </summary>
        public GameObject GOConditionContainer;
        /// <summary>
        /// Every win/lose component added by InstantiateWinLostConditions is appended here so that
        /// ResetLevel can destroy it. The list is never created in this class, so it must already
        /// exist before conditions are added.
        /// </summary>
        public List<GameWinLost_Base> AllConditions;

        /// <summary>
        /// 关卡相机容器
        /// </summary>
        public GameObject GOCameraContainer;

        /// <summary>
        /// 加载关卡时，会检测是否有TriggerInfo，如果有就使用这个Prefab实例化出Trigger
        /// </summary>
        public GameObject PrefabAreaTrigger;

        /// <summary>
        /// 加载关卡时，会检测是否有MapDataTroopParam，如果有就使用这个Prefab初始化出EnemySpawner
        /// </summary>
        public GameObject PrefabEnemySpawner;

        /// <summary>
        /// 加载关卡时，除了使用可塌散的Tile之外，还有一些不能进行塌缩的额外物体（树木，建筑等）需要放到这个类下面。
        /// </summary>
        [Header("不烘焙寻路网格的额外物体")]
        public GameObject AdditionalObject;

        /// <summary>
        /// 需要烘焙的额外物体
        /// </summary>
        [Header("需要烘焙寻路网格的额外物体")]
        public GameObject AdditionalMeshBakeObject;


        /// <summary>
        /// 用于包裹Tile的父对象，生成的地图会加载到这个下面
        /// </summary>
        public GameObject PrefabMapContainer;
        /// <summary>
        /// 当前关卡中的地图，由PrefabMapContainer实例化得到
        /// </summary>
        private GameObject DuplicatedMap;
        //不烘焙的额外物体
        private GameObject DuplicatedAdditionalObject;

        /// <summary>
        /// WFCModule and MapGenerator must both be set; if either is null,
        /// RunWFCAndLoadGeneratedMap and PreLoad return without doing anything.
        /// </summary>
        public WFCTiledMapPreProcessor_2DMap WFCModule;
        public SandboxPlainMapGenerator MapGenerator;
        /// <summary>
        /// Optional: when null, InstantiateLogicProcess creates nothing.
        /// </summary>
        public LogicProcessInstantiator ProcessInstantiator;

        /// <summary>
        /// 当前活动的Loader数量
        /// </summary>
        public static int ActiveLoaderCount;

        public bool Load;
        private bool _init;
        /// <summary>
        /// Stays false until Start sets _init, even if Load is already true.
        /// </summary>
        public bool AllowLoad => _init && Load;
        /// <summary>
        /// Loads the saved editor JSON, lets the editor build its playable level, hides editor-only
        /// objects, then publishes the editor's map data before calling the shared overload.
        /// </summary>
        public void LoadLevel()
        {
            if (MapEditor == null) {
                return;
            }

            // Load returns null when nothing is stored, and then null is passed on as the JSON
            // string.
            var bytes = Singleton<GameSaveMgr>.shared.Storage.Load("TEST_MAP_EDITOR_SAVE_DATA");
            var jsonData = bytes != null ? System.Text.Encoding.UTF8.GetString(bytes) : null;
            // Saved data is fed in only when the editor is not yet initialized, so an editor that
            // is already set up keeps its current map.
            if (!MapEditor.Initialized) {
                MapEditor.LoadDataFromStr(jsonData);
            }
            MapEditor.LoadPlayableLevel();
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS", false);
            // This must come before the overload call, because the Instantiate methods read the
            // map from this singleton.
            Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData = MapEditor.CurrentMapData;
            var md = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
            LoadLevel(md, MapEditor.TileContainer);
        }
        /// <summary>
        /// The MapData argument is used only for property values and the spawn point; every
        /// Instantiate step reads the singleton instead.
        /// </summary>
        public void LoadLevel(WFCTiledMapData MapData, GameObject TileContainer)
        {
            InstantiateAreaTrigger(TileContainer);

            // Enemy spawners and pre-placed troops are created only when this instance is the
            // network master. Triggers, building groups, logic processes and conditions are built
            // on every instance.
            if (Singleton<SWSNetworkManager>.shared.IsMaster) {
                InstantiateEnemySpawner();
                InstantiateEnemyTroops();
            }

            InstantiateBuildingGroup(TileContainer);
            InstantiateLogicProcess(TileContainer);
            InstantiateWinLostConditions();

            //读取各种特殊属性
            foreach (var floor in MapData.FloorData) {
                foreach (var tile in floor.data) {
                    foreach (var m in tile.DictPropertyModifier) {
                        string prop;
                        //添加自定义数据属性
                        if (tile.DictProperties.Dict.TryGetValue(m.Key, out prop)) {
                            m.Value.UpdateOnLevelLoad(prop);
                        }
                    }
                }
            }
            foreach (var addition in MapData.ListAdditionInfo) {
                foreach (var m in addition.DictPropertyModifier) {
                    string prop;
                    //添加自定义数据属性
                    if (addition.DictProperties.Dict.TryGetValue(m.Key, out prop)) {
                        m.Value.UpdateOnLevelLoad(prop);
                    }
                }
            };

            // The deploy marker sits one grid step above the spawn point. For example, spawn
            // (4,0,7) becomes grid (4,1,7) before conversion to world space.
            if (GODeployPos != null)
                GODeployPos.transform.position = GameUtility.GridIndex2PositionV3(MapData.SpawnPoint + Vector3Int.up);
            // Sent only after all objects and property values are in place.
            Share<MessageCenter>.shared.SendMessage("WM.WFC.GENERATE_COMPLETE");

            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_ENTER_PLAY_MODE");
        }
        /// <summary>
        /// 烘焙网格
        /// </summary>
        /// <param name="TileContainer"></param>
        public void BakeMesh(GameObject TileContainer)
        {
            // Only NavMeshSurface components on the container object itself are rebuilt, not those
            // on its children. Each surface drops its old data before building again.
            var surfaces = TileContainer.GetComponents<NavMeshSurface>();
            foreach (var srf in surfaces) {
                srf.RemoveData();
                srf.BuildNavMesh();
            }
        }
        /// <summary>
        /// 实例化所有条件
        /// </summary>
        public void InstantiateWinLostConditions()
        {
            // The container is created on demand and parented to this loader, so it is destroyed
            // along with the loader.
            if (GOConditionContainer == null) {
                GOConditionContainer = new GameObject("Condition Container");
                GOConditionContainer.transform.SetParent(transform);
            }

            var md = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
            if (md == null) {
                Debug.LogError("Missing MapData: failed to add win/lose condition!");
                return;
            }
            // Each condition record adds one component to the container, so two records of the
            // same type add two components. Condition types other than the three handled here are
            // ignored. Multiplayer support is read from the network manager at load time.
            foreach (var cond in md.ListWinLostCondition) {
                switch (cond.ConditionType) {
                case ItemWinLostCondition.EnumConditionType.ALL_TROOP_DIE: {
                    var gwl = GOConditionContainer.AddComponent<GameWinLost_AllTroopDie>();
                    gwl.SupportMultiplayer = Singleton<SWSNetworkManager>.shared.IsMultiPlayers;
                    gwl.LoadFromItem(cond);
                    AllConditions.Add(gwl);
                }
                    break;
                case ItemWinLostCondition.EnumConditionType.LAST_GROUP_SURVIVE: {
                    var gwl = GOConditionContainer.AddComponent<GameWinLost_LastGroupSurvive>();
                    gwl.SupportMultiplayer = Singleton<SWSNetworkManager>.shared.IsMultiPlayers;
                    gwl.LoadFromItem(cond);
                    AllConditions.Add(gwl);
                }
                break;
                case ItemWinLostCondition.EnumConditionType.TROOP_EVACUATE: {
                    var gwl = GOConditionContainer.AddComponent<GameWinLost_TroopEvacuateCount>();
                    gwl.SupportMultiplayer = Singleton<SWSNetworkManager>.shared.IsMultiPlayers;
                    gwl.LoadFromItem(cond);
                    AllConditions.Add(gwl);
                }
                    break;
                default:
                    break;
                }
            }
        }
        /// <summary>
        /// 在指定容器下实例化所有TriggerInfo
        /// </summary>
        /// <param name="TileContainer"></param>
        public void InstantiateAreaTrigger(GameObject TileContainer)
        {
            if (PrefabAreaTrigger == null) {
                return;
            }
            var md = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
            // Each trigger is placed in the container's local space, so a record lands relative to
            // whichever container is passed in: the editor tiles or the duplicated map.
            foreach (ItemTriggerInfo info in md.ListTriggers) {
                //用prefab示例化一个trigger
                GameObject triggerGO = Instantiate(PrefabAreaTrigger);
                // The BoxCollider, TroopBuildingGroup and TroopEnterTriggerDetect components are
                // each optional and are set only when the prefab has them.
                triggerGO.transform.SetParent(TileContainer.transform);
                triggerGO.transform.localPosition = info.Position;
                triggerGO.SetActive(true);
                //设置Trigger的RectSize
                BoxCollider go_triggerPos = triggerGO.GetComponent<BoxCollider>();
                if (go_triggerPos != null) {
                    go_triggerPos.size = info.Size;
                }
                //设置Trigger绑定的建筑组
                TroopBuildingGroup bg = triggerGO.GetComponent<TroopBuildingGroup>();
                if (bg != null) {
                    bg.BuildingGroupID = info.GroupID;
                }
                //设置Trigger中包含的TriggerInfo
                //建筑组（GroupID）会暴露给玩家，所以无法用它来定位。
                //因此需要将TriggerInfo作为一个全局唯一的属性来定位Trigger。
                TroopEnterTriggerDetect DT = triggerGO.GetComponent<TroopEnterTriggerDetect>();
                if (DT != null) {
                    //自定义的Trigger信息放到这个物体中
                    DT.triggerInfo = info;
                }
            }
        }
        /// <summary>
        /// 实例化所有建筑组
        /// </summary>
        /// <param name="TileContainer"></param>
        public void InstantiateBuildingGroup(GameObject TileContainer)
        {
            //map data
            var md = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;

            // Shared across all groups, so a position claimed by an earlier group is never visited
            // again. Where two groups' areas touch, each building belongs to the group listed
            // first.
            List<Vector3Int> ProcessedPos = new List<Vector3Int>();

            // Flood fill from the group's pivot. Each dequeued position is marked processed. Only
            // if it holds a building is its tile object moved into the group and its four
            // neighbours queued. Additions are judged by their addition tags; tiles without an
            // addition are judged by their tile tags. Example: pivot (2,0,2) and (3,0,2) are
            // buildings and (4,0,2) is grass; the fill takes the first two, marks the grass as
            // processed and goes no further that way.
            foreach (ItemBuildingGroupInfo info in md.ListBuildingGroupInfo) {
                //遍历建筑组中找到的Addition，遍历之间存在相连关系的Addition，遍历之后，此Queue为空。
                //此列表用于避免草地和地面被添加到建筑组中
                List<AdditionSaveData> adInGroup = new List<AdditionSaveData>();

                GameObject newGroup = new GameObject();
                newGroup.name = "Building Group " + info.BuildingGroupID;
                TroopBuildingGroup bdgroup = newGroup.AddComponent<TroopBuildingGroup>();
                if (bdgroup != null) {
                    bdgroup.BuildingGroupID = info.BuildingGroupID;
                    bdgroup.TroopGroupID = info.BuildingTroopGroup;
                }
                newGroup.transform.SetParent(TileContainer.transform);
                // The group sits at the container's local origin. Tile objects moved under it keep
                // their world positions, because SetParent keeps them by default.
                newGroup.transform.localPosition = Vector3.zero;

                //逐一检查与此建筑组相邻的Tile，如果此Tile未访问且为建筑，那么添加到这个建筑组下面。
                Queue<Vector3Int> processing = new Queue<Vector3Int>();
                processing.Enqueue(info.PivotPos);

                while (processing.Count > 0) {
                    Vector3Int p = processing.Dequeue();
                    // A position can be queued several times from different neighbours; this check
                    // makes every repeat a no-op.
                    if (!ProcessedPos.Contains(p)) {
                        ProcessedPos.Add(p);

                        //获取实例化的GameObject
                        TileSaveData ti = MapEditor.GetTileDataByPos(p, LORVIRA.LocationEnum.Unknown, md);

                        //添加Addition
                        if (ti.TileAdditionID > 0) {
                            // An addition spanning several tiles is found once per tile. adInGroup
                            // keeps it only once, and its object is reparented after the fill.
                            AdditionSaveData ac = md.ListAdditionInfo.Find((AdditionSaveData i) => {
                                return i.ItemID == ti.TileAdditionID;
                            });
                            //如果item不是建筑，则到此为止。
                            if (!MapEditor.AdditionSet[ac.AdditionID].ListTags.Contains("Building"))
                                continue;

                            //如果没有处理过这个Addition，那么加进去
                            if (!adInGroup.Contains(ac))
                                adInGroup.Add(ac);

                        } else //没有附加物的情况下，判断是否是建筑
                          {
                            //如果item不是建筑，则到此为止。
                            if (!MapEditor.GetTileByPos(p, LORVIRA.LocationEnum.Unknown, md).Tags.Contains("Building"))
                                continue;
                        }

                        //设置GameObject的父对象
                        GameObject go = MapEditor.GetTileDataByPos(p, LORVIRA.LocationEnum.Unknown, md).CollapsedGO;
                        if (go != null)
                            go.transform.SetParent(newGroup.transform);

                        //如果是Gate建筑，则设置其GroupID。
                        ItemGateInfo gateinfo = null;
                        // A gate record at this position takes the group's ID, which ties the gate
                        // to this building group.
                        if (MapEditor.TryGetGateInfo(ref gateinfo, p) && gateinfo != null) {
                            gateinfo.GroupID = info.BuildingGroupID;
                        }

                        //将与这个分区相连的4个方向的位置添加到处理队列中

                        //右
                        processing.Enqueue(MapEditor.GetAdjacencyPos(p, LocationEnum.Right_2d));
                        //下
                        processing.Enqueue(MapEditor.GetAdjacencyPos(p, LocationEnum.Down_2d));
                        //左
                        processing.Enqueue(MapEditor.GetAdjacencyPos(p, LocationEnum.Left_2d));
                        //上
                        processing.Enqueue(MapEditor.GetAdjacencyPos(p, LocationEnum.Up_2d));
                    }
                }

                //初始化Addition到Building Group里面
                foreach (AdditionSaveData addition in adInGroup) {
                    // Additions are moved only after the fill completes, and UpdateMemberTroopID
                    // runs once the group has received all its tiles and additions.
                    GameObject additiongo = addition.CollapsedGO;
                    if (additiongo != null)
                        additiongo.transform.SetParent(newGroup.transform);
                }
                if (bdgroup != null) {
                    bdgroup.UpdateMemberTroopID();
                }
            }
        }
        /// <summary>
        /// Spawns every troop-spawn record with a positive count at its saved position shifted by
        /// the editor's MapOffset. Records with a count of 0 or less are skipped.
        /// </summary>
        public void InstantiateEnemyTroops()
        {
            var customizedUnit = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData.ListCustomizedUnit;

            // UseUnitCount stays false when no cross-scene variables exist. When it is set,
            // RemainingUnitCount is reset from the save slot and then reduced for each player
            // troop.
            bool useUnitCount = false;
            if (CrossSceneEnvironmentVariables.Current != null) {
                useUnitCount = CrossSceneEnvironmentVariables.Current.UseUnitCount;
            }

            //调整游戏中的单位和士兵数据
            if (useUnitCount) {
                Singleton<GameData>.shared.RemainingUnitCount =
                    Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount;
            }

            //自动初始化士兵类型数据
            foreach (var td in Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData.ListTroopSpawn) {
                if (td.TroopCount > 0) {
                    var trData = td.GetSpawnData();
                    Troop launchedTroop = null;
                    // MapOffset is added to the spawn position and to the later move command.
                    launchedTroop = BoltTroopCreateFromTroopSpawnData.SpawnFromTroopSpawnData(trData, td.GroupID, td.TroopCount, td.SpawnPos + MapEditor.MapOffset, td.HasHeroUnit, td.GroupID);
                    // Readable names are left empty for troops spawned from map records.
                    launchedTroop.TroopReadableName = "";
                    launchedTroop.TroopReadableGroupName = "";
                    launchedTroop.Init();
                    AddAbilityForTroop(launchedTroop, trData._ListAbilities);
                    launchedTroop.UpdateTroopFormation();
                    launchedTroop.OnTroopCreate();
                    // The move command waits one frame in CoSetDestination and targets the spawn
                    // point itself, adjusted by TroopMgr so that troops do not overlap.
                    StartCoroutine(CoSetDestination(launchedTroop, td.SpawnPos + MapEditor.MapOffset));
                    // Rotation counts quarter turns about the Y axis: a value of 3 gives euler
                    // angles (0,270,0). Each unit is given the same yaw as its troop.
                    launchedTroop.transform.eulerAngles = td.Rotation * Vector3.up * 90f;
                    foreach (var x in launchedTroop.Units) {
                        x.transform.eulerAngles = td.Rotation * Vector3.up * 90f;
                    }

                    //群组非零的单位为enemy（敌人）
                    if (td.GroupID != 0) {
                        if (td.PrefabTroopAI != null) {
                            launchedTroop.AIMgr.RegisterAIPrefab(td.PrefabTroopAI);
                        } else if (td._TroopAIID == "_CUSTOM" && td.AIData != null) {
                            //自定义的AI
                            MapEditAIInitializer.current.InitAI(td.AIData, launchedTroop);
                        } else {
                            //预设的AI
                            var ai = MapEditor.GetAIFromID(td._TroopAIID);
                            if (ai == null) {
                                ai = MapEditTroopAISaveData.GetTestData();
                            }
                            MapEditAIInitializer.current.InitAI(ai, launchedTroop);
                        }
                    }

                    //只调整己方（群组为0）的单位总数
                    if (useUnitCount && td.GroupID == 0) {
                        // Each player troop uses up TroopCount - 1 from the remaining count. For
                        // example, with 10 remaining, a troop of 4 leaves 7.
                        Singleton<GameData>.shared.RemainingUnitCount -= td.TroopCount - 1;
                    }
                }
            }
        }

        /// <summary>
        /// 很多东西在Troop生成后，第一帧执行，因此需要进行延迟
        /// </summary>
        /// <param name="t"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        private System.Collections.IEnumerator CoSetDestination(Troop t, Vector3 destination)
        {
            // Waiting one frame lets the new troop finish its first-frame setup. The null check
            // covers a troop destroyed during that frame.
            yield return null;
            if (null != t) {
                t.SetDestination(destination);
                // The troop first gets the raw destination, then a MOVE command to the point
                // TroopMgr adjusted to avoid overlap.
                Vector3 adjustDest = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(t, destination);
                t.ExecuteCommand(TroopCommandEnum.MOVE, adjustDest, false);
            }
        }
        public void AddAbilityToTroopData(List<AbilitySaveData> lasd, TroopData data)
        {
            // Abilities are added in list order; an empty list changes nothing.
            foreach (var asd in lasd) {
                data.AddAbility(asd);
            }
        }
        /// <summary>
        /// Names not found in AbilityMgr are skipped, and each ability that is found is added at
        /// level 1.
        /// </summary>
        public static void AddAbilityForTroop(Troop troop, List<string> abilityList)
        {
            foreach (var ability in abilityList) {
                var abilityIns = CurrentBaseT<AbilityMgr>.current.AbilityByName(ability);
                if (abilityIns != null) {
                    TroopData.TroopAbilityData abilityData = new TroopData.TroopAbilityData();
                    abilityData.Prefab = abilityIns.gameObject;
                    abilityData.Level = 1;
                    troop.AddAbility(abilityData);
                }
            }
        }

        /// <summary>
        /// Unlike the string overload, every record is taught, whether or not its ability is found,
        /// and keeps its saved level, count and remaining count.
        /// </summary>
        public static void AddAbilityForTroop(Troop troop, List<AbilitySaveData> abilityList)
        {
            foreach (var ability in abilityList) {
                //Prefab为空的时候，传入null给函数，会被解析为以nullPrefab实例化Ability
                var abilityIns = CurrentBaseT<AbilityMgr>.current.AbilityByName(ability.AbilityName);
                GameObject prefab = null;
                if (abilityIns != null)
                    prefab = abilityIns.gameObject;
                BoltTroopLearnAbility.Static_BoltTroopLearnAbility(troop, prefab, 0, ability.Level, ability.Count, ability.RemainCount);
            }
        }
        /// <summary>
        /// Creates one spawner per troop parameter of each barrack, so a barrack with three
        /// parameters gives three spawners. The spawners are not parented to any container.
        /// </summary>
        public void InstantiateEnemySpawner()
        {
            foreach (var barrack in
                Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData.ListBarracksInfo) {
                foreach (var troopParam in barrack.ListTroopParam) {
                    GameObject GO_Spawner = Instantiate(PrefabEnemySpawner);
                    //初始化Spawner的参数
                    MapDataTroopParamContainer MDP = GO_Spawner.GetComponent<MapDataTroopParamContainer>();
                    // SetActive(true) is called only after the container component has received
                    // its barrack and parameter.
                    if (MDP != null) {
                        MDP.BarrackInfo = barrack;
                        MDP.Param = troopParam;
                        GO_Spawner.SetActive(true);
                    }
                }
            }
        }
        /// <summary>
        /// 在这个容器下实例化Process
        /// </summary>
        /// <param name="processContainer"></param>
        public void InstantiateLogicProcess(GameObject processContainer)
        {
            if (ProcessInstantiator == null) {
                return;
            }
            // The instantiator is given the editor before any process is created.
            ProcessInstantiator.Init(MapEditor);
            foreach (var s in Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData.ListProcessSaveData) {
                // Each process record is created and parented separately, so one that throws is
                // skipped and the rest still load.
                try {
                    ProcessInstantiator.CreateInstance(s).transform.SetParent(processContainer.transform);
                } catch {

                }
            }
        }
        /// <summary>
        /// The camera may move from 0 to floor size times grid size on X and Z. For example, a
        /// 20-tile floor with a grid width of 2 gives an X range of (0, 40). GOCameraContainer must
        /// have a CameraController.
        /// </summary>
        public void UpdateCameraRange()
        {
            var controller = GOCameraContainer.GetComponent<CameraController>();
            controller.MoveRangeX = new Vector2(0, Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData.FloorSize.x * GameUtility.GridSize.x);
            controller.MoveRangeZ = new Vector2(0, Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData.FloorSize.z * GameUtility.GridSize.z);
        }
        #region PlayMode
        /// <summary>
        /// 清理现有地图并重新加载，用于在地图编辑器中强制退出战斗
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM.MAPEDITOR.CLICKRESET")]
        public void OnMsgResetLevel(object w, object l)
        {
            ResetLevel();
        }
        /// <summary>
        /// 清理现有地图并重新加载，用于在地图编辑器中强制退出战斗
        /// </summary>
        public void ResetLevel()
        {
            CurrentBaseT<PlatformSpecificController>.current.Reset();
            Share<MessageCenter>.shared.SendMessage("WM.GAME.RESETSCENE");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS", true);

            //防止控制层级结构的根物体受影响，脱离父关系。
            if (TestTiledMapEdit.current.TileContainer != null) {
                TestTiledMapEdit.current.TileContainer.transform.SetParent(null);
            }
            //销毁用于复制的map
            if (DuplicatedMap != null) {
                Destroy(DuplicatedMap);
            }
            //销毁额外物体
            if (DuplicatedAdditionalObject != null) {
                AdditionalObject.SetActive(true);
                Destroy(DuplicatedAdditionalObject);
            }
            if (AdditionalMeshBakeObject != null) {
                AdditionalMeshBakeObject.SetActive(true);
            }
            DuplicatedMap = null;
            // Restores the grid state saved by BackupGridInfo in DuplicateMapAndData.
            Singleton<MapGridMgr>.shared.RestoreGridInfo();

            // Every condition component is destroyed and removed from the list, so the next load
            // starts with no conditions.
            while (AllConditions.Count > 0) {
                Destroy(AllConditions[0]);
                AllConditions.RemoveAt(0);
            }
            InGamePlayerResourcesMgr.SetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, 0);
            LORVIRA.UI.Notification.ClearAll();
            AudioMgr.AddLowPass("ResetLevel");
        }
        /// <summary>
        /// 响应复制地图的消息，进入试玩模式
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM.MAPEDITOR.DUPLICATE")]
        protected void OnDuplicate(object w = null, object l = null)
        {
            DuplicateMapAndLoadLevel();
        }
        /// <summary>
        /// 初始化一份新的map，加载进场景
        /// </summary>
        public void DuplicateMapAndLoadLevel()
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS", false);
            //销毁之前复制的地图
            if (DuplicatedMap != null) {
                Destroy(DuplicatedMap);
            }

            //暴力实例化，绕过复杂的加载和创建逻辑
            DuplicatedMap = Instantiate(PrefabMapContainer);
            DuplicatedMap.name = "Duplicated Map";
            BuildConstructing.GOConstructRoot = DuplicatedMap.transform;
            DuplicatedMap.SetActive(true);

            //拷贝额外的，不可烘焙的物体
            if (AdditionalObject == null) {
                AdditionalObject = new GameObject();
            }
            if (DuplicatedAdditionalObject != null) {
                Destroy(DuplicatedAdditionalObject);
            }
            DuplicatedAdditionalObject = Instantiate(AdditionalObject);
            DuplicatedAdditionalObject.SetActive(true);
            DuplicatedAdditionalObject.name = "Duplicated" + AdditionalObject.name;
            // The original is hidden while its copy is shown; ResetLevel reverses this.
            AdditionalObject.SetActive(false);
            //拷贝额外的可烘焙的物体
            if (AdditionalMeshBakeObject != null) {
                var dupBakeGO = Instantiate(AdditionalMeshBakeObject);
                dupBakeGO.SetActive(true);
                dupBakeGO.name = "Duplicated" + AdditionalMeshBakeObject.name;
                dupBakeGO.transform.SetParent(DuplicatedMap.transform);
                AdditionalMeshBakeObject.SetActive(false);
            }

            // The cloned data must be in the singleton before LoadLevel. Passing the duplicated
            // map as the container builds the triggers, groups and processes under it.
            Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData = DuplicateMapAndData(TestTiledMapEdit.current.TileContainer, DuplicatedAdditionalObject);
            //在DupMap的容器下
            LoadLevel(Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData, DuplicatedMap);

            // 由于有可能会主机会在玩家离开后晚退出游戏，导致2个主机都生产一些单位用来做测试玩两次游戏，
            // 所以需要在开始游戏时分配一次ID，避免操作失效
            if (CurrentBaseT<GameServiceMgr>.current) {
                CurrentBaseT<GameServiceMgr>.current.ManuallyAllocViewID();
            }

            string bgmCachedKey = null;
            var envVariable = CrossSceneEnvironmentVariables.Current;
            // With no cross-scene variables, the music key stays null.
            if (envVariable) {
                bgmCachedKey = envVariable.BgmCueName;
            }
            // 切换背景音乐
            AudioMgr.CriChangeBattleBgm(bgmCachedKey); 
        }
        /// <summary>
        /// 复制TestTiledMap的数据，以试玩模式加载地图
        /// </summary>
        /// <param name="newContainer">生命期依附物体，销毁时实例化所有资源也会销毁</param>
        /// <param name="AdditionalContainer">额外装置的生命期依附物体，销毁时实例化所有资源也会销毁</param>
        public WFCTiledMapData DuplicateMapAndData(GameObject newContainer, GameObject AdditionalContainer)
        {
            //这里的备份是一次性的，只需要执行一次
            Singleton<MapGridMgr>.shared.BackupGridInfo();

            WFCTiledMapData cur = TestTiledMapEdit.current.CurrentMapData;
            WFCTiledMapData data = new WFCTiledMapData(cur);
            for (int floorIndex = 0; floorIndex < cur.FloorData.Count; floorIndex++) {
                FloorSaveData srcFloor = cur.FloorData[floorIndex];
                FloorSaveData dstFloor = data.FloorData[floorIndex];
                for (int tileIndex = 0; tileIndex < srcFloor.data.Count; tileIndex++) {
                    TileSaveData srcTile = srcFloor.data[tileIndex];
                    TileSaveData dstTile = dstFloor.data[tileIndex];
                    //只复制可交互且没有附加物的Tile
                    if (srcTile.TileAdditionID > 0 || srcTile.CollapsedGO == null || !srcTile.Interactable)
                        continue;

                    GameObject dupTileGO = Instantiate(srcTile.CollapsedGO);
                    dupTileGO.transform.SetParent(AdditionalContainer.transform);
                    dstTile.CollapsedGO = dupTileGO;
                    // Modifiers come from the clone's own components, keyed by ModifierKey.
                    // LoadLevel later feeds them the saved property values.
                    foreach (var modifier in dupTileGO.GetComponents<ITilePropertyModifier>()) {
                        dstTile.DictPropertyModifier.Add(modifier.ModifierKey, modifier);
                    }
                }
            }
            foreach (var srcAddition in cur.ListAdditionInfo) {
                GameObject dupAdditionGO = Instantiate(srcAddition.CollapsedGO, AdditionalContainer.transform);
                AdditionSaveData dstAddition = data.ListAdditionInfo.Find((AdditionSaveData ai) => {
                    return ai.ItemID == srcAddition.ItemID;
                });
                dstAddition.CollapsedGO = dupAdditionGO;
                //是否含有数据导入器
                IAdditionDataImporter IADI = dupAdditionGO.GetComponentInChildren<IAdditionDataImporter>();
                if (IADI != null) {
                    IADI.LoadFromAddition(dstAddition);
                }
                foreach (var modifier in dupAdditionGO.GetComponents<ITilePropertyModifier>()) {
                    dstAddition.DictPropertyModifier.Add(modifier.ModifierKey, modifier);
                }
            }
            // ResetLevel reverses this parenting before it destroys the duplicate.
            newContainer.transform.SetParent(DuplicatedMap.transform);

            return data;
        }

        /// <summary>
        /// 只用于沙盒地图
        /// </summary>
        public void RunWFCAndLoadGeneratedMap(Action actionOnLoadComplete = null)
        {
            // The map is generated from rules, then WFC runs, and the result is read back from the
            // singleton and handed to the editor together with the rule set's material and name.
            if (WFCModule == null || MapGenerator == null) {
                return;
            }
            //通用的随机规则加载
            MapGenerator.GenerateMap();
            //规则设置
            WFCModule.UpdateRuleSet(MapGenerator.CurrentRuleSet);
            //初步生成地图
            WFCModule.RunWFCGenerator(MapGenerator);
            //将生成的地图保存到MapEditor中
            MapEditor.WFCSaveData = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
            MapEditor.WFCSaveData.AdditionalTileMaterial = MapGenerator.CurrentRuleSet.AdditionalTileMaterial;
            MapEditor.WFCSaveData.AdjacencySynchronizeKey = MapGenerator.CurrentRuleSet.RuleSetName;
            //自动加载生成的地图
            MapEditor.LoadData = true;
            MapEditor.AddActionLoadComplete(actionOnLoadComplete);
        }
        public void PreLoad()
        {
            if (WFCModule == null || MapGenerator == null) {
                return;
            }
            WFCModule.PreLoad();
        }
        #endregion



        /// <summary>
        /// Builds the extra scene objects listed in the cross-scene variables. Regular and bakeable
        /// objects go under their containers, which are created at the world origin if unassigned,
        /// so that DuplicateMapAndLoadLevel can copy them. Objects on the not-duplicate list are
        /// instantiated loose at the scene root. _init is set last, so AllowLoad becomes true only
        /// after all of this.
        /// </summary>
        private void Start()
        {
            MapEditor = TestTiledMapEdit.current;
            if (CrossSceneEnvironmentVariables.Current != null) {
                if (CrossSceneEnvironmentVariables.Current.ListAdditionalObjects != null) {
                    var additionalGOList = CrossSceneEnvironmentVariables.Current.ListAdditionalObjects;
                    if (AdditionalObject == null) {
                        AdditionalObject = new GameObject();
                        AdditionalObject.transform.SetParent(null);
                        AdditionalObject.transform.position = Vector3.zero;
                    }
                    foreach (var go in additionalGOList) {
                        Instantiate(go).transform.SetParent(AdditionalObject.transform);
                    }
                }
                if (CrossSceneEnvironmentVariables.Current.ListAdditionalMeshBakeObjects != null) {
                    var additionalGOList = CrossSceneEnvironmentVariables.Current.ListAdditionalMeshBakeObjects;
                    if (AdditionalMeshBakeObject == null) {
                        AdditionalMeshBakeObject = new GameObject();
                        AdditionalMeshBakeObject.transform.SetParent(null);
                        AdditionalMeshBakeObject.transform.position = Vector3.zero;
                    }
                    foreach (var go in additionalGOList) {
                        Instantiate(go).transform.SetParent(AdditionalMeshBakeObject.transform);
                    }
                }
                if (CrossSceneEnvironmentVariables.Current.ListAdditioalPrefabNotDuplicate != null) {
                    var additionalGOList = CrossSceneEnvironmentVariables.Current.ListAdditioalPrefabNotDuplicate;
                    foreach (var go in additionalGOList) {
                        Instantiate(go);
                    }
                }
            }
            _init = true;
        }

        private void Awake()
        {
            // Registration and the game mode are set up in Awake so that they are in place before
            // Start. Reading MapEditAIInitializer.current below discards the value; only the
            // access matters.
            ActiveLoaderCount++;
            Singleton<GameSaveMgr>.shared.CurrentGameMode = GameMode;
            Share<MessageCenter>.shared.Register(this, true);
            //直接调用以确保初始化
            var current = MapEditAIInitializer.current;
        }

        private void OnDestroy()
        {
            // Balances the counter and the message registration from Awake.
            ActiveLoaderCount--;
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
