/*
 * Calls reinforcements of a given count and unit type from a barrack's unit list, and keeps the
 * returned troop for the output port, which reports the result of the last call.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
	[UnitCategory("部队")]
	[UnitTitleAttribute("(Create) 从兵营呼叫援军")]
	[UnitSubtitleAttribute("Call Reinforcement From Barrack")]
	[TypeIconAttribute(typeof(Unity.VisualScripting.IUnit))]
	public class BoltBarrackCallReinforcement : BoltCustomSimpleUnit
	{

		private Troop _troop;
		[SerializeField]
		[Inspectable]
		[InspectorLabel("允许混编")]
		[UnitHeaderInspectable("允许混编")]
		public bool MixedTroop=true;
		
		[DoNotSerialize]
		[PortLabelAttribute("兵营")] public ValueInput Barrack { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("数量")] public ValueInput Count { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("兵种")] public ValueInput UnitType { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("唤出援军")] public ValueOutput TroopReinforcement { get; private set; }	

		protected override void CustomDefinition()
		{
			Barrack = ValueInput<ItemBarrackInfo>("Barrack");
			// Count defaults to 0, so while this input is unconnected every action stops at the
			// early return below.
			Count = ValueInput<int>("Count", 0);
			UnitType = ValueInput<string>("UnitType", "");
			TroopReinforcement = ValueOutput<Troop>("TroopReinforcement", (flow) =>
			{
				return _troop;
			});
		}

		protected override void DoAction(Flow flow)
		{
			var barrack = flow.GetValue<ItemBarrackInfo>(Barrack);
			var count=flow.GetValue<int>(Count);
			var UT=flow.GetValue<string>(UnitType);
			var ut=barrack.unitList;

			// The early return leaves the troop from the previous action on the output rather than
			// clearing it.
			if (ut==null||count <= 0)
			{
				return;
			}

			_troop=ut.TryCallingReinforcement(count, UT, MixedTroop);
		}
	}
}
