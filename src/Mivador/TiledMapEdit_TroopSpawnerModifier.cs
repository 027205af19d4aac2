/*
 * Turns a JSON list of troop spawner groups, stored as a tile property string, into logic unit
 * processes parented under the tile at level load. The first load builds shared static state: one
 * instantiator GameObject, plus a unit set and a trigger set loaded from paths under SpawnerPath.
 * Later loads reuse that state while _Instantiator is non-null. Each group becomes one process,
 * triggered by a countdown or by entering an area, with one logic unit per spawner, chained in
 * list order. Group IDs and positions come from child components; the serializable classes at the
 * end define the JSON shape.
 */
using UnityEngine;
using System.Collections.Generic;
using Mivador.Unit;
using System;

namespace Mivador
{
    /// <summary>
    /// Placed in a spawner tile's children. It supplies the spawn and destination transforms used
    /// for unit positions. It can also give a group ID that replaces the TroopUnitBuilding's ID in
    /// area triggers.
    /// </summary>
    public class MapEditTroopSpawnerBuilding : MonoBehaviour
    {
        public Transform SpawnPos;
        public Transform DestPos;
        public bool UseCustomGroupID;
        public int GroupID;
    }

    //!!不要动1MapEditTroopSpawnerBuilding
    //比如为什么是List<Spawner>而不是Spawers[]
    //和Editor有关
    public class TiledMapEdit_TroopSpawnerModifier : MonoBehaviour, ITilePropertyModifier
    {
        /// <summary>
        /// Order 0, after the max health modifier's -1.
        /// </summary>
        public int ExecuteOrder => 0;

        public string ModifierKey { 
            get { return _ModiferKey; } 
            set { _ModiferKey = value; } 
        }

        public string _ModiferKey;

        /// <summary>
        /// Prefix for the set paths loaded in _Init, which become "TroopSpawner/UnitSet" and
        /// "TroopSpawner/TriggerSet".
        /// </summary>
        public static string SpawnerPath = "TroopSpawner";

        /// <summary>
        /// These fields are static, so every spawner modifier shares one unit set, one trigger set
        /// and one instantiator; whichever instance runs _Init replaces them for all.
        /// </summary>
        public static LogicUnitSet SpawnerUnitSet = null;
        public static LogicTriggerSet SpawnerTriggerSet = null;
        public static GameObject _GO = null;
        public static LogicProcessInstantiator _Instantiator = null;

        /// <summary>
        /// Set from TestTiledMapEdit.current when the shared state is rebuilt.
        /// </summary>
        public static TestTiledMapEdit Editor = null;

        /// <summary>
        /// Rebuilds the shared state in order: destroy the old instantiator object, clear the old
        /// sets, create a new instantiator, load both sets, then hand them to it. The time taken is
        /// logged in whole milliseconds.
        /// </summary>
        private void _Init()
        {
            // Removing the previous object first keeps only one instantiator GameObject; Unity's
            // Destroy completes at the end of the frame.
            if(_GO != null) { Destroy(_GO); }

            System.DateTime begin = System.DateTime.Now;

            ClearLogicSet();

            _GO = new GameObject("Troop spawn process instantiator");
            _Instantiator = _GO.AddComponent<LogicProcessInstantiator>();

            SpawnerUnitSet = new LogicUnitSet();
            SpawnerTriggerSet = new LogicTriggerSet();
            // The set names use the GameObject that happened to run _Init; for example, a tile
            // named "Tile_3" gives "Tile_3UnitSet" and "Tile_3TriggerSet".
            SpawnerUnitSet.InitDataAfterInstance(gameObject.name + "UnitSet");
            SpawnerTriggerSet.InitDataAfterInstance(gameObject.name + "TriggerSet");

            SpawnerUnitSet.LoadUnitSet(new string[] { $"{SpawnerPath}/UnitSet" }, true);
            SpawnerTriggerSet.LoadTriggerSet(new string[] { $"{SpawnerPath}/TriggerSet" }, true);

            _Instantiator.UnitSet = SpawnerUnitSet;
            _Instantiator.TriggerSet = SpawnerTriggerSet;

            TimeSpan timeConsumed = System.DateTime.Now - begin;

            Editor = TestTiledMapEdit.current;

            Debug.Log("Map Editor finish load logicset, time consumed : " + ((long)timeConsumed.TotalMilliseconds).ToString() + " ms");
        }

        /// <summary>
        /// Calls Clear on each set that exists before setting its static field to null; sets that
        /// are already null are only reset.
        /// </summary>
        private void ClearLogicSet()
        {
            if(SpawnerUnitSet != null)
            {
                SpawnerUnitSet.Clear();
            }
            SpawnerUnitSet = null;
            if(SpawnerTriggerSet != null)
            {
                SpawnerTriggerSet.Clear();
            }
            SpawnerTriggerSet = null;
        }

        /// <summary>
        /// Editing a value builds nothing; processes are created only in UpdateOnLevelLoad.
        /// </summary>
        public void UpdateValue(string val) {}

        public void UpdateOnLevelLoad(string val) { 
            // The first spawner tile to load builds the shared instantiator, and later tiles reuse
            // it.
            if (_Instantiator == null)
            {
                _Init();
            }

            TroopUnitBuilding unitComp = GetComponentInChildren<TroopUnitBuilding>();    
            MapEditTroopSpawnerBuilding mapEditComp = GetComponentInChildren<MapEditTroopSpawnerBuilding>();
            // Group ID for the area trigger: -1 by default, replaced by the TroopUnitBuilding's
            // GroupID when that child exists. It is replaced again by
            // MapEditTroopSpawnerBuilding.GroupID when UseCustomGroupID is set; for example, unit
            // group 2 with custom group 5 gives 5.
            int groupIDForIntInst = -1;

            if (unitComp != null)
            {
                groupIDForIntInst = unitComp.GroupID;
            }

            if(mapEditComp != null && mapEditComp.UseCustomGroupID)
            {
                groupIDForIntInst = mapEditComp.GroupID;
            }

            MapEditTroopSpawnerGroupProperty groupPropTemp;
            // GetProperty returns null for JSON it cannot parse; both this catch and the null
            // check below end the method without creating any process.
            try
            {
                groupPropTemp = MapEditTroopSpawnerGroupProperty.GetProperty(val);
            }
            catch
            {
                return;
            }

            if(groupPropTemp == null) { return; }

            foreach(MapEditTroopSpawnerGroupSaveData spawnGroupTemp in groupPropTemp.ListSpawnerGroups)
            {
                // Each group has its own try, so an exception in one group is logged and the
                // groups after it are still built.
                try
                {
                    bool isStrOriginTemp = false;
                    //创造group为单位的LogicUnitProcess =》
                    LogicUnitProcessSaveData saveDataTemp = new LogicUnitProcessSaveData();
                    // The process takes the group's name, so each group in the JSON gives one
                    // named process.
                    saveDataTemp.ProcessName = spawnGroupTemp.SpawnerGroupName;

                    //=》创造里面的Trigger
                    LogicTriggerSaveData saveTriggerTemp = new LogicTriggerSaveData();
                    // TIMER makes a "CountDown" trigger with the group's Timer as a float. AREA
                    // makes an "EnterArea" trigger with AreaKey, the group ID resolved above and
                    // TriggerCount.
                    switch (spawnGroupTemp.TriggerType)
                    {
                        case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.TIMER:
                            saveTriggerTemp.TriggerID = "CountDown";

                            ParamItemSaveData paramTimerTemp = new ParamItemSaveData();
                            paramTimerTemp.ParamName = "Timer";
                            paramTimerTemp.ParamValue = LogicUnitUtilities.ValueToStr(spawnGroupTemp.Timer, EnumParamType.FLOAT, out isStrOriginTemp);
                            saveTriggerTemp.ListParamItems.Add(paramTimerTemp);
                            break;

                        case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.AREA:
                            saveTriggerTemp.TriggerID = "EnterArea";

                            ParamItemSaveData paramKeyTemp = new ParamItemSaveData();
                            paramKeyTemp.ParamName = "AreaKey";
                            paramKeyTemp.ParamValue = LogicUnitUtilities.ValueToStr(spawnGroupTemp.TriggerAreaKey, EnumParamType.STRING, out isStrOriginTemp);
                            saveTriggerTemp.ListParamItems.Add(paramKeyTemp);

                            ParamItemSaveData paramGroupTemp = new ParamItemSaveData();
                            paramGroupTemp.ParamName = "GroupID";
                            paramGroupTemp.ParamValue = LogicUnitUtilities.ValueToStr(groupIDForIntInst, EnumParamType.INT, out isStrOriginTemp);
                            saveTriggerTemp.ListParamItems.Add(paramGroupTemp);

                            ParamItemSaveData paramCountTemp = new ParamItemSaveData();
                            paramCountTemp.ParamName = "TriggerCount";
                            paramCountTemp.ParamValue = LogicUnitUtilities.ValueToStr(spawnGroupTemp.TriggerCount, EnumParamType.INT, out isStrOriginTemp);
                            saveTriggerTemp.ListParamItems.Add(paramCountTemp);
                            break;
                    }
                    saveDataTemp.ProcessTrigger = saveTriggerTemp;


                    //=》=》在>Trigger里面塞入LogicUnit
                    LogicUnitSaveData prevUnitSaveTemp = null;
                    foreach (MapEditTroopSpawnerSaveData spawnerTemp in spawnGroupTemp.ListSpawners)
                    {
                        LogicUnitSaveData saveUnitTemp = new LogicUnitSaveData();
                        ParamItemSaveData paramUTimerTemp = new ParamItemSaveData();
                        paramUTimerTemp.ParamName = "Timer";
                        paramUTimerTemp.ParamValue = LogicUnitUtilities.ValueToStr(spawnerTemp.Timer, EnumParamType.FLOAT, out isStrOriginTemp);
                        saveUnitTemp.ListParamItems.Add(paramUTimerTemp);

                        ParamItemSaveData paramLoopCountTemp = new ParamItemSaveData();
                        paramLoopCountTemp.ParamName = "LoopCount";
                        paramLoopCountTemp.ParamValue = LogicUnitUtilities.ValueToStr(spawnerTemp.LoopCount, EnumParamType.INT, out isStrOriginTemp);
                        saveUnitTemp.ListParamItems.Add(paramLoopCountTemp);

                        ParamItemSaveData paramLoopIntervalTemp = new ParamItemSaveData();
                        paramLoopIntervalTemp.ParamName = "LoopInterval";
                        paramLoopIntervalTemp.ParamValue = LogicUnitUtilities.ValueToStr(spawnerTemp.LoopInterval, EnumParamType.FLOAT, out isStrOriginTemp);
                        saveUnitTemp.ListParamItems.Add(paramLoopIntervalTemp);

                        // The three lists stay aligned by index: troop item i supplies entry i of
                        // the TroopCount, IncreaseCount and TroopKey parameters.
                        List<Vector2> listRangeUnitCount = new List<Vector2>();
                        List<Vector2> listRangeIncrease = new List<Vector2>();
                        List<string> listTroopKey = new List<string>();
                        foreach (MapEditTroopSpawnerTroopItem troopItemTemp in spawnerTemp.ListTroopItem)
                        {
                            listRangeUnitCount.Add(troopItemTemp.RangeUnitCount);
                            listRangeIncrease.Add(troopItemTemp.RangeIncrease);
                            listTroopKey.Add(troopItemTemp.TroopDefineID);
                        }
                        ParamItemSaveData paramTroopCountTemp = new ParamItemSaveData();
                        paramTroopCountTemp.ParamName = "TroopCount";
                        // IsList marks the value as a list of RANGE values built by ValueListToStr
                        // instead of a single value.
                        paramTroopCountTemp.IsList = true;
                        paramTroopCountTemp.ParamValue = LogicUnitUtilities.ValueListToStr(listRangeUnitCount, EnumParamType.RANGE, out isStrOriginTemp);
                        saveUnitTemp.ListParamItems.Add(paramTroopCountTemp);

                        ParamItemSaveData paramIncreaseCountTemp = new ParamItemSaveData();
                        paramIncreaseCountTemp.ParamName = "IncreaseCount";
                        paramIncreaseCountTemp.IsList = true;
                        paramIncreaseCountTemp.ParamValue = LogicUnitUtilities.ValueListToStr(listRangeIncrease, EnumParamType.RANGE, out isStrOriginTemp);
                        saveUnitTemp.ListParamItems.Add(paramIncreaseCountTemp);

                        ParamItemSaveData paramTroopKeyTemp = new ParamItemSaveData();
                        paramTroopKeyTemp.ParamName = "TroopKey";
                        paramTroopKeyTemp.IsList = true;
                        paramTroopKeyTemp.ParamValue = LogicUnitUtilities.ValueListToStr(listTroopKey, EnumParamType.STRING, out isStrOriginTemp);
                        saveUnitTemp.ListParamItems.Add(paramTroopKeyTemp);

                        // Unlike the trigger, each unit takes its GroupID only from
                        // TroopUnitBuilding and ignores the custom ID. Without that child, the
                        // parameter is still added but its value is never assigned.
                        ParamItemSaveData paramGroupIDTemp = new ParamItemSaveData();
                        paramGroupIDTemp.ParamName = "GroupID";
                        if(unitComp != null)
                        {
                            paramGroupIDTemp.ParamValue = LogicUnitUtilities.ValueToStr(unitComp.GroupID, EnumParamType.INT, out isStrOriginTemp);
                        }
                        saveUnitTemp.ListParamItems.Add(paramGroupIDTemp);

                        ParamItemSaveData paramCreatePosTemp = new ParamItemSaveData();
                        paramCreatePosTemp.ParamName = "CreatePosition";
                        if(mapEditComp != null)
                        {
                            // The spawn and destination world positions are turned into grid
                            // indices. Without MapEditTroopSpawnerBuilding, both parameters are
                            // added unassigned. If either transform is unassigned, the exception
                            // is caught for the whole group and that group's process is not
                            // created.
                            paramCreatePosTemp.ParamValue = LogicUnitUtilities.ValueToStr(GameUtility.Position2GridIndexV3(mapEditComp.SpawnPos.position, false), EnumParamType.POSITION, out isStrOriginTemp);
                        }
                        saveUnitTemp.ListParamItems.Add(paramCreatePosTemp);

                        ParamItemSaveData paramDestTemp = new ParamItemSaveData();
                        paramDestTemp.ParamName = "Destination";
                        if(mapEditComp != null)
                        {
                            paramDestTemp.ParamValue = LogicUnitUtilities.ValueToStr(GameUtility.Position2GridIndexV3(mapEditComp.DestPos.position, false), EnumParamType.POSITION, out isStrOriginTemp);
                        }
                        saveUnitTemp.ListParamItems.Add(paramDestTemp);

                        // BASIC, LOOP and RANDOM select the unit IDs "SpawnerSingle",
                        // "SpawnerLoop" and "SpawnerRandom".
                        switch (spawnerTemp.SpawnerType)
                        {
                            case MapEditTroopSpawnerSaveData.EnumSpawnerType.BASIC:
                                saveUnitTemp.UnitID = "SpawnerSingle";
                                break;

                            case MapEditTroopSpawnerSaveData.EnumSpawnerType.LOOP:
                                saveUnitTemp.UnitID = "SpawnerLoop";
                                break;

                            case MapEditTroopSpawnerSaveData.EnumSpawnerType.RANDOM:
                                saveUnitTemp.UnitID = "SpawnerRandom";
                                break;
                        }

                        if(prevUnitSaveTemp != null)
                        {
                            prevUnitSaveTemp.ListUnitPointerReference.Add(saveUnitTemp);
                        }

                        // Units are stored in spawner order, the same order as the chain built
                        // through the pointer references.
                        saveDataTemp.ListLogicUnits.Add(saveUnitTemp);

                        prevUnitSaveTemp = saveUnitTemp;
                    }

                    //生成LogicUnitProcess（一个Trigger+>沟槽的Group）
                    _Instantiator.CreateInstance(saveDataTemp).transform.SetParent(transform);
                }
                catch (Exception ex)
                {
                    // Logs the exception for this group; the loop then goes on to the next group.
                    Debug.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Uses Unity's overloaded ==, so through the interface a destroyed component reports true
        /// even though the C# reference is not null.
        /// </summary>
        public bool isNull() { return this == null; }

        public string GetInitVal() { return ""; }
    }

    [Serializable]
    public class MapEditTroopSpawnerGroupProperty
    {
        public List<MapEditTroopSpawnerGroupSaveData> ListSpawnerGroups;

        public static MapEditTroopSpawnerGroupProperty GetProperty(string val)
        {
            try
            {
                return JsonUtility.FromJson<MapEditTroopSpawnerGroupProperty>(val);
            }
            catch
            {
                return null;
            }
        }

        public static string GetPropertyStr(MapEditTroopSpawnerGroupProperty val)
        {
            // A null property is written as an empty string instead of JSON text.
            if(val == null) { return ""; }
            return JsonUtility.ToJson(val);
        }
    }
    [Serializable]
    public class MapEditTroopSpawnerGroupSaveData
    {
        public enum EnumSpawnerGtoupTriggerType
        {
            TIMER, AREA
        }

        public string SpawnerGroupName;
        public EnumSpawnerGtoupTriggerType TriggerType;
        public float Timer;
        public string TriggerAreaKey;
        public int TriggerCount = 1;

        public List<MapEditTroopSpawnerSaveData> ListSpawners;

        /// <summary>
        /// The defaults give a one-second TIMER trigger with no spawners; TriggerCount is set to 1
        /// here and by its field initializer.
        /// </summary>
        public MapEditTroopSpawnerGroupSaveData()
        {
            TriggerType = EnumSpawnerGtoupTriggerType.TIMER;
            SpawnerGroupName = "New Group";
            Timer = 1f;
            TriggerAreaKey = "";
            TriggerCount = 1;

            ListSpawners = new List<MapEditTroopSpawnerSaveData>();
        }
    }
    [Serializable]
    public class MapEditTroopSpawnerSaveData
    {
        public enum EnumSpawnerType
        {
            BASIC, LOOP, RANDOM
        }

        public string SpawnerName;
        public EnumSpawnerType SpawnerType;
        public float Timer;
        public int LoopCount;
        public float LoopInterval;

        public List<MapEditTroopSpawnerTroopItem> ListTroopItem;

        /// <summary>
        /// The defaults give a BASIC spawner with a one-second timer, one loop, a one-second
        /// interval and no troop items.
        /// </summary>
        public MapEditTroopSpawnerSaveData()
        {
            SpawnerType = EnumSpawnerType.BASIC;
            SpawnerName = "New Spawner";
            Timer = 1f;
            LoopCount = 1;
            LoopInterval = 1f;
            ListTroopItem = new List<MapEditTroopSpawnerTroopItem>();
        }
    }
    [Serializable]
    public class MapEditTroopSpawnerTroopItem
    {
        public string TroopDefineID;

        //不单用int是因为可以模拟单一数值两种形态
        public Vector2 RangeUnitCount;
        public Vector2 RangeIncrease;

        /// <summary>
        /// Vector2Int converts implicitly to Vector2, so a new item has a unit count range with
        /// both ends at 8 and an increase range with both ends at 0.
        /// </summary>
        public MapEditTroopSpawnerTroopItem()
        {
            RangeIncrease = new Vector2Int(0, 0);
            RangeUnitCount = new Vector2Int(8, 8);
        }
    }
}
