/*
 * Defines a serializable battle profile and the node-map cursor logic that lets a player view
 * nodes, plan a route and move a chesspiece. The profile holds a scene name, encoded map data,
 * experience settings and three groups of extra prefabs, each kept both as Addressables references
 * and as GUID strings. Init turns the strings into references, SerializeInit turns references back
 * into strings, LoadAllAssets loads the references and returns a pollable AsyncProgress, and
 * LoadBattle hands experience data to shared state before starting a scene load with the profile.
 * MapNodeSelector holds the selected chesspiece, the viewed node and a planned route, switching
 * between View and Move modes in response to input and MessageCenter messages. MapNodeTeamSettings
 * registers inspector-defined team entries with the shared MapNodeMgr on Awake.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using System;
using System.Collections.Generic;
using System.Linq;
using Mivador.UI;

#region BackendLogic

namespace Mivador.Campaign
{
    //Level profile App side representation.
    [Serializable]
    public class MapNodeBattleProfileItem : ILevelProfileAsync
    {
        /// <summary>
        /// Exposed through the interface as LevelID, so it is the key the level loader sees for
        /// this profile.
        /// </summary>
        public string BattleID;

        /// <summary>
        /// Not serialized, so a loaded or newly built profile starts with this false until Init
        /// sets it; Duplicate copies the flag as-is.
        /// </summary>
        [NonSerialized]
        public bool Initialized = false;

        /// <summary>
        /// Set only by SerializeInit, once the GUID string lists have been rebuilt from the
        /// reference lists.
        /// </summary>
        [NonSerialized]
        public bool SerializeInitialized = false;

        public string LevelSceneName;

        /// <summary>
        /// Backing store for EncodedMapData; it is ignored on read while OverrideMapdata is
        /// non-null.
        /// </summary>
        [HideInInspector]
        [SerializeField] //Serialize for editor but don't show on inspector
        string _EncodedMapData;

        /// <summary>
        /// When non-null, EncodedMapData reads its StrEncodedSaveData instead of _EncodedMapData;
        /// Init sets it back to null.
        /// </summary>
        public TestMapSaveData OverrideMapdata;

        /// <summary>
        /// LoadBattle copies this and ExpShare into both CrossSceneEnvironmentVariables.Current and
        /// a new GameLevelBonusConfig.
        /// </summary>
        public int ExpGain;
        public bool ExpShare;

        /// <summary>
        /// Holds AssetGUID strings in the same order as ListAdditionalPrefab; SerializeInit writes
        /// it and Init reads it back into references. The two lists below pair with the other two
        /// reference lists the same way.
        /// </summary>
        [HideInInspector]
        public List<string> ListPathAdditionalPrefabRes;
        [HideInInspector]
        public List<string> ListPathAdditionalMeshBakePrefabRes;
        [HideInInspector]
        public List<string> ListPathAdditionalNotDuplicatePrefabRes;

        /// <summary>
        /// Always returns null, so this profile never supplies a predefined troop list.
        /// </summary>
        public PreDefinedTroopList OverrideDefinedTroopList { get { return null; } }

        //For in editor testing purposes
        public TestMapSaveData OverrideEditorSaveData { get { return null; } }

        /// <summary>
        /// Goes through EncodedMapData, so it follows OverrideMapdata whenever that is set.
        /// </summary>
        public string StrMapSaveData 
        { 
            get 
            {
                return EncodedMapData;
            } 
        }

        /// <summary>
        /// These return the live lists, not copies, so a caller that adds or removes entries
        /// changes what LoadAllAssets will load.
        /// </summary>
        public List<AssetReference> AdditionalPrefab { get { return ListAdditionalPrefab; } }
        public List<AssetReference> AdditionalMeshBakePrefab { get { return ListAdditionalMeshBakePrefab; } }
        public List<AssetReference> AdditionalPrefabNotDuplicate { get { return ListAdditionalNotDuplicatePrefab; } }

        public string LevelID { get { return BattleID; } }

        /// <summary>
        /// Explicit interface member that maps straight to the public field of the same name.
        /// </summary>
        string ILevelProfileAsync.LevelSceneName { get { return LevelSceneName; } }

        public string EncodedMapData 
        {
            get
            {
                // For example, with an override assigned, a stored string in _EncodedMapData is
                // not returned until the override is cleared.
                if (OverrideMapdata != null)
                {
                    return OverrideMapdata.StrEncodedSaveData;
                }
                return _EncodedMapData;
            }
            set
            {
                _EncodedMapData = value;
            }
        }

        /// <summary>
        /// Rebuilds all three reference lists from their GUID lists, replacing any existing list
        /// objects; a null GUID list yields an empty reference list. It also clears OverrideMapdata
        /// first, so EncodedMapData afterwards returns the stored string.
        /// </summary>
        public void Init()
        {
            OverrideMapdata = null; 
            ListAdditionalPrefab = new List<AssetReference>();
            if (ListPathAdditionalPrefabRes != null)
            {
                foreach (var path in ListPathAdditionalPrefabRes)
                {
                    ListAdditionalPrefab.Add(new AssetReference(path));
                }
            }
            ListAdditionalMeshBakePrefab = new List<AssetReference>();
            if (ListPathAdditionalMeshBakePrefabRes != null)
            {
                foreach (var path in ListPathAdditionalMeshBakePrefabRes)
                {
                    ListAdditionalMeshBakePrefab.Add(new AssetReference(path));
                }
            }
            ListAdditionalNotDuplicatePrefab = new List<AssetReference>();
            if (ListPathAdditionalNotDuplicatePrefabRes != null)
            {
                foreach (var path in ListPathAdditionalNotDuplicatePrefabRes)
                {
                    ListAdditionalNotDuplicatePrefab.Add(new AssetReference(path));
                }
            }
            Initialized = true;
        }

        /// <summary>
        /// Reading EncodedMapData and assigning it back copies the override's encoded string into
        /// _EncodedMapData when an override is set, so it persists when serialized; with no
        /// override it leaves the value unchanged.
        /// </summary>
        public void SerializeInit()
        {
            EncodedMapData = EncodedMapData;

            // The GUID lists are always replaced with new lists, and each reference, null or not,
            // adds one entry, so every string list keeps the length and order of its reference
            // list.
            ListPathAdditionalPrefabRes = new List<string>();
            ListPathAdditionalMeshBakePrefabRes = new List<string>();
            ListPathAdditionalNotDuplicatePrefabRes = new List<string>();
            if (ListAdditionalPrefab != null)
            {
                foreach (var path in ListAdditionalPrefab)
                {
                    ListPathAdditionalPrefabRes.Add(GameObject2PathName(path));
                }
            }
            if (ListAdditionalMeshBakePrefab != null)
            {
                foreach (var path in ListAdditionalMeshBakePrefab)
                {
                    ListPathAdditionalMeshBakePrefabRes.Add(GameObject2PathName(path));
                }
            }
            if (ListAdditionalNotDuplicatePrefab != null)
            {
                foreach (var path in ListAdditionalNotDuplicatePrefab)
                {
                    ListPathAdditionalNotDuplicatePrefabRes.Add(GameObject2PathName(path));
                }
            }

            SerializeInitialized = true;
        }

        /// <summary>
        /// The copy gets the resolved EncodedMapData (override applied) in its own _EncodedMapData
        /// and keeps OverrideMapdata null. Lists are new list objects, but the AssetReference
        /// elements in them are shared with the source.
        /// </summary>
        public MapNodeBattleProfileItem Duplicate()
        {
            var ret = new MapNodeBattleProfileItem();
            ret.Initialized = Initialized;
            ret.SerializeInitialized = SerializeInitialized;

            ret.BattleID = BattleID;
            ret.LevelSceneName = LevelSceneName;
            ret.EncodedMapData = EncodedMapData;

            ret.ExpGain = ExpGain;
            ret.ExpShare = ExpShare;

            ret.ListPathAdditionalPrefabRes = (ListPathAdditionalPrefabRes != null) ? new List<string>(ListPathAdditionalPrefabRes) : null;
            ret.ListPathAdditionalMeshBakePrefabRes = (ListPathAdditionalMeshBakePrefabRes != null) ? new List<string>(ListPathAdditionalMeshBakePrefabRes) : null;
            ret.ListPathAdditionalNotDuplicatePrefabRes = (ListPathAdditionalNotDuplicatePrefabRes != null) ? new List<string>(ListPathAdditionalNotDuplicatePrefabRes) : null;
            // When a source reference list is null, the copy keeps the empty list from its field
            // initializer rather than null.
            if (ListAdditionalPrefab != null)
            {
                ret.ListAdditionalPrefab = new List<AssetReference>(ListAdditionalPrefab);
            }
            if (ListAdditionalMeshBakePrefab != null)
            {
                ret.ListAdditionalMeshBakePrefab = new List<AssetReference>(ListAdditionalMeshBakePrefab);
            }
            if (ListAdditionalNotDuplicatePrefab != null)
            {
                ret.ListAdditionalNotDuplicatePrefab = new List<AssetReference>(ListAdditionalNotDuplicatePrefab);
            }

            return ret;
        }

        /// <summary>
        /// Stores a reference by its AssetGUID; a null reference gives an empty string, which keeps
        /// list positions aligned.
        /// </summary>
        static string GameObject2PathName(AssetReference Ref)
        {
            if (Ref != null)
            {
                return Ref.AssetGUID;
            }
            return "";
        }

        /// <summary>
        /// Start as empty lists so LoadAllAssets and SerializeInit work before Init; Init replaces
        /// them.
        /// </summary>
        public List<AssetReference> ListAdditionalPrefab = new List<AssetReference>();
        public List<AssetReference> ListAdditionalMeshBakePrefab = new List<AssetReference>();
        public List<AssetReference> ListAdditionalNotDuplicatePrefab = new List<AssetReference>();

        /// <summary>
        /// Counts every entry in all three lists, then walks them: a null entry is removed from
        /// both counters, a reference whose Asset is set counts as done at once, and any other
        /// starts an async GameObject load that counts down when it completes. The returned
        /// AsyncProgress reads LoadingCount, MaxLoadingCount and Loaded through closures, so
        /// callers poll it after this returns. Each non-null reference is also appended to
        /// loadedList with a false flag.
        /// </summary>
        public AsyncProgress LoadAllAssets(List<KeyValuePair<AssetReference, bool>> loadedList = null)
        {
            int LoadingCount = 0;
            bool Loaded = false;
            int MaxLoadingCount;

            if (ListAdditionalPrefab != null)
            {
                LoadingCount += ListAdditionalPrefab.Count;
            }
            if (ListAdditionalMeshBakePrefab != null)
            {
                LoadingCount += ListAdditionalMeshBakePrefab.Count;
            }
            if (ListAdditionalNotDuplicatePrefab != null)
            {
                LoadingCount += ListAdditionalNotDuplicatePrefab.Count;
            }
            // Taken before null entries are discounted; the null branches lower it so the final
            // value counts only non-null references.
            MaxLoadingCount = LoadingCount;

            if (ListAdditionalPrefab != null)
            {
                foreach (var Ref in ListAdditionalPrefab)
                {
                    if (Ref != null)
                    {
                        if (Ref.Asset != null)
                        {
                            // A reference whose Asset is already set counts as done at once.
                            LoadingCount--;
                            if (LoadingCount <= 0)
                            {
                                Loaded = true;
                            }
                        }
                        else
                        {
                            // The lambda captures the local LoadingCount and Loaded, so its
                            // decrement is seen by the progress closures. It does not check
                            // obj.Status, so a failed load also counts as finished.
                            var handle2 = Ref.LoadAssetAsync<GameObject>();
                            handle2.Completed += delegate (UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<GameObject> obj) {
                                LoadingCount--;
                                if (LoadingCount <= 0)
                                {
                                    Loaded = true;
                                }
                            };
                        }
                        // Added with false whether the asset was already loaded or is still
                        // pending.
                        if (loadedList != null)
                        {
                            loadedList.Add(new KeyValuePair<AssetReference, bool>(Ref, false));
                        }
                    }
                    else
                    {
                        // A null entry is removed from both totals but does not set Loaded here,
                        // so a list ending in nulls relies on the check after the loops.
                        MaxLoadingCount--;
                        LoadingCount--;
                    }
                }
            }

            if (ListAdditionalMeshBakePrefab != null)
            {
                foreach (var Ref in ListAdditionalMeshBakePrefab)
                {
                    if (Ref != null)
                    {
                        if (Ref.Asset != null)
                        {
                            LoadingCount--;
                            if (LoadingCount <= 0)
                            {
                                Loaded = true;
                            }
                        }
                        else
                        {
                            var handle2 = Ref.LoadAssetAsync<GameObject>();
                            handle2.Completed += delegate (UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<GameObject> obj) {
                                LoadingCount--;
                                if (LoadingCount <= 0)
                                {
                                    Loaded = true;
                                }
                            };
                        }
                        if (loadedList != null)
                        {
                            loadedList.Add(new KeyValuePair<AssetReference, bool>(Ref, false));
                        }
                    }
                    else
                    {
                        LoadingCount--;
                        MaxLoadingCount--;
                    }
                }
            }

            if (ListAdditionalNotDuplicatePrefab != null)
            {
                foreach (var Ref in ListAdditionalNotDuplicatePrefab)
                {
                    if (Ref != null)
                    {
                        if (Ref.Asset != null)
                        {
                            LoadingCount--;
                            if (LoadingCount <= 0)
                            {
                                Loaded = true;
                            }
                        }
                        else
                        {
                            var handle2 = Ref.LoadAssetAsync<GameObject>();
                            handle2.Completed += delegate (UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<GameObject> obj) {
                                LoadingCount--;
                                if (LoadingCount <= 0)
                                {
                                    Loaded = true;
                                }
                            };
                        }
                        if (loadedList != null)
                        {
                            loadedList.Add(new KeyValuePair<AssetReference, bool>(Ref, false));
                        }
                    }
                    else
                    {
                        MaxLoadingCount--;
                        LoadingCount--;
                    }
                }
            }

            // Covers input with no pending loads: for example, three entries that are all null
            // bring both counters to 0, and empty or null lists start at 0, so the progress
            // reports done at once.
            if (LoadingCount == 0 || MaxLoadingCount == 0)
            {
                Loaded = true;
            }

            return new AsyncProgress(
                delegate {
                    // Progress is the share of non-null references finished: with 4 references and
                    // LoadingCount at 1, it reports (4 - 1) / 4 = 0.75.
                    return (MaxLoadingCount == 0) ? 1f : (((float)MaxLoadingCount - LoadingCount) / MaxLoadingCount);
                }
                , delegate {
                    // Turns true when the last pending callback runs, or is already true if
                    // nothing needed loading.
                    return Loaded;
                }
            );
        }

        /// <summary>
        /// Calls MapNodeMgr.PrepareBattle with the given list and then the shared MapNodeMgr's
        /// TempSaveMapStatus before anything leaves the scene. Experience settings go to
        /// CrossSceneEnvironmentVariables only when Current exists, but a new GameLevelBonusConfig
        /// is always set on GameData. The scene load runs as a coroutine tied to LIFETIME_SCENE and
        /// gets this profile as its source.
        /// </summary>
        public void LoadBattle(List<MapChesspiece> battleList)
        {
            MapNodeMgr.PrepareBattle(battleList);
            Share<MapNodeMgr>.shared.TempSaveMapStatus();

            if (CrossSceneEnvironmentVariables.Current != null)
            {
                CrossSceneEnvironmentVariables.Current.ExpGain = ExpGain;
                CrossSceneEnvironmentVariables.Current.ExpShare = ExpShare;
            }

            GameLevelBonusConfig bonusConfig = new GameLevelBonusConfig();
            bonusConfig.Experiences = ExpGain;
            bonusConfig.ShareExp = ExpShare;
            Singleton<GameData>.shared.LevelBonusConfig = bonusConfig;

            Singleton<CoroutineUtil>.shared.StartCoroutine(
                CurrentBaseT<UI_SceneSwitcher>.current.CoLoadSceneByProfile(this, true)
                , EnumLifeTime.LIFETIME_SCENE);
        }
    }


}
#endregion

#region Prefabs
namespace Mivador.Campaign
{
    /// <summary>
    /// In View mode only NodeCurrentView matters; in Move mode ListRouteNode is the planned path of
    /// the selected chesspiece, and its last entry is where the cursor sits.
    /// </summary>
    public class MapNodeSelector : CurrentBaseT<MapNodeSelector>
    {
        /// <summary>
        /// Nodes whose state UpdateRoutePreview has set; it is compared against ListRouteNode so
        /// nodes dropped from the route can be reset to None.
        /// </summary>
        List<MapNode> ListPreviewNode = new List<MapNode>();
        /// <summary>
        /// Ordered planned route; when it contains the chesspiece's own node that entry is not
        /// charged in TotaLAP.
        /// </summary>
        public List<MapNode> ListRouteNode;

        /// <summary>
        /// Changed only through SwitchMode, which also broadcasts the new mode.
        /// </summary>
        public MapNodeSelector.CursorState CurrentState = MapNodeSelector.CursorState.View;
        public enum CursorState
        {
            Move,
            View
        }

        /// <summary>
        /// The setter clears Selected and the AP preview on the previous piece, marks the new one
        /// selected and points ResourcePanel at it; assigning _CurrentChesspiece directly skips all
        /// of this.
        /// </summary>
        public MapChesspiece CurrentChesspiece
        {
            get
            {
                return _CurrentChesspiece;
            }
            set
            {
                if (_CurrentChesspiece != null)
                {
                    _CurrentChesspiece.Selected = false;
                    _CurrentChesspiece.UpdateAPPreview(0, true);
                }
                _CurrentChesspiece = value;
                if (_CurrentChesspiece != null)
                {
                    _CurrentChesspiece.Selected = true;
                }
                if (ResourcePanel != null)
                {
                    ResourcePanel.TargetChess = value;
                }
            }
        }

        public Mivador.UI.UI_MapNodeChessResource ResourcePanel;
        /// <summary>
        /// Public so it can be set in the inspector; Awake reads it to seed
        /// MapNodeMgr.CurrentChesspiece.
        /// </summary>
        public MapChesspiece _CurrentChesspiece;
        public GameObject GOCursor;
        public UnityEngine.GameObject GOSelectCursor;

        public MapNodeLink PrefabLinkPreview;
        public List<MapNodeLink> ListRoutePreview;

        /// <summary>
        /// The setter unmarks the old node and marks the new one, refreshing each with its own
        /// currentState; while the old node is refreshed, NodeCurrentView still returns the old
        /// value.
        /// </summary>
        public MapNode NodeCurrentView
        {
            get
            {
                return _NodeCurrentView;
            }
            set
            {
                if (_NodeCurrentView != null)
                {
                    _NodeCurrentView.selected = false;
                    _NodeCurrentView.UpdateState(NodeCurrentView.currentState);
                }
                _NodeCurrentView = value;
                if (_NodeCurrentView != null)
                {
                    _NodeCurrentView.selected = true;
                    _NodeCurrentView.UpdateState(NodeCurrentView.currentState);
                }
            }
        }

        MapNode _NodeCurrentView;

        /// <summary>
        /// Route index of the first locked node entered, or int.MaxValue when none; it caps
        /// RemainAP.
        /// </summary>
        public int blockDistance = int.MaxValue;

        /// <summary>
        /// In View mode the getter has a side effect: when no node is viewed it sets
        /// NodeCurrentView from the selected piece, else MapNodeMgr.CurrentChesspiece, else the
        /// first piece from GetActiveChesspiece(0), and returns null only if none exists. In Move
        /// mode it returns the route's last node, else the selected piece's node if that piece is
        /// active in the hierarchy, else null.
        /// </summary>
        public MapNode CurrentNode
        { 
            get 
            { 
                if(CurrentState == MapNodeSelector.CursorState.View)
                {
                    if(NodeCurrentView == null)
                    {
                        if(CurrentChesspiece != null)
                        {
                            NodeCurrentView = CurrentChesspiece.CurrentNode;
                        }
                        else
                        {
                            MapChesspiece c = MapNodeMgr.CurrentChesspiece;
                            if (c == null)
                            {
                                var lc = MapNodeMgr.GetActiveChesspiece(0);
                                if(lc.Count > 0)
                                {
                                    c = lc[0];
                                }
                            }
                            if(c != null)
                            {
                                NodeCurrentView = c.CurrentNode;
                            }
                        }
                    }
                    return NodeCurrentView;
                }
                else
                {
                    if (ListRouteNode != null && ListRouteNode.Count > 0)
                    {
                        return ListRouteNode[ListRouteNode.Count - 1]; 
                    }
                    else if(CurrentChesspiece != null && CurrentChesspiece.gameObject.activeInHierarchy)
                    {
                        return CurrentChesspiece.CurrentNode;
                    }
                    return null;
                }
            } 
        }

        /// <summary>
        /// Route length minus the chesspiece's own node: a route [A, B, C] with the piece on A
        /// costs 2. It is 0 with no route or no selected piece.
        /// </summary>
        public int TotaLAP
        {
            get
            {
                if (ListRouteNode == null)
                {
                    return 0;
                }
                if (ListRouteNode.Count == 0)
                {
                    return 0;
                }
                if (CurrentChesspiece == null)
                {
                    return 0;
                }
                int ret = ListRouteNode.Count;
                if (ListRouteNode.Contains(CurrentChesspiece.CurrentNode))
                {
                    ret--;
                }
                return ret;
            }
        }

        /// <summary>
        /// For example, 5 remaining AP with blockDistance 2 gives 2, so the route cannot be charged
        /// beyond the first locked node.
        /// </summary>
        public int RemainAP
        {
            get
            {
                if (CurrentChesspiece != null)
                {
                    return Mathf.Min(CurrentChesspiece.RemainingAP, blockDistance);
                }
                return 0;
            }
        }

        /// <summary>
        /// Registering with MessageCenter is what wires up the [OnMessage] handlers below.
        /// </summary>
        private void Awake()
        {
            base.Awake();

            ListPreviewNode = new List<MapNode>();
            ListRouteNode = new List<MapNode>();

            Share<MessageCenter>.shared.Register(this, true);

            //This ensure team swapping works properly when pass two team to Node map scene.
            if (CurrentChesspiece != null && MapNodeMgr.CurrentChesspiece == null)
            {
                MapNodeMgr.CurrentChesspiece = CurrentChesspiece;
            }
        }

        /// <summary>
        /// Places the cursor once all Awake calls have run, since CurrentNode may read MapNodeMgr
        /// state.
        /// </summary>
        private void Start()
        {
            UpdateCursorPos();
        }

        /// <summary>
        /// Unregisters before base.OnDestroy so no message reaches a destroyed selector.
        /// </summary>
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
            base.OnDestroy();
        }

        // Update is called once per frame
        void Update()
        {
            // Space confirms the planned move; in View mode ConfirmMove does nothing.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                ConfirmMove();
            }
        }

        /// <summary>
        /// w and l are optional boxed bools from the message. With w true and a piece selected, the
        /// route is reset to the piece's node and, if l is also true, rebuilt as a direct path to
        /// its stored target. Otherwise the route preview, node detail, block-switch button and
        /// camera focus are refreshed. It returns early when CurrentNode is null.
        /// </summary>
        [OnMessage("WM.NODEMAP.UPDATE.SELECTOR")]
        public void UpdateCursorPos(object w = null, object l = null)
        {
            var node = CurrentNode;

            if (node == null)
            {
                return;
            }

            bool ResetToNode = (w != null) ? ((bool)w) : false;
            bool DirectMove = (l != null) ? ((bool)l) : false;

            if (ResetToNode)
            {
                if (CurrentChesspiece != null)
                {
                    // Read before ResetCursorToNode, because in Move mode that call sets
                    // CurrentTargetNode to the piece's current node and the stored target would be
                    // lost.
                    MapNode TargetNode = MapNodeMgr.NodeByKey(CurrentChesspiece.CurrentTargetNode);
                    ResetCursorToNode();
                    if (DirectMove)
                    {
                        MoveCursorToNode(TargetNode, true);
                    }
                }
            }
            else
            {
                UpdateRoutePreview();

                Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.SHOW.DETAIL",
                        CurrentNode.Profile);

                bool oppositeOfCurrent = false;

                switch (CurrentState)
                {
                    case MapNodeSelector.CursorState.Move:
                        // Move mode is entered through SelectChess, which sets CurrentChesspiece
                        // first, so it is dereferenced without a check.
                        oppositeOfCurrent = CurrentChesspiece.CurrentNode.NodeOpposite != null;
                        break;
                    case MapNodeSelector.CursorState.View:
                        break;
                }

                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", oppositeOfCurrent, "BTN_BLOCK_SWITCH");

                // Assumes the node has a NodeBlock with a camera focus object.
                NodeMapCameraController.SetFocus(node.NodeBlock.GOCameraFocus);
            }
        }

        /// <summary>
        /// Skipped entirely, including the AP preview, when PrefabLinkPreview is not assigned. Null
        /// route entries are dropped first, nodes that left the route go back to None, and only
        /// nodes newly in the route get a state; nodes already previewed are not re-evaluated.
        /// </summary>
        public void UpdateRoutePreview()
        {
            if (PrefabLinkPreview == null)
            {
                return;
            }
            if (ListRoutePreview == null)
            {
                ListRoutePreview = new List<MapNodeLink>();
            }
            if (ListPreviewNode == null)
            {
                ListPreviewNode = new List<MapNode>();
            }
            List<MapNode> ListToRemove = new List<MapNode>();
            List<MapNode> ListToAdd = new List<MapNode>();
            ListRouteNode.RemoveAll(delegate (MapNode i) { return i == null; });
            foreach (MapNode node in ListPreviewNode)
            {
                if (!ListRouteNode.Contains(node))
                {
                    ListToRemove.Add(node);
                }
            }
            foreach (MapNode node in ListToRemove)
            {
                ListPreviewNode.Remove(node);
                node.UpdateState(EnumNodeStatus.None);
            }
            foreach (MapNode node in ListRouteNode)
            {
                if (!ListPreviewNode.Contains(node))
                {
                    ListToAdd.Add(node);
                    int i = ListRouteNode.IndexOf(node);
                    EnumNodeStatus es = EnumNodeStatus.Highlighted;
                    // The index equals steps taken when index 0 is the piece's own node: with
                    // RemainAP 2 and route [A, B, C, D], D at index 3 is marked Invalid while C at
                    // index 2 is not.
                    if (i > RemainAP)
                    {
                        es |= EnumNodeStatus.Invalid;
                    }
                    node.UpdateState(es);
                }
            }
            ListPreviewNode.AddRange(ListToAdd);

            if (CurrentChesspiece != null)
            {
                // Shows at most RemainAP points; the second argument is true only when the whole
                // route is affordable.
                CurrentChesspiece.UpdateAPPreview(Mathf.Min(TotaLAP,RemainAP), (RemainAP >= TotaLAP));
            }
        }

        /// <summary>
        /// Returns false for a null node, or in direct Move mode when a locked node stops the path
        /// before its end; otherwise true. The target is recorded as the requested node even when
        /// the route stops short. It always updates the virtual cursor and then UpdateCursorPos.
        /// </summary>
        public bool MoveCursorToNode(MapNode node, bool direct = false)
        {
            if (node == null)
            {
                return false;
            }
            var ret = true;
            switch (CurrentState)
            {
                case MapNodeSelector.CursorState.Move:
                    //Clear path first
                    if (direct)
                    {
                        // FindPath runs for team 0 from the piece's node; ResetCursorToNode then
                        // seeds the route with that node, so a path starting there only truncates
                        // the route to it in AddNodeToRoute.
                        var path = MapNodeMgr.FindPath(
                            0
                            , CurrentChesspiece.CurrentNode
                            , node
                            , true);
                        ResetCursorToNode();
                        foreach (var p in path)
                        {
                            if (!AddNodeToRoute(p))
                            {
                                // For a 4-node path, a lock reached at index 3 gives 3 + 1 == 4,
                                // true; a lock at index 1 gives false and leaves the route ending
                                // on that locked node.
                                ret = path.IndexOf(p) + 1 == path.Count; //In this mode, allow to move into locked area, but not beyond.
                                break;
                            }
                        }
                    }
                    else
                    {
                        AddNodeToRoute(node);
                    }
                    CurrentChesspiece.CurrentTargetNode = node.NodeID;
                    break;
                case MapNodeSelector.CursorState.View:
                    NodeCurrentView = node;
                    break;
            }
            CurrentBaseT<UI_MapNodeVirtualCursor>.current.SetCurrentNode(node);
            UpdateCursorPos();
            return ret;
        }

        /// <summary>
        /// A node already in the route cuts everything after it, and blockDistance resets once the
        /// route is no longer longer than it. A new node is appended; if the route end it follows
        /// is locked for the piece's team, that end's index becomes blockDistance. Requires a
        /// selected chesspiece and Move mode, since CurrentNode must be the route end. Returns
        /// whether the new end is unlocked.
        /// </summary>
        public bool AddNodeToRoute(MapNode node)
        {
            if (node != null)
            {
                if (ListRouteNode.Contains(node))
                {
                    int i = ListRouteNode.IndexOf(node);
                    ListRouteNode.RemoveRange(i + 1, ListRouteNode.Count - i - 1);
                    if (ListRouteNode.Count <= blockDistance)
                    {
                        blockDistance = int.MaxValue;
                    }
                    NodeCurrentView = node;
                }
                else
                {
                    var lastNode = CurrentNode;
                    if (lastNode != null && lastNode.NodeLocked(CurrentChesspiece.ChessTeam))
                    {
                        // For example, route [A, B] with B locked gives nodePos 1, so after adding
                        // C the route is capped at 1 AP.
                        int nodePos = ListRouteNode.Count - 1;
                        if (blockDistance > nodePos)
                        {
                            blockDistance = nodePos;
                        }
                    }
                    ListRouteNode.Add(node);
                    NodeCurrentView = node;
                }
            }
            return !CurrentNode.NodeLocked(CurrentChesspiece.ChessTeam);
        }

        /// <summary>
        /// Clears the route, block and view, then moves to the given node or, by default, the
        /// piece's node. In Move mode that node becomes the first route entry and the piece's
        /// target; in View mode it becomes the viewed node.
        /// </summary>
        public void ResetCursorToNode(MapNode node = null)
        {
            ListRouteNode.Clear();
            blockDistance = int.MaxValue;
            NodeCurrentView = null;
            if (node == null)
            {
                if (CurrentChesspiece != null)
                {
                    node = CurrentChesspiece.CurrentNode;
                }
                else
                {
                    // With NodeCurrentView just cleared, in View mode CurrentNode re-derives a
                    // node from the managers.
                    node = CurrentNode;
                }
            }
            MoveCursorToNode(node);
        }

        /// <summary>
        /// Only in Move mode; the piece's current node performs the teleport, so a piece must be
        /// selected.
        /// </summary>
        public void MoveChessBackToOpposite()
        {
            if (CurrentState == MapNodeSelector.CursorState.View)
            {
                return;
            }
            CurrentChesspiece.CurrentNode.TeleportToOppositeSide(CurrentChesspiece);
        }

        public void ConfirmMove()
        {
            switch (CurrentState)
            {
                case MapNodeSelector.CursorState.Move:
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "BTN_BLOCK_SWITCH");
                    // Passes a copy so later edits to ListRouteNode do not change the move in
                    // progress.
                    CurrentChesspiece.MoveToNode(new List<MapNode>(ListRouteNode), spendAP: true);
                    break;
                case MapNodeSelector.CursorState.View:
                    
                    break;
            }
        }

        /// <summary>
        /// Only sets the mode and broadcasts it; the route is left untouched. Entering View also
        /// calls MapNodeMgr.ResetDistance.
        /// </summary>
        public void SwitchMode(CursorState state)
        {
            CurrentState = state;
            switch (state)
            {
                case CursorState.Move:
                    Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.SELECTOR.MODE.CHANGE", "Move");
                    break;
                case CursorState.View:
                    Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.SELECTOR.MODE.CHANGE", "View");
                    MapNodeMgr.ResetDistance();
                    break;
            }
        }

        //Select and move to the first selectable chess at current node, or else the first active chess.
        public bool SelectChess()
        {
            // Returns false without a node under the cursor, without a current team, or when the
            // current team's ID is not 0.
            var node = CurrentNode;
            if (node == null)
            {
                return false;
            }
            var currentTeam = Share<MapNodeMgr>.shared.CurrentTeam;
            if (currentTeam == null)
            {
                return false;
            }
            if (currentTeam.TeamID != 0)
            {
                return false;
            }
            // Each key is resolved with ChesspieceByKey and assumed to give a piece; the first one
            // of team 0 at the node wins.
            foreach (var cp in node._Item.Progress.CurrentChesspieces)
            {
                var pp = MapNodeMgr.ChesspieceByKey(cp);
                if (pp.ChessTeam == 0)
                {
                    CurrentChesspiece = pp;
                    if (GOSelectCursor != null)
                    {
                        GOSelectCursor.SetActive(true);
                        GOSelectCursor.transform.position = CurrentChesspiece.transform.position;
                    }
                    // The mode switch must come before MoveCursorToNode, which in View mode would
                    // only change the viewed node instead of building the route to the stored
                    // target.
                    SwitchMode(CursorState.Move);
                    MoveCursorToNode(
                        MapNodeMgr.NodeByKey(CurrentChesspiece.CurrentTargetNode), true);
                    Debug.Log("Chess " + pp.ChessID + " Has been picked up");
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "BTN_CHESS_SELECT");
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "NODE_DETAIL");
                    return true;
                }
            }

            // Fallback when no team-0 piece is on the node: the first entry of
            // GetActiveChesspiece() with no argument.
            var cls = MapNodeMgr.GetActiveChesspiece();
            if (cls != null && cls.Count > 0)
            {
                var cp = cls[0];
                CurrentChesspiece = cp;
                if (GOSelectCursor != null)
                {
                    GOSelectCursor.SetActive(true);
                    GOSelectCursor.transform.position = CurrentChesspiece.transform.position;
                }
                SwitchMode(CursorState.Move);
                MoveCursorToNode(
                    MapNodeMgr.NodeByKey(CurrentChesspiece.CurrentTargetNode), true);
                Debug.Log("Chess " + cp.ChessID + " Has been picked up");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "BTN_CHESS_SELECT");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "NODE_DETAIL");
                return true;
            }
            return false;
        }

        /// <summary>
        /// The view is taken from CurrentNode before the piece is cleared, so it stays where the
        /// route ended. Clearing the piece also resets its AP preview, and UpdateRoutePreview with
        /// an empty route sets every previewed node back to None.
        /// </summary>
        public void UnselectChess()
        {
            NodeCurrentView = CurrentNode;
            CurrentChesspiece = null;
            ListRouteNode.Clear();
            blockDistance = int.MaxValue;

            if (GOSelectCursor != null)
            {
                GOSelectCursor.SetActive(false);
            }
            UpdateRoutePreview();
            SwitchMode(CursorState.View);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "BTN_CHESS_SELECT");
            // Node detail is shown only on team 0's turn; CurrentTeam is assumed non-null here.
            if (Share<MapNodeMgr>.shared.CurrentTeam.TeamID == 0)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true, "NODE_DETAIL");
            }
            else
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "NODE_DETAIL");
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "BTN_BLOCK_SWITCH");
            Debug.Log("Chess has been dropped");
        }

        /// <summary>
        /// w must be a boxed int team ID; the selection is always dropped, and for team 0 a piece
        /// is picked again at once.
        /// </summary>
        [OnMessage("WM.NODEMAP.ROUND.START")]
        public void OnRoundChange(object w, object l)
        {
            UnselectChess();
            if ((int)w == 0)
            {
                SelectChess();
            }
        }

        /// <summary>
        /// In Move mode the piece is dropped and picked again so the route is rebuilt against the
        /// new node states; View mode is left alone.
        /// </summary>
        [OnMessage("WM.NODEMAP.NODE.STATUS.UPDATE")]
        public void OnNodeStateUpdate(object w, object l)
        {
            if (CurrentState == CursorState.Move)
            {
                UnselectChess();
                SelectChess();
            }
        }
    }
}

namespace Mivador.Campaign
{
    /// <summary>
    /// Registers each entry with the shared MapNodeMgr during Awake; ListTeamSettings must be
    /// non-null or the loop throws.
    /// </summary>
    public class MapNodeTeamSettings : MonoBehaviour
    {
        public List<MapNodeTeamInfoItem> ListTeamSettings;
        private void Awake()
        {
            foreach(var i in ListTeamSettings)
            {
                Share<MapNodeMgr>.shared.Register(i);
            }
        }
    }

    /// <summary>
    /// Serializable so teams can be filled in through the inspector list on MapNodeTeamSettings.
    /// </summary>
    [Serializable]
    public class MapNodeTeamInfoItem
    {
        public int TeamID;
        public string TeamName;
        public SerializableTexture TexTeamIcon;
    }

}
#endregion
