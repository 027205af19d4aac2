/*
 * Builds the troops the player can place in the map editor and fills a container with one
 * UI_PreDefinedTroopItem per troop. Start picks the source: the save slot's heroes, the heroes on
 * the current battle chess pieces, a rebuilt copy of the sandbox list from
 * CrossSceneEnvironmentVariables, or the serialized list. It then refreshes the troop data and
 * creates the spawn view before calling Init. Items send placement requests through OnPlaceTroop
 * to the spawn view. A unit-update message refreshes the data and re-inits every item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Mivador.Campaign;


namespace Mivador.UI
{
    public class UI_PreDefinedTroopPlacement :MonoBehaviour
    {
        
        /// <summary>
        /// Default loads nothing here, so Start falls through to the sandbox list or the serialized
        /// list.
        /// </summary>
        public enum EnumLoadSource
        {
            Default,
            SaveSlot,
            Chesspiece,
        }
        
        public PreDefinedTroopList _AllTroops;
        public GameObject GOContainer;
        public GameObject PrefabTroopItem;
        public TestTiledMapEdit MapEditor;
        /// <summary>
        /// The save-slot and chess-piece sources overwrite this with the save slot's UnitCount.
        /// </summary>
        public int TotalUnitCount = 100;
        public bool UseUnitCount = false;

        /// <summary>
        /// When true, it forces the SaveSlot source whatever LoadSource says.
        /// </summary>
        public bool LoadFromSaveSlot = false;
        public EnumLoadSource LoadSource = EnumLoadSource.Default;

        [SerializeField]
        private GameObject spawnViewPrefab;
        [SerializeField]
        private RectTransform spawnViewRoot;
        [SerializeField]
        private GameObject cursorTroopPos;
        [SerializeField]
        private GameObject troopPlacementCursor;
        [SerializeField]
        private MapEditTroopSpawnMarkController troopMark;
        public GameObject GOSpawnView;
        public IDefinedTroopPlacement SpawnView;
        public TroopAbilityTipsInstance TipsInstance;
        public List<UI_PreDefinedTroopItem> ListTroops;

        // Start is called before the first frame update
        void Start()
        {
            if(MapEditor == null)
            {
                MapEditor = TestTiledMapEdit.current;
            }
            Share<MessageCenter>.shared.Register(this);
            PreDefinedTroopList troopList = null;
            if (LoadFromSaveSlot) LoadSource = EnumLoadSource.SaveSlot;
            switch (LoadSource)
            {
                case EnumLoadSource.SaveSlot:
                    {
                        troopList = GenerateTroopListFromSaveSlot();
                        break;
                    }
                case EnumLoadSource.Chesspiece:
                    {
                        troopList = GenerateTroopListFromChesspiece();
                        break;
                    }
            }
            // A generated list wins when it is not null. Next comes a new list built from the
            // sandbox entries, each using its troop's Duplicate() and MaxCount. Otherwise the
            // serialized _AllTroops stays, and it must be set in that case.
            if (troopList != null)
            {
                _AllTroops = troopList;
            }
            else if (CrossSceneEnvironmentVariables.Current != null && CrossSceneEnvironmentVariables.Current.SandboxDefinedTroopList!=null)
            {
                _AllTroops = ScriptableObject.CreateInstance<PreDefinedTroopList>();
                _AllTroops._AllTroops = new List<PreDefinedTroopList.ItemDefinedTroop>();
                foreach(var troop in CrossSceneEnvironmentVariables.Current.SandboxDefinedTroopList._AllTroops)
                {
                    _AllTroops._AllTroops.Add(new PreDefinedTroopList.ItemDefinedTroop(troop._Troop.Duplicate(), troop.MaxCount));
                }
            }
            _AllTroops.UpdateTroopData();
            if (CrossSceneEnvironmentVariables.Current != null)
            {
                // The environment setting replaces the serialized UseUnitCount.
                UseUnitCount = CrossSceneEnvironmentVariables.Current.UseUnitCount;
            }
            // Any existing spawn view is destroyed and replaced by a new one under spawnViewRoot.
            // The root takes on the prefab's sizeDelta.
            if (spawnViewPrefab)
            {
                if (GOSpawnView)
                {
                    Destroy(GOSpawnView);
                }
                var spawnViewGO = Instantiate(spawnViewPrefab, spawnViewRoot);
                var spawnViewRoomTransform = spawnViewGO.GetComponent<RectTransform>();
                if (spawnViewRoomTransform)
                {
                    spawnViewRoot.sizeDelta = spawnViewRoomTransform.sizeDelta;
                }
                var readonlyView = spawnViewGO.GetComponent<UI_MapEditTroopSpawnReadonlyView>();
                if (readonlyView)
                {
                    // The readonly view gets the scene's marker and cursor objects and becomes
                    // SpawnView.
                    readonlyView._TroopMark = troopMark;
                    readonlyView.CursorTroopPos = cursorTroopPos;
                    readonlyView.TroopPlacementCursor = troopPlacementCursor;
                    SpawnView = readonlyView;
                }
                // Inactive children are included. Only tip components with no instance of their
                // own get the shared TipsInstance.
                var tipsComponents = spawnViewGO.GetComponentsInChildren<ShowAbilityTipsOnHover>(true);
                foreach (var tc in tipsComponents)
                {
                    if(tc.TipsInstance==null)
                        tc.TipsInstance = TipsInstance;
                }
                GOSpawnView = spawnViewGO;
            }
            // Without a prefab, or when the prefab has no readonly view, any component on
            // GOSpawnView that implements IDefinedTroopPlacement is used.
            if (SpawnView == null && GOSpawnView)
            {
                SpawnView = GOSpawnView.GetComponent<IDefinedTroopPlacement>();
            }
            Init();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        /// <summary>
        /// Returns without building anything when the troops, the item prefab or the map editor is
        /// missing. Items are appended to ListTroops, and Start is the only caller here.
        /// </summary>
        public void Init()
        {
            if (_AllTroops == null)
            {
                return;
            }
            if (PrefabTroopItem == null)
            {
                return;
            }
            if (MapEditor == null)
            {
                return;
            }
            if (GOContainer == null)
            {
                GOContainer = gameObject;
            }
            int tidx = 0;
            foreach(var troop in _AllTroops._AllTroops)
            {
                // The TroopID custom property is the troop's index in the list, so the third troop
                // gets "2".
                troop._Troop.AddCustomProperty("TroopID", (tidx++).ToString());
                var goTroopItem =  GameObject.Instantiate(PrefabTroopItem);
                if (goTroopItem != null)
                {
                    var troopItem = goTroopItem.GetComponent<UI_PreDefinedTroopItem>();
                    if(troopItem != null)
                    {
                        troopItem._Controller = this;
                        troopItem.Init(troop);
                        ListTroops.Add(troopItem);
                    }
                    // SetParent keeps the world transform, so the scale is set back to one after
                    // parenting.
                    goTroopItem.transform.SetParent(GOContainer.transform);
                    goTroopItem.transform.localScale = Vector3.one;
                    goTroopItem.SetActive(true);
                }
            }
        }

        public void OnPlaceTroop(WFCTroopSpawnConfig conf , IUITroopDefItem item)
        {
            if (SpawnView != null)
            {
                SpawnView.SelectPreDefinedTroop(conf, item);
            }
        }

        
        /// <summary>
        /// 建立一个临时的自定义troop列表，内容为玩家当前所拥有的英雄和士兵（按英雄分组）
        /// </summary>
        /// <returns></returns>
        public PreDefinedTroopList GenerateTroopListFromSaveSlot()
        {
            // A missing save slot returns null, so Start falls back to the other sources. A slot
            // with no hero list gives an empty troop list, not null.
            if(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot == null)
            {
                return null;
            }
            var list = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes;
            // now creat new list
            var ret = ScriptableObject.CreateInstance<PreDefinedTroopList>();
            ret._AllTroops = new List<PreDefinedTroopList.ItemDefinedTroop>();
            if (list != null)
            {
                foreach (HeroSaveData h in list)
                {
                    // One troop per hero, with a maximum count of 1.
                    ret._AllTroops.Add(new PreDefinedTroopList.ItemDefinedTroop(new WFCTroopSpawnConfig(h), 1));
                }
            }
            TotalUnitCount = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount;
            return ret;
        }

        public PreDefinedTroopList GenerateTroopListFromChesspiece()
        {
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot == null)
            {
                return null;
            }
            // Needs both a save slot and the current battle pieces; if either is missing it
            // returns null.
            var chessPiece = Share<MapNodeMgr>.shared._CurrentBattlePiece;
            if (chessPiece == null)
            {
                return null;
            }
            var list = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes;
            // now creat new list
            var ret = ScriptableObject.CreateInstance<PreDefinedTroopList>();
            ret._AllTroops = new List<PreDefinedTroopList.ItemDefinedTroop>();
            if (list != null)
            {
                foreach (var c in chessPiece)
                {
                    // Only pieces on team 0 that list heroes are used. A hero ID that appears on
                    // two pieces is added twice.
                    if (c.ChessTeam == 0 && c.ListHeroID!=null)
                    {
                        foreach (var hid in c.ListHeroID)
                        {
                            // Find returns null for a hero ID that is not in the save, and that
                            // hero is skipped.
                            var save = list.Find(i => i.HeroID == hid);
                            if (save == null) continue;
                            // 不管里面存了啥，点塔选中材料出站的时候都按照1级士兵处理
                            save.HeroStatisticExperience = 0;
                            save.UnitStatisticExperience = 0;
                            ret._AllTroops.Add(new PreDefinedTroopList.ItemDefinedTroop(new WFCTroopSpawnConfig(save, c.ChessID), 1));
                        }
                    }
                }
            }
            TotalUnitCount = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount;
            return ret;
        }

        /// <summary>
        /// The parameters have defaults, so this can be called directly as well as through a
        /// message.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE")]
        public void MsgOnUnitUpdate(object w=null, object l=null)
        {
            if (_AllTroops != null)
            {
                _AllTroops.UpdateTroopData();
            }
            foreach (var troop in ListTroops)
            {
                if (troop != null)
                {
                    troop.Init();
                }
            }
        }
    }
}
