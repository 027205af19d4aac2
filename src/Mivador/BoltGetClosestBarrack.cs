/*
 * Finds the barrack on the generated map that is nearest to an input position; it is computed
 * again each time the output is read, and the action itself does nothing.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
	[UnitCategory("地图")]
	[UnitTitleAttribute("(Get) 获取最近兵营")]
	[UnitSubtitleAttribute("(Get) Get Closest Barrack")]
	public class BoltGetClosestBarrack : BoltCustomSimpleUnit
	{

		[SerializeField]
		[Inspectable]
		[InspectorLabel("残存援军")]
		[UnitHeaderInspectable("残存援军")]
		public bool RemainTroops=true;

		[DoNotSerialize]
		[PortLabelAttribute("位置")] public ValueInput Position { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("兵营信息")] public ValueOutput Barrack { get; private set; }	

		protected override void CustomDefinition()
		{
			Position = ValueInput<Vector3>("Position", Vector3.zero);
			Barrack = ValueOutput<ItemBarrackInfo>("Barrack", (flow) =>
			{
				return GetBarrack(flow);
			});
		}

		protected override void DoAction(Flow flow)
		{

		}

		protected ItemBarrackInfo GetBarrack(Flow flow)
		{
			var p=flow.GetValue<Vector3>(Position);
			ItemBarrackInfo ret = null;
			float d = -1;
			foreach (var b in WFCGeneratedMapDataCollectionSingleton.shared.GeneratedMapInfo.ListBarracksInfo)
			{
				float d2 = Vector3.Distance(b.Position.x0z(), p);
				if (d < 0 || d2 < d)
				{
					// When RemainTroops is set, a nearer barrack with no unit list, no remaining
					// units or no reinforcement allowed is skipped without updating d. For
					// example, with barracks at distances 5 and 3 where the one at 3 is empty, the
					// one at 5 is returned; null is returned if no barrack qualifies.
					if (RemainTroops)
					{
						if (b.unitList == null || b.unitList.TotalRemaingUnits <= 0 || b.unitList.CanCallReinforcement==false)
						{
							continue;
						}
					}
					d = d2;
					ret = b;
				}
			}

			return ret;
		}
	}
}
