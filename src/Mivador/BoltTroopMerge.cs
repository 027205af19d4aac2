/*
 * Visual-scripting node that merges the troops on a fixed number of input ports into the troop on
 * the first port. Each other troop's units are reparented to the first troop. The emptied troop is
 * then removed from the GameHeroMgr lists and destroyed, and the survivor's destination is set
 * again. OptionMaxUnit decides the survivor's InitUnitCount afterwards. In multiplayer the merge
 * is first sent to other clients with PunTroopMergeArray and then done locally, and the survivor
 * goes to the Troop output.
 */
using Rewired;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Unity.VisualScripting; // for Unit & DoNotSerialize
using Mivador.Unit;
using System.Linq;
using Action = System.Action;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Merge)将多支部队合并成一支部队")]
    [UnitSubtitle("")] //副标题
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))] // IUnit
    public class BoltTroopMerge : BoltCustomSimpleUnitWithControlPort // Unit
    {
        /// <summary>
        /// Survivor of the latest run, which is also the value written to the output.
        /// </summary>
        private Mivador.Unit.Troop _last;

        /// <summary>
        /// Number of troop input ports. CustomDefinition builds one port per count, so the ports
        /// change only when the node is redefined.
        /// </summary>
        [Inspectable, UnitHeaderInspectable("部队数目"), InspectorLabel("部队数目")]
        [SerializeField]
        public int TroopCount { get; set; }

        /// <summary>
        /// Only Max, Sum and Rest rewrite InitUnitCount, and Default keeps the first troop's value.
        /// </summary>
        public enum MergeOptionMaxUnit
        {
            /// <summary>
            /// 保持第一支部队的人数上限
            /// </summary>
            Default = 0,

            /// <summary>
            /// 单支队伍的最大人数上限
            /// </summary>
            Max = 1,

            /// <summary>
            /// 所有部队总和
            /// </summary>
            Sum = 2,

            /// <summary>
            /// 合并后部队的实际人数
            /// </summary>
            Rest = 3,
        }

        /// <summary>
        /// 合并后部队人数上限
        /// </summary>
        [Inspectable, UnitHeaderInspectable("合并选项（最大人数）"), InspectorLabel("合并选项（最大人数）")]
        [SerializeField]
        public MergeOptionMaxUnit OptionMaxUnit { get; set; } = MergeOptionMaxUnit.Default;

        [DoNotSerialize]
        [PortLabel("合并后的部队(Troop)")]
        public ValueOutput Troop { get; private set; }

        /// <summary>
        /// 输入的部队列表
        /// </summary>
        [DoNotSerialize]
        public ReadOnlyCollection<ValueInput> multTroops { get; private set; }

        // 注册端口 Override
        protected override void CustomDefinition()
        {
            var inputs = new List<ValueInput>();

            // Ports are keyed "troop 0" to "troop N-1", and port 0 holds the survivor.
            for (int i = 0; i < TroopCount; i++)
            {
                var input = base.ValueInput<Mivador.Unit.Troop>("troop " + i, default(Mivador.Unit.Troop));
                inputs.Add(input);
            }

            multTroops = new ReadOnlyCollection<ValueInput>(inputs);

            // The output has no getter. DoAction fills it with flow.SetValue, so it holds a value
            // only after the node has run.
            Troop = ValueOutput<Mivador.Unit.Troop>("Troop");
        }

        // 继承 Bolt Custom Simple Unit 的常规方法
        protected override void DoAction(Flow flow)
        {
            // This counts ports, not connected or non-null troops.
            int count = multTroops.Count;

            // 如果只有一支部队，直接返回该部队
            if (count <= 1)
            {
                // Zero ports output null. One port outputs its troop unmerged, with no network
                // call.
                _last = 1 == count ? BoltUtil.GetTroop(flow, multTroops[0]) : null;
                flow.SetValue(Troop, _last);
                
                return;
            }

            _last = BoltUtil.GetTroop(flow, multTroops[0]);

            // The first troop's InitUnitCount is the starting point for Max and Sum, so port 0
            // must hold a troop.
            int initUnitCount = _last.Data.InitUnitCount;
            #region 网络同步

            try
            {
                if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
                {
                    List<System.Object> troopList = new System.Collections.Generic.List<System.Object>();
                    // Only non-null troops from port 1 onward go into the array, and the survivor
                    // is the instance the call is made on. An exception here is dropped, so the
                    // local merge still runs.
                    for (int i = 1; i < count; i++)
                    {
                        Mivador.Unit.Troop currTroop = BoltUtil.GetTroop(flow, multTroops[i]);

                        if (null == currTroop)
                        {
                            continue;
                        }
                        troopList.Add(currTroop);
                    }
                    _last.PunTroopMergeArray(troopList.ToArray(),(int)OptionMaxUnit);
                }
            }
            catch
            {

            }
            #endregion


            #region 合并

            for (int i = 1; i < count; i++)
            {
                Mivador.Unit.Troop other = BoltUtil.GetTroop(flow, multTroops[i]);

                // Skips empty ports and any port that repeats the survivor, which would otherwise
                // be merged into itself and destroyed.
                if (null == other || other == _last)
                {
                    continue;
                }

                // Unit
                foreach (Mivador.Unit.TroopUnit child in other.Units)
                {
                    child.ParentTroop = _last;
                    _last.Units.Add(child);
                }

                // 更新人数
                if (OptionMaxUnit == MergeOptionMaxUnit.Max)
                {
                    // Max example: a first troop of 5 with others of 8 and 6 ends at 8, while Sum
                    // gives 5 + 8 + 6 = 19.
                    if (other.Data.InitUnitCount > initUnitCount)
                    {
                        initUnitCount = other.Data.InitUnitCount;
                    }
                }

                if (OptionMaxUnit == MergeOptionMaxUnit.Sum)
                {
                    initUnitCount += other.Data.InitUnitCount;
                }

                // Emptied before destruction so the destroyed troop no longer lists units that now
                // belong to the survivor.
                other.Units.Clear();

                if (null != CurrentBaseT<Mivador.Unit.GameHeroMgr>.current)
                {
                    CurrentBaseT<Mivador.Unit.GameHeroMgr>.current.ListTroopAll.Remove(other);
                    CurrentBaseT<Mivador.Unit.GameHeroMgr>.current.ListTroopSurvial.Remove(other);
                    CurrentBaseT<Mivador.Unit.GameHeroMgr>.current.ListTroopEvacuated.Remove(other);
                }

                other.DestroyTroop(true);
            }

            // Refresh _last
            if (null != _last)
            {
                // Sets the survivor's own destination again so its movement is reissued after its
                // unit list grew.
                _last.SetDestination(_last.Destination);
            }

            if (OptionMaxUnit == MergeOptionMaxUnit.Max || OptionMaxUnit == MergeOptionMaxUnit.Sum)
            {
                _last.Data.InitUnitCount = initUnitCount;
            }

            if (OptionMaxUnit == MergeOptionMaxUnit.Rest)
            {
                // Rest uses the real unit count after merging, so troops of 4, 3 and 2 units give
                // 9.
                _last.Data.InitUnitCount = _last.Units.Count;
            }
            #endregion
            // LastInputUnit
            flow.SetValue(Troop, _last);
        }
    }
}
