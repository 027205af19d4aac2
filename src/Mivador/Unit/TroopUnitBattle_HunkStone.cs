using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
	/// <summary>
	/// 石头巨人战斗
	/// </summary>
	public class TroopUnitBattle_HunkStone : TroopUnitBattleMelee
	{
		public GameObject PrefabStone;
		private GameObject _lastStone;
		public float MaxThrowSpeed = 10f;

		/// <summary>
		/// Set by the network call on non-owning clients so Throw2 can find the target there.
		/// </summary>
		public int TargetViewID;

		public override void OverwriteBattleData(UnitBattleDataItem data)
		{
			if (data == null)
				return;

			AttackInterval = data.AttackInterval;
			StalemateDistance = data.StalemateDistance;
			StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2;
			DodgeSpeed = data.MeleeDodgeSpeed;
			AttackMoveSpeed = data.MeleeAttackMoveSpeed;
		}

		#region 虚方法
		protected override void OnAwake()
		{
			//目标锁定监测，如果丢掉目标了，回来确认起飞切换不会起飞的时候，重新从志愿到单位附近
			_targetSeekingValidChanged.OnValueChanged += (a, b) =>
			{
				if (!b)
				{
					TargetSeeking = null;
					TroopUnitReference.ParentTroop.UpdateTroopFormation();
					TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
				}
			};
			// 先把自己和数据装上，在攻击动画的时候会需要一次旋转对准目标
			(TroopUnitReference as TroopUnitHunkStone).Battle_HunkStone = this;
		}


		private void Update()
		{

			if (IsInit() == false)
				return;

			// 支持团队内联机校验
			if (false == TroopUnitReference.InChargeOfThisView)
				return;

			if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
				|| TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
			{
				//面向敌人
				if (TargetSeeking != null)
				{
					BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject);
					Agent.updateRotation = false;
				}
			}
			else if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
			{
				//不能转身
				Agent.updateRotation = false;
			}
			else
			{
				if (!Agent.hasPath && !IsTargetValid)
					LookAtTroopOrTroopNearestTarget();
			}

			UpdateSpeed();
		}

		protected override void OnBattleMsg(string msg, object w, object l)
		{

		}

		/// <summary>
		/// 战斗-攻击
		/// </summary>
		protected IEnumerator CoBattleAttack(float attackMoveSpeed)
		{
			if (!IsTargetValid)
				yield break;

			SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

			BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);

			//靠近目标
			float attack_distance = 4f;
			yield return new WaitForTimeOut
				(
					2f,
					() =>
					{
						// The larger search radius of 6 suits a thrower; the approach stops 4
						// units beyond touching distance.
						DetectTargets(6f);

						if (!IsTargetValid)
							return false;

						BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, .1f, 0f, Agent);

						if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude <= TargetSeeking.Radius + TroopUnitReference.Radius + attack_distance)
						{
							return false;
						}

						return true;
					}
				);

			//停止移动
			Agent.ResetPath();
			(TroopUnitReference as TroopUnitHunkStone).PunHunkStoneAttack_OthersJustPlayAnimation(TroopUnit.GetViewID(TargetSeeking));
			var anim = Agent.GetComponentInParent<Animator>();
			//播放攻击动画
			anim.SetTrigger("Attack");
			anim.SetInteger("AttackIndex", 1);

			// Waits for the throw animation, then walks back toward the troop destination if the
			// target was lost meanwhile.
			yield return new WaitForSeconds(1.8f);

			// 瞄准后，由于目标差异太大，导致动画时还在300m远的。。。维持向投掷目标走位
			{
				DetectTargets(6f);
				if (!IsTargetValid)
					TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
			}
		}

		/// <summary>
		/// 战斗-僵持
		/// </summary>
		protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
		{
			SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_LOCK);

			//取消速度同步
			UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
			pathfinding.UpdateVelocity = false;

			Animator anim = TroopUnitReference.GetComponent<Animator>();
			//僵持
			yield return new WaitForTimeOut(
				duration,
				() =>
				{
					DetectTargets(8f);

					if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive)
						return false;

					if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
						&& TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
						return false;

					//保证自己面向对方进行走位
					BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, TargetSeeking.Radius + TroopUnitReference.Radius + distance, stalemateAngle, Agent);


					Agent.updateRotation = false;

					anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);

					return true;
				}
			);

			//恢复速度同步
			pathfinding.UpdateVelocity = true;

			yield return null;

		}

		/// <summary>
		/// Animation event: spawns a stone at the hand, kinematic so it follows the hand until
		/// released.
		/// </summary>
		public void Throw(Transform t)
		{
			_lastStone = GameObject.Instantiate(PrefabStone);
			_lastStone.transform.SetParent(t);
			_lastStone.transform.localPosition = Vector3.zero;
			_lastStone.GetComponent<Rigidbody>().isKinematic = true;
		}

		public void Throw2()
		{
			if (_lastStone == null)
				return;

			// Non-owning clients resolve the target from the synced view ID; ID 0 or below, or a
			// view not found, means no target.
			if (TroopUnitReference.InChargeOfThisView == false)
			{
				TargetSeeking = null;
				if (TargetViewID > 0)
				{
					var pv = PhotonView.Find(TargetViewID);
					if (null != pv)
					{
						TargetSeeking = pv.transform.GetComponent<TroopUnit>();
					}
				}
			}

			_lastStone.transform.SetParent(null);
			var r = _lastStone.GetComponent<Rigidbody>();

			//计算投掷速度
			r.isKinematic = false;
			var own = _lastStone.GetComponentInChildren<Mivador.Weapon.IWeaponOwner>();
			if (own != null)
			{
				own.TU = TroopUnitReference;
			}

			if (null != TargetSeeking && TargetSeeking.IsUnitAlive)
			{
				var dis = (TargetSeeking.transform.position - TroopUnitReference.transform.position).magnitude;

				var dir = TroopUnitReference.transform.forward;
				dir.y = 0;
				dir = dir.normalized;

				// At close range the stone flies at full speed straight toward a point on the
				// ground ahead of the unit, at the target's distance.
				if (dis < 2.5f)
				{
					var tp = TroopUnitReference.transform.position + dir * dis;
					var final = tp - _lastStone.transform.position;
					r.velocity = final.normalized * MaxThrowSpeed;
				}
				else
				{
					var h = (_lastStone.transform.position.y - TroopUnitReference.transform.position.y) * 2;
					// g is the fall time from the release height: the height is doubled before
					// solving h = ½·g·t², so g = sqrt(2h/gravity); an offset of 1.5 gives about
					// 0.55 s.
					var g = Mathf.Sqrt(h / Physics.gravity.magnitude);
					//石头速度
					var max_v = MaxThrowSpeed;
					if (g > 0)
					{
						// The speed is capped so the stone covers the distance in that fall time,
						// e.g. 8 / 0.55 ≈ 14.5, capped at MaxThrowSpeed 10.
						max_v = Mathf.Min(max_v, dis / g);
					}
					r.velocity = TroopUnitReference.transform.forward * max_v;
				}
			}
			else
			{
				r.velocity = TroopUnitReference.transform.forward * MaxThrowSpeed;
			}

			// Cleared so a second Throw2 without a new Throw does nothing.
			_lastStone = null;
		}

		protected override IEnumerator CoBattle()
		{
			while (IsInit() == false) yield return null;

			// 支持团队内联机
			if (false == TroopUnitReference.InChargeOfThisView)
				yield break;

			while (true)
			{
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;

				DetectTargets(8f);

				//处理指令,每次攻击前重新确认指令
				float commandWaitTime = this.HandleCommand();

				if (commandWaitTime > 0f)
					yield return new WaitForSeconds(commandWaitTime);
				else
				{
					if (IsTargetValid == false)
					{
						// 搜寻不到目标的时候给个保底目标，战斗单位只能攻击敌对阵营目标，得用更大范围探测器去搜索。
						if (TroopUnitReference.ParentTroop.NearestTarget != null)
						{
							this.TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.NearestTarget.AgentPosition);
						}
						yield return new WaitForSeconds(1f);
					}
					else
					{
						yield return StartCoroutine(CoBattleStalemate(Random.Range(CurStalemateDistance.x, CurStalemateDistance.y), Random.Range(AttackInterval, AttackInterval), StalemateSpeed, Random.Range(-5f, 5f)));
						yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
					}


				}
			}
		}
		#endregion
	}
}
