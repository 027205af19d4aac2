/*
 * Visual scripting nodes that read map data for graphs: gate, trigger, block and barrack records,
 * the block that contains a world position, and a toggle component on a bonfire object. Each node
 * declares its ports in CustomDefinition. Each output getter runs when a connected port asks for
 * it, reading the input port again every time. Many getters look up the lists in the shared
 * WFCGeneratedMapDataCollectionSingleton, either GeneratedMapInfo (ListGateInfo, ListBlockInfo,
 * ListTriggers, ListBarracksInfo) or SourceData.ListBlocks. Indices stored in the records
 * (DefendingGateIdx, TriggerIdx, Barracks, Index) point into those lists, so the lists must be
 * filled and consistent before any output is read. DoAction does nothing except in
 * BoltToggleBonfire, which writes the toggle state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	using Unity.VisualScripting;

	// 获取GateInfo所在的区块编号
	[UnitCategory("地图")]
	[UnitSubtitle("(Extract)-Gate Info")]
	[UnitTitle("(Extract)-获取大门信息")]
	[TypeIcon(typeof(IUnit))]
	public class BoltExtractGateInfo : BoltCustomSimpleUnit
	{
		/// <summary>
		/// Gate record read by every getter below; defaults to null, and only GetGO, GetPos and
		/// GetBlockID check for that.
		/// </summary>
		[DoNotSerialize]
		[PortLabel("大门信息")]
		public ValueInput GateInfo { get; private set; }

		[DoNotSerialize]
		[PortLabel("GameObject")]
		public ValueOutput GO { get; private set; }

		[DoNotSerialize]
		[PortLabel("建筑组ID")]
		public ValueOutput GroupID { get; private set; }

		[DoNotSerialize]
		[PortLabel("位置")]
		public ValueOutput Pos { get; private set; }

		[DoNotSerialize]
		[PortLabel("城外最近区块")]
		public ValueOutput Block_Out { get; private set; }

		[DoNotSerialize]
		[PortLabel("城内最近区块")]
		public ValueOutput Block_In { get; private set; }

		[DoNotSerialize]
		[PortLabel("门内所有区块")]
		public ValueOutput BlockList { get; private set; }

		[DoNotSerialize]
		[PortLabel("门口（内侧）")]
		public ValueOutput Inside { get; private set; }

		[DoNotSerialize]
		[PortLabel("门口（外侧）")]
		public ValueOutput Outside { get; private set; }


		/// <summary>
		/// Outputs are lazy: a graph that reads GO, Pos and Block_Out calls flow.GetValue on
		/// GateInfo three separate times.
		/// </summary>
		protected override void CustomDefinition()
		{
			GateInfo = base.ValueInput<ItemGateInfo>("GateInfo", null);
			
			GO = base.ValueOutput<GameObject>("GO", (flow) => GetGO(flow));
			GroupID = base.ValueOutput<string>("GroupID", (flow) => GetGroupID(flow));
			
			Pos = base.ValueOutput<Vector3>("Pos", (flow) => GetPos(flow));
			// Block_Out is the gate's BlockID, or -1 when the gate is missing.
			Block_Out = base.ValueOutput<int>("Block_Out", (flow) => GetBlockID(flow));
			// Block_In is always Block_Out plus one. For example, a gate with BlockID 3 gives
			// Block_Out 3 and Block_In 4, and a missing gate gives -1 and 0.
			Block_In = base.ValueOutput<int>("Block_In", (flow) => GetBlockID(flow) + 1);
			BlockList = base.ValueOutput<List<WFCGeneratedMapInfo.ItemBlockInfo>>("BlockList", (flow) => GetBlockList(flow));
	
			// Inside and Outside share GetDoorway and differ only in the sign of the one-cell
			// step.
			Inside = base.ValueOutput<Vector3>("Inside", (flow) => GetDoorway(flow));
			Outside = base.ValueOutput<Vector3>("Outside", (flow) => GetDoorway(flow, false));
		}

		protected override void DoAction(Flow flow)
		{

		}

		/// <summary>
		/// Logs an error and yields null instead of throwing when no gate record is connected.
		/// </summary>
		protected GameObject GetGO(Flow flow)
		{
			var info = flow.GetValue<ItemGateInfo>(GateInfo);
			if (info == null)
			{
				Debug.LogError("Gate Info is Missing!!!");
				return null;
			}

			return info.go;
		}

		/// <summary>
		/// Falls back to Vector3.zero on a missing gate, which cannot be told apart from a gate
		/// placed at the origin.
		/// </summary>
		protected Vector3 GetPos(Flow flow)
		{
			var info = flow.GetValue<ItemGateInfo>(GateInfo);
			if (info == null)
			{
				Debug.LogError("Gate Info is Missing!!!");
				return Vector3.zero;
			}

			return info.Position;
		}

		protected int GetBlockID(Flow flow)
		{
			var info = flow.GetValue<ItemGateInfo>(GateInfo);
			if (info == null)
			{
				Debug.LogError("Gate Info is Missing!!!");
				return -1;
			}
			return info.BlockID;
		}
		
		/// <summary>
		/// Finds the gate's position in ListGateInfo with IndexOf, then collects, in list order,
		/// every block whose DefendingGateIdx equals that position. If the gate is not in the list,
		/// idx is -1 and the result holds the blocks whose DefendingGateIdx is -1.
		/// </summary>
		protected List<WFCGeneratedMapInfo.ItemBlockInfo> GetBlockList(Flow flow)
		{
			var info = flow.GetValue<ItemGateInfo>(GateInfo);
			int idx = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListGateInfo.IndexOf(info);
            
			var list = new List<WFCGeneratedMapInfo.ItemBlockInfo>();
			foreach (var block in Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListBlockInfo)
			{
				if (block.DefendingGateIdx == idx)
				{
					list.Add(block);
				}
			}
            
			return list;
		}

		protected string GetGroupID(Flow flow)
		{
			return flow.GetValue<ItemGateInfo>(GateInfo).GroupID;
		}

		/// <summary>
		/// Moves one grid cell away from the gate's Position along the axis that Direction selects;
		/// inside keeps the sign shown, outside flips it. For example, East with GridSize.x of 2
		/// gives x+2 for Inside and x-2 for Outside, while West gives the reverse. A Direction that
		/// matches none of the four leaves Position unchanged.
		/// </summary>
		protected Vector3 GetDoorway(Flow flow, bool inside = true)
		{
			var info = flow.GetValue<ItemGateInfo>(GateInfo);
			Vector3 vec = info.Position;
			
			int dir = info.Direction;
			if (dir == (int)LORVIRA.LocationEnum.East)
				vec += Vector3.right * GameUtility.GridSize.x * (inside ? 1 : -1);
			if (dir == (int)LORVIRA.LocationEnum.West)
				vec -= Vector3.right * GameUtility.GridSize.x * (inside ? 1 : -1);
			if (dir == (int)LORVIRA.LocationEnum.North)
				vec += Vector3.forward * GameUtility.GridSize.z * (inside ? 1 : -1);
			if (dir == (int)LORVIRA.LocationEnum.South)
				vec -= Vector3.forward * GameUtility.GridSize.z * (inside ? 1 : -1);

			return vec;
		}
	}
    
	// 获取区块触发器信息
	[UnitCategory("地图")]
	[UnitSubtitle("(Extract)-Trigger Info")]
	[UnitTitle("(Extract)-获取触发器信息")]
	public class BoltExtractAreaTriggerInfo : BoltCustomSimpleUnit
	{
		/// <summary>
		/// Trigger record read by all three getters; there is no null check, so each getter
		/// dereferences it directly.
		/// </summary>
		[DoNotSerialize]
		[PortLabel("触发器信息")]
		public ValueInput TriggerInfo { get; private set; }

		[DoNotSerialize]
		[PortLabel("GameObject")]
		public ValueOutput GO { get; private set; }

		[DoNotSerialize]
		[PortLabel("建筑组ID")]
		public ValueOutput GroupID { get; private set; }

		[DoNotSerialize]
		[PortLabel("区块ID")]
		public ValueOutput BlockID { get; private set; }


		protected override void CustomDefinition()
		{
			TriggerInfo = base.ValueInput<ItemTriggerInfo>("TriggerInfo", null);
			
			GO = base.ValueOutput<GameObject>("GO", (flow) => GetGO(flow));
			GroupID = base.ValueOutput<string>("GroupID", (flow) => GetGroupID(flow));
			BlockID = base.ValueOutput<int>("BlockID", (flow) => GetBlockID(flow));
		}

		protected override void DoAction(Flow flow)
		{

		}

		/// <summary>
		/// Reads the input twice, once for the log and once for the result.
		/// </summary>
		protected GameObject GetGO(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemTriggerInfo>(TriggerInfo));
			return flow.GetValue<ItemTriggerInfo>(TriggerInfo).go;
		}

		protected string GetGroupID(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemTriggerInfo>(TriggerInfo).GroupID);
			return flow.GetValue<ItemTriggerInfo>(TriggerInfo).GroupID;
		}

		/// <summary>
		/// Returns BlockIndex, while the log line prints GroupID.
		/// </summary>
		protected int GetBlockID(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemTriggerInfo>(TriggerInfo).GroupID);
			return flow.GetValue<ItemTriggerInfo>(TriggerInfo).BlockIndex;
		}
	}

	// 获取区块信息
	[UnitCategory("地图")]
	[UnitSubtitle("(Extract)-Block Info")]
	[UnitTitle("(Extract)-获取区块信息")]
	public class BoltExtractBlockInfo : BoltCustomSimpleUnit
	{
		[DoNotSerialize]
		[PortLabel("区块信息")]
		public ValueInput BlockInfo { get; private set; }

		[DoNotSerialize]
		[PortLabel("区块ID")]
		public ValueOutput ID { get; private set; }

		[DoNotSerialize]
		[PortLabel("防守大门")]
		public ValueOutput NearestGate { get; private set; }

		[DoNotSerialize]
		[PortLabel("区块入口")]
		public ValueOutput Entrance { get; private set; }

		[DoNotSerialize]
		[PortLabel("触发器")]
		public ValueOutput Trigger { get; private set; }

		[DoNotSerialize]
		[PortLabel("兵营列表")]
		public ValueOutput Barracks { get; private set; }

		[DoNotSerialize]
		[PortLabel("兵营数量")]
		public ValueOutput BarrackCount { get; private set; }


		protected override void CustomDefinition()
		{
			// Block record with no default value; every getter below dereferences it.
			BlockInfo = base.ValueInput<WFCGeneratedMapInfo.ItemBlockInfo>("BlockInfo");
			
			Trigger = base.ValueOutput<ItemTriggerInfo>("Trigger", (flow) => GetTrigger(flow));
			NearestGate = base.ValueOutput<ItemGateInfo>("NearestGate", (flow) => GetGate(flow));
			Barracks = base.ValueOutput<List<ItemBarrackInfo>>("Barracks", (flow) => GetBarracks(flow));
			// Builds the whole barrack list on each read just to take its Count.
			BarrackCount = base.ValueOutput<int>("BarrackCount", (flow) => GetBarracks(flow).Count);
			Entrance = base.ValueOutput<Vector3>("Entrance", (flow) => GetEntrance(flow));
		}

		protected override void DoAction(Flow flow)
		{

		}

		/// <summary>
		/// For a block with no defending gate (negative DefendingGateIdx), a new ItemGateInfo is
		/// built from the block's entrance and its index in ListBlockInfo. Otherwise the stored
		/// gate object from ListGateInfo is returned.
		/// </summary>
		protected ItemGateInfo GetGate(Flow flow)
		{
			var block = flow.GetValue<WFCGeneratedMapInfo.ItemBlockInfo>(BlockInfo);

			int idx = block.DefendingGateIdx;
			if (idx < 0)
			{
				return new ItemGateInfo(GetEntrance(flow), GetID(flow));
			}

			return Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListGateInfo[idx];
		}

		/// <summary>
		/// Looks up the source block by block.Index, shifts x and z down by one cell, then scales
		/// every axis by GridSize. For example, entrance (5,0,3) with GridSize (2,1,2) becomes
		/// (8,0,4).
		/// </summary>
		protected Vector3 GetEntrance(Flow flow)
		{
			var block = flow.GetValue<WFCGeneratedMapInfo.ItemBlockInfo>(BlockInfo);

			Vector3 pos = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.SourceData.ListBlocks[block.Index].Entrance;
			pos.x -= 1;
			pos.z -= 1;
			pos.x *= GameUtility.GridSize.x;
			pos.y *= GameUtility.GridSize.y;
			pos.z *= GameUtility.GridSize.z;
			return pos;
		}

		protected int GetID(Flow flow)
		{
			var block = flow.GetValue<WFCGeneratedMapInfo.ItemBlockInfo>(BlockInfo);
			return Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.GeneratedMapInfo.ListBlockInfo.IndexOf(block);
		}

		/// <summary>
		/// An index outside ListTriggers yields a placeholder with a null go and zeroed vectors, so
		/// callers always receive an object but must check go.
		/// </summary>
		protected ItemTriggerInfo GetTrigger(Flow flow)
		{
			var block = flow.GetValue<WFCGeneratedMapInfo.ItemBlockInfo>(BlockInfo);

			int idx = block.TriggerIdx;

			if (idx < 0 || idx >= Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListTriggers.Count)
			{
				return new ItemTriggerInfo(null, "", 0, 0, Vector3.zero, Vector3.zero);
			}

			return Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListTriggers[idx];
		}

		/// <summary>
		/// Keeps the order of block.Barracks, and a repeated index adds the same barrack twice;
		/// each index must be valid in ListBarracksInfo.
		/// </summary>
		protected List<ItemBarrackInfo> GetBarracks(Flow flow)
		{
			var block = flow.GetValue<WFCGeneratedMapInfo.ItemBlockInfo>(BlockInfo);
			var idxList = block.Barracks;
			Debug.Log(idxList.Count);
			var brackets = new List<ItemBarrackInfo>();

			foreach (var idx in idxList)
			{
				brackets.Add(Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
					.GeneratedMapInfo.ListBarracksInfo[idx]);
			}

			return brackets;
		}
	}

	// 获取兵营信息
	[UnitCategory("地图")]
	[UnitSubtitle("(Extract)-Barrack Info")]
	[UnitTitle("(Extract)-获取兵营信息")]
	public class BoltExtractBarrackInfo : BoltCustomSimpleUnit
	{
		[DoNotSerialize]
		[PortLabel("兵营信息")]
		public ValueInput BarrackInfo { get; private set; }

		/// <summary>
		/// GameObject of the barrack; GetSpawnPos and GetPosOutsideDoor also derive positions from
		/// it.
		/// </summary>
		[DoNotSerialize]
		[PortLabel("GameObject")]
		public ValueOutput GO { get; private set; }

		[DoNotSerialize]
		[PortLabel("兵营类型")]
		public ValueOutput BarrackType { get; private set; }

		[DoNotSerialize]
		[PortLabel("位置")]
		public ValueOutput Pos { get; private set; }

		[DoNotSerialize]
		[PortLabel("士兵生成位置")]
		public ValueOutput SpawnPos { get; private set; }

		[DoNotSerialize]
		[PortLabel("门口")]
		public ValueOutput PosOutsideDoor { get; private set; }

		[DoNotSerialize]
		[PortLabel("所属区块ID")]
		public ValueOutput BlockID { get; private set; }

		[DoNotSerialize]
		[PortLabel("驻军")]
		public ValueOutput BarrackUnits { get; private set; }

		[DoNotSerialize]
		[PortLabel("驻军总数")]
		public ValueOutput BarrackUnitsCount { get; private set; }


		/// <summary>
		/// Each output reads BarrackInfo again, and most getters log the record before returning a
		/// field.
		/// </summary>
		protected override void CustomDefinition()
		{
			BarrackInfo = base.ValueInput<ItemBarrackInfo>("BarrackInfo", null);
			
			GO = base.ValueOutput<GameObject>("GO", (flow) => GetGO(flow));
			Pos = base.ValueOutput<Vector3>("Pos", (flow) => GetPos(flow));
			BarrackType = base.ValueOutput<int>("BarrackType", (flow) => GetBarrackType(flow));
			SpawnPos = base.ValueOutput<Vector3>("SpawnPos", (flow) => GetSpawnPos(flow));
			PosOutsideDoor = base.ValueOutput<Vector3>("PosOutsideDoor", (flow) => GetPosOutsideDoor(flow));
			BlockID = base.ValueOutput<int>("BlockID", (flow) => GetBlockID(flow));
			BarrackUnits = base.ValueOutput<BarrackUnitList>("BarrackUnits", (flow) => GetBarrackUnits(flow));
			// Count of remaining units, taken from the record's unitList through
			// TotalRemaingUnits.
			BarrackUnitsCount = base.ValueOutput<int>("BarrackUnitsCount", (flow) => GetBarrackUnits(flow).TotalRemaingUnits);
		}

		protected override void DoAction(Flow flow)
		{

		}

		protected GameObject GetGO(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemBarrackInfo>(BarrackInfo));
			return flow.GetValue<ItemBarrackInfo>(BarrackInfo).go;
		}

		protected int GetBarrackType(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemBarrackInfo>(BarrackInfo));
			return flow.GetValue<ItemBarrackInfo>(BarrackInfo).TypeID;
		}

		protected Vector3 GetPos(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemBarrackInfo>(BarrackInfo));
			return flow.GetValue<ItemBarrackInfo>(BarrackInfo).Position;
		}

		/// <summary>
		/// Uses the spawn transform of a TroopUnitBuilding found under the barrack object when both
		/// the component and its transform exist. Otherwise it returns the barrack's Position.
		/// </summary>
		protected Vector3 GetSpawnPos(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemBarrackInfo>(BarrackInfo));
			var unitControl = flow.GetValue<ItemBarrackInfo>(BarrackInfo)
				.go.GetComponentInChildren<Unit.TroopUnitBuilding>();
			if (unitControl != null && unitControl.TransformSpawnPos != null)
			{
				return unitControl.TransformSpawnPos.position;
			}

			return flow.GetValue<ItemBarrackInfo>(BarrackInfo).Position;
		}

		/// <summary>
		/// Without a GameObject the barrack's Position is returned unchanged, because the rotation
		/// used for the offset comes from go.
		/// </summary>
		protected Vector3 GetPosOutsideDoor(Flow flow)
		{
			var ibarrack = flow.GetValue<ItemBarrackInfo>(BarrackInfo);
			Vector3 pos = ibarrack.Position;
			if (ibarrack.go != null)
			{
				// Mathf.RoundToInt rounds halves to the even integer, so a yaw of 135 degrees (1.5
				// quarter turns) gives 2 and 45 degrees (0.5) gives 0.
				int rotaIdx = Mathf.RoundToInt(ibarrack.go.transform.eulerAngles.y / 90f) % 4;
				// rotaIdx is the yaw in quarter turns (0 to 3, with an angle near 360 wrapping to
				// 0). The factor 2*(rotaIdx/2)-1 is -1 for 0 and 1, and +1 for 2 and 3. The x
				// term uses it only when rotaIdx is odd, the z term only when it is even. Example:
				// rotaIdx 0 gives +forward, 1 gives +right, 2 gives -forward, 3 gives -right, each
				// one grid cell long.
				var offdir = -Vector3.right * ((2 * (rotaIdx / 2) - 1) * (rotaIdx % 2)) * GameUtility.GridSize.x
				             - Vector3.forward * ((2 * (rotaIdx / 2) - 1) * ((rotaIdx + 1) % 2)) * GameUtility.GridSize.z;
				// The offset is a single grid cell along one axis, so the result is one cell away
				// from the barrack position.
				pos += offdir;
			}
			return pos;
		}

		protected int GetBlockID(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemBarrackInfo>(BarrackInfo));
			return flow.GetValue<ItemBarrackInfo>(BarrackInfo).BlockID;
		}

		protected BarrackUnitList GetBarrackUnits(Flow flow)
		{
			Debug.Log(flow.GetValue<ItemBarrackInfo>(BarrackInfo));
			return flow.GetValue<ItemBarrackInfo>(BarrackInfo).unitList;
		}
	}

	// 获取区块信息
	[UnitCategory("地图")]
	[UnitSubtitle("(Get)Position Current Block")]
	[UnitTitle("(Get) 获取坐标所在区块")]
	public class BoltGetPosCurrentBlock : BoltCustomSimpleUnit
	{
		[DoNotSerialize]
		[PortLabel("位置")]
		public ValueInput Position { get; private set; }

		[DoNotSerialize]
		[PortLabel("区块信息")]
		public ValueOutput BlockInfo { get; private set; }

		[DoNotSerialize]
		[PortLabel("区块ID")]
		public ValueOutput BlockID { get; private set; }


		protected override void CustomDefinition()
		{
			// Defaults to the origin when nothing is connected.
			Position = base.ValueInput<Vector3>("Position", Vector3.zero);
			
			BlockInfo = base.ValueOutput<WFCGeneratedMapInfo.ItemBlockInfo>("BlockInfo", (flow) => GetBlock(flow));
			// Runs the full collider search a second time and reports the found block's index in
			// ListBlockInfo.
			BlockID = base.ValueOutput<int>("BlockID", (flow) => Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListBlockInfo.IndexOf(GetBlock(flow)));
		}

		protected override void DoAction(Flow flow)
		{

		}

		/// <summary>
		/// Tests the point against the collider of each block's trigger, in list order, and returns
		/// the first block whose collider's ClosestPoint coincides with the point, meaning the
		/// point is inside or on that collider. Blocks with a negative TriggerIdx or no Collider
		/// are skipped.
		/// </summary>
		protected WFCGeneratedMapInfo.ItemBlockInfo GetBlock(Flow flow)
		{
			// The input is passed through x0z and then lifted one unit by Vector3.up before
			// testing.
			var vec = flow.GetValue<Vector3>(Position).x0z() + Vector3.up;
				
			foreach (var block in Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListBlockInfo)
			{
				if (block.TriggerIdx >= 0)
				{
					var go = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
						.GeneratedMapInfo.ListTriggers[block.TriggerIdx].go;
					var col = go.GetComponent<Collider>();
					if (col != null)
					{
						if (Mathf.Approximately((col.ClosestPoint(vec) - vec).magnitude, 0f))
						{
							return block;
						}
                        
					}
				}
			}
			

			// When no collider contains the point, the first block is returned, so BlockID reads
			// 0. An empty ListBlockInfo makes this index throw.
			return Singleton<WFCGeneratedMapDataCollectionSingleton>.shared
				.GeneratedMapInfo.ListBlockInfo[0];
		}
	}

	// 设置烽火台开关
	[UnitCategory("地图")]
	[UnitSubtitle("(Set) Toggle Bonfire")]
	[UnitTitle("(Set) 设置烽火台点燃状态")]
	[TypeIcon(typeof(IUnit))]
	public class BoltToggleBonfire : BoltCustomSimpleUnit
	{
		private bool _BFStatus = false;
		
		[DoNotSerialize]
		[PortLabel("烽火台GameObject")]
		public ValueInput GOBonfire { get; private set; }

		[DoNotSerialize]
		[PortLabel("开关")]
		public ValueInput BFToggle { get; private set; }

		[DoNotSerialize]
		[PortLabel("点燃状态")]
		public ValueOutput BFStatus { get; private set; }

		protected override void CustomDefinition()
		{
			// When left unconnected (null), both DoAction and GetStatus fall back to the graph's
			// own GameObject.
			GOBonfire = base.ValueInput<GameObject>("GOBonfire", null);
			
			BFToggle = base.ValueInput<bool>("BFToggle", false);
			BFStatus = base.ValueOutput<bool>("BFStatus", (flow) => GetStatus(flow));
		}

		/// <summary>
		/// Writes the toggle input into the first BuildingEventActivateToggle found. If none is
		/// found, nothing happens and no error is logged.
		/// </summary>
		protected override void DoAction(Flow flow)
		{
			var rootGO = flow.GetValue<GameObject>(GOBonfire);
			if (rootGO == null)
			{
				rootGO = gameObject(flow);
			}
			var toggle = flow.GetValue<bool>(BFToggle);
			// The object itself and its parents are searched first, then its children, so a
			// component on an ancestor takes precedence over one below.
			var bfScript = rootGO.GetComponentInParent<BuildingEventActivateToggle>();
			if (bfScript == null)
			{
				bfScript = rootGO.GetComponentInChildren<BuildingEventActivateToggle>();
			}

			if (bfScript != null)
			{
				bfScript.Toggle = toggle;
			}
			
		}

		protected bool GetStatus(Flow flow)
		{
			// Status looks up the toggle component the same way DoAction does.
			var rootGO = flow.GetValue<GameObject>(GOBonfire);
			if (rootGO == null)
			{
				rootGO = gameObject(flow);
			}
			
			var bfScript = rootGO.GetComponentInParent<BuildingEventActivateToggle>();
			if (bfScript == null)
			{
				bfScript = rootGO.GetComponentInChildren<BuildingEventActivateToggle>();
			}
			// A missing component reads as false, so the output cannot tell "not lit" from "no
			// toggle found".
			if (bfScript == null)
			{
				return false;
			}

			return bfScript.Toggle;
		}
	}
}
