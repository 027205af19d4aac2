/*
 * Persists which levels are completed and builds the level select list. LevelProgressRecord is a
 * JSON-serialized list of level ids with completion flags, loaded from and saved to game storage
 * under one key. The controller rebuilds its titles and level items on every enable, either from
 * its own LevelList or from the static campaign set by InitLevels, then selects the remembered
 * index a frame later. Static lastIndex and curCampaign carry focus between enables and let
 * GetNextLevel find the next playable level. Keyboard input moves focus, unlocks all items, or,
 * when held for five seconds, wipes saved progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Mivador.UI
{
    [System.Serializable]
    public class LevelProgressRecord
    {
        [System.Serializable]
        public class LevelItemRecord
        {
            public string LevelID;
            public bool Completed;
            public LevelItemRecord() { }
            public LevelItemRecord(string id, bool comp){
                LevelID = id; Completed = comp;
            } 
        } 

        public List<LevelItemRecord> LevelList;
        /// <summary>
        /// A null list means no record was loaded or created yet, and lookups then report not
        /// completed.
        /// </summary>
        public bool Initialized => LevelList != null;

        public bool GetLevelStatus(string levelID)
        {
            if(!Initialized) return false;
            // Lookups are linear, and an unknown id counts as not completed.
            LevelItemRecord item = LevelList.Find(i=>i.LevelID == levelID);
            return item != null && item.Completed;
        }

        public void SetLevelStatus(string levelID, bool status)
        {
            if (!Initialized)
            {
                LevelList = new List<LevelItemRecord>();
            }
            // Updates an existing entry in place so each id appears once; otherwise a new entry is
            // appended.
            LevelItemRecord item = LevelList.Find(i=>i.LevelID == levelID);
            if(item != null)
            {
                item.Completed = status;
                return;
            }
            LevelList.Add(new LevelItemRecord(levelID, status));
        }

        /// <summary>
        /// Clear records
        /// </summary>
        public void ResetLevelStatus()
        {
            LevelList?.Clear();
        }

    }

    public class UI_MenuLevelSelectController : MonoBehaviour
    {

        #region Configurations
        public List<MenuLevelSelectProfile> LevelList;
        public GameObject UILevelItem;
        public GameObject UITitle;
        public GameObject Container;

        [SerializeField]
        private bool clearConfigurations = true;
        /// <summary>
        /// Each entry pairs a chapter title with its level profiles; an empty title creates no
        /// title object.
        /// </summary>
        private readonly List<(string,List<MenuLevelSelectProfile>)> configurations = new List<(string, List<MenuLevelSelectProfile>)>();
        #endregion
        public UI_LevelDetailController DetailPanel;
        public UI_SceneSwitcher SceneSwitcher;

        public int FocusIndex { get; set; }
        private readonly List<UI_MenuLevelItem> item_list = new List<UI_MenuLevelItem>();
        private readonly List<(string, GameObject, Text)> titleList = new List<(string, GameObject, Text)>();
        /// <summary>
        /// Static, so the loaded progress is shared by all instances and by the static methods.
        /// </summary>
        public static LevelProgressRecord LevelProgress = new LevelProgressRecord();

        private float _countDown;
        static int lastIndex = -1;
        static MenuLevelSelect_CampaignProfile curCampaign;
        /// <summary>
        /// Records the campaign and its remembered index for the next enable and for GetNextLevel.
        /// </summary>
        public static void InitLevels(MenuLevelSelect_CampaignProfile cfg)
        {
            curCampaign = cfg;
            lastIndex = cfg.CurIndex;
        }

        void ResetConfigurations(){
            // When set, each enable shows only this component's own LevelList with no title and
            // forgets the campaign; configurations then holds one entry, so the campaign branch in
            // OnEnable is skipped.
            if(clearConfigurations){
                lastIndex = 0;
                curCampaign = null;
                configurations.Clear();
                configurations.Add((string.Empty, LevelList));
            }
        }

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnEnable()
        {
            Init();
            ResetConfigurations();
            // Campaign chapters are used only when configurations is still empty, that is, when
            // clearConfigurations is off.
            if (configurations.Count == 0 && curCampaign != null) {
                configurations.AddRange(curCampaign.GetProfiles());
            }
            foreach(var (title, profiles) in configurations){
                CreateChapter(title, profiles);
            }
            UpdateTitleLocalization(null, null);
            // The coroutine waits a frame before selecting, after the new items exist.
            StartCoroutine(CoSelectFirstLevel(lastIndex));
        }

        void Update()
        {
            LevelItemNavigation();

            // Keeps something focused: if the event system has no selection, focus returns to the
            // item at FocusIndex.
            if (item_list.Count > 0 && EventSystem.current && EventSystem.current.currentSelectedGameObject == null)
            {
                EventSystem.current.SetSelectedGameObject(item_list[FocusIndex].gameObject);
            }

            if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftCommand))
            {
                if (Input.GetKeyDown(KeyCode.L) || Input.GetKeyDown(KeyCode.A)){
                        UnlockAllLevels();
                }
            }

            //reset on ctrl+shift+r
            if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.R))
            {
                //hold it down for 5s
                _countDown += Time.unscaledDeltaTime;
                // Unscaled time is summed only while all three keys stay held, and releasing any
                // key resets it. After five seconds, the saved key is deleted and
                // InitLevelProgress writes a new empty record.
                if(_countDown > 5.0f)
                {
                    _countDown = 0.0f;
                    // Set to null so that, if nothing is loaded after the delete,
                    // InitLevelProgress creates a fresh record.
                    LevelProgress = null;
                    Singleton<GameSaveMgr>.shared.Storage.DeleteKey(_SAVE_NAME);
                    InitLevelProgress();
                    Debug.Log("Reset Level Complete Save Data");
                }
            }
            else
            {
                _countDown = 0.0f;
            }

        }

        void OnDisable()
        {
            if(curCampaign) {
                // The focused index is written back to the campaign and to the static field, so
                // the next enable or GetNextLevel starts from it.
                curCampaign.CurIndex = FocusIndex;
            }
            lastIndex = FocusIndex;
            configurations.Clear();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        void Init()
        {

            // Destroys the items and titles from the previous build. Then, if an item prefab is
            // set, it loads progress and destroys every active child of the container; inactive
            // children are kept.
            foreach (UI_MenuLevelItem item in item_list)
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }

            item_list.Clear();

            foreach(var (_, titleObj, _) in titleList)
            {
                if (titleObj != null)
                {
                    Destroy(titleObj);
                }
            }

            titleList.Clear();

            if (UILevelItem == null) return;
            if (Container == null)
            { //by default the current parent
                Container = gameObject;
            }

            InitLevelProgress();
            for(int i = Container.transform.childCount-1; i>=0; i--){
                Transform item = Container.transform.GetChild(i);
                if(item.gameObject.activeSelf)
                    Destroy(item.gameObject);
            }
            
        }

        const string _SAVE_NAME = "LEVEL_COMPLETE_SAVE_DATA";

        public static void InitLevelProgress(bool reset = false)
        {

            byte[] data = Singleton<GameSaveMgr>.shared.Storage.Load(_SAVE_NAME);
            if(data != null)
            {
                // Stored bytes are UTF-8 JSON, and a record loaded here replaces the one in
                // memory.
                LevelProgress = JsonUtility.FromJson<LevelProgressRecord>(Encoding.UTF8.GetString(data));
            }

            // When no record exists or a reset is asked, a new empty record is used in memory
            // and written.
            if (LevelProgress == null || reset)
            {
                LevelProgress = new LevelProgressRecord();
                string json = JsonUtility.ToJson(LevelProgress);
                Singleton<GameSaveMgr>.shared.Storage.Save(_SAVE_NAME, Encoding.UTF8.GetBytes(json));
            }

        }

        protected void LevelItemNavigation()
        {

            int nav_flag = 0;

            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                nav_flag = 1;
            }
            if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                nav_flag = -1;
            }

            int idx_next = FocusIndex;
            if (nav_flag > 0)
            {
                // Up moves to the previous item and down to the next, clamped to the list. The
                // move happens only if the target is interactable, so locked levels block keyboard
                // navigation.
                idx_next = Mathf.Max(0, FocusIndex - 1);
            }
            else if (nav_flag < 0)
            {
                idx_next = Mathf.Min(FocusIndex + 1, item_list.Count - 1);
            }
            if(idx_next != FocusIndex){
                if(item_list[idx_next].Toggle.interactable){
                    item_list[idx_next].OnSelect();
                }
            }
        }

        void UnlockAllLevels()
        {
            foreach (UI_MenuLevelItem uiItem in item_list)
            {
                uiItem.SetLock(false);
            }
        }

        public void OnSelectLevel(MenuLevelSelectProfile profile)
        {
            if (DetailPanel != null)
            {
                DetailPanel.gameObject.SetActive(true);
                DetailPanel.Init(profile);
                DetailPanel.DisplayLevelDetail();
            }
        }

        public void OnLoadLevel(MenuLevelSelectProfile profile)
        {
            if (SceneSwitcher != null)
            {
                SceneSwitcher.LoadSceneByProfile(profile);
            }
        }

        /// <summary>
        /// Out-of-range indices, including -1, select nothing. A toggle is switched on so that its
        /// listener performs the selection; otherwise OnSelect is called directly.
        /// </summary>
        IEnumerator CoSelectFirstLevel(int idx) {
            if(idx < 0 || idx >= item_list.Count) yield break;
            yield return null;
            if(item_list[idx].Toggle is Toggle toggle) {
                toggle.isOn = true;
            }
            else {
                item_list[idx].OnSelect();
            }
        }

        [OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
        void UpdateTitleLocalization(object w, object a)
        {
            // Each title string is used as the lookup key for its localized text.
            string suffix = LocalizeUtil.Suffix;
            foreach(var (title, _, text) in titleList) {
                string cur = LocalizeUtil.GetLocalized("Data_Campaign", suffix, "chs", title);
                text.text = cur;
            }
        }

        void CreateChapter(string title, IEnumerable<MenuLevelSelectProfile> profiles) {
            if(!string.IsNullOrEmpty(title)) {
                CreateTitle(title);
            }
            foreach(var l in profiles) {
                CreateLevel(l);
            }
        }

        void CreateTitle(string title) {
            GameObject itemObj = Instantiate(UITitle);
            if (itemObj == null) return;
            // The title is tracked only if the prefab has a Text child, so only such titles are
            // relocalized.
            if(itemObj.GetComponentInChildren<Text>() is Text label) {
                label.text = title;
                titleList.Add((title, itemObj , label));
            }
            itemObj.transform.SetParent(Container.transform);
            itemObj.transform.localScale = Vector3.one;
            itemObj.SetActive(true);
        }

        void CreateLevel(MenuLevelSelectProfile l)
        {
            if (l == null) return;
            // Completion is copied from saved progress onto the profile before the item reads it.
            if (LevelProgress != null)
            {
                l.LevelCompleted = LevelProgress.GetLevelStatus(l.LevelID);
            }
            GameObject itemObj = Instantiate(UILevelItem);
            if (itemObj == null) return;
            itemObj.transform.SetParent(Container.transform);
            itemObj.SetActive(true);
            RectTransform rect = itemObj.GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.localScale = Vector3.one;
            }
            UI_MenuLevelItem levelItem = itemObj.GetComponent<UI_MenuLevelItem>();
            if (levelItem == null) return;
            levelItem._Controller = this;
            levelItem.Init(l);
            // The index equals the item's position in item_list, which navigation and FocusIndex
            // rely on.
            levelItem.ItemIndex = item_list.Count;
            item_list.Add(levelItem);
            bool unlocked;
            // A level with requirements follows its own Unlocked flag. A level without
            // requirements is unlocked exactly when the previous item is interactable; the first
            // item compares against itself.
            if(l.LevelCompleteRequestList != null && l.LevelCompleteRequestList.Count > 0){
                unlocked = l.Unlocked;
            }else{
                unlocked = item_list[Mathf.Max(0, levelItem.ItemIndex - 1)].Toggle.interactable;
            }
            levelItem.SetLock(!unlocked);
        }


        /// <summary>
        /// Get next level in a campaign
        /// </summary>
        /// <returns> (-1, null) if not found</returns>
        public static (int idx, MenuLevelSelectProfile profile) GetNextLevel(){
            // lastIndex is a flat index across all chapters. idx starts one past it and is reduced
            // by each chapter's size until it falls inside a chapter; then the earlier chapter
            // sizes are added back. For example, with chapters of 3 and 4 levels and lastIndex 2,
            // idx 3 becomes 0 in the second chapter, and 3 is returned if that level's
            // requirements are completed.
            int chapterIdx = 0;
            int idx = lastIndex + 1;
            List<(string, List<MenuLevelSelectProfile>)> configurations = new List<(string, List<MenuLevelSelectProfile>)>();
            if(curCampaign != null) configurations.AddRange(curCampaign.GetProfiles());
            while (chapterIdx < configurations.Count) {
                var profiles = configurations[chapterIdx].Item2;
                while(idx < profiles.Count) {
                    MenuLevelSelectProfile nextLevel = profiles[idx];
                    // Null entries, and levels with any uncompleted required level, are skipped.
                    if(nextLevel == null){
                        ++idx;
                        continue;
                    }
                    bool conditionMet = true;
                    if(LevelProgress != null && nextLevel.LevelCompleteRequestList != null) {
                        // A level with no requirement list has its condition met.
                        foreach(var request in nextLevel.LevelCompleteRequestList) {
                            if(!LevelProgress.GetLevelStatus(request.LevelID)) {
                                conditionMet = false;
                                break;
                            }
                        }
                    }
                    
                    if(!conditionMet) {
                        ++idx;
                        continue;
                    }
                    for(int i=0; i<chapterIdx; i++) {
                        idx += configurations[i].Item2.Count;
                    }
                    return (idx, nextLevel);
                }

                idx -= profiles.Count;
                chapterIdx++;

            }
            return (-1, null);
        }

        /// <summary>
        /// Sets the index both on the current campaign, if any, and for GetNextLevel.
        /// </summary>
        public static void SetLastIndex(int val) {
            if(curCampaign){
                curCampaign.CurIndex = val;
            }
            lastIndex = val;
        }

    }
}
