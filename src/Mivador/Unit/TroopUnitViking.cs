/*
 * Networks a Viking melee unit's attack animations with Photon RPCs. The owning client calls the
 * Pun… methods, which do nothing in single player and send to other clients only. Receivers play
 * the attack; for a possessed swing they freeze at the steady pose until the release RPC arrives.
 */
using System;
using UnityEngine;
using Photon.Pun;
using TroopUnit = Mivador.Unit.TroopUnit;

namespace Mivador.Unit
{
	public class TroopUnitViking : TroopUnitMelee
	{
        [NonSerialized]
        public TroopUnitBattleMelee Battle_Melee;
        /// <summary>
        /// True from the preparation RPC until the steady-pose freeze or the release RPC.
        /// </summary>
        bool WaitForAttackCommand;

        UnitAnimationSteadyAttackEvent m_event;

        protected override void OnAwake()
        {
            base.OnAwake();


            // Only in multiplayer: on a remote copy in possess mode, the steady event freezes the
            // animator once per preparation RPC.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true)
            {
                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                var anim = GetComponent<Animator>();

                m_event.OnSteady += () =>
                {
                    if(InChargeOfThisView == false && NetworkIsPossessMode == true && WaitForAttackCommand == true)
                    {
                        WaitForAttackCommand = false;
                        anim.speed = 0;
                    }
                };
            }
        }

        public void PunVikingAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer == true)
            {
                return;
            }

            m_view.RPC("Internal_PunVikingAttack", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunVikingAttack()
        {
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            UnitSound.PlaySound(Battle_Melee.SEWielding);
        }

        public void PunVikingPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer == true)
            {
                return;
            }

            m_view.RPC("Internal_PunVikingPossessAttack_Preparation_OthersJustPlayAnimation", RpcTarget.Others, index);
        }

        [PunRPC]
        public void Internal_PunVikingPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            WaitForAttackCommand = true;
            // Speed is set to 1 first in case an earlier swing left it frozen at the steady pose.
            _anim.SetSpeed(1);
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", index);
        }

        public void PunVikingPossessAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer == true)
            {
                return;
            }

            m_view.RPC("Internal_PunVikingPossessAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunVikingPossessAttack_OthersJustPlayAnimation()
        {
            // The release clears the pending flag so a later steady event does not freeze the
            // animation again.
            WaitForAttackCommand = false;
            _anim.SetSpeed(1);
        }
    }
}
