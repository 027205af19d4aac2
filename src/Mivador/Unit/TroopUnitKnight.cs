/*
 * Knight unit with Photon RPCs for possession attacks. Each sender method does nothing in
 * single-player and calls Others only. On a remote copy, the pre-attack RPC arms
 * WaitForAttackCommand. The animation's steady event then freezes the animator until the possess
 * attack RPC resumes it. The accessory is hidden when the unit dies.
 */
using System;
using Mivador.Animation;
using Mivador.Emotion;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopUnitKnight : TroopUnitMelee
	{
		[NonSerialized]
		public TroopUnitBattle_Knight Battle_Knight;

		[NonSerialized]
		public float NetworkPossessAttackDirection;

		public GameObject Accessory;

		private UnitAnimationSteadyAttackEvent m_event;

		/// <summary>
		/// Set by the pre-attack RPC; while set, the next steady event pauses the animator.
		/// </summary>
		protected bool WaitForAttackCommand;

		protected override void OnAwake()
		{
			base.OnAwake();
			base.OnUnitDeath += delegate
			{
				if (Accessory != null)
				{
					Accessory.SetActive(value: false);
				}
			};
			// The steady-event hook is added only in multiplayer games.
			if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
			{
				m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
				Animator anim = GetComponent<Animator>();
				m_event.OnSteady += delegate
				{
					// Applies only to a copy this client does not own that is in possession mode;
					// the flag is cleared so the pause happens once per pre-attack.
					if (!InChargeOfThisView && NetworkIsPossessMode && WaitForAttackCommand)
					{
						WaitForAttackCommand = false;
						anim.speed = 0f;
					}
				};
			}
		}

		public void PunKnightPossess_OthersUpdatePossessAttackDirection(float direction)
		{
			if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
			{
				m_view.RPC("Internal_PunUpdateAttackDirection", RpcTarget.Others, direction);
			}
		}

		[PunRPC]
		public void Internal_PunUpdateAttackDirection(float dirction)
		{
			NetworkPossessAttackDirection = dirction;
		}

		public void PunKnightPossessAttack_OthersJustPlayAnimation()
		{
			if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
			{
				m_view.RPC("Internal_PunKnightPossessAttack", RpcTarget.Others);
			}
		}

		[PunRPC]
		public void Internal_PunKnightPossessAttack()
		{
			// Resumes the animation that the steady event paused.
			WaitForAttackCommand = false;
			_anim.SetSpeed(1f);
		}

		public void PunKnightPossessPreAttack_OthersJustPlayAnimation()
		{
			if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
			{
				m_view.RPC("Internal_PunKnightPossessPreAttack", RpcTarget.Others);
			}
		}

		[PunRPC]
		public void Internal_PunKnightPossessPreAttack()
		{
			WaitForAttackCommand = true;
		}

		public void PunKnightAttack_OthersJustPlayAnimation()
		{
			if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
			{
				m_view.RPC("Internal_PunKnightAttack", RpcTarget.Others);
			}
		}

		[PunRPC]
		public void Internal_PunKnightAttack()
		{
			_anim.SetTrigger("Attack");
			_anim.SetInteger("AttackIndex", 1);
		}
	}
}
