using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NaughtyAttributes;
using Photon.Pun;

namespace Mivador.Unit {
	// 长矛兵
    public class TroopUnitSpearMan : TroopUnit
    {
        [System.NonSerialized]
        public TroopUnitBattle_SpearMan Battle_Spear;
        

        private UnitAnimationSteadyAttackEvent m_event;
        protected bool WaitForAttackCommand;
        private Animator m_anim;
        private int m_networkSpearMode;

        protected override void OnAwake() {
            base.OnAwake();
            
            m_anim = GetComponent<Animator>();
            // The steady event handler is only hooked up in multiplayer, where remote copies
            // exist.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers) {
                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                // On a remote copy in possess mode, the steady frame freezes the animator until
                // the controlling player's attack arrives. Speed stays 0 until the AimAttack or
                // StopAim RPC sets it back to 1.
                m_event.OnSteady += () => {
                    if (!this.InChargeOfThisView && NetworkIsPossessMode && WaitForAttackCommand) {
                        WaitForAttackCommand = false;
                        m_anim.speed = 0;
                    }
                };
            }
        }
        
        protected override IEnumerator CoAfterDeath() {
            return base.CoAfterDeath();
        }

        public void PunUnit_SpearMode_OthersPlayAnimation(int mode) {
            // In single player there are no other copies, so no RPC is sent.
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            // Sent to All, not Others, so every copy, the sender's included, records
            // m_networkSpearMode for later replay.
            m_view.RPC(nameof(Internal_PunUnit_SpearMode_OthersPlayAnimation), RpcTarget.All, mode);
        }
        [PunRPC]
        public void Internal_PunUnit_SpearMode_OthersPlayAnimation(int mode) {
            m_networkSpearMode = mode;
            // A mode other than 0 or 1 is still stored, but changes no animator state.
            switch (mode) {
                case 0:
                    _anim.SetBool("PrepareAttack", false);
                    _anim.SetTrigger("Idle");
                    break;
                case 1:
                    // Clears any pending Idle trigger so it cannot pull the unit straight out of
                    // the prepare stance.
                    _anim.ResetTrigger("Idle");
                    _anim.SetBool("PrepareAttack", true);
                    break;
            }
        }

        public void PunUnit_NormalAttack_OthersPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            m_view.RPC(nameof(Internal_PunUnit_NormalAttack_OthersPlayAnimation), RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunUnit_NormalAttack_OthersPlayAnimation() {
            StartCoroutine(CoInternal_PunUnit_NormalAttack_OthersPlayAnimation());
        }
        IEnumerator CoInternal_PunUnit_NormalAttack_OthersPlayAnimation() {
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            var speed = 2f;
            _anim.SetSpeed(speed);
            // Waits 0.16666667 / 2 ≈ 0.083 s, which covers the same clip span as 0.1667 s at
            // normal speed, then returns to normal speed.
            yield return new WaitForSeconds(0.16666667f / speed);
            _anim.SetSpeed(1f);
        }

        public void PunUnit_NormalAttack_OthersPlayAnimation2() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            m_view.RPC(nameof(Internal_PunUnit_NormalAttack_OthersPlayAnimation2), RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunUnit_NormalAttack_OthersPlayAnimation2() {
            StartCoroutine(CoInternal_PunUnit_NormalAttack_OthersPlayAnimation2());
        }
        IEnumerator CoInternal_PunUnit_NormalAttack_OthersPlayAnimation2() {
            _anim.SetBool("PrepareAttack", true);
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 2);
            var speed = 2f;
            _anim.SetSpeed(speed);
            // Same as the first attack: 0.6666667 / 2 ≈ 0.333 s at double speed, then back to
            // speed 1.
            yield return new WaitForSeconds(0.66666670f / speed);
            _anim.SetSpeed(1f);
        }

        

        protected override void OnChaosStop() {
            if (!InChargeOfThisView) {
                // Once chaos ends, a remote copy reapplies the last stance it received, since its
                // animator may have drifted meanwhile.
                Internal_PunUnit_SpearMode_OthersPlayAnimation(m_networkSpearMode);
            }
        }
        
        #region 附身状态下的长矛兵行为

        public void PunSpearPossess_StartAim_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            m_view.RPC(nameof(Internal_PunSpearPossess_StartAim_OthersJustPlayAnimation), RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunSpearPossess_StartAim_OthersJustPlayAnimation() {
            // Clears a pending Idle so it does not override the aim trigger.
            _anim.ResetTrigger("Idle");
            _anim.SetTrigger("PossessAim");
        }

        public void PunSpearPossess_StopAim_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            m_view.RPC(nameof(Internal_PunSpearPossess_StopAim_OthersJustPlayAnimation), RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunSpearPossess_StopAim_OthersJustPlayAnimation() {
            // Cancels any pending freeze and restores speed, so a copy paused at the steady frame
            // is released.
            WaitForAttackCommand = false;
            _anim.SetSpeed(1f);
            _anim.SetInteger("AttackIndex", 0);
            _anim.ResetTrigger("Attack");
            _anim.ResetTrigger("PossessAim");
            if (IsUnitAlive) {
                // Goes back to Idle only for a live unit that is either not possessed or whose
                // controller can aim.
                if (!IsPossess || LORVIRA.PossessController.current.CanAiming()) {
                    _anim.SetTrigger("Idle");
                }
            }
        }
        public void PunSpearPossess_AimAttack_Preparation_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            m_view.RPC(nameof(Internal_PunSpearPossess_AimAttack_Preparation_OthersJustPlayAnimation), RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunSpearPossess_AimAttack_Preparation_OthersJustPlayAnimation() {
            _anim.SetSpeed(1f);
            _anim.SetTrigger("PossessAttack");
            _anim.SetInteger("AttackIndex", 1);
            _anim.SetTrigger("Attack");
            // Arms the freeze so the next steady event on this copy stops the animation at the
            // ready pose.
            WaitForAttackCommand = true;
        }
        
        public void PunSpearPossess_AimAttack_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return;
            }
            m_view.RPC(nameof(Internal_PunSpearPossess_AimAttack_OthersJustPlayAnimation), RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunSpearPossess_AimAttack_OthersJustPlayAnimation() {
            _anim.SetSpeed(1f);
            _anim.SetInteger("AttackIndex", 2);
            _anim.SetTrigger("Attack");
            // Clears the flag so a steady event that fires after the attack has started does not
            // freeze the animation.
            WaitForAttackCommand = false;
        }
        
        #endregion
    }
    
}
