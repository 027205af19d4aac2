/*
 * Three visual-scripting nodes that spawn a troop, each preparing troop data from a different
 * source before handing it to TroopSpawn. BoltTroopCreate builds TroopData from unit, hero and
 * flag-bearer prefabs or clones a connected TroopData, seeds stats from their TroopUnit components
 * and picks a troop prefab. BoltTroopCreateFromHeroSaveData finds or creates an entry in the
 * GameData troop list keyed by hero ID. BoltTroopCreateFromTroopSaveData hands a TroopSaveData to
 * TroopSpawn.SpawnFromSaveData. The first two end the same way: spawn, name, Init, lay out the
 * formation, move to an overlap-free point near the spawn position, then register an AI prefab if
 * one is wired.
 */
using Mivador.Unit;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Node that builds a troop from raw prefabs or a TroopData asset, outputting the spawned Troop
    /// and, when an AI prefab is wired, the registered AI object.
    /// </summary>
    [UnitTitle("(Create) 创建部队")]
    [UnitSubtitle("已弃用，请使用 [从Troop Spawn Data 创建部队] 节点")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    [UnitCategory("部队")]
    public class BoltTroopCreate : BoltCustomSimpleUnitWithControlPort
    {

        /// <summary>
        /// Unit prefab: the TroopUnit and IUnitHealth in its children supply the unit stats, and
        /// its root TroopUnit is the fallback source of the troop key.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Unit单位(GameObject)")]
        public ValueInput Unit { get; private set; }

        [DoNotSerialize]
        [PortLabel("Hero英雄(GameObject)")]
        public ValueInput Hero { get; private set; }

        [DoNotSerialize]
        [PortLabel("旗手(GameObject)")]
        public ValueInput FlagMan { get; private set; }

        /// <summary>
        /// Optional; when null, DoAction builds a fresh TroopData from the Unit, Hero and FlagMan
        /// prefabs and Count, otherwise it works on a clone, FlagMan is ignored and Count is only
        /// checked for being positive.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("(可选)Troop Data(TroopData)")]
        public ValueInput TroopData { get; private set; }

        [DoNotSerialize]
        [PortLabel("Count单位数量(int)")]
        public ValueInput Count { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位间隔(Vector2)")]
        public ValueInput Gap { get; private set; }

        [DoNotSerialize]
        [PortLabel("GroupID 势力ID(int)")]
        public ValueInput Group { get; private set; }

        [DoNotSerialize]
        [PortLabel("Position 创建位置(Vector3)")]
        public ValueInput SpawnPosition { get; private set; }

        [DoNotSerialize]
        [PortLabel("TroopName 部队名称(string)")]
        public ValueInput TroopName { get; private set; }

        [DoNotSerialize]
        [PortLabel("TroopGroupName 部队组名称(string)")]
        public ValueInput TroopGroupName { get; private set; }

        [DoNotSerialize]
        [PortLabel("AI GameObject AI组件(GameObject)")]
        public ValueInput TroopAI { get; private set; }

        /// <summary>
        /// Read after the troop exists and only used when TroopAI is wired, as the second argument
        /// to RegisterAIPrefab.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否直接激活 AI组件(GameObject)")]
        public ValueInput TroopAIEnabled { get; private set; }

        [DoNotSerialize]
        [PortLabel("创建的部队 (Troop)")]
        public ValueOutput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("AI (GameObject)")]
        public ValueOutput AIOutput { get; private set; }

        /// <summary>
        /// Defaults are six units, a 0.4 by 0.4 gap and group 1; SpawnPosition gets no default so
        /// DoAction can fall back to the node's own position through BoltUtil.HasNoValue.
        /// </summary>
        protected override void CustomDefinition()
        {

            Unit = ValueInput<GameObject>("Unit", null);
            Hero = ValueInput<GameObject>("Hero", null);
            FlagMan = ValueInput<GameObject>("FlagMan", null);
            TroopData = ValueInput<Mivador.Unit.TroopData>("TroopData", null);
            Count = ValueInput<int>("Count", 6);
            Gap = ValueInput<Vector2>("Gap", new Vector2(0.4f, 0.4f));
            Group = ValueInput<int>("Group", 1);
            SpawnPosition = ValueInput<Vector3>("SpawnPosition");

            TroopGroupName = ValueInput<string>("TroopGroupName", "");
            TroopName = ValueInput<string>("TroopName", "");


            TroopAI = ValueInput<GameObject>("TroopAI", null);
            TroopAIEnabled = ValueInput<bool>("TroopAIEnabled", true);
            Troop = ValueOutput<Mivador.Unit.Troop>("Troop");
            AIOutput = ValueOutput<GameObject>("AIOutput");

        }

        /// <summary>
        /// Reads every input first, adjusts the group, then returns without spawning when Count is
        /// zero or negative; no output is written in that case.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
            GameObject AIResult = null;

            var valueUnit = flow.GetValue<GameObject>(Unit);
            var valueHero = flow.GetValue<GameObject>(Hero);
            var valueFlagMan = flow.GetValue<GameObject>(FlagMan);
            var valueTroopData = flow.GetValue<Mivador.Unit.TroopData>(TroopData);
            var valueCount = flow.GetValue<int>(Count);
            var valueGap = flow.GetValue<Vector2>(Gap);
            var valueGroup = flow.GetValue<int>(Group);
            // On the master of a multiplayer session group 1 is remapped to 4; e.g. a host passing
            // 1 spawns under group 4, while single-player or group 2 keeps its value.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true
                && Singleton<SWSNetworkManager>.shared.IsMaster == true &&
                valueGroup == 1) {
                valueGroup = 4;
            }
            var valueTroopAI = flow.GetValue<GameObject>(TroopAI);
            // With no SpawnPosition value the troop appears at the transform position of the
            // GameObject running this graph.
            var valueSpawnPosition = BoltUtil.HasNoValue(flow, SpawnPosition)
                ? gameObject(flow).transform.position : flow.GetValue<Vector3>(SpawnPosition);
            var valueTroopName = flow.GetValue<string>(TroopName);
            var valueTroopGroupName = flow.GetValue<string>(TroopGroupName);

            if (valueCount <= 0)
            {
                return;
            }

            // A runtime TroopData is created and filled from the prefab ports; the template
            // PrefabTroop set here may be replaced by the lookup further down.
            if (valueTroopData == null)
            {
                valueTroopData = ScriptableObject.CreateInstance<Mivador.Unit.TroopData>();
                valueTroopData.PrefabTroopUnit = valueUnit;
                valueTroopData.PrefabHero = valueHero;
                valueTroopData.PrefabFlagMan = valueFlagMan;
                valueTroopData.InitUnitCount = valueCount;
                // 兵种没有，采用默认兵种
                valueTroopData.PrefabTroop = Resources.Load("Game/Troop/Assist/Troop-Bolt-Template")
                    as GameObject;
            }
            else
            {
                // Works on the result of Clone, so the HeroSaveData, PrefabTroop and TroopUnitType
                // assignments below target that returned object rather than the connected asset.
                valueTroopData = valueTroopData.Clone();
            }

            // Seeds a new HeroSaveData with the unit's damage (cast to int), knock-down values and
            // HP. Any exception, such as a null Unit or a prefab without those components, is
            // caught and the remaining stat lines are skipped, while the new HeroSaveData stays
            // assigned.
            try
            {
                valueTroopData.TheHeroSaveData = new HeroSaveData();
                var datahero = valueTroopData.TheHeroSaveData;
                datahero.InstantiatedRuntimeForTemporaryPurpose = true;
                var vunit = valueUnit.GetComponentInChildren<TroopUnit>();
                datahero.UnitAtk.SetOrg((int)vunit.DefaultDamage);
                datahero.UnitKnockDown.SetOrg(vunit.KnockDownRatio);
                datahero.UnitKnockDownResist.SetOrg(vunit.ResistranceKnockDownRatio);
                datahero.UnitHP.SetOrg(vunit.GetComponentInChildren<IUnitHealth>().HP);
            }
            catch { 

            }

            // Hero stats go into the same HeroSaveData only when a hero prefab is wired; a failure
            // is caught the same way and leaves the unit stats already set.
            try
            {
                if (null !=  valueHero)
                {
                    var datahero = valueTroopData.TheHeroSaveData;
                    var vhero = valueHero.GetComponentInChildren<TroopUnit>();
                    datahero.HeroAtk.SetOrg((int)vhero.DefaultDamage);
                    datahero.HeroKnockDown.SetOrg(vhero.KnockDownRatio);
                    datahero.HeroKnockDownResist.SetOrg(vhero.ResistranceKnockDownRatio);
                    datahero.HeroHP.SetOrg(vhero.GetComponentInChildren<IUnitHealth>().HP);
                }

            }
            catch
            {

            }

            // The key and template come from the TroopUnit on the hero's root when a hero is
            // wired, else from the unit's root. This uses GetComponent, not
            // GetComponentInChildren, so a TroopUnit only on a child leaves both unset, and a
            // wired hero without one does not fall back to the unit.
            string troopUnitName = string.Empty;
            Mivador.Unit.TroopData templateTroopData = null;

            {
                TroopUnit troopUnitScript = null;
                if (null != valueHero)
                {
                    troopUnitScript = valueHero.GetComponent<TroopUnit>();
                    if (null != troopUnitScript)
                    {
                        troopUnitName = troopUnitScript.TroopUnitKey;
                        templateTroopData = troopUnitScript.DefaultTroopForUnit;
                    }
                }
                else if (null != valueUnit)
                {
                    troopUnitScript = valueUnit.GetComponent<TroopUnit>();
                    if (null != troopUnitScript)
                    {
                        troopUnitName = troopUnitScript.TroopUnitKey;
                        templateTroopData = troopUnitScript.DefaultTroopForUnit;
                    }
                }
            }

            {
                {
                    // 读取兵种数据
                    var tempTroopData = TroopDataMgr.current?.TroopDataByName(troopUnitName);
                    // The registered data for that key supplies the unit type; a null
                    // TroopDataMgr.current is absorbed by the null-conditional and counts as not
                    // found.
                    if (null != tempTroopData)
                    {
                        valueTroopData.TroopUnitType = tempTroopData.TroopUnitType;
                    }

                    // Prefab priority is the registry entry for the key, then the TroopUnit's
                    // DefaultTroopForUnit, then the Resources template; e.g. a key with no
                    // registry entry but a set DefaultTroopForUnit spawns with that default's
                    // PrefabTroop.
                    var thePresetPrefab = tempTroopData?.PrefabTroop;
                    if (null != thePresetPrefab)
                    {
                        valueTroopData.PrefabTroop = thePresetPrefab;
                    }
                    else if (null != templateTroopData)
                    {
                        valueTroopData.PrefabTroop = templateTroopData.PrefabTroop;
                    }
                    else
                    {
                        valueTroopData.PrefabTroop = Resources.Load("Game/Troop/Assist/Troop-Bolt-Template")
                            as GameObject;
                    }
                }
            }

            // Spawns with a zero grid offset and the given gap; names are assigned before Init,
            // then the formation is laid out and the troop is aimed at the spawn point.
            var theTroop = Mivador.Unit.TroopSpawn.Spawn4PlayMaker(valueTroopData.PrefabTroop,
                valueGroup, valueTroopData, valueSpawnPosition, Vector2Int.zero, valueGap);
            theTroop.TroopReadableName = valueTroopName;
            theTroop.TroopReadableGroupName = valueTroopGroupName;
            theTroop.Init();
            theTroop.UpdateTroopFormation();
            theTroop.SetDestination(valueSpawnPosition);
            // TroopMgr may shift the destination so the troop does not overlap another; the
            // returned point replaces valueSpawnPosition and becomes the MOVE target.
            valueSpawnPosition = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(
                theTroop, valueSpawnPosition, false, true, true);
            theTroop.ExecuteCommand(TroopCommandEnum.MOVE, valueSpawnPosition, null, true, true);

            // Set before AI registration, so the Troop output holds the troop even when no AI
            // prefab is wired.
            flow.SetValue(Troop, theTroop);

            var aiEnabled = flow.GetValue<bool>(TroopAIEnabled);

            // AIOutput is only assigned when an AI prefab is wired; otherwise this run leaves it
            // unset.
            if (null != valueTroopAI)
            {
                AIResult = theTroop.AIMgr.RegisterAIPrefab(valueTroopAI, aiEnabled);
                flow.SetValue(AIOutput, AIResult);
            }
        }
    }



    /// <summary>
    /// Node that spawns a troop for a HeroSaveData, reusing the GameData troop entry with the same
    /// hero ID or creating one from the unit type registry.
    /// </summary>
    [UnitTitle("(Create) 由HeroSaveData创建部队")]
    [UnitSubtitle("Create troop from hero save data")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    [UnitCategory("部队")]
    public class BoltTroopCreateFromHeroSaveData : BoltCustomSimpleUnitWithControlPort
    {

        [DoNotSerialize]
        [PortLabel("部队数据(HeroSaveData)")]
        public ValueInput Data;

        /// <summary>
        /// When true, the matching entry in GameData.ListTroopData is swapped for its clone and a
        /// removal message is sent for that hero ID.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否自动替换同支部队(bool)")]
        public ValueInput AutoReplace;

        /// <summary>
        /// Chooses whether Count or the save data's UnitCount sets InitUnitCount; only the chosen
        /// one is validated.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否重新指定单位数量(bool)")]
        public ValueInput OverwriteCount;

        [DoNotSerialize]
        [PortLabel("Count单位数量(int)")]
        public ValueInput Count { get; private set; }

        /// <summary>
        /// False spawns from a clone whose PrefabHero is cleared.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否有英雄(bool)")]
        public ValueInput HasHero { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位间隔(Vector2)")]
        public ValueInput Gap { get; private set; }

        [DoNotSerialize]
        [PortLabel("GroupID 势力ID(int)")]
        public ValueInput Group { get; private set; }

        [DoNotSerialize]
        [PortLabel("Position 创建位置(Vector3)")]
        public ValueInput SpawnPosition { get; private set; }

        [DoNotSerialize]
        [PortLabel("TroopName 部队名称(string)")]
        public ValueInput TroopName { get; private set; }

        [DoNotSerialize]
        [PortLabel("TroopGroupName 部队组名称(string)")]
        public ValueInput TroopGroupName { get; private set; }

        [DoNotSerialize]
        [PortLabel("AI GameObject AI组件(GameObject)")]
        public ValueInput TroopAI { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否直接激活 AI组件(GameObject)")]
        public ValueInput TroopAIEnabled { get; private set; }

        [DoNotSerialize]
        [PortLabel("创建的部队 (Troop)")]
        public ValueOutput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("AI (GameObject)")]
        public ValueOutput AIOutput { get; private set; }

        /// <summary>
        /// Same defaults as the raw-prefab node except Group, which is 0 here; AutoReplace and
        /// OverwriteCount default to false and HasHero to true.
        /// </summary>
        protected override void CustomDefinition()
        {

            Data = ValueInput<HeroSaveData>("Data", null);
            AutoReplace = ValueInput<bool>("AutoReplace", false);
            OverwriteCount = ValueInput<bool>("OverwriteCount", false);
            Count = ValueInput<int>("Count", 6);
            HasHero = ValueInput<bool>("HasHero", true);
            Gap = ValueInput<Vector2>("Gap", new Vector2(0.4f, 0.4f));
            Group = ValueInput<int>("Group", 0);
            SpawnPosition = ValueInput<Vector3>("SpawnPosition");

            TroopGroupName = ValueInput<string>("TroopGroupName", "");
            TroopName = ValueInput<string>("TroopName", "");


            TroopAI = ValueInput<GameObject>("TroopAI", null);
            TroopAIEnabled = ValueInput<bool>("TroopAIEnabled", true);
            Troop = ValueOutput<Mivador.Unit.Troop>("Troop");
            AIOutput = ValueOutput<GameObject>("AIOutput");

        }

        protected override void DoAction(Flow flow)
        {
            GameObject AIResult = null;

            var valueData = flow.GetValue<HeroSaveData>(Data);
            var valueAutoReplace = flow.GetValue<bool>(AutoReplace);
            var valueOverwriteCount = flow.GetValue<bool>(OverwriteCount);
            var valueCount = flow.GetValue<int>(Count);
            var valueHasHero = flow.GetValue<bool>(HasHero);
            var valueGap = flow.GetValue<Vector2>(Gap);
            var valueGroup = flow.GetValue<int>(Group);
            // Same master-side remap as in BoltTroopCreate: group 1 becomes 4 only on the master
            // of a multiplayer session.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true
                && Singleton<SWSNetworkManager>.shared.IsMaster == true &&
                valueGroup == 1) {
                valueGroup = 4;
            }
            var valueTroopAI = flow.GetValue<GameObject>(TroopAI);
            var valueSpawnPosition = BoltUtil.HasNoValue(flow, SpawnPosition)
                ? gameObject(flow).transform.position : flow.GetValue<Vector3>(SpawnPosition);
            var valueTroopName = flow.GetValue<string>(TroopName);
            var valueTroopGroupName = flow.GetValue<string>(TroopGroupName);

            // Each early return logs an error and leaves both outputs unset; e.g. OverwriteCount
            // false with a saved UnitCount of 0 stops here even if Count is 6, since Count is
            // ignored in that mode.
            if (valueData == null)
            {
                Debug.LogError("Invalid HeroSaveData on Troop Creation from HeroSaveData");
                return;
            }
            if (valueOverwriteCount)
            {
                if (valueCount <= 0)
                {
                    Debug.LogError("Invalid unit count when trying to overwrite unit count on Troop Creation from HeroSaveData");
                    return;
                }
            }
            else
            {
                if (valueData.UnitCount.Value <= 0)
                {
                    Debug.LogError("Invalid unit count value in HeroSaveData on Troop Creation from HeroSaveData");
                    return;
                }
            }

            Mivador.Unit.TroopData valueTroopData = null;
            // 1. 寻找与英雄存档中英雄ID相同的部队
            for (int i = 0; i < Singleton<GameData>.shared.ListTroopData.Count; i++)
            {
                if (Singleton<GameData>.shared.ListTroopData[i].TheHeroSaveData.HeroID == valueData.HeroID)
                {
                    valueTroopData = Singleton<GameData>.shared.ListTroopData[i].Clone();
                    if (!valueAutoReplace)
                    {
                        break;
                    }
                    Singleton<GameData>.shared.ListTroopData.RemoveAt(i);
                    Share<MessageCenter>.shared.SendMessage(
                        "WM_TROOP_REMOVE_BY_HEROID", valueData.HeroID);
                    Singleton<GameData>.shared.ListTroopData.Insert(i, valueTroopData);
                    break;
                }
            }
            // 2. 没有找到，则用数据新建TroopData
            if (valueTroopData == null)
            {
                // No match: the registry entry for the save data's UnitType is used as returned,
                // without Clone, so the append to ListTroopData and the portrait and save data
                // assignments apply to that object.
                valueTroopData = TroopDataMgr.current.TroopDataByName(valueData.UnitType);
                if (valueTroopData == null)
                {
                    Debug.LogError("Invalid unit type when generating troop data on Troop Creation from HeroSaveData");
                    return;
                }
                Singleton<GameData>.shared.ListTroopData.Add(valueTroopData);
                valueTroopData.CustomizedPortrait = valueData.CustomizedPortrait;
                valueTroopData.TheHeroSaveData = valueData;
                // 技能绑定
                List<Mivador.Unit.TroopData.TroopAbilityData> listTroopAbilityData = new List<Mivador.Unit.TroopData.TroopAbilityData>();
                foreach (var tempAbility in valueTroopData.TheHeroSaveData.ListHeroAbility)
                {
                    var ability = AbilityMgr.current.AbilityByName(tempAbility.AbilityName);
                    if (null == ability)
                    {
                        continue;
                    }
                    var abilityPrefab = UnityEngine.Object.Instantiate(ability);
                    abilityPrefab.ShareCount = tempAbility.ShareCount;
                    abilityPrefab.AbilityLevel = tempAbility.Level;
                    abilityPrefab.DataMaxCount = tempAbility.Count;
                    listTroopAbilityData.Add(new Mivador.Unit.TroopData.TroopAbilityData(abilityPrefab.gameObject, tempAbility.Level));
                }
                valueTroopData.ListAbility.Clear();
                valueTroopData.ListAbility.AddRange(listTroopAbilityData);
            }
            // E.g. OverwriteCount true with Count 6 gives 6 units; false with a saved UnitCount of
            // 8 gives 8.
            valueTroopData.InitUnitCount = valueOverwriteCount ? valueCount : valueData.UnitCount.Value;
            // A missing troop prefab falls back to the Resources template; otherwise the same
            // prefab is assigned back.
            var prefabTroop = valueTroopData.PrefabTroop;
            if (null == prefabTroop)
            {
                valueTroopData.PrefabTroop = Resources.Load("Game/Troop/Assist/Troop-Bolt-Template") as GameObject;
            } else
            {
                valueTroopData.PrefabTroop = prefabTroop;
            }
            // Clearing the hero on a fresh clone leaves PrefabHero on the object valueTroopData
            // pointed to, including an entry stored in ListTroopData; only the spawned troop is
            // hero-less.
            if (!valueHasHero)
            {
                valueTroopData = valueTroopData.Clone();
                valueTroopData.PrefabHero = null;
            }
            // Spawn, naming, overlap-avoiding move, output and AI registration follow the same
            // order as in BoltTroopCreate.
            var theTroop = Mivador.Unit.TroopSpawn.Spawn4PlayMaker(valueTroopData.PrefabTroop,
                valueGroup, valueTroopData, valueSpawnPosition, Vector2Int.zero, valueGap);
            theTroop.TroopReadableName = valueTroopName;
            theTroop.TroopReadableGroupName = valueTroopGroupName;
            theTroop.Init();
            theTroop.UpdateTroopFormation();
            theTroop.SetDestination(valueSpawnPosition);
            valueSpawnPosition = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(theTroop, valueSpawnPosition, false, true, true);
            theTroop.ExecuteCommand(TroopCommandEnum.MOVE, valueSpawnPosition, null, true, true);

            flow.SetValue(Troop, theTroop);

            var aiEnabled = flow.GetValue<bool>(TroopAIEnabled);

            if (null != valueTroopAI)
            {
                AIResult = theTroop.AIMgr.RegisterAIPrefab(valueTroopAI, aiEnabled);
                flow.SetValue(AIOutput, AIResult);
            }
        }
    }


    /// <summary>
    /// Node that spawns a troop from a TroopSaveData, choosing per run whether unit stats,
    /// abilities and experience carry over and how many units to use when stats do not.
    /// </summary>
    [UnitTitle("(Create) 由TroopSaveData创建部队")]
    [UnitSubtitle("Create troop from troop save data")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    [UnitCategory("部队")]
    public class BoltTroopCreateFromTroopSaveData : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("Position 创建位置(Vector3)")]
        public ValueInput SpawnPosition { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队存档(TroopSaveData)")]
        public ValueInput TroopSaveData { get; private set; }

        [DoNotSerialize]
        [PortLabel("继承单位数量与生命 (bool)")]
        public ValueInput HasUnitStat { get; private set; }

        [DoNotSerialize]
        [PortLabel("不继承时指定单位数量，0或负值为部队默认数量 (int)")]
        public ValueInput OverrideTroopCount { get; private set; }

        [DoNotSerialize]
        [PortLabel("继承部队技能 (bool)")]
        public ValueInput HasAbility { get; private set; }

        [DoNotSerialize]
        [PortLabel("继承经验值与技能点数 (bool)")]
        public ValueInput HasExpSP { get; private set; }

        [DoNotSerialize]
        [PortLabel("创建的部队 (Troop)")]
        public ValueOutput TroopOutput { get; private set; }

        /// <summary>
        /// The three carry-over flags default to true and OverrideTroopCount to 0.
        /// </summary>
        protected override void CustomDefinition()
        {

            SpawnPosition = ValueInput<Vector3>("SpawnPosition");
            TroopSaveData = ValueInput<Mivador.Unit.TroopSaveData>("TroopSaveData");
            HasUnitStat = ValueInput<bool>("HasUnitStat", true);
            OverrideTroopCount = ValueInput<int>("OverrideTroopCount", 0);
            HasAbility = ValueInput<bool>("HasAbility", true);
            HasExpSP = ValueInput<bool>("HasExpSP", true);
            TroopOutput = ValueOutput<Mivador.Unit.Troop>("TroopOutput");

        }

        /// <summary>
        /// With a null save data nothing is spawned and TroopOutput is set to null.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
            Mivador.Unit.Troop troopResult = null;

            var valueTroopSaveData = flow.GetValue<Mivador.Unit.TroopSaveData>(TroopSaveData);
            var hasUnitStat = flow.GetValue<bool>(HasUnitStat);
            var overrideTroopCount = flow.GetValue<int>(OverrideTroopCount);
            var hasAbility = flow.GetValue<bool>(HasAbility);
            // The local shadows the port property, hence this.HasExpSP to read the port.
            var HasExpSP = flow.GetValue<bool>(this.HasExpSP);
            if (valueTroopSaveData != null)
            {
                var valueSpawnPosition = BoltUtil.HasNoValue(flow, SpawnPosition)
                ? gameObject(flow).transform.position : flow.GetValue<Vector3>(SpawnPosition);
                // The options are written onto the save data object itself so SpawnFromSaveData
                // receives them through it.
                valueTroopSaveData.HasUnitStat = hasUnitStat;
                valueTroopSaveData.HasAbility = hasAbility;
                valueTroopSaveData.HasExpSP = HasExpSP;
                valueTroopSaveData.OverrideUnitCount = overrideTroopCount;
                troopResult = Mivador.Unit.TroopSpawn.SpawnFromSaveData(valueTroopSaveData, valueSpawnPosition);
                // Afterwards the flags become true, true, true and -1 rather than their earlier
                // values, so a save data passed in with other settings comes back with these.
                valueTroopSaveData.HasUnitStat = true;
                valueTroopSaveData.HasAbility = true;
                valueTroopSaveData.HasExpSP = true;
                valueTroopSaveData.OverrideUnitCount = -1;
            }


            flow.SetValue(TroopOutput, troopResult);
        }

    }

}
