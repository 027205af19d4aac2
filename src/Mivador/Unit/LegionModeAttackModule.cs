/*
 * Gives a unit contact damage. A coroutine re-arms a trigger collider after AttackInterval seconds
 * of enabled, disarmed time. The first living enemy non-building unit to enter the trigger takes
 * penetrating damage and disarms it again. A dead or missing owner disarms the trigger for good.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Mivador.Unit
{
	/// <summary>
	/// 破坏模块-仅用于海怪和幽灵的撞击
	/// </summary>
	public class LegionModeAttackModule : MonoBehaviour
	{
		[HideInInspector]
		public float AttackInterval = 2f;

		[SerializeField]
		private Collider m_trigger;

		private TroopUnit m_selfTU;

		private bool m_attackModuleEnabled;
		private float m_timer;		// 隔一段时间开始攻击

		private void Awake()
		{
			m_selfTU = GetComponentInParent<TroopUnit>();
		}
		private void Start()
		{
			StartCoroutine(CoDetect());
		}

		private void OnTriggerEnter(Collider other)
		{
			// 碰到东西啦
			TroopUnit target = other.GetComponentInParent<TroopUnit>();

			if (null == target || false == target.IsUnitAlive)
			{
				return;
			}

			// Units of the owner's team are never hit.
			if(TroopTeamMgr.GetTeamByGroupID(target.GroupID) == TroopTeamMgr.GetTeamByGroupID(this.m_selfTU.GroupID))
			{
				return;
			}

			if (target.TroopUnitType == TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT
				|| target.TroopUnitType == TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
			{
				return;
			}

			// Knockback follows the owner's movement direction with a magnitude of at least 4:
			// moving at 2 gives 4, moving at 6 gives 6.
			target.TakeDamage(m_selfTU.DefaultDamage, this.m_selfTU.transform, this.m_selfTU.Agent.velocity.normalized * Mathf.Max(this.m_selfTU.Agent.velocity.magnitude, 4f), DamageTypeEnum.PENETRATE);

			m_trigger.enabled = false;

		}

		public void EnableAttackModule(bool enabled)
		{
			m_attackModuleEnabled = enabled;
		}

		/// <summary>
		/// 碰撞预警
		/// </summary>
		/// <returns></returns>
		private IEnumerator CoDetect()
		{
			while (true)
			{
				if (null == m_selfTU || false == m_selfTU.IsUnitAlive)
				{
					m_trigger.enabled = false;
					yield break;
				}

				// The timer only advances while the module is enabled and the trigger is off. With
				// AttackInterval 2 at 60 fps, re-arming takes about 120 frames.
				if (m_attackModuleEnabled && m_trigger.enabled == false)
				{
					m_timer += Time.deltaTime;
				}

				if (m_timer >= AttackInterval)
				{
					m_timer = 0f;
					m_trigger.enabled = true;
				}

				yield return null;
			}
		}
	}
}
