/*
 * Builds the slot offsets a troop's units stand on, and decides which slot a moving unit should
 * swap into. GetTeamSquareRowCol turns a unit count and a requested size into a grid, and stores
 * the unit count of each row in the static _workArray. CalculateTroopFormation and the
 * UpdateTroopFormation overloads walk those rows and write centred offsets into the static
 * _workArrayTroopOffset. They rotate the offsets when the grid was transposed, and move the offset
 * nearest the centre to index 0. A troop with its own TheTroopFormation gets that object's
 * UpdateSpecialTroopFormation result instead. Both work arrays are shared, so the next call
 * overwrites each result.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Mivador.Unit
{
	public class TroopFormation
	{
		/// <summary>
		/// Per-row unit counts; each GetTeamSquareRowCol call rewrites all 512 entries and returns
		/// this same array.
		/// </summary>
		public static int[] _workArray = new int[512];

		/// <summary>
		/// Waits one frame, then reports arrival again for a unit whose slot was handed away, if
		/// the unit is still alive and still in a troop.
		/// </summary>
		private static IEnumerator CoReachDestinationNextFrame(TroopUnit tu)
		{
			yield return null;
			if (null != tu && tu.IsUnitAlive && null != tu.ParentTroop)
			{
				tu.ParentTroop.OnUnitReachDestination(tu, tu.UnitPathFindingRef);
			}
		}

		// 计算一个队伍的方阵排列后的实际行列数
		public static int[] GetTeamSquareRowCol(int unitCount, Vector2Int org, out Vector2Int ret, out bool isReverse)
		{
			// A zero in org means that side is derived. (0,0) gives a ceil(sqrt) square, so 10
			// units start as 4 by 4. A single zero derives the other side by ceiling division, so
			// (5,0) with 12 units gives 5 by 3.
			isReverse = false;
			Vector2Int mRowCol = org;
			if (0 == org.x && 0 == org.y)
			{
				mRowCol.y = mRowCol.x = Mathf.CeilToInt(Mathf.Sqrt(unitCount));
			}
			else if (0 < org.x && 0 == org.y)
			{
				mRowCol.y = unitCount / org.x + (0 == unitCount % org.x ? 0 : 1);
			}
			else if (0 == org.x && 0 < org.y)
			{
				mRowCol.x = unitCount / org.y + (0 == unitCount % org.y ? 0 : 1);
			}
			else if (0 < org.x && 0 < org.y && unitCount <= org.x * org.y)
			{
				mRowCol = org;
				// A size that fits but is not full keeps its shorter side and recomputes the
				// longer one by ceiling division, e.g. (3,10) with 12 units becomes 3 by 4.
				if (unitCount < org.x * org.y && org.x != org.y)
				{
					if (org.x < org.y)
					{
						mRowCol.y = unitCount / org.x + (0 == unitCount % org.x ? 0 : 1);
					}
					else
					{
						mRowCol.x = unitCount / org.y + (0 == unitCount % org.y ? 0 : 1);
					}
				}
			}
			else
			{
				mRowCol.y = mRowCol.x = Mathf.CeilToInt(Mathf.Sqrt(unitCount));
			}

			// Normalises so x is the larger side; isReverse records the swap so the caller can rotate
			// the result back.
			if (mRowCol.x < mRowCol.y)
			{
				isReverse = true;
				int tmp = mRowCol.x;
				mRowCol.x = mRowCol.y;
				mRowCol.y = tmp;
			}

			// From here x is the row count and y the units per row. y shrinks while x rows still
			// hold every unit, e.g. 10 units at 4 by 4 become 4 by 3.
			while (mRowCol.y > 1 && (mRowCol.y - 1) * mRowCol.x >= unitCount)
			{
				mRowCol.y -= 1;
			}
			for (int i = 0; i < _workArray.Length; i++)
			{
				_workArray[i] = mRowCol.y;
			}
			int blankCount = mRowCol.x * mRowCol.y - unitCount;
			if (mRowCol.x == mRowCol.y)
			{
				// The shrink loop leaves fewer blanks than rows, so here the last blankCount rows
				// each lose one place, e.g. 7 units in 3 by 3 give rows of 3, 2, 2.
				for (int i = mRowCol.y - blankCount; i < mRowCol.y; i++)
				{
					if (i < 0 || i >= _workArray.Length)// 防止下标越界
						continue;

					_workArray[i] = mRowCol.x - 1;
				}
			}
			else
			{
				// Otherwise the first blankCount rows lose one place, e.g. 10 units in 4 by 3
				// leave 2 blanks and give rows of 2, 2, 3, 3.
				for (int i = 0; i < _workArray.Length; i++)
				{
					if (blankCount <= 0)
						break;

					_workArray[i]--;
					blankCount--;
				}
			}
			// ret is swapped back to the requested orientation, so callers take the row count from
			// ret.y when isReverse is set.
			ret = mRowCol;
			if (isReverse)
			{
				ret.x = mRowCol.y;
				ret.y = mRowCol.x;
			}
			return _workArray;
		}

		// 所有队伍单位移动的统一偏移量  (队伍内部方阵 - 队伍偏移)
		public static Vector3[] UpdateTroopFormation(Troop troop)
		{
			return UpdateTroopFormation(troop, troop.Units.Count, troop.RowColOrg);
		}

		public static Vector3[] UpdateTroopFormation(IMapGridInfo info, Troop troop)
		{
			var arr = UpdateTroopFormation(troop, troop.Units.Count, troop.RowColOrg);
			if (null != arr && null != info)
			{
				for (int i = 0; i < arr.Length; ++i)
				{
					arr[i] += info.Offset;
				}
			}
			return arr;
		}

		public static Vector3[] UpdateTroopFormation(Troop troop, Vector2Int rowCol)
		{
			return UpdateTroopFormation(troop, troop.Units.Count, rowCol);
		}
		
		public virtual Vector3[] UpdateSpecialTroopFormation(Troop troop)
		{
			return null;
		}

		/// <summary>
		/// 计算队伍方阵排列。
		/// </summary>
		/// <returns></returns>
		/// <param name="unitsGap">Units gap.</param>
		/// <param name="unitCount">Unit count.</param>
		public static Vector3[] CalculateTroopFormation(Vector2 unitsGap, int unitCount)
		{
			// Lays out unitCount units on a grid sized from a (0,0) request with the given gap,
			// writing no troop state; it shares its result array with the troop overloads.
			Vector2Int rowCol = Vector2Int.zero;
			int number = unitCount;
			Vector3[] rets = _workArrayTroopOffset;
			bool isReverse = false;
			var arr = GetTeamSquareRowCol(number, rowCol, out rowCol, out isReverse);
			var rows = isReverse ? rowCol.y : rowCol.x;
			var cols = isReverse ? rowCol.x : rowCol.y;
			// 间隔
			if (isReverse)
			{
				unitsGap.x = unitsGap.y;
				unitsGap.y = unitsGap.x;
			}
			int idx = 0;
			// 从行开始的位置
			float curRowOrg = -(rows / 2 - (0 == (rows % 2) ? 0.5f : 0.0f)) * unitsGap.x;
			// Rows are centred on zero: 4 rows at gap 1 start at -(2 - 0.5) = -1.5 and run -1.5,
			// -0.5, 0.5, 1.5, while 3 rows start at -1; each row's columns are centred the same
			// way by that row's own count.
			for (int i = 0; i < rows; ++i)
			{
				// 从列开始的位置
				float curColOrg = -(arr[i] / 2 - (0 == (arr[i] % 2) ? 0.5f : 0.0f)) * unitsGap.y;
				for (int j = 0; j < arr[i]; ++j)
				{
					rets[idx++] = new Vector3(curRowOrg, 0, curColOrg);
					curColOrg += unitsGap.y;
				}
				curRowOrg += unitsGap.x;
			}
			// 转90度
			if (isReverse)
			{
				// Maps (x, z) to (z, -x), a 90 degree turn about the vertical axis that undoes the
				// row/column swap.
				Vector3 vTmp = Vector3.zero;
				for (var i = 0; i < idx; i++)
				{
					vTmp.x = rets[i].z;
					vTmp.z = -rets[i].x;
					rets[i] = vTmp;
				}
			}
			// 队长补到角落位置，以便不让其它人挡住队长
			int captainIdx = 0;
			// The offset with the smallest squared distance from the centre is swapped into index
			// 0; on ties the first one is used.
			float minDisCaptain = float.PositiveInfinity;
			int rVal;
			for (rVal = 0; rVal < idx; rVal++)
			{
				float curDis = rets[rVal].sqrMagnitude;
				if (curDis < minDisCaptain)
				{
					minDisCaptain = curDis;
					captainIdx = rVal;
				}
			}
			if (0 != captainIdx)
			{
				var vTmp = rets[0];
				rets[0] = rets[captainIdx];
				rets[captainIdx] = vTmp;
			}
			return rets;
		}

		private static Vector3[] _workArrayTroopOffset = new Vector3[512];

		public static Vector3[] UpdateTroopFormation(IMapGridInfo info, Troop troop, int unitCount, Vector2Int rowCol)
		{
			var arr = UpdateTroopFormation(troop, unitCount, rowCol);
			if (null != arr && null != info)
			{
				for (int i = 0; i < arr.Length; ++i)
				{
					arr[i] += info.Offset;
				}
			}
			return arr;
		}

		public static Vector3[] UpdateTroopFormation(Troop troop, int unitCount, Vector2Int rowCol)
		{
			// A troop with its own formation object ignores unitCount and rowCol and returns that
			// object's array.
			if (null != troop && null != troop.TheTroopFormation)
			{
				return troop.TheTroopFormation.UpdateSpecialTroopFormation(troop);
			}

			int number = unitCount;
			Vector3[] rets = _workArrayTroopOffset;
			bool isReverse = false;
			var arr = GetTeamSquareRowCol(number, rowCol, out troop.RowCol, out isReverse);
			var rows = isReverse ? troop.RowCol.y : troop.RowCol.x;
			var cols = isReverse ? troop.RowCol.x : troop.RowCol.y;
			// 间隔
			var unitsGap = troop.UnitsGapScaled;
			if (isReverse)
			{
				unitsGap.x = troop.UnitsGapScaled.y;
				unitsGap.y = troop.UnitsGapScaled.x;
			}
			int idx = 0;
			// 从行开始的位置
			float curRowOrg = -(rows / 2 - (0 == (rows % 2) ? 0.5f : 0.0f)) * unitsGap.x;
			for (int i = 0; i < rows; ++i)
			{
				// 从列开始的位置
				float curColOrg = -(arr[i] / 2 - (0 == (arr[i] % 2) ? 0.5f : 0.0f)) * unitsGap.y;
				for (int j = 0; j < arr[i]; ++j)
				{
					rets[idx++] = new Vector3(curRowOrg, 0, curColOrg);
					curColOrg += unitsGap.y;
				}
				curRowOrg += unitsGap.x;
			}
			// 转90度
			if (isReverse)
			{
				Vector3 vTmp = Vector3.zero;
				for (var i = 0; i < idx; i++)
				{
					vTmp.x = rets[i].z;
					vTmp.z = -rets[i].x;
					rets[i] = vTmp;
				}
			}
			// 队长补到角落位置，以便不让其它人挡住队长
			int captainIdx = 0;
			float minDisCaptain = float.PositiveInfinity;
			for (int i = 0; i < idx; i++)
			{
				float curDis = rets[i].sqrMagnitude;
				if (curDis < minDisCaptain)
				{
					minDisCaptain = curDis;
					captainIdx = i;
				}
			}
			if (0 != captainIdx)
			{
				var vTmp = rets[0];
				rets[0] = rets[captainIdx];
				rets[captainIdx] = vTmp;
			}
			return rets;
		}

		public static Vector3[] UpdateTroopFormation(Troop troop, int unitCount)
		{
			return UpdateTroopFormation(troop, unitCount, troop.RowColOrg);
		}

		/// <summary>
		/// 更新单位偏移。
		/// </summary>
		/// <param name="units"></param>
		/// <param name="unitsReachDestination"></param>
		/// <param name="unitsMarch"></param>
		/// <param name="tu"></param>
		/// <returns>目标队伍的下标位置，没有则为-1</returns>
		public static int UnitShouldChangeOffsetInTroop(List<TroopUnit> units, List<TroopUnit> unitsReachDestination, List<TroopUnit> unitsMarch, TroopUnit tu, Vector3Int dirEnter)
		{
			// Returns the index in units of the unit whose slot tu should take, or -1. It tries
			// three rules in order: an arrived unit standing in tu's path, the marching unit with
			// the farthest destination, then a slot further along the entry direction. Special
			// formations, empty lists and captains get -1.
			if (tu.ParentTroop.TheTroopFormation != null)
			{
				return -1;
			}
			if (null == units || units.Count == 0) return -1;

			// rows serves below as the slot count of one row, e.g. 10 units give 4.
			int rows = Mathf.CeilToInt(Mathf.Sqrt(units.Count));
			int cols = Mathf.CeilToInt(units.Count * 1.0f / rows);
			if (tu.IsCaptain)
			{
				return -1;
			}

			// 1. 调转到达时间过久的路径点
			{
				var vTarget = tu.Agent.destination;
				var vMovement = tu.Agent.transform.position - vTarget;
				var dirMovement = vMovement.normalized;

				TroopUnit unitExchangeDestination = null;
				foreach (var it in unitsReachDestination)
				{
					if (it.IsCaptain)
						continue;
					var vTmp = it.Agent.transform.position - vTarget;
					// Because dirMovement has unit length, the cross product's size is the unit's
					// distance from the line through tu's target. That distance must be under the
					// agent radius less 0.02. The unit's destination must also be nearer tu than
					// tu's own target is, and the unit must lie on tu's side of the target.
					if (Vector3.Cross(dirMovement, vTmp).magnitude < tu.Agent.radius - 0.02f)
					{
						//在一条线上。
						if ((it.Agent.destination - tu.Agent.transform.position).magnitude < vMovement.magnitude)
						{
							// 向目标移动。
							if (Vector3.Dot(vMovement, vTmp) > 0)
							{
								unitExchangeDestination = it;
								break;
							}
						}
					}
				}

				if (null != unitExchangeDestination)
				{
					// The displaced unit leaves the arrived list and reports arrival again next
					// frame, after the swap.
					unitsReachDestination.Remove(unitExchangeDestination);

					// coroutine调下次OnReachDestination
					Singleton<CoroutineUtil>.shared.StartCoroutine(CoReachDestinationNextFrame(unitExchangeDestination), EnumLifeTime.LIFETIME_SCENE);
					return units.FindIndex((obj) => obj == unitExchangeDestination);
				}
			}

			// 2. 行进中距离最远点
			if (unitsMarch.Count > 1)
			{
				Vector3 vTmpMarchCenter = Vector3.zero;
				Vector3 vTmpDestCenter = Vector3.zero;
				int centerCount = 0;
				foreach (var it in unitsMarch)
				{
					if (null == it || null == it.Agent)
						continue;
					vTmpMarchCenter += it.Agent.transform.position;
					vTmpDestCenter += it.Agent.destination;
					centerCount++;
				}
				vTmpMarchCenter /= centerCount;
				vTmpDestCenter /= centerCount;
				bool isExchangeable = false;
				// tu is exchangeable when its destination lies strictly between the marching
				// centre and the destination centre, on the axis across the entry direction.
				if (dirEnter.x != 0)   // 从左右行进入
				{
					float curZ = tu.Agent.destination.z;
					float maxZ = Mathf.Max(vTmpDestCenter.z, vTmpMarchCenter.z);
					float minZ = Mathf.Min(vTmpDestCenter.z, vTmpMarchCenter.z);
					isExchangeable = (curZ > minZ && curZ < maxZ);
				}
				else
				{
					float curX = tu.Agent.destination.x;
					float maxX = Mathf.Max(vTmpDestCenter.x, vTmpMarchCenter.x);
					float minX = Mathf.Min(vTmpDestCenter.x, vTmpMarchCenter.x);
					isExchangeable = (curX > minX && curX < maxX);
				}

				if (isExchangeable)
				{
					// Picks the non-captain marching unit whose destination is farthest from tu's
					// current position.
					float maxDis = 0;
					TroopUnit tuTmp = null;
					foreach (var it in unitsMarch)
					{
						if (it.IsCaptain)
							continue;
						float curDis = (it.Agent.destination - tu.Agent.transform.position).magnitude;
						if (curDis > maxDis)
						{
							maxDis = curDis;
							tuTmp = it;
						}
					}

					if (null != tuTmp)
					{
						return units.FindIndex((obj) => obj == tuTmp);
					}
				}
			}

			int find = units.FindIndex((obj) => obj == tu);
			if (find < 0)
			{
				return -1;
			}

			// 3. 向前挤压的点。
			int curMove = 0;
			// Entering along x steps one slot at a time within tu's row block of length rows. With
			// rows 4 and tu at 5, x > 0 scans slots 6 and 7, and x < 0 scans slot 4. Otherwise the
			// scan steps a whole row forward or back.
			int cubageEnd = units.Count;
			int cubageStart = -1;
			// row
			if (dirEnter.x != 0)
			{
				curMove = dirEnter.x > 0 ? 1 : -1;
				// 入口在左边，向右走。
				if (dirEnter.x > 0)
				{
					cubageStart = find;
					cubageEnd = find / rows * rows + rows;
				}
				else
				{
					cubageEnd = find;
					cubageStart = find / rows * rows - 1;
				}
			}
			else
			{
				curMove = dirEnter.z > 0 ? rows : -rows;
			}
			if (0 == curMove)
			{
				return -1;
			}
			int firstFound = find + curMove;
			int youxuan = -1;
			// The last qualifying slot wins. A unit not yet arrived always qualifies; an arrived
			// one qualifies only if its destination is nearer tu's position than its own.
			for (; firstFound > cubageStart && firstFound < cubageEnd; firstFound += curMove)
			{
				if (firstFound < 0 || firstFound >= units.Count)
				{
					break;
				}
				var unit = units[firstFound];
				if (unitsReachDestination.Contains(unit))
				{
					// 优待到达时间最久的
					float curDis = (unit.Agent.destination - unit.Agent.transform.position).magnitude;
					if ((unit.Agent.destination - tu.Agent.transform.position).magnitude < curDis)
					{
						youxuan = firstFound;
					}
				}
				else
				{
					youxuan = firstFound;
				}
			}
			return youxuan;
		}
	}

	public class UnitFormationInfo
	{
		public TroopFormation ParentFormation;
		public GameObject Go;
		public Vector3 PosInFormation = Vector3.zero;
	}
}
