using Mivador.Unit;
using UnityEngine;

namespace Mivador.AnimationEvent
{
	/// <summary>
	/// 闪电人的动画事件
	/// </summary>
	public class HunkAnimationEvent : MonoBehaviour
	{
		TroopUnit _tu;

		void Awake()
		{
			_tu = GetComponent<TroopUnit>();
		}

		/// <summary>
		/// 攻击事件
		/// </summary>
		public void AttackDamage()
		{
			// The cast throws if the battle component is not the Hunk type; the null check guards
			// only a missing TroopUnit.
			if (_tu != null)
				((TroopUnitBattle_Hunk)_tu.TroopUnitBattle)?.AttackDamage();
		}

		/// <summary>
		/// 扔石头
		/// </summary>
		public void Throw()
		{
		}

		/// <summary>
		/// 扔第二颗石头
		/// </summary>
		public void Throw2()
		{
		}

	}
}
