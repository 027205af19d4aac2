/*
 * Visual-scripting node that changes a troop's InitUnitCount by a signed amount and passes the
 * troop through to its output.
 */
using System;
using UnityEngine;
using Unity.VisualScripting; // for Unit & DoNotSerialize
using Mivador.Unit;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 增加或减少 部队人数上限 (当前值 +- 指定值 ) ")] // 新指令单元的名称，这将出现在超级单元菜单的头引脚和搜索选项中
    [UnitSubtitle(" 部队人数上限 增加或减少 指定值")] //副标题
    public class BoltTroopModifyMaxUnitCountBy : BoltCustomSimpleUnitWithControlPort // Unit
    {
        
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("增加或减少的人数上限值 (int)")]
        public ValueInput DeltaUnitCount { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }


        // 注册端口 Override
        protected override void CustomDefinition()
        {
            // 指令的部队
            Troop = ValueInput("Troop", default(Mivador.Unit.Troop));

            // The default step is +1, and negative values lower the limit.
            DeltaUnitCount = ValueInput("DeltaUnitCount", 1);

            TroopOutPut = ValueOutput("TroopOutPut", (flow) =>
             {
                 return BoltUtil.GetTroop(flow, Troop);
             });
        }

        // 继承 Bolt Custom Simple Unit 的常规方法
        protected override void DoAction(Flow flow)
        {
            // 指令的部队
            Mivador.Unit.Troop troop = BoltUtil.GetTroop(flow, Troop);
            // Both troop and Data are needed, because the new value is based on
            // Data.InitUnitCount.
            if (null == troop || null == troop.Data)
            {
                return;
            }

            System.Int32 deltaUnitCount = flow.GetValue<System.Int32>(DeltaUnitCount);

            // The result is floored at 0 before UpdateInitUnitCount: 3 + (-5) gives 0, and 3 + 2
            // gives 5.
            troop.UpdateInitUnitCount(Mathf.Max(0, troop.Data.InitUnitCount + deltaUnitCount));
        }
    }
}
