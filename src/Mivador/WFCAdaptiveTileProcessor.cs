using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	/// <summary>
	/// 일정 범위 이내(층 단위)에 벽돌을 깔아놓을수 있는 Adaptive Tile에서 Adjacency에 맞춰 적절한 타일이 깔렸는지 동적으로 확인하고 변경해주는 후처리기
	/// </summary>
	public class WFCAdaptiveTileProcessor : MonoBehaviour, IWFCTiledMapPreprocessor, IMapLoadProcessor
	{
		
		/// <summary>
		/// Goes from the lowest floor upward. The previous floor is used whenever prevIdx &gt;= 0,
		/// so floor 0 also acts as a lower neighbour.
		/// </summary>
		public void PostProcess(List<FloorData> mapData, RandomWrapper rnd)
		{
			//1층부터 맨 윗층까지 실행해야 함
			for (int i = 0; i < mapData.Count; i++)
			{
				int prevIdx = i - 1;
				//현재층, 아래층
				
				//FloorData에 붙어있는 TileData의 총합
				int sum = mapData[i].data.Count; // == number of grid
				//현재 층
				
				List<WFCTileSetMixer> lower = mapData[i].data;
				//아래 층
				List<WFCTileSetMixer> upper = null;
				
				//아래층이 있는지 확인
				if (prevIdx >= 0)
				{
					upper = mapData[prevIdx].data;
				}

				// Floors are compared cell by cell using the same index, so all floors must share
				// one grid size.
				for (int q = 0; q < sum; q++)
				{
					if (upper != null && upper[q].CollapsedGO != null)
					{
						WFCAdaptiveTile origin = upper[q].CollapsedGO.GetComponentInChildren<WFCAdaptiveTile>();
						// When a tile has the same tile ID as the one on the next floor up, it
						// becomes a middle tile.
						if (origin != null && upper[q].CollapseTileInfo.Tile.TileID == lower[q].CollapseTileInfo.Tile.TileID)
						{
							origin.SetMiddleTile();
						}
					}
				}
			}
		}

		public void PostProcess(List<FloorSaveData> mapData)
		{
			//1층부터 맨 윗층까지 실행해야 함
			for (int i = 0; i < mapData.Count; i++)
			{
				int preIdx = i - 1;
				int upperIdx = i + 1;
				int sum = mapData[i].data.Count; // == number of grid
				List<TileSaveData> lower = mapData[i].data;
				List<TileSaveData> upper = null;
				List<TileSaveData> above = null;
				// Floor 0 is also used as the floor below, so floor 1 is set up with what lies
				// underneath it.
				if (preIdx >= 0)
				{
					upper = mapData[preIdx].data;
				}
				if (upperIdx < mapData.Count)
				{
					above = mapData[upperIdx].data;
				}

				string prevTileID;
				string nextTileID;
				
				for (int q = 0; q < sum; q++)
				{
					// These are reset for each cell so that an ID from the previous cell does not
					// carry over.
					prevTileID = null;
					nextTileID = null;
					if (upper != null && upper[q].CollapsedGO != null)
					{
						prevTileID = upper[q].TileID;
					}

					if (above != null && above[q].CollapsedGO != null)
					{
						nextTileID = above[q].TileID;
					}
					WFCAdaptiveTile current = lower[q].CollapsedGO?.GetComponentInChildren<WFCAdaptiveTile>();
					if (current == null)
						continue;
					// The tile is given its own ID and its neighbours above and below; a null ID
					// means that neighbour is empty or missing.
					current.AutoSetTile(lower[q].TileID, nextTileID, prevTileID);
				}
			}
		}

		/// <summary>
		/// 일부 패치. 여기선 단일 타일만 패치함
		/// </summary>
		public void ProcessSingleTile(List<FloorSaveData> mapData, Vector3Int Pos)
		{
			// Pos.y is the floor index, and x and z pick the cell in a row-major layout within
			// that floor.
			int i = Pos.y;
			int preIdx = i - 1;
			int upperIdx = i + 1;
			List<TileSaveData> lower = null;
			List<TileSaveData> upper = null;
			List<TileSaveData> above = null;
			if (preIdx >= 0)
			{
				upper = mapData[preIdx].data;
			}
			if (upperIdx < mapData.Count)
			{
				above = mapData[upperIdx].data;
			}
			// A floor index past the top is ignored; a negative index is not checked and would
			// throw.
			if(i < mapData.Count)
			{
				lower = mapData[i].data;
			}
			else
			{
				return;
			}
			// For a 10-wide floor, Pos (2, y, 3) gives q = 32.
			int q = Pos.x + Pos.z * mapData[i].FloorSize.x;
			string prevTileID = null;
			string nextTileID = null;
			if (upper != null && upper[q].CollapsedGO != null)
			{
				prevTileID = upper[q].TileID;
			}

			if (above != null && above[q].CollapsedGO != null)
			{
				nextTileID = above[q].TileID;
			}

			WFCAdaptiveTile current = lower[q].CollapsedGO?.GetComponentInChildren<WFCAdaptiveTile>();
			if(current == null)
			{
				return;
			}
			current.AutoSetTile(lower[q].TileID, nextTileID, prevTileID);
		}

		public void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
		{

		}

		public void PreProcess(List<FloorData> mapData, RandomWrapper rnd)
		{

		}

		public void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
		{

		}
	}
}
