/*
 * Drives a battering ram's combat: it turns to face a target within 3 horizontal units, stops,
 * waits out its attack timer and strikes, then goes back to its troop. CoBattle runs the loop and
 * calls CloseToDoor and then CoBattleAttack in turn. Update caps the agent's speed while its
 * heading is far off the path's first corner. StartBattle holds a restart until the agent is no
 * longer stopped. When the seek target becomes invalid, the unit searches again and returns to the
 * troop destination if nothing is found.
 */
using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
	public class TroopUnitBattle_Ram : TroopUnitBattleRange
	{
		[Header("探测距离")]
		public float DetectRange = 12f;

		[Header("逃离持续时间")]
		public Vector2 StalemateDuration = new Vector2(2f, 3f);

		private float m_attackTimer;

		/// <summary>
		/// Handle of the pending CoResetBattleCoroutine, or null. While it is set, further
		/// StartBattle calls are ignored.
		/// </summary>
		private Coroutine _lastCoResetBattleCoroutine;

		/// <summary>
		/// Fallback agent values, used only when OnAwake finds no NavMeshAgent in a parent.
		/// </summary>
		private float m_orgSpeed = 2.289031f;

		private float m_orgAcceleration = 3f;

		private float m_orgRotationSpeed = 180f;

		private void OnDrawGizmosSelected()
		{
			if (IsTargetValid)
			{
				Debug.DrawLine(TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
			}
		}

		protected override void OnAwake()
		{
			NavMeshAgent componentInParent = GetComponentInParent<NavMeshAgent>();
			if (null != componentInParent)
			{
				m_orgSpeed = componentInParent.speed;
				m_orgAcceleration = componentInParent.acceleration;
				m_orgRotationSpeed = componentInParent.angularSpeed;
			}
			// When the target becomes invalid, search DetectRange again; if nothing is found,
			// rebuild the troop formation and head back to the troop destination.
			_targetSeekingValidChanged.OnValueChanged += delegate(bool oldVal, bool newVal)
			{
				if (!newVal)
				{
					DetectTargets(DetectRange);
					if (!IsTargetValid)
					{
						TroopUnitReference.ParentTroop.UpdateTroopFormation();
						TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
					}
				}
			};
		}

		protected override void AfterInit()
		{
		}

		private void Update()
		{
			if (!IsInit())
			{
				return;
			}
			if (TroopUnitReference.AgentHasPath)
			{
				TroopUnitReference.UpdateRotation = true;
				TroopUnitReference.Agent.updateRotation = true;
			}
			// Only an operable troop whose agent has a path with at least one corner gets its
			// speed capped.
			if (!TroopUnitReference.ParentTroop.CanOperate || !TroopUnitReference.AgentHasPath || TroopUnitReference.Agent.path.corners.Length == 0)
			{
				return;
			}
			// Horizontal offset from the unit to the path's first corner, used to measure how far
			// its heading is off.
			Vector3 a = GameUtility.HorizonOffset(TroopUnitReference.Agent.path.corners[0], TroopUnitReference.transform.position);
			if (!(a.sqrMagnitude > 0f))
			{
				return;
			}
			a = a.normalized;
			// Continue only when the heading is more than about 26 degrees off (dot below 0.9), so
			// the ram slows while turning instead of sliding sideways.
			if (!(a.sqrMagnitude > 0f) || !(Vector3.Dot(a, base.transform.forward) < 0.9f))
			{
				return;
			}
			// Near the end of the path (under 2.5 left), speed is capped to 0.5; otherwise it is
			// capped to 1. For example, a speed of 2 at 1.8 remaining becomes 0.5.
			if (TroopUnitReference.Agent.remainingDistance < 2.5f)
			{
				if (TroopUnitReference.Agent.velocity.sqrMagnitude >= 0.25f)
				{
					TroopUnitReference.Agent.velocity = TroopUnitReference.Agent.velocity.normalized * 0.5f;
				}
			}
			else if (TroopUnitReference.Agent.velocity.sqrMagnitude >= 1f)
			{
				TroopUnitReference.Agent.velocity = TroopUnitReference.Agent.velocity.normalized * 1f;
			}
		}

		protected override void OnBattleMsg(string msg, object w, object l)
		{
		}

		protected IEnumerator CloseToDoor()
		{
			// Gives up unless a valid target lies within 3 horizontal units (squared distance 9).
			DetectTargets(DetectRange);
			if (!IsTargetValid || GameUtility.HorizonOffset(base.transform.position, TargetSeeking.transform.position).sqrMagnitude >= 9f)
			{
				yield break;
			}
			while (true)
			{
				if (!IsTargetValid)
				{
					yield break;
				}
				Vector3 a = GameUtility.HorizonOffset(TargetSeeking.transform.position, TroopUnitReference.transform.position).normalized;
				Vector3 forward = GameUtility.HorizonOffset(TroopUnitReference.transform.forward, Vector3.zero).normalized;
				// Stop turning once the facing is within about 8 degrees (dot above 0.99); until
				// then, rotate one step each frame.
				if (Vector3.Dot(a, forward) > 0.99f)
				{
					break;
				}
				BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 180f);
				yield return null;
			}
		}

		protected IEnumerator CoBattleAttack()
		{
			DetectTargets(DetectRange);
			if (!IsTargetValid || GameUtility.HorizonOffset(base.transform.position, TargetSeeking.transform.position).sqrMagnitude >= 9f)
			{
				yield break;
			}
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
			// Both warnings are sent before the swing, so the target reacts before damage arrives
			// a third of a second later.
			BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
			BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference);
			TroopUnitReference.PunPlayAttackAnimation(1, RpcTarget.All);
			yield return new WaitForSeconds(0.33333334f);
			// The target may have died or been lost during the wait, so it is checked again before
			// damage is dealt.
			if (IsTargetValid)
			{
				TargetSeeking.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT_IMPACT);
			}
			TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
		}

		protected override IEnumerator CoBattle()
		{
			while (!IsInit())
			{
				yield return null;
			}
			// The parent troop's agent takes its speed from its TroopOperator when it has one;
			// otherwise it uses the stored original speed.
			TroopOperator component = TroopUnitReference.ParentTroop.GetComponent<TroopOperator>();
			if (null == component)
			{
				TroopUnitReference.ParentTroop.Agent.speed = m_orgSpeed;
				TroopUnitReference.ParentTroop.Agent.acceleration = m_orgAcceleration;
			}
			else
			{
				TroopUnitReference.ParentTroop.Agent.speed = component.CurMaxAgentSpeed;
				TroopUnitReference.ParentTroop.Agent.acceleration = m_orgAcceleration;
			}
			// Only the view that owns this unit runs the combat loop; other views just get the
			// speed setup above.
			if (!TroopUnitReference.InChargeOfThisView)
			{
				yield break;
			}
			yield return null;
			while (true)
			{
				float commandDelay = HandleCommand();
				_targetAttack = null;
				// While the troop is operable but no operator is ready, poll once a second.
				if (TroopUnitReference.ParentTroop.CanOperate && !TroopUnitReference.ParentTroop.TroopOperator.AtLeastOneOperatorIsReady)
				{
					yield return new WaitForSeconds(1f);
					continue;
				}
				// Wait while the agent is still following a path, so the ram does not attack on
				// the move.
				if (TroopUnitReference.AgentHasPath)
				{
					yield return null;
					continue;
				}
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
				DetectTargets(DetectRange);
				if (commandDelay > 0f)
				{
					yield return new WaitForSeconds(commandDelay);
					continue;
				}
				if (!IsTargetValid)
				{
					yield return new WaitForSeconds(0.1f);
					continue;
				}
				TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
				// Faces the target first, then stops the agent for the whole strike.
				yield return StartCoroutine(CloseToDoor());
				TroopUnitReference.AgentIsStopped = true;
				// m_attackTimer counts down in seconds of frame time and is reset to
				// AttackInterval before each strike. It starts at 0, so the first strike does not
				// wait.
				while (m_attackTimer > 0f)
				{
					m_attackTimer -= Time.deltaTime;
					yield return null;
				}
				m_attackTimer = AttackInterval;
				yield return StartCoroutine(CoBattleAttack());
				TroopUnitReference.AgentIsStopped = false;
				// After a strike with no valid target left, a troop with operators sends the ram
				// back to the troop destination.
				if (TroopUnitReference.ParentTroop.HasOperators && !IsTargetValid && TroopUnitReference.IsWithinTroopDestination(0.2f))
				{
					TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		/// <summary>
		/// Polls each frame until the agent is no longer stopped, then starts the battle and clears
		/// the handle so StartBattle can defer again.
		/// </summary>
		private IEnumerator CoResetBattleCoroutine()
		{
			while (TroopUnitReference.AgentIsStopped)
			{
				yield return null;
			}
			base.StartBattle();
			_lastCoResetBattleCoroutine = null;
		}

		public override void StartBattle()
		{
			if (_lastCoResetBattleCoroutine == null)
			{
				if (!TroopUnitReference.AgentIsStopped)
				{
					base.StartBattle();
					return;
				}
				_lastCoResetBattleCoroutine = StartCoroutine(CoResetBattleCoroutine());
			}
		}

		protected override void OnUnitDeath(Vector3 velocity)
		{
		}

		/// <summary>
		/// Navigation restarts the battle loop and gives rotation back to the unit.
		/// </summary>
		protected override void OnUnitNavigation()
		{
			ForceStartBattle();
			if (null != TroopUnitReference)
			{
				TroopUnitReference.UpdateRotation = true;
			}
		}

		protected override void OnUnitHit()
		{
		}
	}
}
