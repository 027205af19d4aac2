/*
 * Exposes the gate, trigger, barrack and block lists of the generated map, held by the shared
 * singleton, as output ports of a visual-scripting node. Each port fetches its list only when it
 * is read, and the action does nothing.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
	[UnitCategory("地图")]
	[UnitTitleAttribute("(Get)-获取地图信息")]
	[UnitSubtitleAttribute("(Get)-Map Info")]
	[TypeIconAttribute(typeof(IUnit))]
	public class BoltGetGeneratedMapInfo : BoltCustomSimpleUnit
	{
		[DoNotSerialize]
		[PortLabelAttribute("大门列表")] public ValueOutput ListGateInfo { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("区域触发器列表")] public ValueOutput ListTriggerInfo { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("兵营列表")] public ValueOutput ListBarrackInfo { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("塔楼位置列表")] public ValueOutput ListTowerPos { get; private set; }	
		[DoNotSerialize]
		[PortLabelAttribute("区块信息列表")] public ValueOutput ListBlockInfo { get; private set; }	

		protected override void CustomDefinition()
		{
			// Each lambda reads the singleton when the port is read, so the values reflect the map
			// that is current at that moment, not at definition time.
			ListGateInfo = ValueOutput<List<ItemGateInfo>>("ListGateInfo",(flow)=>
			{
				return GetListGateInfo(flow);
			});
			
			ListTriggerInfo = ValueOutput<List<ItemTriggerInfo>>("ListTriggerInfo",(flow)=>
			{
				return GetListTriggerInfo(flow);
			});
			
			// This is the same barrack list that BoltGetClosestBarrack searches.
			ListBarrackInfo = ValueOutput<List<ItemBarrackInfo>>("ListBarrackInfo",(flow)=>
			{
				return GetListBarrackInfo(flow);
			});
			
			// Block entries use the ItemBlockInfo type nested in WFCGeneratedMapInfo, unlike the
			// other lists.
			ListBlockInfo=ValueOutput<List<WFCGeneratedMapInfo.ItemBlockInfo>>("ListBlockInfo",(flow)=>
			{
				return GetListBlockInfo(flow);
			});
		}

		protected override void DoAction(Flow flow)
		{

		}

		protected List<ItemGateInfo> GetListGateInfo(Flow flow)
		{
			return WFCGeneratedMapDataCollectionSingleton.shared.GeneratedMapInfo.ListGateInfo;
		}

		protected List<ItemTriggerInfo> GetListTriggerInfo(Flow flow)
		{
			// Logs the trigger count to the console on every read of this port.
			Debug.Log( WFCGeneratedMapDataCollectionSingleton.shared.GeneratedMapInfo.ListTriggers.Count);
			return WFCGeneratedMapDataCollectionSingleton.shared.GeneratedMapInfo.ListTriggers;
		}

		protected List<ItemBarrackInfo> GetListBarrackInfo(Flow flow)
		{
			return WFCGeneratedMapDataCollectionSingleton.shared.GeneratedMapInfo.ListBarracksInfo;
		}

		protected List<WFCGeneratedMapInfo.ItemBlockInfo> GetListBlockInfo(Flow flow)
		{
			return WFCGeneratedMapDataCollectionSingleton.shared.GeneratedMapInfo.ListBlockInfo;
		}
	}
}
