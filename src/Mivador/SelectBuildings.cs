/*
 * Node that selects building GameObjects of one type from the shared TroopUnitMgr building set and
 * routes control by whether anything matched. The selection can be narrowed by group IDs and
 * building-group IDs. SelectBuildingByType maps the chosen BuildingType to a property name and
 * keeps each building whose item info has that property and which passes every non-empty filter.
 * It returns the GameObjects of those buildings. DoAction stores the array in _last and on the
 * output port, and ChooseOuput then sends control to ExitIfEmpty when the array is null or has no
 * elements.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;
using System.Linq;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("选择")]
    [UnitTitle("选择建筑")]
    [UnitSubtitle("筛选条件为空时不进行筛选")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class SelectBuildings : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// Each value maps to the property name that SelectBuildingByType looks up in a building's
        /// item info.
        /// </summary>
        [System.Serializable]
        public enum BuildingType
        {
            MAINGATE,
            WALL,
            TOWER,
            BARRACK,
            TENT,
            BeaconTower,
            TURRET,
            ROAD_BLOCK
        }

        [DoNotSerialize]
        [PortLabel("建筑类型")]
        public ValueInput BT { get; private set; }

        [DoNotSerialize]
        [PortLabel("筛选GroupID(List<int>)")]
        public ValueInput GroupIDFilter { get; private set; }

        [DoNotSerialize]
        [PortLabel("筛选BuildingGroupID(List<string>)")]
        public ValueInput BuildingGroupIDFilter { get; private set; }

        [DoNotSerialize]
        [PortLabel("建筑数组(Array,Gameojbect)")]
        public ValueOutput Output { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果结果为空或数量为0")]
        public ControlOutput ExitIfEmpty { get; private set; }

        private object[] _last;

        protected override void CustomDefinition()
        {
            // The building type defaults to MAINGATE and both filters default to empty lists, so
            // an unconfigured node selects every main gate.
            BT = ValueInput<BuildingType>(nameof(BT),BuildingType.MAINGATE);
            GroupIDFilter = ValueInput<List<int>>(nameof(GroupIDFilter), new List<int>());
            BuildingGroupIDFilter = ValueInput<List<string>>(nameof(BuildingGroupIDFilter), new List<string>());
            Output = ValueOutput<object[]>(nameof(Output));
            ExitIfEmpty = ControlOutput(nameof(ExitIfEmpty));

            Succession(Enter, ExitIfEmpty);
        }

        protected override void DoAction(Flow flow)
        {
            _last = SelectBuildingByType(flow);
            flow.SetValue(Output, _last);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            // Unlike a plain null check, a zero-length selection also counts as empty.
            if (_last != null && _last.Length != 0)
            {
                return Exit;
            }

            return ExitIfEmpty;
        }

        private object[] SelectBuildingByType(Flow flow)
        {
            object[] result = null;

            try
            {
                BuildingType bt = flow.GetValue<BuildingType>(BT);
                // An unconnected or valueless filter becomes an empty list, and an empty list
                // turns that filter off rather than rejecting everything.
                List<int> list_groupID = (BoltUtil.HasNoValue(flow, this.GroupIDFilter)) ? new List<int>() : flow.GetValue<List<int>>(this.GroupIDFilter);
                List<string> list_buildinggroupID = (BoltUtil.HasNoValue(flow, this.BuildingGroupIDFilter)) ? new List<string>() : flow.GetValue<List<string>>(this.BuildingGroupIDFilter);
                // The set is read from the manager on each call. As a HashSet it gives no defined
                // order, so the order of the output array is not fixed.
                HashSet<TroopUnitBuilding> tubs =  Singleton<TroopUnitMgr>.shared.Buildings;
                string id = "";
                switch (bt)
                {
                    case BuildingType.MAINGATE:
                        id = "MainGate";
                        break;
                    case BuildingType.BARRACK:
                        id = "Barrack";
                        break;
                    case BuildingType.WALL:
                        id = "FirmBuildingWall";
                        break;
                    case BuildingType.TOWER:
                        id = "Tower";
                        break;
                    case BuildingType.TENT:
                        id = "Tent";
                        break;
                    case BuildingType.BeaconTower:
                        id = "BeaconTower";
                        break;
                    case BuildingType.TURRET:
                        id = "Turret";
                        break;
                    case BuildingType.ROAD_BLOCK:
                        id = "RoadBlock";
                        break;
                }

                // Checks run in sequence, and the first failing one rejects the building.
                object[] r =    tubs
                                    .Where( (e) =>
                                            {
                                                if(!e.itemInfo.ContainProperty(id))
                                                {
                                                    return false;
                                                }

                                                // For example, with GroupIDFilter [1, 2] a building
                                                // whose GroupID is 3 is dropped, while one with
                                                // GroupID 2 goes on to the next check.
                                                if(list_groupID.Count>0)
                                                {
                                                    if(!list_groupID.Contains(e.GroupID))
                                                    {
                                                        return false;
                                                    }
                                                }

                                                if(list_buildinggroupID.Count > 0)
                                                {
                                                    // The building group is the nearest
                                                    // TroopBuildingGroup found on the building or its
                                                    // parents. A building with none fails whenever this
                                                    // filter is active.
                                                    TroopBuildingGroup tbg = e.GetComponentInParent<TroopBuildingGroup>();
                                                    if(tbg == null)
                                                    {
                                                        return false;
                                                    }

                                                    if(!list_buildinggroupID.Contains(tbg.BuildingGroupID))
                                                    {
                                                        return false;
                                                    }
                                                }


                                                return true;
                                            })
                                    .Select(e=>e.gameObject)
                                    .ToArray();

                result = r;
            }
            catch
            {
                // Any exception during lookup or filtering yields a null result, which ChooseOuput
                // treats as empty.
                result = null;
            }

            return result;
        }
    }
}
