/*
 * Visual scripting nodes in the "部队" category that read, filter and edit troop data from a graph.
 * Value outputs are lambdas that the graph calls when a port is read, so every read resolves the
 * troop or unit again through BoltUtil and nothing is cached between reads. The only stored state
 * is the serialized header settings, ResetDefault and DesiredSstatus. Several nodes treat the last
 * entry of a troop's Units list as the representative unit for its type and name. The rest set or
 * read custom properties, list living units by status, and map a group ID to a team.
 */
using Mivador.Unit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 获取部队信息，GameObject是最后一个单位
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Get)-获取部队信息")]
    [UnitSubtitle("(Get)-Troop Info")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTroopInfo : BoltCustomSimpleUnit
    {
        /// <summary>
        /// Resolved through GetTroop on every output read. The port itself is only created at the
        /// end of CustomDefinition.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Troop")]
        [NullMeansSelf] // 如果连接为空，使用该自己
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位类型 (enum)")]
        public ValueOutput UnitType { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位名称 (string)")]
        public ValueOutput UnitName { get; private set; }
        [DoNotSerialize]
        [PortLabel("队长 (GameObject)")]
        public ValueOutput CaptainGameObject { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄（GameObject）")]
        public ValueOutput HeroGameObject { get; private set; }
        [DoNotSerialize]
        [PortLabel("当前单位数量 (int)")]
        public ValueOutput UnitCount { get; private set; }
        [DoNotSerialize]
        [PortLabel("最大单位数量 (int)")]
        public ValueOutput MaxUnitCount { get; private set; }
        [DoNotSerialize]
        [PortLabel("GroupID (int)")]
        public ValueOutput GroupID { get; private set; }
        [DoNotSerialize]
        [PortLabel("GroupName (string)")]
        public ValueOutput GroupName { get; private set; }
        [DoNotSerialize]
        [PortLabel("TroopName (string)")]
        public ValueOutput TroopName { get; private set; }
        [DoNotSerialize]
        [PortLabel("TroopUnits (GameObject Array)")]
        public ValueOutput TroopUnitGameObjectArray { get; private set; }
        /// <summary>
        /// Each output falls back when no troop resolves: counts give 0, GroupID gives -1, strings
        /// give "", and GameObject outputs give null.
        /// </summary>
        protected override void CustomDefinition()
        {
            // 1. 定义输出端口
            UnitType = ValueOutput("UnitType", (flow) =>
            {
                // UnitType and UnitName each call GetOutput separately, so reading both resolves
                // the troop twice.
                return GetOutput(flow).Item1;
            });
            UnitName = ValueOutput("UnitName", (flow) =>
            {
                return GetOutput(flow).Item2;
            });
            UnitCount = ValueOutput("UnitCount", (flow) =>
            {
                // Counts every entry in Units, dead or null ones included. A list holding three
                // living units, one dead unit and one null slot gives 5.
                return GetTroop(flow)?.Units?.Count ?? 0;
            });
            MaxUnitCount = ValueOutput("MaxUnitCount", (flow) =>
            {
                // Comes from the troop's Data rather than from Units, so it can differ from
                // UnitCount after units are lost or added.
                return GetTroop(flow)?.Data?.InitUnitCount ?? 0;
            });
            CaptainGameObject = ValueOutput("CaptainGameObject", (flow) =>
            {
                return GetTroop(flow)?.CaptainUnit?.gameObject;
            });
            HeroGameObject = ValueOutput("HeroGameObject", (flow) =>
            {
                return GetTroop(flow)?.HeroUnit?.gameObject;
            });
            GroupID = ValueOutput("GroupID", (flow) =>
            {
                // -1 is the value returned when no troop resolves.
                return GetTroop(flow)?.GroupID ?? -1;
            });
            GroupName = ValueOutput("GroupName", (flow) =>
            {
                return GetTroop(flow)?.TroopReadableGroupName ?? "";
            });
            TroopName = ValueOutput("TroopName", (flow) =>
            {
                return GetTroop(flow)?.TroopReadableName ?? "";
            });
            TroopUnitGameObjectArray = ValueOutput("TroopUnitGameObjectArray", (flow) =>
            {
                Troop troop = GetTroop(flow);
                // A missing troop gives a null array, not an empty one.
                // BoltGetUnitsInSpecifiedStatus returns an empty list in the same case.
                if (null == troop) return null;
                List<GameObject> result = new();
                foreach (var item in troop.Units)
                {
                    // Every entry is included, dead ones too. Null entries in Units are skipped.
                    if (null == item) continue;
                    result.Add(item.gameObject);
                }
                // Keeps the order of Units. For example, Units [a, null, b] gives [a.gameObject,
                // b.gameObject].
                return result.ToArray();
            });
            // 必须在定义输出后定义输入，否则编辑器项动态调试信息无法存储
            Troop = ValueInput<Troop>("Troop", null);
        }
        /// <summary>
        /// Empty on purpose: this node only supplies values when its outputs are pulled.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
        }
        /// <summary>
        /// Returns the type and name of the last entry in Units as one pair, so both outputs read
        /// the same entry.
        /// </summary>
        protected (TroopUnit.TroopUnitTypeEnum, string) GetOutput(Flow flow)
        {
            var troop = GetTroop(flow);
            // A null troop, null Units or an empty list all give (NONE, "").
            if (troop != null && troop.Units != null && troop.Units.Count > 0)
            {
                // The last entry in Units stands for the troop's type and name, whether or not
                // that unit is alive. An empty slot gives NONE and an empty name.
                TroopUnit unit = troop.Units[troop.Units.Count - 1];
                // The name is the UnitID of the ItemInfo component on that unit's GameObject. If
                // the component is missing or UnitID is null, the name is "".
                return (
                    unit is null ? TroopUnit.TroopUnitTypeEnum.NONE : unit.TroopUnitType,
                    unit?.GetComponent<ItemInfo>()?.UnitID ?? ""
                );
            }
            return (TroopUnit.TroopUnitTypeEnum.NONE, "");
        }
        protected Troop GetTroop(Flow flow)
        {
            return BoltUtil.GetTroop(flow, Troop);
        }
        /// <summary>
        /// Walks Units from the end and returns the last entry that is non-null and alive. For
        /// Units [a alive, b dead, null] it returns a. If Units is null, the start index is 0 - 1 =
        /// -1, so the loop never runs and the method returns null.
        /// </summary>
        protected TroopUnit GetUnit(Flow flow)
        {
            var troop = GetTroop(flow);
            if (null == troop) return null;
            for (int i = (troop.Units?.Count ?? 0) - 1; i >= 0; --i)
            {
                var item = troop.Units[i];
                if (null != item && item.IsUnitAlive) return item;
            }
            return null;
        }
    }

    /// <summary>
    /// 设置部队自订参数
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 设置部队自订参数")]
    [UnitSubtitle("Set Troop Custom Property")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltSetTroopCustomProperty : BoltCustomSimpleUnit
    {
        /// <summary>
        /// Header toggle that decides the action. When true, the key is removed and the Value input
        /// is ignored; when false, the key is added with Value.
        /// </summary>
        [SerializeField]
        [UnitHeaderInspectable("清除参数")]
        public bool ResetDefault = false; // 用来设置默认值
        [DoNotSerialize]
        [PortLabel("部队（Troop）")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("键值")]
        public ValueInput Key { get; private set; }
        [DoNotSerialize]
        [PortLabel("数据值")]
        public ValueInput Value { get; private set; }
        [DoNotSerialize]
        [PortLabel("(Photon仅支持基本类型)是否支持多人游戏")]
        public ValueInput Multiplayer { get; private set; }
        protected override void CustomDefinition()
        {
            // 1. 定义输入端口
            Troop = ValueInput<Troop>("Troop", null);
            // An unconnected Key port passes "" to AddProperty or RemoveProperty.
            Key = ValueInput<string>("Key", "");
            Value = ValueInput<object>("Value", null);
            Multiplayer = ValueInput<bool>("Multiplayer", false);
        }
        protected override void DoAction(Flow flow)
        {
            // Key and Value are read before the null-troop check, so their connected graph parts
            // are evaluated even when nothing gets written.
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            string key = flow.GetValue<string>(Key);
            object value = flow.GetValue<object>(Value);
            if (null == troop) return;
            // The same multiplayer flag goes to both the remove path and the add path.
            var multiPlayer = flow.GetValue<bool>(Multiplayer);
            // 如果 ResetDefault 为 true，设置默认值
            if (ResetDefault)
            {
                troop.RemoveProperty(key, multiPlayer);
            }
            else
            {
                troop.AddProperty(key, value, multiPlayer);
            }
        }
    }

    /// <summary>
    /// 获取部队自订参数
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Get) 获取部队自订参数")]
    [UnitSubtitle("Get Troop Custom Property")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTroopCustomProperty : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队（Troop）")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("键值")]
        public ValueInput Key { get; private set; }
        [DoNotSerialize]
        [PortLabel("数据值")]
        public ValueOutput Value { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否存在")]
        public ValueOutput HasValue { get; private set; }
        protected override void CustomDefinition()
        {
            // 1. 定义输入端口
            Troop = ValueInput<Troop>("Troop", null);
            Key = ValueInput<string>("Key", "");
            // 2. 定义输出
            Value = ValueOutput<object>(nameof(Value), (flow) =>
            {
                if (!CheckValue(flow)) return null;
                return GetValue(flow);
            });
            HasValue = ValueOutput<bool>(nameof(HasValue), (flow) =>
            {
                return CheckValue(flow);
            });
        }
        protected override void DoAction(Flow flow)
        {
        }
        /// <summary>
        /// Has no null check of its own. It relies on CheckValue having already confirmed that the
        /// troop resolved and contains the key.
        /// </summary>
        protected object GetValue(Flow flow)
        {
            string key = flow.GetValue<string>(Key);
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            return troop.Property(key);
        }
        protected bool CheckValue(Flow flow)
        {
            string key = flow.GetValue<string>(Key);
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            // A missing troop counts as "no value" rather than an error.
            if (null == troop) return false;
            return troop.ContainsProperty(key);
        }
    }

    /// <summary>
    /// 获取单位自订参数
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Get) 获取单位自订参数")]
    [UnitSubtitle("Get Troop Unit Custom Property")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTroopUnitCustomProperty : BoltCustomSimpleUnit
    {
        /// <summary>
        /// Declared as private fields rather than properties, unlike the other nodes, but they
        /// still serve as this node's ports.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("部队单位(TroopUnit)")]
        private ValueInput TroopUnit;
        [DoNotSerialize]
        [PortLabel("键值")]
        private ValueInput Key;
        [DoNotSerialize]
        [PortLabel("数据值")]
        public ValueOutput Value { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否存在")]
        public ValueOutput HasValue { get; private set; }
        protected override void CustomDefinition()
        {
            // 1. 定义输入端口
            TroopUnit = ValueInput<TroopUnit>("TroopUnit", null);
            Key = ValueInput<string>("Key", "");
            // 2. 定义输出
            Value = ValueOutput<object>(nameof(Value), (flow) =>
            {
                if (!CheckValue(flow)) return null;
                return GetValue(flow);
            });
            HasValue = ValueOutput<bool>(nameof(HasValue), (flow) =>
            {
                return CheckValue(flow);
            });
        }
        protected override void DoAction(Flow flow)
        {
        }
        /// <summary>
        /// Reads straight from the unit's itemInfo.DictCustom. A missing unit, a missing itemInfo
        /// or an absent key all give null.
        /// </summary>
        protected object GetValue(Flow flow)
        {
            string key = flow.GetValue<string>(Key);
            var troopUnit = BoltUtil.GetTroopUnit(flow, TroopUnit);
            if (troopUnit != null && troopUnit.itemInfo != null)
            {
                if (troopUnit.itemInfo.DictCustom.TryGetValue(key, out object resValue))
                {
                    return resValue;
                }
                return null;
            }
            else
            {
                return null;
            }
        }
        protected bool CheckValue(Flow flow)
        {
            string key = flow.GetValue<string>(Key);
            var troopUnit = BoltUtil.GetTroopUnit(flow, TroopUnit);
            // Either a missing unit or a missing itemInfo makes the key count as absent.
            if (troopUnit == null || troopUnit.itemInfo == null)
            {
                return false;
            }
            else
            {
                if (troopUnit.itemInfo.DictCustom.TryGetValue(key, out _))
                {
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// 获取获取异常单位列表
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Get)-(不包括附身单位) 获取获取异常单位列表")]
    [UnitSubtitle("(Get)-(不包括附身单位) 获取获取异常单位列表")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetUnitsInSpecifiedStatus : BoltCustomUnitWithControlPort
    {
        /// <summary>
        /// Chosen in the node header and serialized with the graph. It selects which branch of the
        /// status test InternalDoAction applies.
        /// </summary>
        [SerializeField]
        [Inspectable]
        [InspectorLabel("单位状态")]
        [UnitHeaderInspectable("单位状态")]
        public StatusEnum DesiredSstatus { get; set; } = StatusEnum.NORMAL;
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位列表 (List<TroopUnit>)")]
        public ValueOutput UnitsOutPut { get; private set; }
        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            // Pulling this output builds the list again from the current troop state, apart from
            // the control-flow path in DoAction.
            UnitsOutPut = ValueOutput<List<TroopUnit>>("UnitsOutPut", (flow) =>
            {
                return InternalDoAction(flow);
            });
        }
        /// <summary>
        /// The coroutine path runs the same synchronous action and finishes right away.
        /// </summary>
        protected override IEnumerator CoDoAction(Flow flow) { DoAction(flow); yield break; }
        protected override void DoAction(Flow flow)
        {
            var outputUnits = InternalDoAction(flow);
            // Stores the list built during the control flow on the output port, so later reads in
            // this flow can use that list.
            flow.SetValue(UnitsOutPut, outputUnits);
        }
        protected List<TroopUnit> InternalDoAction(Flow flow)
        {
            List<TroopUnit> outputUnits = new();
            var troop = BoltUtil.GetTroop(flow, Troop);

            // Always returns a list, never null. A missing troop or a troop that is not alive
            // gives an empty list.
            if (null == troop || false == troop.IsTroopAlive)
            {
                return outputUnits;
            }

            foreach (var unit in troop.Units)
            {
                // Null and dead units are left out whatever the requested status is.
                if (null == unit || false == unit.IsUnitAlive) continue;
                bool condition = false;
                // 根据 DesiredStatus 确定逻辑
                if (DesiredSstatus == StatusEnum.NORMAL)
                {
                    // NORMAL means neither knocked down nor in chaos. KNOCKDOWN and CHAOS are
                    // tested on their own, so a unit that is both knocked down and in chaos is
                    // listed under both of those, but not under NORMAL.
                    if (false == unit.IsInKnockDownStatus && false == unit.Chaos) condition = true;
                }
                else if (DesiredSstatus == StatusEnum.KNOCKDOWN && unit.IsInKnockDownStatus)
                {
                    condition = true;
                }
                else if (DesiredSstatus == StatusEnum.CHAOS && unit.Chaos)
                {
                    condition = true;
                }

                if (condition) outputUnits.Add(unit);
            }
            return outputUnits;
        }

        /// <summary>
        /// The status choices shown in the node header.
        /// </summary>
        public enum StatusEnum
        {
            NORMAL,
            KNOCKDOWN,
            CHAOS
        }
    }

    /// <summary>
    /// 根据部队GroupID获取阵营TeamID
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Get) 根据部队GroupID获取部队阵营")]
    [UnitSubtitle("输入部队的GroupID，获取阵营TeamID")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTroopTeamByGroupID : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队GroupID")]
        public ValueInput GroupID { get; private set; }
        [DoNotSerialize]
        [PortLabel("部队阵营")]
        public ValueOutput TeamID { get; private set; }
        protected override void CustomDefinition()
        {
            // An unconnected GroupID port passes 0.
            GroupID = ValueInput<int>("GroupID", 0);
            TeamID = ValueOutput<int>("TeamID", (flow) =>
            {
                return GetTeamID(flow);
            });
        }
        protected override void DoAction(Flow flow)
        {
        }
        protected int GetTeamID(Flow flow)
        {
            // The lookup is done entirely by TroopTeamMgr.GetTeamByGroupID, and its result goes
            // straight to the TeamID output.
            return TroopTeamMgr.GetTeamByGroupID(flow.GetValue<int>(GroupID));
        }
    }


    /// <summary>
    /// 继承自 Bolt 的 ConditionBase，用于检查单位类型是否满足条件
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Filter) 部队单位类型是否为")]
    [UnitSubtitle("部队单位类型")]
    [TypeIcon(typeof(bool))]
    public class BoltIsTroopType : BoltConditionBase
    {
        [DoNotSerialize]
        [PortLabel("Troop")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("TroopType")]
        public ValueInput TroopType { get; private set; }
        protected override void Definition()
        {
            // The base ports are defined first, then this node's two inputs are added.
            base.Definition();
            Troop = this.ValueInput<Troop>("Troop", null);
            // The TroopType port defaults to MELEE when nothing is connected.
            TroopType = this.ValueInput("TroopType", TroopUnit.TroopUnitTypeEnum.MELEE);
        }
        protected override bool CheckIsTrue(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            TroopUnit.TroopUnitTypeEnum type = flow.GetValue<TroopUnit.TroopUnitTypeEnum>(TroopType);
            // Compares enum values as bit flags and matches when any bit is shared. If the unit's
            // type were 3 and the input 1, then 3 & 1 = 1 and the check is true. An input whose
            // integer value is 0 can never match. A null troop, null Units, an empty list or a
            // null last entry give false.
            return troop != null
                && troop.Units != null
                && troop.Units.Count > 0
                && troop.Units[^1] != null
                && (((int)troop.Units[^1].TroopUnitType & (int)type) != 0);
        }
    }

    /// <summary>
    /// 继承自 Bolt 的 ConditionBase，用于检查单位名称是否满足条件
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Filter) 部队单位名称是否为")]
    [UnitSubtitle("部队单位名称")]
    [TypeIcon(typeof(bool))]
    public class BoltIsTroopUnitID : BoltConditionBase
    {
        [DoNotSerialize]
        [PortLabel("Troop")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [PortLabel("UnitName")]
        public ValueInput TroopName { get; private set; }
        protected override void Definition()
        {
            base.Definition();
            // Like BoltIsTroopType, this checks only the last entry of Units.
            Troop = this.ValueInput<Troop>("Troop", null);
            TroopName = this.ValueInput("TroopName", "");
        }
        protected override bool CheckIsTrue(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            string name = flow.GetValue<string>(TroopName);
            if (troop != null
                && troop.Units != null
                && troop.Units.Count > 0
                && troop.Units[^1] != null)
            {
                // Ordinal, case-sensitive string equality against the ItemInfo's UnitID. If
                // itemInfo is null, the left side is null, which differs from the default ""
                // input, so the result is false.
                return troop.Units[^1].itemInfo?.UnitID == name;
            }
            return false;
        }
    }

    /// <summary>
    /// Node with a single float input and a single float output, declared without category or title
    /// attributes.
    /// </summary>
    [TypeIcon((typeof(Unity.VisualScripting.IUnit)))]
    public class BoltSelectTroop : BoltCustomSimpleUnit
    {
        /// <summary>
        /// 输入 1：第一个输入
        /// </summary>
        [DoNotSerialize]
        [PortLabel("")]
        public ValueInput V1 { get; private set; }
        /// <summary>
        /// 输出 1：一个输出
        /// </summary>
        [DoNotSerialize]
        [PortLabel("")]
        public ValueOutput V2 { get; private set; }
        protected override void CustomDefinition()
        {
            // Declared without a default value, unlike the other inputs in this file.
            V1 = ValueInput<float>("V1");
            // Always gives 0f, whatever V1 holds. DoAction is empty, so the node does no other
            // work.
            V2 = ValueOutput<float>("V2", (flow) => 0f);
        }
        protected override void DoAction(Flow flow)
        {
        }
    }
}
