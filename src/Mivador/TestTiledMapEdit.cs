using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using LORVIRA;
using System.Linq;
using System.IO;
using System;
using Mono.Data.Sqlite;
using Mivador.UI;
using MilkShake;
using UnityEngine.EventSystems;
using Mivador;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        #region vars
        public bool DebugOutput;
        public RenderTexture RTSnapshot;

        /// <summary>
        /// Hold the path and top texture of different type of tile (rock , bush ....)
        /// Also contains the default material path
        /// </summary> 
        public MapEditPreferences EditorPreferences;
        /// <summary> 
        /// Store the Tile Rule
        /// </summary> 
        [System.NonSerialized]
        public List<string> ListRuleHiddenGroups;
        /// <summary> 
        /// Store the Tile Rule
        /// </summary> 
        public WFCTileSet TileSet;
        /// <summary> 
        /// Store the Tile Additional Info ( Damaged Tile)
        /// </summary> 
        public WFCAdditionSet AdditionSet;

        public List<string> ListTriggerSets;
        public List<string> ListLogicUnitSets;

        public Dictionary<string, EnumMapEditBrushType> DictTileBrushType
        {
            get
            {
                if (EditorPreferences != null)
                {
                    // Init is called lazily the first time the dictionary is missing. Without
                    // preferences, a fresh empty dictionary is returned on every call, and changes
                    // to it are not kept.
                    if (EditorPreferences.DictBrushTypes == null) EditorPreferences.Init();
                    return EditorPreferences.DictBrushTypes;
                }
                else
                {
                    return new Dictionary<string, EnumMapEditBrushType>();
                }
            }
        }

        public Dictionary<string, MapEditBrushProperty> DictTileBrushProperties
        {
            get
            {
                if (EditorPreferences != null)
                {
                    if (EditorPreferences.DictBrushProperties == null) EditorPreferences.Init();
                    return EditorPreferences.DictBrushProperties;
                }
                else
                {
                    return new Dictionary<string, MapEditBrushProperty>();
                }
            }
        }

        public List<string> ListHiddenGroups
        {
            get
            {
                if (EditorPreferences != null)
                {
                    // With preferences set, the local HiddenGroup list is ignored.
                    return EditorPreferences.ListHiddenTileGroups;
                }
                else
                {
                    return HiddenGroup;
                }
            }
        }

        public List<ItemTileGroupFilter> ListFilter1
        {
            get
            {
                if (EditorPreferences != null)
                {
                    if (EditorPreferences.ListFilter1 == null)
                    {
                        EditorPreferences.Init();
                    }
                    return EditorPreferences.ListFilter1;
                }
                else
                {
                    return new List<ItemTileGroupFilter>();
                }
            }
        }

        public bool Filter1AllowMultiSelect
        {
            get
            {
                // Without preferences, multi-select is allowed.
                if (EditorPreferences == null) return true;
                return EditorPreferences.Filter1AllowMultiSelect;
            }
        }

        public List<ItemTileGroupFilter> ListFilter2
        {
            get
            {
                if (EditorPreferences != null)
                {
                    if (EditorPreferences.ListFilter2 == null)
                    {
                        EditorPreferences.Init();
                    }
                    return EditorPreferences.ListFilter2;
                }
                else
                {
                    return new List<ItemTileGroupFilter>();
                }
            }
        }

        public bool Filter2AllowMultiSelect
        {
            get
            {
                if (EditorPreferences == null) return true;
                return EditorPreferences.Filter2AllowMultiSelect;
            }
        }

        public string TileMaterial
        {
            get
            {
                // The material key is the base key followed by the map's additional suffix, and it
                // needs CurrentMapData to be non-null.
                return KeyTileMaterial + CurrentMapData.AdditionalTileMaterial;
            }
        }
        /// <summary>
        /// Store the Logic Unit
        /// </summary> 
        public LogicUnitSet UnitSet;
        public LogicTriggerSet TriggerSet;

        /// <summary>
        /// Store The Static Tile Data Used For Saving
        /// </summary> 
        [HideInInspector]
        public TestMapSaveData SaveData;
        
        public GameObject TileContainer;
        public GameObject DynamicTileContainer;

        public List<string> HiddenGroup;

        public Vector3 MapOffset
        {
            get
            {
                if (TileContainer == null)
                {
                    return Vector3.zero;
                }
                else
                {
                    return TileContainer.transform.position;
                }
            }
        }

        private TestMapSaveData _TempData;

        /// <summary>
        /// if is mapeditor, Protected to CommitData(); 
        /// else , use the SaveData Field
        /// </summary>
        public TestMapSaveData CurrentData
        {
            // Editor code reads through this property, so it works on the protected copy while
            // ProtectSaveData is set.
            get
            {
                if (this.ProtectSaveData)
                {
                    return _TempData;
                }
                else
                {
                    return this.SaveData;
                }
            }
        }

        [NonSerialized]
        public WFCTiledMapData WFCSaveData;
        private WFCTiledMapData _TempWFCSaveData;

        public WFCTiledMapData CurrentMapData
        {
            get
            {
                if (this.ProtectSaveData)
                {
                    return _TempWFCSaveData;
                }
                else
                {
                    return this.WFCSaveData;
                }
            }
        }

        /// <summary>
        /// source list for the currently selected Custom Unit
        /// determines whether units come from the level or from the player
        /// </summary>
        public IEnumerable<CustomUnitData> TargetUnitList => UsingLocalUnitList ? CustomUnitListLoader.current ? CustomUnitListLoader.current.LoadedUnits : new List<CustomUnitData> () : CurrentMapData.ListCustomizedUnit;        
        /// <summary>
        /// Sets come only from the local loader. In every other case the list is empty.
        /// </summary>
        public IEnumerable<CustomUnitSetData> TargetSetList => UsingLocalUnitList ? CustomUnitListLoader.current ? CustomUnitListLoader.current.LoadedSets : new List<CustomUnitSetData>() : new List<CustomUnitSetData>();
        
        public TestMapEditCursor Cursor;
        public GameObject CursorPlayerBasePos;

        public bool UsingB64;
        public bool UsingLocalUnitList;

        #region MapEditorOnly
        public GameObject PrefabIconGenerator;
        public GameObject GOCameraContainer;
        private GameObject EditorGridContainer;
        private List<GameObject> ListEditorGrid;
        public GameObject PrefabTriggerVisualizer;
        public GameObject PrefabTroopMark;
        public Dictionary<WFCTroopSpawnConfig, GameObject> DictTroopMark;
        public UnityEngine.UI.Button ButtonUndo;
        public UnityEngine.UI.Button ButtonRedo;
        public GameObject GOLoading;
        public UI_LoadingProgressBarController ProgressBar;

        bool _AdjustSpawnPointHeight;
        #endregion

        public string KeyTileMaterial;
        private Dictionary<Vector2Int, WFCTroopSpawnConfig> DictAdditionalMarks;

        /// <summary>
        /// Becomes true once the map data has been loaded.
        /// </summary>
        /// 
        public bool Initialized
        {
            get;
            private set;
        }

        public static bool DontResetSceneOnMapLoad { get; set; }

        public void AddActionLoadComplete(Action ac)
        {
            // Actions are combined with delegate +=, so each is invoked once per registration, in
            // the order it was added.
            if (ActionOnLoadComplete == null)
            {
                ActionOnLoadComplete = ac;
            }
            else
            {
                ActionOnLoadComplete += ac;
            }
        }

        // du to some delay, an action can not place in LoadData();
        public Action ActionOnLoadComplete;

        private Dictionary<LocationEnum, TileInfoCacheData> DictTileCache;
        private List<int> AdjacencyCombineCache;
        private List<int[]> AdjacencyPriorityCache;
        private Dictionary<string, WFCTileInfo> DictCoppalseCache;

        /// <summary>
        /// call after the saveData is reloaded.
        /// </summary>
        public Action ActionOnMapReload;

        private bool _defaultDataValid;
        private bool _defaultDataChecked;
        private int[] walkableArray;

        public MapEditOperationRecord[] ListOperationRecord;
        public MapEditTileModifyRecord TempTileModifiedRecord;
        public MapEditTileModifyRecord TempTileOriginalRecord;
        private int _CurrentRecord;
        private int _LastRecord;

        private void Awake()
        {
            // The first instance to wake becomes current, and later instances do not replace it.
            if (current == null)
            {
                current = this;
            }
            Initialized = false;
            this.LoadData = false;
            this.SerializeButton = false;
            DictTroopMark = new Dictionary<WFCTroopSpawnConfig, GameObject>();
            DictTileCache = new Dictionary<LocationEnum, TileInfoCacheData>();

            ListEditorGrid = new List<GameObject>();

            if (GOCameraContainer == null)
            {
                // A CameraController that already exists is preferred. Otherwise one is searched
                // for on the main camera's parents.
                var gocamcon = CameraController.current ? CameraController.current : Camera.main.gameObject.GetComponentInParent<CameraController>();
                if (gocamcon != null)
                {
                    GOCameraContainer = gocamcon.gameObject;
                }
            }

            Share<MessageCenter>.shared.Register(this);
                      
            if (TileContainer == null)
            {
                // Without an assigned container, tiles are placed under this object, and MapOffset
                // then follows this object's position.
                TileContainer = gameObject;
            }

            if (EditorPreferences == null)
            {
                // Falls back to the shared default preferences, so the preference-backed
                // properties below see a non-null EditorPreferences from Awake on.
                EditorPreferences = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference;
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        public bool LoadData;
        public bool SerializeButton;
        public bool DeserializeButton;
        public string SerData;

        public string SavePath;


        /// <summary>
        /// Call the ReadTileBlock
        /// </summary>
        private void Update()
        {
            if (LoadData)
            {
                LoadData = false;
                // Loading runs as a coroutine spread over frames, with editor objects.
                StartCoroutine(CoLoadSaveDataFromWFCData(true));
            }

            if (SerializeButton)
            {
                SerializeButton = false;
                string str = SaveDataToStr(UsingB64, UsingWFCData);
                // Serialization always writes to the same file name under SavePath, replacing the
                // previous file.
                string SerializePath = Path.Combine(SavePath, "TestData.sws");
                SaveDataToFile(SerializePath, str);
            }

            if (DeserializeButton)
            {
                DeserializeButton = false;
                LoadDataFromFile(this.SerData, UsingB64, UsingWFCData);
            }

            if (_AdjustSpawnPointHeight)
            {
                _AdjustSpawnPointHeight = false;
                // The height adjustment is delayed a short moment instead of running in this
                // frame.
                Invoke("AdjustSpawnPointHeight", 0.02f);
            }
        }
        #endregion

        #region Tile Operation
        /// <summary>
        /// Generate a TileSet from scratch , used by map editor
        /// </summary>
        private void LoadTileSet()
        {
            DateTime d0 = DateTime.Now;

            this.Clear();
            this.TileSet = new WFCTileSet();
            this.AdditionSet = new WFCAdditionSet();

            this.TileSet.DebugOutput = false;
            this.TileSet.InitDataAfterInstance(this.gameObject.name + "TileSet");
            this.AdditionSet.InitDataAfterInstance(this.gameObject.name + "AdditionSet");

            

            if (this.CurrentMapData != null)
            {
                // A failed adjacency load is only logged, and loading goes on with whatever rules
                // were read.
                bool result = TileSet.LoadAdjacency(this.CurrentMapData.AdjacencyRule, this.CurrentMapData.AdjacencySynchronizeKey);
                if (result == false)
                {
                    Debug.LogError("!!!!!! Adjacency Rule Load Error !!!!!!");
                }

                //WFC_ASSET_LOAD_PROCESS
                AdditionSet.LoadAdditionList(this.CurrentMapData.AdditionSet, this.CurrentMapData.AdjacencySynchronizeKey);
            }

            // The rule's hidden groups replace any previous list. They are null when no rule
            // matches the key.
            AdjacencyRuleSetItem rs = WFCAdjacencyRuleSet.RuleByName(this.CurrentMapData.AdjacencySynchronizeKey);
            if (rs != null)
            {
                ListRuleHiddenGroups = rs.ListHiddenGroup;
            }
            else
            {
                ListRuleHiddenGroups = null;
            }

            this.TileSet.DebugInfo();

            TimeSpan ts = DateTime.Now - d0;
            Debug.Log("Map Editor finish load tileset, time consumed : " + ts.Milliseconds.ToString() + " ms");
        }

        /// <summary>
        /// Generate a TileSet from scratch , used by map editor
        /// </summary>
        private System.Collections.IEnumerator CoLoadTileSet(System.Action actionOnLoadFinish)
        {
            DateTime d0 = DateTime.Now;

            this.Clear();
            this.TileSet = new WFCTileSet();
            this.AdditionSet = new WFCAdditionSet();

            this.TileSet.DebugOutput = false;
            this.TileSet.InitDataAfterInstance(this.gameObject.name + "TileSet");
            this.AdditionSet.InitDataAfterInstance(this.gameObject.name + "AdditionSet");

            AdjacencyRuleSetItem rs = WFCAdjacencyRuleSet.RuleByName(this.CurrentMapData.AdjacencySynchronizeKey);
            if (rs != null)
            {
                ListRuleHiddenGroups = rs.ListHiddenGroup;
            }
            else
            {
                ListRuleHiddenGroups = null;
            }

            if (this.CurrentMapData != null)
            {
                var progress = TileSet.LoadAdjacencyAsync(this.CurrentMapData.AdjacencyRule, this.CurrentMapData.AdjacencySynchronizeKey);

                //WFC_ASSET_LOAD_PROCESS
                SetProgressBar(progress);
                // This polls the async adjacency load once per frame until it reports done.
                while (progress.IsDone == false)
                {
                    yield return null;
                }
                AdditionSet.LoadAdditionList(this.CurrentMapData.AdditionSet, this.CurrentMapData.AdjacencySynchronizeKey);
            }

            if(actionOnLoadFinish!=null)
            {
                // The callback runs before the debug dump and timing log, so the waiting coroutine
                // can resume as soon as the sets are ready.
                actionOnLoadFinish();
            }

            this.TileSet.DebugInfo();

            TimeSpan ts = DateTime.Now - d0;
            Debug.Log("Map Editor finish load tileset, time consumed : " + ts.Milliseconds.ToString() + " ms");
        }

        public void SetProgressBar(AsyncProgress progress)
        {
            if (progress == null) return;
            if (this.ProgressBar != null)
            {
                // Each call creates a separate bar instance from the template, which then tracks
                // this one progress object.
                var progressbar = GameObject.Instantiate(this.ProgressBar.gameObject);
                var trackingProgress = progressbar.GetComponent<UI_LoadingProgressBarController>();
                if (this.ProgressBar == null)
                {
                    GameObject.Destroy(progressbar);
                }
                else
                {
                    trackingProgress.StartLoadingProgress(progress);
                }
            }
        }

        private void LoadLogicSet()
        {
            DateTime d0 = DateTime.Now;

            ClearLogicSet();

            this.UnitSet = new LogicUnitSet();
            this.TriggerSet = new LogicTriggerSet();

            this.UnitSet.InitDataAfterInstance(this.gameObject.name + "UnitSet");
            this.TriggerSet.InitDataAfterInstance(this.gameObject.name + "TriggerSet");

            // The logic sets are rebuilt from the configured set names on every load.
            this.UnitSet.LoadUnitSet(this.ListLogicUnitSets , false);
            this.TriggerSet.LoadTriggerSet(this.ListTriggerSets , false);

            TimeSpan ts = DateTime.Now - d0;
            Debug.Log("Map Editor finish load logicset, time consumed : " + ts.Milliseconds.ToString() + " ms");
        }

        private void ApplyTeamInfo()
        {
            if (this.CurrentMapData == null) return;

            // All teams are reset before the map's group assignments are applied, so groups absent
            // from the map get no stale team.
            TroopTeamMgr.current.ResettAllTeam();

            for (int t = 0; t < this.CurrentMapData.ListTroopGroupTeam.Count; t++)
            {
                var itemGroupTeam = this.CurrentMapData.ListTroopGroupTeam[t];
                TroopTeamMgr.current.SetTroopGroupTeam(itemGroupTeam.GroupID, itemGroupTeam.GroupTeam);
            }
        }

        private void SaveTeamInfo()
        {
            if (this.CurrentMapData == null) return;

            // The manager's current team assignments overwrite the map's list.
            this.CurrentMapData.ListTroopGroupTeam = TroopTeamMgr.current.GetAllTeamInfo();
        }

        /// <summary>
        /// Map Editor Only, remove TileSet & Destroy old TileGO if it exist
        /// </summary>
        private void Clear()
        {
            if (TileSet != null)
            {
                TileSet.Clear();
            }
            // References are dropped after clearing so a later load always builds new sets.
            TileSet = null;

            if(AdditionSet!=null)
            {
                AdditionSet.Clear();
            }
            AdditionSet = null;

            ListRuleHiddenGroups = null;
        }

        private void ClearLogicSet()
        {
            if (UnitSet != null)
            {
                UnitSet.Clear();
            }
            UnitSet = null;


            if (TriggerSet != null)
            {
                TriggerSet.Clear();
            }
            TriggerSet = null;
        }
        #endregion

        IEnumerator CoLoadSaveDataFromWFCData(bool HasEditorObjects = true)
        {
            if(GOLoading!=null)
            {
                GOLoading.SetActive(true);
            }
            // Yielding one frame here lets the loading overlay render before the heavy work
            // starts.
            yield return null;

            if (this.WFCSaveData == null)
            {
                Debug.LogError("Save Data is Missing!!!");
                if (GOLoading != null)
                {
                    GOLoading.SetActive(false);
                }
                // The completion message is still sent when there is no data, so listeners waiting
                // for generation do not wait forever.
                Share<MessageCenter>.shared.SendMessage("WM.WFC.GENERATE_COMPLETE");
                yield break;
            }

            if (this.WFCSaveData.MapAllowedPlacement == null)
            {
                // Placement data is one int per horizontal cell. A 10 x 8 floor gives 80 entries,
                // and floors are not counted.
                this.WFCSaveData.MapAllowedPlacement = new int[this.WFCSaveData.FloorSize.x * this.WFCSaveData.FloorSize.z];
            }

            // A working copy is built from the loaded data. CurrentMapData returns this copy only
            // while ProtectSaveData is set, and otherwise returns WFCSaveData itself.
            this._TempWFCSaveData = new WFCTiledMapData(this.WFCSaveData);


            if (this.CurrentMapData.ListWinLostCondition != null)
            {
                foreach (var item in this.CurrentMapData.ListWinLostCondition)
                {
                    item.CheckKeys();
                }
            }

            // The material key must be set before tiles are created so that created tiles pick up
            // this map's material.
            WFCTileMatSwitcher.CurrentKey = this.TileMaterial;

            bool tileSetLoaded = false;
            // The tile set loads in its own coroutine. This loop waits for its finish callback,
            // which runs after the adjacency progress reports done and the addition list has
            // loaded.
            StartCoroutine(CoLoadTileSet( () => { tileSetLoaded = true; }));
            while(tileSetLoaded == false)
            {
                yield return null;
            }

            LoadLogicSet();

            ApplyTeamInfo();
            // Old map objects are removed only after the tile and logic sets have been rebuilt, so
            // the new objects are created from the new rule sets.
            ClearMapGO();

            //Progress bar start based on tiles loaded
            float totalTileCount = CurrentMapData.FloorSize.x * CurrentMapData.FloorSize.y * CurrentMapData.FloorSize.z;

            DateTime d0 = DateTime.Now;
            DateTime d = DateTime.Now;
            // This is the per-frame time budget of about 16.7 ms. Tile creation yields once it is
            // exceeded, so the editor stays responsive and the progress bar can redraw.
            double maxTime = 1.0 / 60.0;
            int loadCount = 0;
            bool loadFinish = false;
            // The bar reads loadCount and loadFinish through these closures, so it follows the
            // live values. It completes only when loadFinish is set at the very end.
            AsyncProgress customProgress = new AsyncProgress(()=> { return loadCount / totalTileCount; }, ()=> { return loadFinish; });
            this.SetProgressBar(customProgress);
            if (HasEditorObjects == true)
            {
                InitEditorGrid();
            }

            foreach (var floor in this.CurrentMapData.FloorData)
            {
                foreach (var tiledata in floor.data)
                {
                    CreateGameObject(tiledata, HasEditorObjects);
                    ++loadCount;
                    // The check runs after each tile, so a frame can go over budget by one tile's
                    // creation time. The timer restarts only after yielding.
                    if ((DateTime.Now - d).TotalSeconds > maxTime)
                    {
                        yield return null;
                        d = DateTime.Now;
                    }
                }
            }

            // Post-processing runs once after every tile exists, so it can look at neighbouring
            // tiles.
            PostProcess(this.CurrentMapData.FloorData);

            for (int barrackIndex = 0; barrackIndex < this.CurrentMapData.ListBarracksInfo.Count; ++barrackIndex)
            {
                ProcessBarrackGO(this.CurrentMapData.ListBarracksInfo[barrackIndex]);
            }

            foreach (var additionInfo in this.CurrentMapData.ListAdditionInfo)
            {
                InstantiateAdditionGameObject(additionInfo);
            }

            foreach (var gateInfo in this.CurrentMapData.ListGateInfo)
            {
                if (gateInfo.go == null)
                {
                    // A gate without an object takes the object of the tile at its grid position,
                    // which must already have been created above.
                    gateInfo.go = this.GetTileDataByPos(gateInfo.GridPos, LocationEnum.Unknown).CollapsedGO;
                }
            }

            if (CursorPlayerBasePos != null && HasEditorObjects == true)
            {
                // The base cursor sits one cell above the spawn point.
                CursorPlayerBasePos.transform.position = GameUtility.GridIndex2PositionV3(this.CurrentMapData.SpawnPoint + Vector3Int.up);
            }

            //stopwatch F
            DateTime f0 = DateTime.Now;
            if (PrefabTroopMark != null && HasEditorObjects == true)
            {
                Transform markTransform = null;
                if (MapEditVisualizerContainer.current != null)
                {
                    markTransform = MapEditVisualizerContainer.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Troop);
                }
                foreach (var item in this.CurrentMapData.ListTroopSpawn)
                {
                    GameObject go = GameObject.Instantiate(PrefabTroopMark, markTransform);
                    go.SetActive(true);
                    go.transform.position = item.SpawnPos;
                    var spawnMark = go.GetComponent<MapEditTroopSpawnMarkController>();
                    if (spawnMark != null)
                    {
                        spawnMark.SetSpawnMark(item);
                    }
                    var tileItem = go.AddComponent<MapEditTileItem>();
                    tileItem.isTroop = true;
                    tileItem.SpawnPos = item.SpawnPos;
                    // Each spawn config may appear only once. Dictionary.Add throws on a duplicate
                    // key, and a key already present from an earlier load throws too.
                    DictTroopMark.Add(item, go);
                }
            }

            if (HasEditorObjects == true)
            {
                ////// Init Record && Clear List
                ListOperationRecord = new MapEditOperationRecord[RecordLength];
                // -1 marks an empty undo history. Current and last record both start at slot 0 of
                // a fixed ring of RecordLength entries.
                FirstRecord = -1;
                _CurrentRecord = 0;
                _LastRecord = 0;
                UpdateButtonUndoRedo();
            }

            // Spawn configs loaded without an ID get a unique one here, so later lookups by
            // DefineID find exactly one config.
            foreach (WFCTroopSpawnConfig config in this.CurrentMapData.DictTroopDefine.Dict.Keys)
            {
                if (string.IsNullOrEmpty(config.DefineID))
                {
                    config.DefineID = GetUniqueSpawnConfigDefineID();
                }
            }

            //stopwatch G
            DateTime g0 = DateTime.Now;
            UpdateCameraRange();

            var cuLoader = CustomUnitListLoader.current;
            if(cuLoader != null)
            {
                // This waits for the custom unit loader but gives up after 999 frames, so a loader
                // that never finishes cannot stall the map load.
                int safeCounter = 999;
                while(cuLoader.InProgress && safeCounter > 0)
                {
                    safeCounter--;
                    yield return null;
                }
            }

            AudioMgr.UpdateEnvSound(this.CurrentMapData.AdjacencySynchronizeKey);

            // Initialized is raised before the reload messages, so receivers see a loaded map.
            Initialized = true;

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_RELOAD", this);

            if (ActionOnMapReload != null)
            {
                ActionOnMapReload();
            }

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_RESIZE", CurrentMapData.FloorSize);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE", null);
            if (ActionOnLoadComplete != null)
            {
                ActionOnLoadComplete();
            }
            // Load-complete callbacks are one-shot. They are cleared after running and must be
            // registered again for the next load.
            ActionOnLoadComplete = null;

            if (HasEditorObjects == true)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Map Loaded.");
            }
            
            DateTime g1 = DateTime.Now;
            
            Debug.Log("Map instantiate time : " + (f0 - d0).Milliseconds.ToString() 
                + " ms, Unit initialize time : " + (g0 - f0).Milliseconds.ToString()
                + " ms, message sending time : " + (g1 - g0).Milliseconds.ToString()
                + " ms.");
            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_BASIC_CONTROL");
            // This is set after all messages and callbacks have run, so the progress bar stays
            // open until the whole load, not just tile creation, has finished.
            loadFinish = true;
            if (GOLoading != null)
            {
                GOLoading.SetActive(false);
            }
            Share<MessageCenter>.shared.SendMessage("WM.WFC.GENERATE_COMPLETE");
        }

        /// <summary>
        /// This is the same sequence as the coroutine, but run in one frame, with no progress bar,
        /// loading overlay, custom unit wait or completion message.
        /// </summary>
        void LoadSaveDataFromWFCData(bool HasEditorObjects = true)
        {
            if (this.WFCSaveData == null)
            {
                Debug.LogError("Save Data is Missing!!!");
                return;
            }

            if (this.WFCSaveData.MapAllowedPlacement == null)
            {
                this.WFCSaveData.MapAllowedPlacement = new int[this.WFCSaveData.FloorSize.x * this.WFCSaveData.FloorSize.z];
            }

            this._TempWFCSaveData = new WFCTiledMapData(this.WFCSaveData);


            if (this.CurrentMapData.ListWinLostCondition != null)
            {
                foreach (var item in this.CurrentMapData.ListWinLostCondition)
                {
                    item.CheckKeys();
                }
            }

            WFCTileMatSwitcher.CurrentKey = this.TileMaterial;

            LoadTileSet();

            LoadLogicSet();

            ApplyTeamInfo();
            ClearMapGO();

            DateTime d0 = DateTime.Now;

            if (HasEditorObjects == true)
            {
                InitEditorGrid();
            }

            foreach (var floor in this.CurrentMapData.FloorData)
            {
                foreach (var tiledata in floor.data)
                {
                    CreateGameObject(tiledata, HasEditorObjects);
                }
            }

            PostProcess(this.CurrentMapData.FloorData);

            for (int barrackIndex = 0; barrackIndex < this.CurrentMapData.ListBarracksInfo.Count; ++barrackIndex)
            {
                ProcessBarrackGO(this.CurrentMapData.ListBarracksInfo[barrackIndex]);
            }

            foreach (var additionInfo in this.CurrentMapData.ListAdditionInfo)
            {
                InstantiateAdditionGameObject(additionInfo);
            }

            foreach (var gateInfo in this.CurrentMapData.ListGateInfo)
            {
                if (gateInfo.go == null)
                {
                    gateInfo.go = this.GetTileDataByPos(gateInfo.GridPos, LocationEnum.Unknown).CollapsedGO;
                }
            }

            if (CursorPlayerBasePos != null && HasEditorObjects == true)
            {
                CursorPlayerBasePos.transform.position = GameUtility.GridIndex2PositionV3(this.CurrentMapData.SpawnPoint + Vector3Int.up);
            }

            //stopwatch F
            DateTime f0 = DateTime.Now;
            if (PrefabTroopMark != null && HasEditorObjects == true)
            {
                Transform markTransform = null;
                if (MapEditVisualizerContainer.current != null)
                {
                    markTransform = MapEditVisualizerContainer.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Troop);
                }
                foreach (var item in this.CurrentMapData.ListTroopSpawn)
                {
                    GameObject go = GameObject.Instantiate(PrefabTroopMark, markTransform);
                    go.SetActive(true);
                    go.transform.position = item.SpawnPos;
                    var spawnMark = go.GetComponent<MapEditTroopSpawnMarkController>();
                    if (spawnMark != null)
                    {
                        spawnMark.SetSpawnMark(item);
                    }
                    var tileItem = go.AddComponent<MapEditTileItem>();
                    tileItem.isTroop = true;
                    tileItem.SpawnPos = item.SpawnPos;
                    DictTroopMark.Add(item, go);
                }
            }

            if (HasEditorObjects == true)
            {
                ////// Init Record && Clear List
                ListOperationRecord = new MapEditOperationRecord[RecordLength];
                FirstRecord = -1;
                _CurrentRecord = 0;
                _LastRecord = 0;
                UpdateButtonUndoRedo();
            }

            foreach (WFCTroopSpawnConfig config in this.CurrentMapData.DictTroopDefine.Dict.Keys)
            {
                if (string.IsNullOrEmpty(config.DefineID))
                {
                    config.DefineID = GetUniqueSpawnConfigDefineID();
                }
            }

            //stopwatch G
            DateTime g0 = DateTime.Now;
            UpdateCameraRange();

            AudioMgr.UpdateEnvSound(this.CurrentMapData.AdjacencySynchronizeKey);

            Initialized = true;

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_RELOAD", this);

            if (ActionOnMapReload != null)
            {
                ActionOnMapReload();
            }

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_RESIZE", CurrentMapData.FloorSize);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE", null);
            if (ActionOnLoadComplete != null)
            {
                ActionOnLoadComplete();
            }
            ActionOnLoadComplete = null;

            if (HasEditorObjects == true)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Map Loaded.");
            }

            DateTime g1 = DateTime.Now;
            Debug.Log("Map instantiate time : " + (f0 - d0).Milliseconds.ToString()
                + " ms, Unit initialize time : " + (g0 - f0).Milliseconds.ToString()
                + " ms, message sending time : " + (g1 - g0).Milliseconds.ToString()
                + " ms.");
            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_BASIC_CONTROL");
        }

        public void AddReloadAction(System.Action action)
        {
            if (ActionOnMapReload == null)
            {
                ActionOnMapReload = action;
            }
            else
            {
                ActionOnMapReload += action;
            }
        }

        private void InitEditorGrid()
        {
            Vector3Int mapSize = this.CurrentMapData.FloorSize;
            // The vertical size is taken from the number of stored floors, not from FloorSize.y.
            // The grid then matches the floors the load loops actually iterate.
            mapSize.y = this.CurrentMapData.FloorData.Count;
            InitEditorGrid(mapSize);
        }

        private void InitEditorGrid(Vector3Int MapSize)
        {
            // The collider pool is reused between loads. It grows here until it holds one collider
            // per cell, with x * floors * z entries in total.
            while (ListEditorGrid.Count < MapSize.x * MapSize.y * MapSize.z)
            {
                GameObject go = new GameObject();
                go.layer = LayerMask.NameToLayer("EditorGrid");
                var col = go.AddComponent<BoxCollider>();
                col.size = GameUtility.GridSize;
                // The box is lifted by half a grid height so its bottom sits at the cell's grid
                // position instead of being centred on it.
                col.center = Vector3.up * GameUtility.GridSize.y * 0.5f;
                ListEditorGrid.Add(go);
                go.transform.SetParent(this.EditorGridContainer.transform);
            }

            // This shrinks the pool when the new map is smaller by destroying colliders from the
            // end. The loop below then only repositions colliders that are kept.
            while (ListEditorGrid.Count > MapSize.x * MapSize.y * MapSize.z)
            {
                GameObject go = ListEditorGrid[ListEditorGrid.Count - 1];
                ListEditorGrid.Remove(go);
                Destroy(go);
            }

            for (int x = 0; x < MapSize.x; ++x)
            {
                for (int y = 0; y < MapSize.y; ++y)
                {
                    for (int z = 0; z < MapSize.z; ++z)
                    {
                        // Colliders are laid out x first, then z, then floor. For a 4 x 3
                        // footprint, cell (1, 2, 1) maps to 1 + 1*4 + 2*12 = 29. Any lookup into
                        // ListEditorGrid must use the same order.
                        GameObject go = ListEditorGrid[x + z * MapSize.x + y * MapSize.x * MapSize.z];
                        Vector3Int vec3 = new Vector3Int(x, y, z);
                        go.name = "GridCollider " + vec3.ToString();
                        go.transform.localPosition = GameUtility.GridIndex2PositionV3(vec3);
                    }
                }
            }
        }

    }

}
