/*
 * Drives an enemy melee unit's fight loop. Each cycle clears the unit status, detects targets and
 * checks commands. If a target is valid, the unit circles it in a stalemate and then rushes in to
 * attack. Update reads the status those coroutines set to decide whether the unit faces its
 * target, keeps its rotation fixed or looks toward its troop. AttackDamage is the hit itself: it
 * knocks back and damages living units near DamageCenter other than the attacker.
 */
using Photon.Pun;
using LORVIRA;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.Unit
{
	/// <summary>
	/// 怪物战斗-近战战斗-带出击状态版
	/// <para>主要为了近战出击打乱阵型写的，有需要继续扩展的可以考虑从基类派生或者把状态丢到基类</para>
	/// </summary>
	public class Enemy_TroopUnitBattle_Hunk : TroopUnitBattleMelee
	{
		/// <summary>
		/// Radius around DamageCenter that AttackDamage queries for units to hit.
		/// </summary>
		[Header("攻击范围")]
		public float DamageRange = 0.8f;
		public Transform DamageCenter;
		/// <summary>
		/// When false, AttackDamage skips units whose GroupID matches the attacker's.
		/// </summary>
		public bool DamageAllies = true;

		#region 虚方法
		/// <summary>
		/// Once the target stops being valid, the unit drops it, asks its troop to rebuild the
		/// formation and walks back to the troop's destination, so a unit that charged out rejoins
		/// the group.
		/// </summary>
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
		}


		/// <summary>
		/// Only orients the unit. In lock or dodge it turns toward the target with agent rotation
		/// off. While attacking, rotation stays off. Otherwise an idle unit with no path and no
		/// target looks toward its troop or the troop's nearest target.
		/// </summary>
		private void Update()
		{
			
			if (IsInit() == false)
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
			yield return new WaitForTimeOut
				(
					2f,
					() =>
					{
						DetectTargets();

						if (!IsTargetValid)
							return false;

						TroopUnitReference.SetAgentSpeed(attackMoveSpeed);

						BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, .1f, 0f, Agent);

						// Returning false ends the approach when the target is lost or the unit is
						// within 0.3 of touching; with both radii 0.5 that is a distance of 1.3.
						if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude <= TargetSeeking.Radius + TroopUnitReference.Radius + 0.3f)
						{
							return false;
						}

						return true;
					}
				);

			// The attack still goes ahead up to 1 unit beyond touching, which is 2.0 for radii of
			// 0.5 and 0.5. A wait that ended at 1.8 still attacks, while anything farther returns
			// without attacking.
			if (!IsTargetValid)
				yield break;

			//如果不在攻击范围内，下步计划决策
			if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude > TargetSeeking.Radius + TroopUnitReference.Radius + 1f)
				yield break;

			//停止移动
			Agent.ResetPath();

			var anim = Agent.GetComponentInParent<Animator>();

			//播放攻击动画
			anim.SetTrigger("Attack");
			anim.SetInteger("AttackIndex", 1);

			//攻击间隔
			yield return new WaitForSeconds(AttackInterval);
		}

		/// <summary>
		/// 战斗-僵持
		/// </summary>
		protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
		{
			SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_LOCK);

			//取消速度同步
			UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
			// Velocity sync is switched back on only after the wait below, so these two steps must
			// stay paired.
			pathfinding.UpdateVelocity = false;

			Animator anim = TroopUnitReference.GetComponent<Animator>();
			//僵持
			yield return new WaitForTimeOut(
				duration,
				() =>
				{
					DetectTargets();

					if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive)
						return false;

					if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
						&& TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
						return false;

					//保证自己面向对方进行走位
					BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance, stalemateAngle, Agent);

					TroopUnitReference.SetAgentSpeed(stalemateSpeed);

					Agent.updateRotation = false;

					// Animation speed is at least 0.5 and is divided by the unit's X scale: a
					// velocity of 0.2 at scale 2 gives 0.25.
					anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);

					return true;
				}
			);

			//恢复速度同步
			pathfinding.UpdateVelocity = true;

			yield return null;
		}

		/// <summary>
		/// 巨人的地震攻击，动画事件调用
		/// </summary>
		public void AttackDamage()
		{
			var hits = Singleton<TroopUnitMgr>.shared.NearestUnits
				(
					DamageCenter.position,
					DamageRange, Vector2.zero
				);

			if (hits.Count == 0)
				return;

			List<TroopUnit> clone = new List<TroopUnit>();

			clone.AddRange(hits);

			if (TroopUnitReference == null)
				return;

			try
			{
				foreach (TroopUnit unit in clone)
				{
					if (unit == TroopUnitReference)
						continue;
					if (unit == null)
						continue;
					if (unit.IsUnitAlive == false)
						continue;

					// Same-group units are spared only when DamageAllies is false; by default
					// allies are hit too.
					if (DamageAllies == false && unit.GroupID == TroopUnitReference.GroupID)
						continue;

					unit.PunKnockBack(unit.transform.position - DamageCenter.position, 0.8f, 0.1f, true, true);

					Vector3 knockbackDir = (unit.transform.position - DamageCenter.position).normalized;
					// The horizontal direction gets a random lift of 0.3–1, is scaled by 4, and
					// gains a further 1–4 upward. Direction (1,0,0) with lift 0.5 and extra 2.5
					// gives (4, 4.5, 0).
					knockbackDir.y = UnityEngine.Random.Range(0.3f, 1f);
					unit.TakeDamage(TroopUnitReference.DefaultDamage,
						TroopUnitReference.transform,
						knockbackDir * 4.0f + Vector3.up * UnityEngine.Random.Range(1f, 4f),
						DamageTypeEnum.NONE);
				}
			}
			catch
			{

			}
		}
		#endregion

		/// <summary>
		/// 战斗协程主要修改的地方
		/// </summary>
		/// <returns>全修改了</returns>
		protected override IEnumerator CoBattle()
		{
			while (IsInit() == false) yield return null;
			while (true)
			{
				// A positive command wait pauses the loop. With no target the loop just waits one
				// frame; otherwise stalemate and attack run in sequence.
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;

				DetectTargets();

				//处理指令,每次攻击前重新确认指令
				float commandWaitTime = this.HandleCommand();

				if (commandWaitTime > 0f)
					yield return new WaitForSeconds(commandWaitTime);
				else
				{
					if (IsTargetValid == false)
					{
						//默认全部单位孵化同时孵化到一个位置的情况，没有目标也没敌人，保持不动原地站立，直到探测到敌人
						yield return null;
					}
					else
					{
						// Both duration bounds are AttackInterval, so the stalemate lasts exactly
						// AttackInterval; the angle offset is random in -5..5.
						yield return StartCoroutine(CoBattleStalemate(Random.Range(CurStalemateDistance.x, CurStalemateDistance.y), Random.Range(AttackInterval, AttackInterval), StalemateSpeed, Random.Range(-5f, 5f)));
						yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
					}
				}
			}
		}
	}
}
