/*
 * Defines a command node that hands a chosen market goods item to a troop by calling the item's
 * GetItem with that troop, and passes the troop through on its output port.
 */
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 部队获得指定商店商品的内容
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Command) 部队获得商店商品")]
    [UnitSubtitle("部队获得指定商店商品的内容")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopGetMarketItem : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("目标商品 (Custom Item)")]
        public ValueInput TargetItem { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            TargetItem = ValueInput<MarketGoodsItemBase>("TargetItem", null);
            TroopOutPut = ValueOutput<Troop>("TroopOutPut", flow => BoltUtil.GetTroop(flow, Troop));
        }

        protected override void DoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            // A missing troop, or one with null Data, ends the action silently before the item
            // input is read; a null item likewise does nothing.
            if (null == troop || null == troop.Data)
                return;
            
            var marketItem = flow.GetValue<MarketGoodsItemBase>(TargetItem);
            if (marketItem != null)
            {
                marketItem.GetItem(troop);
            }
        }
    }
}
