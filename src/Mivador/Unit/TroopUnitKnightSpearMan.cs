/*
 * Keeps a knight spearman's spear-mode, lunge and aiming animations in step across Photon clients.
 * Each public Pun method returns at once in single player and otherwise sends an RPC to its
 * Internal_ handler, which sets animator triggers, bools or speed. Spear mode and lunge go to
 * every client including the sender; aim state and attack direction go only to other clients. On
 * remote copies, aiming slows the wind-up to 0.2 speed and the steady event then freezes it at 0
 * until an attack or stop-aim RPC restores speed 1. WaitForAttackCommand links those aim RPCs to
 * the steady callback.
 */
using System;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit {
    public class TroopUnitKnightSpearMan : TroopUnitMelee {
        [NonSerialized] public TroopUnitBattle_KnightSpearMan Battle_KnightSpear;
        [NonSerialized] public Single NetworkPossessAttackDirection;
        private UnitAnimationSteadyAttackEvent m_event;
        private Animator m_anim;
        /// <summary>
        /// Set by the start-aim RPC and cleared by stop-aim, by attack, or by the steady callback
        /// after it freezes, so each aim freezes at most once.
        /// </summary>
        protected Boolean WaitForAttackCommand;

        protected override void OnAwake() {
            base.OnAwake();
            m_anim = GetComponent<Animator>();

            // Outside multiplayer m_event stays null and no steady handler is attached.
            if (!Singleton<SWSNetworkManager>.shared.IsMultiPlayers) {
                return;
            }

            m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
            m_event.OnSteady += () => {
                // Freezes only a copy this client is not in charge of, in possess mode, with an
                // aim still pending.
                if (InChargeOfThisView || !NetworkIsPossessMode || !WaitForAttackCommand) {
                    return;
                }

                WaitForAttackCommand = false;
                m_anim.speed = 0;
            };
        }

        public void PunUnit_SpearMode_OthersPlayAnimation(Int32 mode) {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }

            m_view.RPC(nameof(Internal_PunUnit_SpearMode_OthersPlayAnimation),
                RpcTarget.All, mode);
        }

        [PunRPC]
        public void Internal_PunUnit_SpearMode_OthersPlayAnimation(Int32 mode) {
            // Mode 0 returns to idle and mode 1 prepares the attack; any other value changes
            // nothing. The opposing trigger is reset so a queued stale trigger cannot fire
            // afterwards.
            switch (mode) {
                case 0:
                    _anim.ResetTrigger("PrepareAttack");
                    _anim.SetTrigger("Idle");
                    break;
                case 1:
                    _anim.ResetTrigger("Idle");
                    _anim.SetTrigger("PrepareAttack");
                    break;
            }
        }

        public void PunUnitPossess_LungeAttack_OthersPlayAnimation(Boolean LungeAttack) {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }

            m_view.RPC(nameof(Internal_PunUnitPossess_LungeAttack_OthersPlayAnimation),
                RpcTarget.All, LungeAttack);
        }

        [PunRPC]
        public void Internal_PunUnitPossess_LungeAttack_OthersPlayAnimation(Boolean LungeAttack) {
            _anim.SetBool("IsLunge", LungeAttack);
        }

        public void PunKnightSpearPossess_OthersUpdatePossessAttackDirection(Single direction) {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }

            // Only remote copies store the value, in NetworkPossessAttackDirection; the sender
            // keeps its own.
            m_view.RPC(nameof(Internal_PunKnightSpearPossess_OthersUpdatePossessAttackDirection),
                RpcTarget.Others, direction);
        }

        [PunRPC]
        public void Internal_PunKnightSpearPossess_OthersUpdatePossessAttackDirection(Single dirction) {
            NetworkPossessAttackDirection = dirction;
        }

        public void PunKnightSpearPossess_StartAim_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }

            m_view.RPC(nameof(Internal_PunKnightSpearPossess_StartAim_OthersJustPlayAnimation),
                RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunKnightSpearPossess_StartAim_OthersJustPlayAnimation() {
            WaitForAttackCommand = true;
            _anim.SetBool("IsAiming", true);
            _anim.SetTrigger("PrepareAimAttack");
            // Slows the wind-up on the Animator fetched in OnAwake until the steady event stops it
            // at 0.
            m_anim.speed = .2f;
        }

        public void PunKnightSpearPossess_StopAim_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }

            m_view.RPC(nameof(Internal_PunKnightSpearPossess_StopAim_OthersJustPlayAnimation), RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunKnightSpearPossess_StopAim_OthersJustPlayAnimation() {
            WaitForAttackCommand = false;
            _anim.ResetTrigger("PrepareAimAttack");
            _anim.SetBool("IsAiming", false);
            if (IsUnitAlive) {
                // Idle fires only for a living unit that is either not possessed or whose possess
                // controller reports it can aim.
                if (!IsPossess || CurrentBaseT<LORVIRA.PossessController>.current.CanAiming()) {
                    _anim.SetTrigger("Idle");
                }
            }

            // Runs even for a dead unit, undoing the 0.2 slowdown or the 0 freeze.
            m_anim.speed = 1;
        }

        public void PunKnightSpearPossess_AimAttack_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }

            m_view.RPC(nameof(Internal_PunKnightSpearPossess_AimAttack_OthersJustPlayAnimation), RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunKnightSpearPossess_AimAttack_OthersJustPlayAnimation() {
            // Plays the wielding sound, then lets the frozen wind-up finish at normal speed.
            UnitSound.PlaySound(Battle_KnightSpear.SEWielding);
            WaitForAttackCommand = false;
            m_anim.speed = 1;
        }
    }
}
