/*
 * Keeps an in-memory index of custom units and unit sets keyed by ID, built from built-in
 * Resources folders plus the files listed by MapEditSaveDataMgr. A lazily created instance starts
 * CoLoadLocalList in Awake, which spreads file parsing over frames, fills both dictionaries and
 * then broadcasts WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE. Later edits go through UpdateLocalUnitData and
 * UpdateLocalSetData, which only queue them. Update drains the queues under a per-frame time
 * budget, writing to the dictionaries and to storage, and OnDestroy flushes whatever is left.
 */
using LORVIRA;
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using Mivador.UI;
using UnityEngine;

namespace Mivador
{
    public class CustomUnitListLoader : MonoBehaviour
    {
        /// <summary>
        /// Backing field for current; the first instance to wake claims it, while later instances
        /// leave it alone but still run their own load.
        /// </summary>
        private static CustomUnitListLoader _current;

        public static CustomUnitListLoader current
        {
            get
            {
                // With no instance yet, a new GameObject gets the component; AddComponent runs
                // Awake at once, so loading also starts from here.
                if (_current == null)
                {
                    var gameObj = new GameObject("Unit Loader");
                    _current = gameObj.AddComponent<CustomUnitListLoader>();
                }

                return _current;
            }
        }

        /// <summary>
        /// Sets Update's per-frame budget for queued edits: 60 gives 1/60, about 0.0167 seconds.
        /// </summary>
        public int targetFps = 60;
        
        private bool _isInit = false;
        private Dictionary<string, CustomUnitData> ListLocalUnits = new Dictionary<string, CustomUnitData>();
        private Dictionary<string, CustomUnitSetData> ListLocalSets = new Dictionary<string, CustomUnitSetData>();

        /// <summary>
        /// Source assets for LoadEditorUnitData, which numbers them in this list's order.
        /// </summary>
        public List<CustomUnitDataItem> ListEditorUnits = new List<CustomUnitDataItem>();

        public IEnumerable<CustomUnitData> LoadedUnits => ListLocalUnits.Values;
        public IEnumerable<CustomUnitSetData> LoadedSets => ListLocalSets.Values;

        /// <summary>
        /// Returns null for an unknown ID; a null unitID makes the dictionary lookup throw.
        /// </summary>
        public CustomUnitData GetUnit(string unitID)
        {
            if (ListLocalUnits == null || !ListLocalUnits.TryGetValue(unitID, out var data)) return null;
            
            return data;
        }

        /// <summary>
        /// True while the startup load runs or while either edit queue still holds entries waiting
        /// for Update.
        /// </summary>
        public bool InProgress => _isInit || (WLUnitData != null && WLUnitData.Count > 0) || (WLSetData != null && WLSetData.Count > 0);

        private void Awake()
        {
            if (_current == null)
            {
                _current = this;
            }
            // Loads with a budget of 1/60 second of parse time per frame before yielding.
            StartCoroutine(CoLoadLocalList(1.0 / 60));
        }

        /// <summary>
        /// Synchronous form of CoLoadLocalList without the wait, the yielding or the broadcast; it
        /// uses Add, so an ID already in the dictionaries, or repeated across sources, throws
        /// ArgumentException.
        /// </summary>
        public void LoadLocalList()
        {
            var tStart = System.DateTime.Now;
            
            var allUnitData = Singleton<MapEditSaveDataMgr>.shared.GetAllUnitData();
            var allSetData = Singleton<MapEditSaveDataMgr>.shared.GetAllSetData();

            var loadingUnitData = new List<CustomUnitData>();
            var loadingSetData = new List<CustomUnitSetData>();

            var loadCount = 0;
            var setLoadCount = 0;
            
            var buildInUnitData = LoadBuildInUnitData();
            
            loadingUnitData.AddRange(buildInUnitData.unit);
            loadingSetData.AddRange(buildInUnitData.set);
                
            foreach (var fileInfo in allUnitData)
            {
                var data = Singleton<MapEditSaveDataMgr>.shared.GetUnitData(fileInfo);
                if (data != null)
                {
                    loadingUnitData.Add(data);
                    loadCount++;
                }
            }

            foreach (var fileInfo in allSetData)
            {
                var data = Singleton<MapEditSaveDataMgr>.shared.GetSetData(fileInfo);
                if (data != null)
                {
                    loadingSetData.Add(data);
                    setLoadCount++;
                }
            }

            var tParse = System.DateTime.Now;

            foreach (var unit in loadingUnitData) {
                ListLocalUnits.Add(unit.UnitID, unit);
            }
            foreach (var batch in loadingSetData) {
                ListLocalSets.Add(batch.SetID, batch);
            }
        }

        /// <summary>
        /// tl is the parse time in seconds allowed per frame; zero or less loads everything in one
        /// frame once the wait ends. Time accumulates across both file loops: with tl at 1/60,
        /// files taking 6 ms each yield after the third (18 ms), and then the count restarts at
        /// zero.
        /// </summary>
        public IEnumerator CoLoadLocalList(double tl = -1)
        {
            _isInit = true;
            var tStart = System.DateTime.Now;

            // Nothing is read until an EquipmentInventoryMgr exists; until then the coroutine
            // checks again once per frame.
            while (CurrentBaseT<EquipmentInventoryMgr>.current == null) {
                yield return null;
            }

            
            var allUnitData = Singleton<MapEditSaveDataMgr>.shared.GetAllUnitData();
            var allSetData = Singleton<MapEditSaveDataMgr>.shared.GetAllSetData();

            var loadingUnitData = new List<CustomUnitData>();
            var loadingSetData = new List<CustomUnitSetData>();

            var loadCount = 0;
            var setLoadCount = 0;
            
            // Built-in entries go first, so in the merge below they win over saved units with the
            // same ID.
            var buildInUnitData = LoadBuildInUnitData();
            
            loadingUnitData.AddRange(buildInUnitData.unit);
            loadingSetData.AddRange(buildInUnitData.set);

            var t1 = 0.0;
            var step = 0;
            
            foreach (var fileInfo in allUnitData)
            {
                var st = System.DateTime.Now;
                var data = Singleton<MapEditSaveDataMgr>.shared.GetUnitData(fileInfo);
                if (data != null)
                {
                    loadingUnitData.Add(data);
                    loadCount++;
                }

                var ed = System.DateTime.Now;
                t1 += (ed - st).TotalSeconds;
                if (tl > 0 && t1 > tl) {
                    yield return null;
                    step++;
                    t1 = 0;
                }
            }
            
            foreach (var fileInfo in allSetData)
            {
                var st = System.DateTime.Now;
                var data = Singleton<MapEditSaveDataMgr>.shared.GetSetData(fileInfo);
                if (data != null)
                {
                    loadingSetData.Add(data);
                    setLoadCount++;
                }
                var ed = System.DateTime.Now;
                t1 += (ed - st).TotalSeconds;
                if (tl > 0 && t1 > tl) {
                    yield return null;
                    step++;
                    t1 = 0;
                }
            }

            var tParse = System.DateTime.Now;

            foreach (var unit in loadingUnitData)
            {
                // TryAdd keeps the first unit for a repeated ID and drops later ones, while sets
                // use Add and throw on a repeated SetID.
                ListLocalUnits.TryAdd(unit.UnitID, unit);
            }
            foreach (var u in loadingSetData)
            {
                ListLocalSets.Add(u.SetID, u);
            }
            
            // Sent only after both dictionaries are filled, so listeners see the complete lists.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE");
            
            _isInit = false;
        }

        /// <summary>
        /// Sets the delete flag on the caller's own object and queues it; nothing is saved or
        /// removed until Update or OnDestroy processes it. Null data is ignored.
        /// </summary>
        public void UpdateLocalUnitData(CustomUnitData data, bool delete = false)
        {
            if (WLUnitData == null) {
                WLUnitData = new Queue<CustomUnitData>();
            }

            if (data != null) {
                data._deleteFlag = delete;
                WLUnitData.Enqueue(data);
            }
        }
        
        public void UpdateLocalSetData(CustomUnitSetData data, bool delete = false)
        {
            if (WLSetData == null) {
                WLSetData = new Queue<CustomUnitSetData>();
            }

            if (data != null) {
                data._deleteFlag = delete;
                WLSetData.Enqueue(data);
            }
        }

        
        /// <summary>
        /// Pending edits in arrival order, drained by Update under the frame budget and by
        /// OnDestroy in full.
        /// </summary>
        private Queue<CustomUnitData> WLUnitData = new Queue<CustomUnitData>();
        private Queue<CustomUnitSetData> WLSetData = new Queue<CustomUnitSetData>();

        /// <summary>
        /// Builds one set per entry in the default preference's ListBuildInSets from the Resources
        /// folder CustomUnits/&lt;SetName&gt;, returning the Duplicate results of the assets with
        /// localized names and BUILD_IN_ prefixed IDs.
        /// </summary>
        private (List<CustomUnitData> unit, List<CustomUnitSetData> set) LoadBuildInUnitData()
        {
            var units = new List<CustomUnitData>();
            var sets = new List<CustomUnitSetData>();
            
            var preference = MapEditPreferencesBase<UnitManagementPreferences>.DefaultPreference;
            if (preference != null) {
                // editorOnly is fixed at true here, so every set marked EditorOnly is skipped, and
                // SetHidden below is always false for the sets that reach it.
                var editorOnly = true;
                if (preference.ListBuildInSets != null) {
                    foreach (var buildInSet in preference.ListBuildInSets) {
                        if (buildInSet.EditorOnly && editorOnly) continue;
                        var setPath = $"CustomUnits/{buildInSet.SetName}";
                        var setRes = Resources.LoadAll<CustomUnitSetItem>(setPath);
                        CustomUnitSetData dataSet = null;
                        // The first CustomUnitSetItem in the folder supplies the set's metadata;
                        // without one, a default set is built that carries only the localized
                        // folder name.
                        if (setRes.Length > 0) {
                            dataSet = setRes[0].SetDataItem.Duplicate();
                            dataSet.ColorID = -1;
                            dataSet.IconID = -1;
                            dataSet.SetName = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", dataSet.SetName);
                        }
                        else {
                            dataSet = new CustomUnitSetData();
                            dataSet.SetDataLocalize();
                            dataSet.SetDescription = "";
                            dataSet.ColorID = -1;
                            dataSet.CustomColor = Color.white;
                            dataSet.SetName = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", buildInSet.SetName);
                        }
                        
                        // A set named Knights gets the ID BUILD_IN_Knights whatever ID its asset
                        // held; its unit list is then cleared and rebuilt from the folder's unit
                        // assets.
                        dataSet.SetID = $"BUILD_IN_{buildInSet.SetName}";
                        dataSet.SetSource = CustomUnitSetData.EnumSetSource.BUILD_IN;
                        dataSet.ListUnitID.Clear();
                        
                        var unitRes = Resources.LoadAll<CustomUnitDataItem>(setPath);
                        // Holds the unprefixed unit IDs taken so far in this set, so that
                        // regenerated IDs can avoid them.
                        var idList = new HashSet<string>();
                        dataSet.SetHidden = buildInSet.EditorOnly && editorOnly;
                        var idPrefix = $"BUILD_IN_{buildInSet.SetName}_";
                        var delayRegen = new List<(CustomUnitDataItem res, CustomUnitData data)>();

                        foreach (var unitAsset in unitRes) {
                            var data = unitAsset.UnitDataItem.Duplicate();
                            data.CustomUnitName = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", data.CustomUnitName);
                            
                            // Units whose asset has no ID are deferred until every explicit ID in
                            // the set is known; until then their unprefixed ID sits in ListUnitID
                            // as a placeholder.
                            if (string.IsNullOrEmpty(unitAsset.UnitDataItem.UnitID)) {
                                delayRegen.Add((unitAsset, data));
                            }
                            else {
                                idList.Add(data.UnitID);
                                // For example, ID A1 in set Knights becomes BUILD_IN_Knights_A1.
                                data.UnitID = idPrefix + data.UnitID;
                            }
                            // A unit without a Body portrait part gets one built from its UnitKey,
                            // coloured with TroopColorUI(0).
                            if (data.CustomizedPortrait.ListParts.Find(i => i.Key == "Body") == null) {
                                data.CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", data.UnitKey));
                                data.CustomizedPortrait.ColorBody = CurrentBaseT<TroopColorMgr>.current.TroopColorUI(0);
                            }

                            data._Init = true;
                            data.allowEdit = false;
                            data.SerializeInit();
                            units.Add(data);
                            dataSet.ListUnitID.Add(data.UnitID);
                        }

                        foreach (var delay in delayRegen) {
                            // IndexOf finds the first entry still holding this unit's placeholder
                            // ID; earlier deferred units have already replaced theirs, so equal
                            // placeholders are filled slot by slot in order.
                            var listIndex = dataSet.ListUnitID.IndexOf(delay.data.UnitID);
                            // ReGenerateID repeats until the result differs from every ID already
                            // used in this set, and the ID is then prefixed like the others.
                            do {
                                delay.data.ReGenerateID();
                            } while (idList.Contains(delay.data.UnitID));
                            
                            idList.Add(delay.data.UnitID);
                            delay.data.UnitID = idPrefix + delay.data.UnitID;
                            if (listIndex >= 0) dataSet.ListUnitID[listIndex] = delay.data.UnitID;
                        }
                        
                        // Hidden sets are left out of the result, but their units were still added
                        // to units above.
                        if (!dataSet.SetHidden) sets.Add(dataSet);
                    }
                }
            }

            return (units, sets);
        }

        /// <summary>
        /// Wraps ListEditorUnits into one EDITOR-source set with IDs EDITOR_UNIT_0, EDITOR_UNIT_1
        /// and so on in list order. It also rebuilds _dictCache, mapping each ID to its asset, and
        /// UpdateUnit treats those IDs as locked. Editor units stay editable.
        /// </summary>
        private (List<CustomUnitData> unit, List<CustomUnitSetData> set) LoadEditorUnitData()
        {
            var units = new List<CustomUnitData>();
            var sets = new List<CustomUnitSetData>();
            var preference = MapEditPreferencesBase<UnitManagementPreferences>.DefaultPreference;

            _dictCache = new Dictionary<string, CustomUnitDataItem>();
            
            var dataSet = new CustomUnitSetData(
                "EDITOR_SET_EDITOR_UNITS", 
                $"编辑器单位", 
                $"-", 
                CustomUnitSetData.EnumSetSource.EDITOR);
            dataSet.ListUnitID.Clear();
            var n = 0;
            foreach (var unitAsset in ListEditorUnits) {
                var data = unitAsset.UnitDataItem.Duplicate();
                data.editorUnit = true;
                data.UnitID = $"EDITOR_UNIT_{n++}";
                _dictCache.Add(data.UnitID, unitAsset);
                if (data.CustomizedPortrait.ListParts.Find(i => i.Key == "Body") == null) {
                    data.CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", data.UnitKey));
                    data.CustomizedPortrait.ColorBody = CurrentBaseT<TroopColorMgr>.current.TroopColorUI(0);
                }
                data._Init = true;
                data.allowEdit = true;
                data.SerializeInit();
                units.Add(data);
                dataSet.ListUnitID.Add(data.UnitID);
            }
            sets.Add(dataSet);

            return (units, sets);
        }


        /// <summary>
        /// Null until LoadEditorUnitData runs; while it is null, UpdateUnit treats no ID as locked.
        /// </summary>
        private Dictionary<string, CustomUnitDataItem> _dictCache = null;
        
        /// <summary>
        /// Drains the unit queue, then the set queue, from one shared budget of 1/targetFps
        /// seconds. Each loop checks the budget only after an item, so a non-empty queue always
        /// gets at least one item per frame. At 60 fps with units taking 10 ms each, the first
        /// leaves 6.7 ms, the second drives the budget below zero, and the third waits for the next
        /// frame.
        /// </summary>
        private void Update()
        {
            var bUpdated = false;
            var remainTime = 1.0 / targetFps;
            if (WLUnitData != null) {
                while (WLUnitData.TryDequeue(out var unit)) {
                    if (unit == null) continue;
                    var t1 = System.DateTime.Now;
                    UpdateUnit(unit);
                    bUpdated = true;
                    var t2 = System.DateTime.Now;
                    remainTime -= (t2 - t1).TotalSeconds;
                    if (remainTime < 0) break;
                }
            }

            if (WLSetData != null) {
                while (WLSetData.TryDequeue(out var set)) {
                    if (set == null) continue;
                    var t1 = System.DateTime.Now;
                    UpdateSet(set);
                    var t2 = System.DateTime.Now;
                    remainTime -= (t2 - t1).TotalSeconds;
                    if (remainTime < 0) break;
                }
            }

            // The update message goes out only when a unit was processed; a frame that handles
            // only sets sends none.
            if (bUpdated) {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE");
            }
        }

        /// <summary>
        /// Processes every remaining queued edit with no time budget, so pending saves and deletes
        /// still reach storage.
        /// </summary>
        private void OnDestroy()
        {
            if (WLUnitData != null) {
                while (WLUnitData.TryDequeue(out var unit)) {
                    if (unit == null) continue;
                    UpdateUnit(unit);
                }
            }
            if (WLSetData != null) {
                while (WLSetData.TryDequeue(out var set)) {
                    if (set == null) continue;
                    UpdateSet(set);
                }
            }
        }

        /// <summary>
        /// Unit IDs present in _dictCache are neither saved nor deleted, yet are still passed to
        /// RefreshTroopList. Other units are removed from the index and storage when flagged for
        /// deletion, and otherwise inserted or overwritten and saved.
        /// </summary>
        private void UpdateUnit(CustomUnitData unit)
        {
            var bLocked = _dictCache?.ContainsKey(unit.UnitID) ?? false;
            if (!bLocked) {
                if (unit._deleteFlag) {
                    ListLocalUnits.Remove(unit.UnitID);
                    Singleton<MapEditSaveDataMgr>.shared.DeleteUnitData(unit);
                }
                else {
                    ListLocalUnits[unit.UnitID] = unit;
                    Singleton<MapEditSaveDataMgr>.shared.SaveUnitData(unit);
                }
            }

            var curRecord = TestTiledMapEdit.current;
            if (curRecord != null) {
                curRecord.RefreshTroopList(unit);
            }
        }
        
        /// <summary>
        /// Only sets with CUSTOM source reach storage; built-in and editor sets are dropped without
        /// any change.
        /// </summary>
        private void UpdateSet(CustomUnitSetData set)
        {
            if (set.SetSource != CustomUnitSetData.EnumSetSource.CUSTOM) {
                return;
            }

            if (set._deleteFlag) {
                ListLocalSets.Remove(set.SetID);
                Singleton<MapEditSaveDataMgr>.shared.DeleteSetData(set);
            }
            else {
                ListLocalSets[set.SetID] = set;
                Singleton<MapEditSaveDataMgr>.shared.SaveSetData(set);
            }
        }
    }
}
