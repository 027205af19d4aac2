/*
 * Replays a flail unit's swings on clients that do not own it. The owning client calls the Pun
 * helpers, which send RPCs to other clients and do nothing in single player, and the RPC handlers
 * play the animation and sound there. For possessed swings, the preparation RPC raises
 * WaitForAttackCommand, the OnSteady hook registered in multiplayer freezes the remote animator
 * once steady is reached, and the release RPC clears the flag and resumes speed.
 */
namespace Mivador.Unit
{
    using System;
    using Photon.Pun;
    using UnityEngine;

    /// <summary>
    /// 链锤兵
    /// </summary>
    public class TroopUnitFlail : TroopUnitMelee
    {
        /// <summary>
        /// Set by TroopUnitBattle_Flail.OnAwake; Internal_PunFlailAttack reads its wielding sound.
        /// </summary>
        [NonSerialized] public TroopUnitBattle_Flail Battle_Flail;

        /// <summary>
        /// True between the preparation RPC and either the steady event or the release RPC; the
        /// steady hook freezes the animator only while it is set.
        /// </summary>
        bool WaitForAttackCommand = false;

        UnitAnimationSteadyAttackEvent m_event;
        
        protected override void OnAwake()
        {
            base.OnAwake();

            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true)
            {
                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                var anim = GetComponent<Animator>();
                // Only copies this client does not control freeze here, and only in networked
                // possess mode; the owning client freezes through its own battle callback.
                m_event.OnSteady += () =>
                {
                    if (!InChargeOfThisView && NetworkIsPossessMode == true)
                    {
                        if (WaitForAttackCommand == true)
                        {
                            WaitForAttackCommand = false;
                            anim.speed = 0;
                        }
                    }
                };
            }
        }
        
 
        public void PunFlailAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer == true)
            {
                return;
            }

            m_view.RPC("Internal_PunFlailAttack", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunFlailAttack()
        {
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);

            UnitSound
            .PlaySound(Battle_Flail.SEWielding);
        }


        public void PunFlailPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer == true)
            {
                return;
            }

            m_view.RPC("Internal_PunFlailPossessAttack_Preparation_OthersJustPlayAnimation", RpcTarget.Others, index);
        }

        [PunRPC]
        public void Internal_PunFlailPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            WaitForAttackCommand = true;

            _anim.SetSpeed(1);
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", index);
        }

        public void PunFlailPossessAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer == true)
            {
                return;
            }

            m_view.RPC("Internal_PunFlailPossessAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunFlailPossessAttack_OthersJustPlayAnimation()
        {
            // If the release arrives before steady, clearing the flag stops the steady hook from
            // freezing the animation afterwards.
            WaitForAttackCommand = false;
            _anim.SetSpeed(1);
        }

    }
}
