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
			// Either brute's battle, the player's or the enemy's, has the quake the clip's event calls.
			if (_tu == null)
				return;
			(_tu.TroopUnitBattle as TroopUnitBattle_Hunk)?.AttackDamage();
			(_tu.TroopUnitBattle as Enemy_TroopUnitBattle_Hunk)?.AttackDamage();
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
