/*
 * Implements the map preprocessor interface with four empty hooks, so none of its pre-processing
 * or post-processing calls change the floor data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	/// <summary>
	/// 오브젝를 줄이기 위한 후처리기
	/// </summary>
	public class WFCPostProcessorMeshCombiner : MonoBehaviour,  IWFCTiledMapPreprocessor
	{
		public void PostProcess(List<FloorData> mapData, RandomWrapper rnd)
		{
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
