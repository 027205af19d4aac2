/*
 * Keeps a collider off until the parent TroopUnit reports Init, then enables it and hooks the
 * unit's death. On death, TroopEnterTriggerDetect components on the Attack layer that overlap it
 * are told about this collider, and then it is disabled. The FireArrow event puts four unit types
 * into a chaos status.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.CommonInterface;
using UnityEngine;
using Photon.Pun;

namespace Mivador.Unit
{
	public class TroopUnitRevealBase : MonoBehaviour, Mivador.CommonInterface.IMivadorEventActor {

		public string TriggerName { get; set; }

		protected Collider _col;
		protected TroopUnit _troopUnit;
		public TroopUnit TU => _troopUnit;

		protected virtual void Awake()
		{
			// Awake uses this collider directly, so one must exist. The unit is looked up only
			// once; if it is missing, the coroutine waits forever and the collider stays off.
			_col = GetComponent<Collider>();
			_troopUnit = GetComponentInParent<TroopUnit>();
			_col.enabled = false;
			StartCoroutine(CoAfterInit());
			var rig = GetComponent<Rigidbody>();
			if (null != rig)
			{
				Destroy(rig);
			}
		}

		private IEnumerator CoAfterInit()
		{
			while(_troopUnit == null || ! _troopUnit.Init)
			{
				yield return null;
			}
			_troopUnit.OnUnitDeath += _ => {
				if (_col != null)
				{
					// Uses the collider's axis-aligned bounds and tests only the Attack layer.
					var triggers = Physics.OverlapBox(
						_col.bounds.center, _col.bounds.extents, Quaternion.identity,
						LayerMask.GetMask("Attack"));
					foreach (var trigger in triggers)
					{
						var detectComponent = trigger.GetComponent<TroopEnterTriggerDetect>();
						if (detectComponent != null)
						{
							detectComponent.OnUnitInTriggerDeath(_col);
						}
					}
				}

				if (_col != null)
				{
					_col.enabled = false;
				}
			};
			_col.enabled = true;
		}

		/// <summary>
		/// 可选，是否开启与父单位生存状态相关的触发器
		/// </summary>
		/// <param name="enabled"></param>
		public void EnableTrigger(bool enabled)
		{
			if (_col != null)
			{
				_col.enabled = enabled;
			}
		}

        #region 继承接口几口

        bool IMivadorEventActor.OnEvent(string eventName, object w, object l)
		{
			// Returns true for a missing or dead unit, and false otherwise.
			if(null == _troopUnit || ! _troopUnit.IsUnitAlive)
			{
				return true;
			}

			if(eventName == "FireArrow")
			{
				if(
					_troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE ||
					_troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE ||
					_troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGEMELEE ||
					_troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.HEAVY
					)
				{
					// RpcTarget.All applies the status on every client, the local one included.
					_troopUnit.PunChaosStatus(true, 5, 0, RpcTarget.All);
				}
			}

			return false;
		}

		#endregion

	}
}
