/*
 * Serializable record tying a building group ID to a pivot grid position and troop group; it can
 * be built empty, from a gate or from explicit values, and Duplicate copies it.
 */
using UnityEngine;

namespace Mivador
{
	[System.Serializable]
	public class ItemBuildingGroupInfo
	{
		public string BuildingGroupID;
		public Vector3Int PivotPos;
		public int BuildingTroopGroup = 1;

		public ItemBuildingGroupInfo()
		{
		}
		
		/// <summary>
		/// A null gate leaves the ID null, the pivot at zero and the troop group at 1.
		/// </summary>
		public ItemBuildingGroupInfo(ItemGateInfo Gate)
		{
			if (Gate == null) return;
			
			PivotPos = Gate.GridPos;
			BuildingGroupID = Gate.GroupID;
		}

		public ItemBuildingGroupInfo(Vector3Int Pos, string GroupID, int TroopID = 1)
		{
			PivotPos = Pos;
			BuildingGroupID = GroupID;
			BuildingTroopGroup = TroopID;
		}

		public ItemBuildingGroupInfo Duplicate()
		{
			return new ItemBuildingGroupInfo(PivotPos, BuildingGroupID, BuildingTroopGroup);
		}
	}
}
