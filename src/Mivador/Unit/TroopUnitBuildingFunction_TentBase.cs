/*
 * Adds a path display and a stop flag to the building-function base; the exit-tent ability sets
 * the flag.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Mivador.Unit
{
	public class TroopUnitBuildingFunction_TentBase : TroopUnitBuildingFunctionBase
	{
		public PathShowerWithoutTroop pathShower; //路径显示
		public bool stopTentFlag = false;
	}
}
