/*
 * Visual Scripting unit that reports how many times a troop has bought a market item. The value is
 * computed when the output is read: IMarketGoods.GetCurrentLevel is called for the resolved troop.
 * DoAction does nothing.
 */
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{

	[UnitCategory("部队")]
    [UnitTitle("(Get) 获取商品购买次数")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetMarketGoodsCurrentLevel : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("商品Item")]
        public ValueInput GoodsItem { get; private set; }

        [DoNotSerialize]
        [PortLabel("Troop")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("当前商品购买次数(int)")]
        public ValueOutput CurrentLevel { get; private set; }

        protected override void CustomDefinition()
        {
            GoodsItem = base.ValueInput<IMarketGoods>("GoodsItem");
            Troop = base.ValueInput<Troop>("Troop", null);
            CurrentLevel = base.ValueOutput<int>("GoodsItem", (flow) => this.GetCount(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }


        
        protected int GetCount(Flow flow)
        {
            // If either input has no value, the result is 0, and the troop and goods are never
            // resolved.
            if (BoltUtil.HasNoValue(flow, Troop) || BoltUtil.HasNoValue(flow, GoodsItem))
            {
                return 0;
            }
            Troop M_troop = BoltUtil.GetTroop(flow, Troop);
            IMarketGoods M_goodsItem = flow.GetValue<IMarketGoods>(GoodsItem);
            // The inputs can still resolve to null, in which case the result is also 0.
            if (M_goodsItem != null && M_troop != null)
            {
                return M_goodsItem.GetCurrentLevel(M_troop);
            }
            return 0;
        }
      
    }
}
