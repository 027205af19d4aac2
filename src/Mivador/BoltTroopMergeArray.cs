/*
 * Visual-scripting node that merges the troops in an object array into the array's first troop,
 * with the same count rules as BoltTroopMerge but a variable-length input. DoAction handles arrays
 * of zero or one element itself. Otherwise it broadcasts the whole array through
 * PunTroopMergeArray in multiplayer and then calls the static MergeTroop, which does the local
 * merge. MergeTroop needs no node instance.
 */
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting; // for Unit & DoNotSerialize
using Mivador.Unit;
using System.Linq;
using Action = System.Action;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Merge Array)将多支部队合并成一支部队")]
    [UnitSubtitle("")] //副标题
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))] // IUnit
    public class BoltTroopMergeArray : BoltCustomSimpleUnitWithControlPort // Unit
    {
        /// <summary>
        /// Holds array[0] after each run and is what the output receives.
        /// </summary>
        private Mivador.Unit.Troop _last;

        [DoNotSerialize]
        [PortLabel("部队列表(Array[Object])")]
        public ValueInput TroopArray { get; private set; }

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

        // 注册端口 Override
        protected override void CustomDefinition()
        {
            // Elements are cast with as, so an entry that is not a Troop acts like null and is
            // skipped.
            TroopArray = ValueInput<System.Object[]>("TroopArray");

            Troop = ValueOutput<Mivador.Unit.Troop>("Troop");
        }

        // 继承 Bolt Custom Simple Unit 的常规方法
        protected override void DoAction(Flow flow)
        {
            var array = flow.GetValue<System.Object[]>(TroopArray);
            // A connected array is required, since its Length is read at once.
            int count = array.Length;

            // 如果只有一支部队，直接返回该部队
            if (count <= 1)
            {
                // An empty array gives null. A single element is passed through unmerged, and it
                // becomes null if it is not a Troop.
                _last = 1 == count ? array[0] as Mivador.Unit.Troop : null;
                flow.SetValue(Troop, _last);

                return;
            }

            _last = array[0] as Mivador.Unit.Troop;

            #region 网络同步
            
            
            try
            {
                if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
                {
                    // The whole array, survivor included, is sent with the option as an int. An
                    // exception is dropped and the local merge below still runs.
                    _last.PunTroopMergeArray(array, (int)OptionMaxUnit);
                }
            }
            catch
            {

            }
            
            #endregion
            #region 静态方法

            // Merges the same array locally, and MergeTroop's survivor is the same element as
            // _last.
            MergeTroop(array, OptionMaxUnit);
            #endregion
            // LastInputUnit
            flow.SetValue(Troop, _last);
        }

        /// <summary>
        /// 静态方法，全局通用( 部队≥2 时，这段代码才有效 )
        /// </summary>
        /// <param name="array"></param>
        /// <param name="option"></param>
        public static void MergeTroop(System.Object[] array, MergeOptionMaxUnit option)
        {
            // Precondition: at least two elements with a Troop first, because its Data is read
            // right away.
            Mivador.Unit.Troop last;
            int arrayCount = array.Length;
            last = array[0] as Mivador.Unit.Troop;

            int initUnitCount = last.Data.InitUnitCount;
            #region 合并

            for (int i = 1; i < arrayCount; i++)
            {
                Mivador.Unit.Troop other = array[i] as Mivador.Unit.Troop;

                // Skips nulls, non-Troop entries and repeats of the survivor.
                if (null == other || other == last)
                {
                    continue;
                }

                // Unit
                foreach (Mivador.Unit.TroopUnit child in other.Units)
                {
                    child.ParentTroop = last;
                    last.Units.Add(child);
                }

                // 更新人数
                if (option == MergeOptionMaxUnit.Max)
                {
                    // Max keeps the largest InitUnitCount, so 6, 10 and 4 give 10, while Sum adds
                    // them to 20.
                    if (other.Data.InitUnitCount > initUnitCount)
                    {
                        initUnitCount = other.Data.InitUnitCount;
                    }
                }

                if (option == MergeOptionMaxUnit.Sum)
                {
                    initUnitCount += other.Data.InitUnitCount;
                }

                // Emptied before destruction so the destroyed troop no longer lists the moved
                // units.
                other.Units.Clear();

                if (null != CurrentBaseT<Mivador.Unit.GameHeroMgr>.current)
                {
                    CurrentBaseT<Mivador.Unit.GameHeroMgr>.current.ListTroopAll.Remove(other);
                    CurrentBaseT<Mivador.Unit.GameHeroMgr>.current.ListTroopSurvial.Remove(other);
                    CurrentBaseT<Mivador.Unit.GameHeroMgr>.current.ListTroopEvacuated.Remove(other);
                }

                // Runs after the troop is removed from the hero-manager lists.
                other.DestroyTroop(true);
            }

            // Refresh last
            if (null != last)
            {
                last.SetDestination(last.Destination);
            }

            if (option == MergeOptionMaxUnit.Max || option == MergeOptionMaxUnit.Sum)
            {
                last.Data.InitUnitCount = initUnitCount;
            }

            if (option == MergeOptionMaxUnit.Rest)
            {
                // Rest takes the survivor's unit count after every move.
                last.Data.InitUnitCount = last.Units.Count;
            }
            #endregion
        }

    }
}
