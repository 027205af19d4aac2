/*
 * Shield infantry melee combat. Update keeps the unit facing its target or its troop and eases the
 * animator's ShieldDirection toward _shieldDirection: 0 lowers the shield, 1 raises it. A warning
 * of a ranged attack, with no unit within ListShiledRange, raises this unit's shield and those of
 * its troop mates for a five-second ease. CoBattle repeats a loop: detect a target, handle
 * commands, regroup when idle, circle the target during the attack cooldown, then strike.
 * DispatchEnemies holds on to the previous target unless the new candidate is much closer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.Animation;
using Mivador.Emotion;
using LORVIRA;
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopUnitBattle_Shield : TroopUnitBattleMelee, IUnitHasShield
	{
		[Header("剑近战攻击判定模块")]
		[SerializeField]
		protected TroopUnitWeaponDetection MeeleWeaponDetection;

		public bool HasShield { get; set; } = true;

		[Header("遭受远程攻击,并且(ListShiledRange)米距离内没有其他敌人,盾兵将高举盾牌")]
		public float ListShiledRange = 4f;

		/// <summary>
		/// Target shield pose that _curShieldDirection is eased toward each frame.
		/// </summary>
		protected float _shieldDirection;

		protected float _curShieldDirection;

		/// <summary>
		/// Five-second timer started by ListShield; the shield is lowered only after it finishes
		/// and no target remains.
		/// </summary>
		protected LORVIRAEase _easeUnderRangeAttack = new LORVIRAEase();

		protected LORVIRAEase _easeDoge = new LORVIRAEase();

		/// <summary>
		/// Whether the last CoBattleAttack landed; it decides whether the stalemate can be skipped.
		/// </summary>
		protected bool _lastHitTarget;

		/// <summary>
		/// Time.time when the last attack began, used to work out the remaining cooldown.
		/// </summary>
		protected float m_attackTimer;

		protected override void OnAwake()
		{
			// When the dodge ease ends, the unit returns to TARGET_LOCK, but only if it is still
			// dodging.
			_easeDoge.OnFinish += delegate
			{
				if (TroopUnit.TroopUnitStatusEnum.DODGE == TroopUnitReference.TroopUnitStatus)
				{
					TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
				}
			};
		}

		private void Update()
		{
			if (!IsInit())
			{
				return;
			}
			// Any unit within ListShiledRange makes the unit lower its shield straight away.
			if (_nearestUnits != null && _nearestUnits.Count > 0 && _nearestUnits[0] != null && GameUtility.HorizonOffset(base.transform.position, _nearestUnits[0].transform.position).sqrMagnitude <= ListShiledRange * ListShiledRange)
			{
				_shieldDirection = 0f;
			}
			// While the troop is disabled, the unit only turns toward the troop's rotation; facing
			// and shield updates are skipped.
			if (!TroopUnitReference.ParentTroop.TroopEnabled)
			{
				TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2f * Time.deltaTime);
				return;
			}
			if ((TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE) && TargetSeeking != null)
			{
				BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 720f);
				Agent.updateRotation = false;
			}
			// With no path and no target, the unit faces the troop's nearest target, or aligns
			// with the troop if there is none.
			if (!Agent.hasPath && !IsTargetValid)
			{
				if (TroopUnitReference.ParentTroop.NearestTarget == null)
				{
					TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2f * Time.deltaTime);
					Agent.updateRotation = false;
				}
				else
				{
					BattleUtility.FaceTarget(TroopUnitReference.gameObject, TroopUnitReference.ParentTroop.NearestTarget.gameObject, 720f);
					Agent.updateRotation = false;
				}
			}
			if (HasShield)
			{
				// The lerp factor is 3 × deltaTime; at 60 fps that is 0.05, so about 5% of the
				// remaining gap closes each frame.
				_curShieldDirection = Mathf.Lerp(_curShieldDirection, _shieldDirection, Time.deltaTime * 3f);
				_anim.SetFloat("ShieldDirection", _curShieldDirection);
			}
		}

		protected void UpdateUnitSpeed()
		{
		}

		protected override void OnUnitCommonEvent(string eventName, object w, object l)
		{
			// Random.Range(0, 100) > 70 gives roughly a 30% chance of an angry emotion after a
			// DropEnd event.
			if (eventName == "DropEnd" && UnityEngine.Random.Range(0f, 100f) > 70f)
			{
				Share<EmotionMgr>.Instance("Shield").ShowEmotion(TroopUnitReference, "Angry", null, 3f);
			}
		}

		protected void NotifyMatesLiftShield()
		{
			foreach (TroopUnit unit in TroopUnitReference.ParentTroop.Units)
			{
				if (!(unit == TroopUnitReference))
				{
					TroopUnitBattle_Shield troopUnitBattle_Shield = unit.TroopUnitBattle as TroopUnitBattle_Shield;
					// A mate is raised unless its nearest unit lies within this unit's
					// ListShiledRange, measured from this unit's position.
					if (!(troopUnitBattle_Shield == null) && (troopUnitBattle_Shield._nearestUnits == null || troopUnitBattle_Shield._nearestUnits.Count <= 0 || !(troopUnitBattle_Shield._nearestUnits[0] != null) || !(Vector3.Distance(troopUnitBattle_Shield._nearestUnits[0].transform.position, TroopUnitReference.transform.position) < ListShiledRange)))
					{
						ListShield(troopUnitBattle_Shield);
					}
				}
			}
		}

		/// <summary>
		/// Raises the given unit's shield and restarts its five-second ease, which delays the
		/// lowering in CoBattle.
		/// </summary>
		protected void ListShield(TroopUnitBattle_Shield battle)
		{
			if (battle == null)
			{
				return;
			}
			battle._shieldDirection = 1f;
			battle._easeUnderRangeAttack.StartEasing(5f, LORVIRAEase.EaseType.linear, null);
		}

		protected override void OnBattleMsg(string msg, object w, object l)
		{
			// Warnings are handled only while the unit is in TARGET_LOCK.
			if (msg == "WILLUNDERATTACK" && TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK)
			{
				TroopUnit troopUnit = w as TroopUnit;
				if (troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE || troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGEMELEE)
				{
					// A melee attacker becomes the new target, and the unit dodges at DodgeSpeed.
					TargetSeeking = troopUnit;
					if (UnityEngine.Random.Range(0, 100) > 50f)
					{
						TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
						Agent.speed = DodgeSpeed;
					}
					else
					{
						TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
						Agent.speed = DodgeSpeed;
					}
				}
				else if (troopUnit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE)
				{
					// Ranged attacker: with no unit within ListShiledRange, raise the shield here
					// and across the troop; otherwise keep it lowered.
					if (Singleton<TroopUnitMgr>.shared.NearestUnits(TroopUnitReference, ListShiledRange, Vector2.zero, false, TroopUnitMgr.DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum.UNITS, TroopUnitMgr.SortTypeEnum.PART, null).Count == 0)
					{
						ListShield(this);
						NotifyMatesLiftShield();
					}
					else
					{
						_shieldDirection = 0f;
					}
				}
			}
		}

		protected IEnumerator CoBattleAttack(float attackMoveSpeed)
		{
			_lastHitTarget = false;
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			// Closes in on the target first; if this times out or the target is lost, the attack
			// is dropped with no swing.
			WaitForTimeOut move2Target = MoveToTarget(2f, 0.1f, -1f, 0.3f);
			yield return move2Target;
			if (!IsTargetValid || move2Target.IsTimeOut)
			{
				yield break;
			}
			BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
			TroopUnitReference.AgentResetPath();
			_anim.SetTrigger("Attack");
			_anim.SetInteger("AttackIndex", 1);
			// The time stamp is taken when the swing starts, so the cooldown counts from the swing
			// and not from the hit.
			m_attackTimer = Time.time;
			// The target is captured here because TargetSeeking may change during the 0.3 second
			// wind-up.
			TroopUnit lastTarget = TargetSeeking;
			yield return new WaitForSeconds(0.3f);
			bool facingTarget = false;
			if (lastTarget != null)
			{
				facingTarget = Vector3.Dot(GameUtility.HorizonOffset(lastTarget.transform.position, TroopUnitReference.transform.position).normalized, TroopUnitReference.transform.forward) > 0.3f;
			}
			// A hit needs the target ahead (dot above 0.3, about 72 degrees), alive, and within
			// both radii plus 0.4. For example, radii of 0.5 and 0.5 allow a distance of 1.4.
			if (facingTarget && lastTarget != null && lastTarget.IsUnitAlive && (TroopUnitReference.transform.position - lastTarget.transform.position).magnitude <= TroopUnitReference.Radius + lastTarget.Radius + 0.4f)
			{
				_lastHitTarget = true;
				BattleUtility.BattleMsg(lastTarget.gameObject, "UNDERATTACK", TroopUnitReference);
				lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.SLASH);
			}
			else
			{
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
				_anim.SetTrigger("Idle");
			}
			// Recovery time before CoBattle continues.
			yield return new WaitForSeconds(0.3f);
		}

		protected IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed, float stalemateAngle)
		{
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
			UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
			// Pathfinding velocity updates are turned off while the unit circles, and turned back
			// on after the wait.
			pathfinding.UpdateVelocity = false;
			AnimatorHelper anim = TroopUnitReference._anim;
			float orgDistance = distance;
			float randAnimTime = 0.5f;
			yield return new WaitForTimeOut(duration, randAnimTime, delegate
			{
				// Runs on each check: re-detects targets and returns false once the target is gone
				// or dead, or the status has left TARGET_LOCK/DODGE.
				DetectTargets();
				if (TroopUnitReference == null || TargetSeeking == null || !TargetSeeking.IsUnitAlive)
				{
					return false;
				}
				if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
				{
					return false;
				}
				// The circling distance is never below the target radius plus the agent radius
				// plus 0.3. For example, 0.5 + 0.4 + 0.3 = 1.2 overrides a random 1.0.
				distance = Mathf.Max(orgDistance, TargetSeeking.Radius + TroopUnitReference.Agent.radius + 0.3f);
				// While dodging, the unit is not steered here; DodgeSpeed set by OnBattleMsg still
				// applies.
				if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
				{
					BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance, stalemateAngle, Agent);
					Agent.speed = stalemateSpeed;
				}
				Agent.updateRotation = false;
				// The animation speed is at least 0.5 and is divided by the x scale, so larger
				// units animate more slowly.
				anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);
				return true;
			});
			pathfinding.UpdateVelocity = true;
			yield return null;
		}

		/// <summary>
		/// True when the last attack missed or the target is a ranged unit; only then may CoBattle
		/// go straight to the next attack.
		/// </summary>
		protected bool CanSkiplStalemeate()
		{
			if (!_lastHitTarget)
			{
				return true;
			}
			if (IsTargetValid && TargetSeeking.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE)
			{
				return true;
			}
			return false;
		}

		protected override bool DescendantOverrideHandleCommand(TroopCommandEnum command, out float ret)
		{
			ret = 0f;
			// Reads the unit's current command: HOLD_POSITION counts as handled with a 0.1 second
			// delay, so CoBattle waits and checks again.
			if (TroopUnitReference.UnitCommand == TroopCommandEnum.HOLD_POSITION)
			{
				ret = 0.1f;
				return true;
			}
			return false;
		}

		protected override IEnumerator CoBattle()
		{
			while (!IsInit())
			{
				yield return null;
			}
			bool inTroopFormation = true;
			while (true)
			{
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
				DetectTargets();
				float commandDelay = HandleCommand();
				if (commandDelay > 0f)
				{
					yield return new WaitForSeconds(commandDelay);
					continue;
				}
				if (!IsTargetValid)
				{
					// The shield comes down only after the ranged-attack ease has run out.
					if (_easeUnderRangeAttack.IsFinished)
					{
						_shieldDirection = 0f;
					}
					// Formation is checked only when the agent is not moving, with one grid cell
					// as the tolerance.
					if (!TroopUnitReference.AgentHasPath)
					{
						inTroopFormation = TroopUnitReference.IsWithinTroopDestination(GameUtility.GridSize.x);
					}
					if (!inTroopFormation)
					{
						// Marked true right after sending the unit back, so the destination is not
						// re-sent every frame while it walks.
						inTroopFormation = true;
						TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
					}
					yield return null;
					continue;
				}
				inTroopFormation = false;
				// Remaining cooldown = AttackInterval − (now − last swing). For example, an
				// interval of 2, a swing at 10 and a time of 11.2 leave 0.8.
				float attackTimer = AttackInterval - Time.time + m_attackTimer;
				if (!CanSkiplStalemeate() || attackTimer > 0f)
				{
					float randomDistance = UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y);
					float randomSpeed = StalemateSpeed * UnityEngine.Random.Range(0.9f, 1.1f);
					float randomAngle = UnityEngine.Random.Range(-1f, 1f);
					// Circling happens only while cooldown remains, and lasts at most
					// AttackInterval; otherwise the unit attacks at once.
					if (attackTimer > 0f)
					{
						attackTimer = Mathf.Min(attackTimer, AttackInterval);
						yield return StartCoroutine(CoBattleStalemate(randomDistance, UnityEngine.Random.Range(attackTimer, attackTimer), randomSpeed, randomAngle));
					}
				}
				yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
				// After a miss with no target left, the unit goes back to the troop destination.
				if (!_lastHitTarget && !IsTargetValid)
				{
					TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
				}
			}
		}

		protected override TroopUnit DispatchEnemies()
		{
			// The previous target is kept if the new pick is more than twice as far away (squared
			// distance over 4×). For example, old at 3 (9) and new at 7 (49 > 36) keeps the old
			// one.
			TroopUnit targetSeeking = TargetSeeking;
			base.DispatchEnemies();
			if (targetSeeking != null && targetSeeking.IsUnitAlive && IsTargetValid)
			{
				float oldDistanceSqr = (targetSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude;
				if ((TargetSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude > 4f * oldDistanceSqr)
				{
					TargetSeeking = targetSeeking;
				}
			}
			return TargetSeeking;
		}

		protected override void OnUnitDeath(Vector3 velocity)
		{
			base.OnUnitDeath(velocity);
			if (null != TroopUnitReference && TroopUnitReference.ParentTroop != null)
			{
				TroopUnitReference.ParentTroop.UpdateTroopFormation();
			}
		}

		protected override void OnUnitHit()
		{
			base.OnUnitHit();
		}

		/// <summary>
		/// Attack used under possession: damage goes to whatever the weapon's attack box finds
		/// after its delay, not to TargetSeeking.
		/// </summary>
		public override IEnumerator PossessAttack()
		{
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			TroopUnitReference.AgentResetPath();
			Animator componentInParent = Agent.GetComponentInParent<Animator>();
			componentInParent.SetTrigger("Attack");
			componentInParent.SetInteger("AttackIndex", 1);
			yield return new WaitForSeconds(MeeleWeaponDetection.WeaponDetectionDelay);
			TroopUnit troopUnit = MeeleWeaponDetection.CheckAttackBox();
			if (troopUnit != null && troopUnit.IsUnitAlive)
			{
				troopUnit.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.NONE);
				BattleUtility.BattleMsg(troopUnit.gameObject, "UNDERATTACK", TroopUnitReference);
			}
		}

		public override IEnumerator PossessAimingAttack()
		{
			yield return StartCoroutine(PossessAttack());
		}
	}
}
