using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	/// <summary>
	/// A base with empty virtual hooks, so a subclass needs to override only the stages it uses.
	/// </summary>
	public class WFCTiledMapPreprocessor : MonoBehaviour, IWFCTiledMapPreprocessor
	{
		// PreProcess is called before iterating in the Map Data
		public virtual void PreProcess(List<FloorData> mapData, RandomWrapper rnd)
		{
		}

		// PostProcess is called after iterating in the Map Data
		public virtual void PostProcess(List<FloorData> mapData, RandomWrapper rnd)
		{
		}
		
		/// <summary>
		/// Runs for each floor before that floor is processed, with floorIndex naming the floor.
		/// </summary>
		public virtual void PreProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
		{
		}

		// PostProcessFloorData is called after iterating in the Map Data
		public virtual void PostProcessFloorData(List<FloorData> mapData, int floorIndex, RandomWrapper rnd)
		{
		}
	}
}
