/*
 * Serializable save record for a generated tiled map: per-floor tile records, height and placement
 * grids, and the lists and dictionaries for barracks, triggers, gates, troops, win and loss
 * conditions, waypoints and AI data. One constructor builds it from a live generator, its source
 * block map and generated map info. The other copies an existing record, duplicating most entries.
 * The grids are flat arrays indexed x + z * FloorSize.x, which GetMapPlacements turns back into
 * positions.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Campaign;


namespace Mivador
{
	[System.Serializable]
	public class WFCTiledMapData : LocalDataBase
	{
		public SerializableTexture TexThumbnail;
		public string MapDataName;
		public string AdjacencySynchronizeKey;
		public List<string> AdjacencyRule;
		public List<string> AdditionSet;
		public string AdditionalTileMaterial;
		public List<FloorSaveData> FloorData = new List<FloorSaveData>();
		public Vector3Int FloorSize;
		public int[] HeightMap;
		/// <summary>
		/// A nonzero cell marks a floor cell where placement is allowed; GetMapPlacements lists
		/// only those cells.
		/// </summary>
		public int[] MapAllowedPlacement;
		public Vector3Int SpawnPoint;	//생성 예약 주문 포탈 생성 위치
		/// <summary>
		/// Kept out of serialization, and neither constructor sets it.
		/// </summary>
		[System.NonSerialized]
		public int[] _OccupiedMap;
		
		public List<ItemBarrackInfo> ListBarracksInfo;
		public List<ItemTriggerInfo> ListTriggers;
		public List<ItemGateInfo> ListGateInfo;
		public List<ItemBuildingGroupInfo> ListBuildingGroupInfo;
		public List<AdditionSaveData> ListAdditionInfo;
		public List<WFCTroopSpawnConfig> ListTroopSpawn;
		public SerializationDictionary<WFCTroopSpawnConfig, int> DictTroopDefine;	//AI로 소환되지 않으며 게임 처음부터 존재하는 아군/적군의 목록. -> Dict<생성 설정, 사용한 요구치량>
		public List<CustomUnitData> ListCustomizedUnit;
		public List<TroopTeamMgr.ItemTroopGroupTeam> ListTroopGroupTeam;
		public List<ItemWinLostCondition> ListWinLostCondition;
		public List<LogicUnitProcessSaveData> ListProcessSaveData;

		public SerializationDictionary<string, CustomWaypointRouteData> DictWaypoints;
		public SerializationDictionary<string, CustomWaypointRouteData> DictRoutes;
		public SerializationDictionary<string, MapEditTroopAISaveData> DictAIData;
		public List<Vector3Int> ListFlagmanWaypoints;
		
		public WFCTiledMapData(WFCTiledMapGenerator Generator, BlockMapSourceData SourceData, WFCGeneratedMapInfo MapInfo)
		{
			// Each check logs and returns before anything is assigned, so only FloorData,
			// initialized at its declaration, is non-null afterwards.
			if (SourceData == null) { Debug.LogError("Save Data is Missing!!!"); return; }
			if (MapInfo == null) { Debug.LogError("Generated Map Info is Missing!!!"); return; }
			if (Generator == null) { Debug.LogError("Generator is Missing!!!"); return; }
			TexThumbnail = new SerializableTexture();
			List<FloorData> Data = Generator.MapData;
			FloorSize = Generator.MapSize;
			AdjacencyRule = new List<string>();
			AdditionSet = new List<string>();
			
			AdjacencyRule.AddRange(Generator.ListAdjacencyRules);
			FloorData = new List<FloorSaveData>();
			// Runs once per floor up to FloorSize.y and reads Data[k], so the generator's MapData
			// must hold at least that many floors; each tile keeps its collapsed rotation, ID,
			// index and position.
			for (int k = 0; k < FloorSize.y; k++)
			{
				FloorSaveData Fs = new FloorSaveData();
				Fs.FloorSize = Data[k].FloorSize;
				foreach (WFCTileSetMixer WFC in Data[k].data)
				{
					TileSaveData TS = new TileSaveData();
					TS.RotationIndex = WFC.CollapseTileInfo.RotationIndex; 
					TS.TileID = WFC.CollapseTileInfo.Tile.TileID;
					TS.TileIndex = WFC.CollapseTileInfo.Tile.TileIndex;
					TS.Pos = WFC.Pos;
					Fs.data.Add(TS);
				}
				FloorData.Add(Fs);
			}
			// The lists are new, but their entries are added as they are, without the Duplicate
			// calls the copy constructor uses.
			ListBarracksInfo = new List<ItemBarrackInfo>();
			ListBarracksInfo.AddRange(MapInfo.ListBarracksInfo);
			ListTriggers = new List<ItemTriggerInfo>();
			ListTriggers.AddRange(MapInfo.ListTriggers);
			ListGateInfo = new List<ItemGateInfo>();
			ListGateInfo.AddRange(MapInfo.ListGateInfo);
			ListBuildingGroupInfo = new List<ItemBuildingGroupInfo>();
			// Creates one building group per gate, with the gate's grid position and group ID and
			// troop group 1.
			for (int k = 0; k < ListGateInfo.Count; k++)
			{
				ListBuildingGroupInfo.Add(new ItemBuildingGroupInfo(ListGateInfo[k]));
			}
			ListTroopSpawn = new List<WFCTroopSpawnConfig>();
			DictTroopDefine = new SerializationDictionary<WFCTroopSpawnConfig, int>();
			ListCustomizedUnit = new List<CustomUnitData>();
			ListTroopGroupTeam = new List<TroopTeamMgr.ItemTroopGroupTeam>();
			ListWinLostCondition = new List<ItemWinLostCondition>();
			ListProcessSaveData = new List<LogicUnitProcessSaveData>();
			ListAdditionInfo = new List<AdditionSaveData>();
			DictWaypoints = new SerializationDictionary<string, CustomWaypointRouteData>();
			DictRoutes = new SerializationDictionary<string, CustomWaypointRouteData>();
			DictAIData = new SerializationDictionary<string, MapEditTroopAISaveData>();
			
			// Skips a one-cell border of the source map: cell (k, i) reads _Map[(k + 1) + (i + 1)
			// * MapSize.x]. With FloorSize.x 4 and MapSize.x 6, cell (1, 2) writes HeightMap[9]
			// from _Map[20].
			HeightMap = new int[FloorSize.x * FloorSize.z];
			for (int k = 0; k < FloorSize.x; k++)
			{
				for (int i = 0; i < FloorSize.z; i++)
				{
					HeightMap[k + i * FloorSize.x] = SourceData._Map[(k + 1) + (i + 1) * SourceData.MapSize.x];
				}
			}
			// Every cell starts at 0, so GetMapPlacements returns nothing until cells are marked.
			MapAllowedPlacement = new int[FloorSize.x * FloorSize.z];
			for (int k = 0; k < FloorSize.x; k++)
			{
				for (int i = 0; i < FloorSize.z; i++)
				{
					MapAllowedPlacement[k + i * FloorSize.x] = 0;
				}
			}
			SpawnPoint = SourceData.PlayerBasePos;
			ListFlagmanWaypoints = new List<Vector3Int>();
		}

		/// <summary>
		/// 복제 비슷한거라 생각하면 됨. 에디터 저장할때 뻑나서 하는 처리
		/// </summary>
		/// <param name="oldData"></param>
		public WFCTiledMapData(WFCTiledMapData oldData)
		{
			// A null source logs and returns, so every field except FloorData stays at its
			// default.
			if (oldData == null) { Debug.LogError("Data is Missing!!!"); return; }
			LocalFileInfo = oldData.LocalFileInfo;
			MapDataName = oldData.MapDataName;
			TexThumbnail = new SerializableTexture();
			// The wrapper is new, but the Tex value is assigned rather than duplicated.
			if (oldData.TexThumbnail != null)
			{
				TexThumbnail.Tex = oldData.TexThumbnail.Tex;
			}
			List<FloorSaveData> Data = oldData.FloorData;
			FloorSize = oldData.FloorSize;
			AdjacencySynchronizeKey = oldData.AdjacencySynchronizeKey;
			AdjacencyRule = new List<string>();
			// Unlike ListFlagmanWaypoints, these source lists and dictionaries are read without
			// null checks, so oldData must have them all set.
			AdjacencyRule.AddRange(oldData.AdjacencyRule);
			AdditionSet = new List<string>();
			AdditionSet.AddRange(oldData.AdditionSet);
			AdditionalTileMaterial = oldData.AdditionalTileMaterial;
			FloorData = new List<FloorSaveData>();
			foreach (FloorSaveData FL in Data)
			{
				FloorData.Add(FL.Duplicate());
			}
			ListBarracksInfo = new List<ItemBarrackInfo>();
			foreach (ItemBarrackInfo item in oldData.ListBarracksInfo)
			{
				ListBarracksInfo.Add(item.Duplicate());
			}
			ListTriggers = new List<ItemTriggerInfo>();
			foreach (ItemTriggerInfo item in oldData.ListTriggers)
			{
				ListTriggers.Add(item.Duplicate());
			}
			ListBuildingGroupInfo = new List<ItemBuildingGroupInfo>();
			foreach (ItemBuildingGroupInfo item in oldData.ListBuildingGroupInfo)
			{
				ListBuildingGroupInfo.Add(item.Duplicate());
			}
			ListGateInfo = new List<ItemGateInfo>();
			foreach (ItemGateInfo item in oldData.ListGateInfo)
			{
				ListGateInfo.Add(item.Duplicate());
			}
			ListTroopSpawn = new List<WFCTroopSpawnConfig>();
			foreach (var item in oldData.ListTroopSpawn)
			{
				ListTroopSpawn.Add(item.Duplicate());
			}

			DictTroopDefine = new SerializationDictionary<WFCTroopSpawnConfig, int>();
			foreach (var item in oldData.DictTroopDefine.Dict)
			{
				// Keys are duplicated too, so the new dictionary is keyed by new spawn configs
				// that carry the same counts.
				DictTroopDefine.Dict.Add(item.Key.Duplicate(), item.Value);
			}
			ListCustomizedUnit = new List<CustomUnitData>();
			foreach (var item in oldData.ListCustomizedUnit)
			{
				ListCustomizedUnit.Add(item.Duplicate());
			}
			ListTroopGroupTeam = new List<TroopTeamMgr.ItemTroopGroupTeam>();
			foreach (var item in oldData.ListTroopGroupTeam)
			{
				// Each team entry is rebuilt from its GroupID and GroupTeam.
				ListTroopGroupTeam.Add(new TroopTeamMgr.ItemTroopGroupTeam(item.GroupID, item.GroupTeam));
			}
			ListWinLostCondition = new List<ItemWinLostCondition>();
			foreach (var item in oldData.ListWinLostCondition)
			{
				ListWinLostCondition.Add(item.Duplicate());
			}
			ListProcessSaveData = new List<LogicUnitProcessSaveData>();
			foreach (var item in oldData.ListProcessSaveData)
			{
				ListProcessSaveData.Add(item.Duplicate());
			}
			ListAdditionInfo = new List<AdditionSaveData>();
			foreach (AdditionSaveData item in oldData.ListAdditionInfo)
			{
				ListAdditionInfo.Add(item.Duplicate());
			}

			DictWaypoints = new SerializationDictionary<string, CustomWaypointRouteData>();
			// Waypoint, route and AI entries keep the same values under the same keys; only the
			// dictionaries themselves are new.
			foreach (KeyValuePair<string, CustomWaypointRouteData> item in oldData.DictWaypoints.Dict)
			{
				DictWaypoints.Dict[item.Key] = item.Value;
			}
			DictRoutes = new SerializationDictionary<string, CustomWaypointRouteData>();
			foreach (KeyValuePair<string, CustomWaypointRouteData> item in oldData.DictRoutes.Dict)
			{
				DictRoutes.Dict[item.Key] = item.Value;
			}
			DictAIData = new SerializationDictionary<string, MapEditTroopAISaveData>();
			foreach (KeyValuePair<string, MapEditTroopAISaveData> item in oldData.DictAIData.Dict)
			{
				DictAIData.Dict[item.Key] = item.Value;
			}
			
			// Sized from FloorSize but filled up to the old array's length, so the old arrays must
			// not be longer than FloorSize.x * FloorSize.z; a shorter one leaves trailing zeros.
			HeightMap = new int[FloorSize.x * FloorSize.z];
			for (int k = 0; k < oldData.HeightMap.Length; k++)
			{
				HeightMap[k] = oldData.HeightMap[k];
			}
			MapAllowedPlacement = new int[FloorSize.x * FloorSize.z];
			for (int k = 0; k < oldData.MapAllowedPlacement.Length; k++)
			{
				MapAllowedPlacement[k] = oldData.MapAllowedPlacement[k];
			}
			SpawnPoint = oldData.SpawnPoint;
			ListFlagmanWaypoints = new List<Vector3Int>();
			// A null source list gives an empty list.
			if (oldData.ListFlagmanWaypoints != null)
			{
				ListFlagmanWaypoints.AddRange(oldData.ListFlagmanWaypoints);
			}
		}

		/// <summary>
		/// 배치 가능한 바닥의 위치 목록을 반환
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Vector3Int> GetMapPlacements()
		{
			// Capacity is the full cell count; the result holds only the marked cells, in index
			// order.
			List<Vector3Int> list = new List<Vector3Int>(MapAllowedPlacement.Length);
			for (int i = 0; i < MapAllowedPlacement.Length; i++)
			{
				if (MapAllowedPlacement[i] == 0) continue;

				// The quotient is the z row and the remainder the x column, with y always 0. With
				// FloorSize.x 5, index 12 gives (2, 0, 2) and index 7 gives (2, 0, 1).
				int Q = System.Math.DivRem(i, FloorSize.x, out var R);
				list.Add(new Vector3Int(R, 0, Q));
			}
			return list;
		}
	}
}
