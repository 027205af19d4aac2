/*
 * Handles the axe thrower's throw animation events. The hide event hides the hand axe and, on the
 * view owner, raises a "ThrowAxeWeapon" common event. The show event restores the hand axe and
 * shows back axes according to the unit's AxeCount. A delayed coroutine can force the show step in
 * case the state machine never reaches it.
 */
using Mivador.Unit;
using System.Collections;
using UnityEngine;

namespace Mivador.AnimationEvent
{
	/// <summary>
	/// 飞斧兵的攻击动画事件
	/// </summary>
	public class ThrowingAxeAnimationEvent : MonoBehaviour
	{
		[Header("扔斧子后，可能因为状态机中断，无法显示新的斧子，需要在指定时间后强制显示斧子")]
		public float ForceShowAxeDuration = 0.6666667f;

		public GameObject Axe;

		public GameObject BackAxe1;

		public GameObject BackAxe2;

		TroopUnitThrowingAxe _tu;

		void Awake()
		{
            _tu = GetComponent<TroopUnitThrowingAxe>();
		}

		/// <summary>
		/// 在指定时间之处显示斧子
		/// </summary>
		public void ForceShowAxeAfterSeconds() {
			StartCoroutine(CoForceShowAxe(ForceShowAxeDuration));
		}

		/// <summary>
		/// 在指定时间之处显示斧子
		/// </summary>
		public void ForceShowAxeAfterSeconds(float duration)
		{
			StartCoroutine(CoForceShowAxe(duration));
		}

		/// <summary>
		/// 扔出了斧子，隐藏手上的斧子
		/// </summary>
		public void OnThrowHideAxe()
		{
			if(_tu.InChargeOfThisView)
			{
                _tu.OnCommonEvent?.Invoke("ThrowAxeWeapon", null, null);
			}
			Axe?.SetActive(false);
		}

		/// <summary>
		/// 拿起斧子，显示手上的斧子，并按照采集到的斧子数量显示背上的斧子
		/// </summary>
		public void OnThrowShowAxe()
		{
			Axe?.SetActive(true);
			// An AxeCount of 0 shows neither back axe, 1 shows only BackAxe1, and 2 or more shows
			// both.
			BackAxe1?.SetActive(_tu.AxeCount >= 1);
			BackAxe2?.SetActive(_tu.AxeCount >= 2);
		}

        IEnumerator CoForceShowAxe(float duration)
		{
            // Uses scaled time, so the delay stretches or shrinks with Time.timeScale.
            yield return new WaitForSeconds(duration);
			OnThrowShowAxe();
        }

        /// <summary>
        /// 攻击动作结束执行的函数
        /// </summary>
		public void OnThrowEnd() {

		}

	}
}
