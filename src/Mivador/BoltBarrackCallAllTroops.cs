/*
 * Calls every troop out of a barrack when the node acts, and exposes the result on an output port
 * that returns whatever the last action stored.
 */
using System.Collections.Generic;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
	[UnitCategory("部队")]
	[UnitTitleAttribute("(Create) 从兵营呼出所有部队")]
	[UnitSubtitleAttribute("Call All Troops From Barrack")]
	[TypeIconAttribute(typeof(Unity.VisualScripting.IUnit))]
	public class BoltBarrackCallAllTroops : BoltCustomSimpleUnit
	{
        /// <summary>
        /// Starts as an empty list, so the port has a list to return before the first action.
        /// </summary>
        private List<Troop> _troops = new List<Troop>();
		[DoNotSerialize]
		[PortLabelAttribute("兵营")] public ValueInput Barrack { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("部队列表")] public ValueOutput ListTroops { get; private set; }	

		protected override void CustomDefinition()
		{
			Barrack = ValueInput<ItemBarrackInfo>("Barrack");
			ListTroops = ValueOutput<List<Troop>>("ListTroops", (flow) =>
			{
				return _troops;
			});
		}

		protected override void DoAction(Flow flow)
		{
			var barrack = flow.GetValue<ItemBarrackInfo>(Barrack);
			var ut=barrack.unitList;
			if (ut != null)
			{
				// This is replaced only when the barrack has a unit list; otherwise the previous
				// result stays on the output.
				_troops = ut.SendAllTroops();
			}
		}
	}
}
