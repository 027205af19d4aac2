using Mivador.Unit;
using UnityEngine;

namespace Mivador.AnimationEvent
{
	/// <summary>
	/// 石人的扔石头动画事件
	/// </summary>
	public class HunkStoneAnimationEvent : MonoBehaviour
	{
		public Transform ThrowPos1;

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
		}

		/// <summary>
		/// 扔石头
		/// </summary>
		public void Throw()
		{
			((TroopUnitBattle_HunkStone)_tu.TroopUnitBattle).Throw(ThrowPos1);
		}

		/// <summary>
		/// 扔第二颗石头
		/// </summary>
		public void Throw2()
		{
			((TroopUnitBattle_HunkStone)_tu.TroopUnitBattle).Throw2();
		}

	}
}
