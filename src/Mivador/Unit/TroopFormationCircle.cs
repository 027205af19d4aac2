/*
 * Replaces the grid with concentric rings around the troop centre. The first ring has radius
 * InnerRadius and each later ring adds RadiusIncrement. A ring holds as many units as fit its
 * circumference at UnitGap spacing, and at least one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopFormationCircle : TroopFormation
	{
		// =========================== 圆形方阵参数 =========================
		//单位内部间距
		public float UnitGap;
		//第一个圆半径
		public float InnerRadius;
		//圆半径递增量
		public float RadiusIncrement;

		//计算圆形分布的方阵
		public override Vector3[] UpdateSpecialTroopFormation(Troop troop)
		{
			UnitGap = Mathf.Max(0.01f, UnitGap);
			InnerRadius = Mathf.Max(0.01f, InnerRadius);
			List<Vector3> rets = new List<Vector3>();
			var count = troop.Units.Count;
			var curRadius = InnerRadius;
			var tmpOffset = Vector3.zero;
			while (count > 0)
			{
				var arc = (Mathf.PI * 2.0f) * curRadius;
				// E.g. radius 1 and gap 1: a circumference of 6.28 fits 6 units, 60 degrees apart
				// starting from +z; the last ring takes only the units left.
				var arcNum = Mathf.Max(1, (int)(arc / UnitGap));
				tmpOffset = new Vector3(0, 0, curRadius);
				arcNum = Mathf.Min(count, arcNum);
				for (int i = 0; i < arcNum; i++)
				{
					rets.Add(Quaternion.Euler(0, i * 360.0f / arcNum, 0) * tmpOffset);
				}
				curRadius += RadiusIncrement;
				count -= arcNum;
			}
			return rets.ToArray();
		}
	}
}
