/*
 * Runs a player-side giant melee unit built on the shield family base. Update orients the
 * AI-controlled unit, or syncs aim while the unit is possessed. CoBattleAttack walks in and fires
 * the attack animation. AttackDamage is the smash: it damages and knocks back units around the
 * giant. Only the client in charge of the unit's view orients it and applies damage, while the
 * smash visual plays on every client.
 */
using Mivador.Weapon;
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
	public class TroopUnitBattle_Hunk : TroopUnitBattle_Shield_PlayerV2_Family
	{
		#region 配置部分

		[Header("攻击范围")]
		public float DamageRange = 0.8f;
		public Transform DamageCenter;
		/// <summary>
		/// When false, units of the attacker's team are spared unless its troop has them locked.
		/// </summary>
		public bool DamageAllies = true;
		[Header("攻击音效P1")]
		public TroopUnitSoundProfile SEAttack = new TroopUnitSoundProfile("Unit_JR", "Unit_JR_Atk_Smash_P1");

		#endregion

		#region 组件引用

		[Header("巨人攻击判定模块")]
		[SerializeField]
		protected TroopUnitWeaponDetection MeeleWeaponDetection;

		#endregion

		public override void OverwriteBattleData(UnitBattleDataItem data)
		{
			if (data == null)
				return;

			AttackInterval = data.AttackInterval;
			StalemateDistance = data.StalemateDistance;
			// Stalemate speed is the midpoint of the configured range: (2, 4) gives 3.
			StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2;
			DodgeSpeed = data.MeleeDodgeSpeed;
			AttackMoveSpeed = data.MeleeAttackMoveSpeed;
		}

		#region 虚方法

		/// <summary>
		/// Besides the shared target-lost handling, caches the smash component that AttackDamage
		/// shows.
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
			// v5.1添加
			smash_event = TroopUnitReference.GetComponent<UnitAnimationSmash>();
		}

		private void Update()
		{
			if (IsInit() == false)
				return;

			// 支持团队内联机校验
			if (false == TroopUnitReference.InChargeOfThisView)
				return;

			// A non-possessed unit faces a valid target inside radar range whatever its status;
			// otherwise it falls back to the status-based facing.
			if (false == TroopUnitReference.IsPossess)
			{
				UpdateSpeed();

				//面向敌人如果探测范围内有敌人并且敌人在探测范围内，无论处于什么状态都要面对敌人
				if (IsTargetValid && TargetWithinDistance(TargetSeeking, DetectMgr.RadarRadius))
				{
					BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject);
					Agent.updateRotation = false;
				}
				else if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
					|| TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
				{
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
			}
			else
			{
				// While possessed and aiming, only the possession controller's tracking angle is
				// synced, and UpdateSpeed is skipped.
				if (CurrentBaseT<PossessController>.current.IsAiming == true)
				{
					CurrentBaseT<PossessController>.current.SyncTrackingAngle(900f);
				}
			}

		}

		/// <summary>
		/// 战斗-攻击
		/// </summary>
		protected override IEnumerator CoBattleAttack(float attackMoveSpeed)
		{
			if (!IsTargetValid)
				yield break;

			SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

			BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);

			//靠近目标
			var wf = MoveToTarget(2f, 0.1f, -1f, AttackRange);
			yield return wf;

			// The attack is skipped when, after moving, the target is more than 1 unit beyond
			// touching distance.
			if (!IsTargetValid)
				yield break;

			//如果不在攻击范围内，下步计划决策
			if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude > TargetSeeking.Radius + TroopUnitReference.Radius + 1f)
				yield break;

			//停止移动
			Agent.ResetPath();

			var anim = Agent.GetComponentInParent<Animator>();

			//播放攻击动画
			TroopUnitReference.PunSetTrigger("Attack");
			TroopUnitReference.PunSetInteger("AttackIndex", 1);

			m_lastAttackTime = Time.time;   // 更新上次攻击时候
			m_lastAttack = true;            // 标记上次攻击为普通攻击

			//攻击前摇 v6.0的廉价修改
			yield return new WaitForSeconds(1.567f); // 动画是1.9
		}

		/// <summary>
		/// 巨人的地震攻击，动画事件调用
		/// </summary>
		public void AttackDamage()
		{
			// The smash is shown before the ownership check, so every client sees it; only the
			// owner goes on to compute hits.
			smash_event.ShowSmash();
			// 支持团队内联机校验
			if (false == TroopUnitReference.InChargeOfThisView)
				return;

			// Candidates come from a wide DamageRange + 5 query limited to the listed unit types;
			// the exact range test happens in the loop.
			var hits = Singleton<TroopUnitMgr>.shared.NearestUnits
				(
					DamageCenter.position,
					DamageRange + 5f, Vector2.zero
					, unitType: TroopUnit.TroopUnitTypeEnum.MELEE
					| TroopUnit.TroopUnitTypeEnum.HEAVY
					| TroopUnit.TroopUnitTypeEnum.RANGE
					| TroopUnit.TroopUnitTypeEnum.SIEGE
					| TroopUnit.TroopUnitTypeEnum.RANGEMELEE
					| TroopUnit.TroopUnitTypeEnum.CARRIER
					| TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT
				);

			if (hits.Count == 0)
				return;

			List<TroopUnit> clone = new List<TroopUnit>();

			clone.AddRange(hits);

			// v6.6.8 修正优先当前锁定单位
			{
				var loc = TroopUnitReference.ParentTroop.LockTargetUnits;
				// Units the troop has locked are merged in, with Union dropping duplicates.
				clone = clone.Union(loc).ToList();
			}

			if (TroopUnitReference == null)
				return;

			try
			{

				var teams = TroopTeamMgr.GetAllGroupsInTeam(
							TroopTeamMgr.GetTeamByGroupID(TroopUnitReference.GroupID)
						);

				bool kill = false;
				foreach (TroopUnit unit in clone)
				{
					if (unit == TroopUnitReference)
						continue;
					if (unit == null)
						continue;
					// Each unit must then lie within its own radius plus DamageRange of the
					// attacker, compared squared: radius 0.5 with range 0.8 allows 1.3, a squared
					// distance of 1.69.
					if (unit.IsUnitAlive == false)
						continue;

					// 距离不足
					if ((unit.transform.position - TroopUnitReference.transform.position).sqrMagnitude > ((unit.Radius + DamageRange) * (unit.Radius + DamageRange)))
					{ continue; }

					if (DamageAllies == false)//不伤害同伴选项
					{
						// Friendship is decided by team membership when the team lookup returns
						// groups, and otherwise by matching GroupID alone.
						bool friend = teams == null ? unit.GroupID == TroopUnitReference.GroupID : teams.Contains(unit.GroupID);
						if (friend == true) // 友方阵营
						{
							// 除非是锁定单位
							if (unit.IsLockedByTroop(TroopUnitReference.ParentTroop) == false)
							{ continue; }
						}
					}

					unit.PunKnockBack(unit.transform.position - DamageCenter.position, 0.8f, 0.1f, true, true);

					Vector3 knockbackDir = (unit.transform.position - DamageCenter.position).normalized;
					knockbackDir.y = UnityEngine.Random.Range(0.3f, 1f);
					unit.TakeDamage(TroopUnitReference.DefaultDamage,
						TroopUnitReference.transform,
						knockbackDir * 4.0f + Vector3.up * UnityEngine.Random.Range(1f, 4f),
						DamageTypeEnum.NONE);

					// 瞄准技能的打击反馈
					if (true == TroopUnitReference.IsPossess)
					{
						// For a possessed attacker, each hit unit flashes white, and any unit left
						// dead marks a kill.
						if (null != unit.TroopUnitColor)
						{
							unit.TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
						}
						if (false == unit.IsUnitAlive)
						{
							kill = true;
						}
					}
				}
				// 检查有无击杀单位，显示击杀标志
				if (TroopUnitReference.IsPossess)
				{
					// The crosshair shows a kill cue if any unit died and a hit cue otherwise,
					// even when every candidate was filtered out.
					if (false == kill)
					{
						CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
					}
					else
					{
						CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
					}
				}
			}
			catch
			{

			}
		}

		public override IEnumerator PossessAttack()
		{
			{
				// Starts the attack without waiting: it sets the status, clears the path and plays
				// attack animation 1. No damage is dealt here.
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

				TroopUnitReference.AgentResetPath();

				TroopUnitReference.PunPlayAttackAnimation(1);
			}
			yield break;

		}

		public override IEnumerator PossessAimingAttack()
		{
			yield return StartCoroutine(PossessAttack());
		}

		#endregion
		#region v5.1 添加

        private UnitAnimationSmash smash_event;
		#endregion
	}
}
