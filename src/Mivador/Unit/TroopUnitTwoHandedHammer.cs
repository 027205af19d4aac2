/*
 * Handles the network side of the two-handed hammer unit. Each public Pun* method sends an RPC to
 * the other peers and returns early in single-player; the matching Internal_* handler replays
 * animation, smash effect and sound there. A possessed swing takes two RPCs: preparation sets
 * WaitForAttackCommand so the remote animation freezes at its steady event, and release resumes it
 * and, for index 2, shows the smash. A timed right-hand effect runs on all peers, and the
 * controlling peer ends it early once smash eligibility lapses.
 */
using System;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitTwoHandedHammer : TroopUnitMelee
    {
        private UnitAnimationSteadyAttackEvent m_event;
        /// <summary>
        /// Set by the preparation RPC and cleared either by the steady callback or by the release
        /// RPC.
        /// </summary>
        private bool WaitForAttackCommand = false; // LocalSP or PunMP'sOwnerInInfluence Only

        [System.NonSerialized]
        public TroopUnitBattle_TwoHandedHammer Battle_TwoHandedHammer;

        private UnitAnimationSmash smash_event;

        [HideInInspector] 
        public GameObject EffectOnRightHand;
        private Coroutine m_coroutineEffectOnRightHand = null;

        protected override void OnAwake()
        {
            base.OnAwake();

            // Only wired in multiplayer. On copies this peer does not control, in possess mode,
            // the animation pauses at the steady event until the release RPC arrives.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                var anim = GetComponent<Animator>();
                m_event.OnSteady += () =>
                {
                    if (!InChargeOfThisView && (NetworkIsPossessMode && WaitForAttackCommand))
                    {
                        WaitForAttackCommand = false;
                        anim.speed = 0;
                    }
                };
            }
        }

        #region Attack

        public void PunHammerAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;
            m_view.RPC("Internal_PunHammerAttack", RpcTarget.Others);
        }

        private int _lastAttackIndex = -1;
        [PunRPC]
        public void Internal_PunHammerAttack()
        {
            base.StartCoroutine(CoInternal_PunHammerAttack());
        }

        /// <summary>
        /// Always replays the smash variant (index 2). The smash effect shows after the 0.50 s
        /// wait, because the second wait's argument works out to −0.20 s. The wielding sound comes
        /// from Battle_TwoHandedHammer, which must already be set.
        /// </summary>
        System.Collections.IEnumerator CoInternal_PunHammerAttack()
        {
            //挥动动作
            var attackIndex = 2;
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 2);
            float waitDuration = 0.30f;
            var frame30Prefix = 0.50f;
            yield return new WaitForSeconds(frame30Prefix);
            yield return new WaitForSeconds(waitDuration - frame30Prefix);

            // The smash component is fetched lazily on first use and cached for later RPCs.
            if (null == smash_event)
            {
                smash_event = GetComponent<UnitAnimationSmash>();
            }
            if (2 == attackIndex)
                smash_event.ShowSmash();
            _anim.SetInteger("AttackIndex", -1);

            UnitSound.PlaySound(Battle_TwoHandedHammer.SEWielding);
        }

        #endregion

        #region Possess Attack

        public void PunHammerPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;
            m_view.RPC("Internal_PunHammerPossessAttack_Preparation_OthersJustPlayAnimation", RpcTarget.Others, index);
        }
        [PunRPC]
        public void Internal_PunHammerPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            WaitForAttackCommand = true;
            _anim.SetSpeed(1f);
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", index);

            // Remembered so that the later release RPC knows whether to show the smash.
            _lastAttackIndex = index;
        }

        public void PunHammerPossessAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;
            m_view.RPC("Internal_PunHammerPossessAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunHammerPossessAttack_OthersJustPlayAnimation()
        {
            //SetSpeed 1
            WaitForAttackCommand = false;
            _anim.SetSpeed(1f);
            // Only a heavy swing gets the smash effect, 0.20 s after release.
            if (2 == _lastAttackIndex)
            {
                StartCoroutine(CoInternal_PossessPunHammerAttack());
            }
        }

        System.Collections.IEnumerator CoInternal_PossessPunHammerAttack()
        {
            var w = 0.20f;
            yield return new WaitForSeconds(w);

            if (null == smash_event)
            {
                smash_event = GetComponent<UnitAnimationSmash>();
            }
            smash_event.ShowSmash();
            _anim.SetInteger("AttackIndex", -1);

            UnitSound.PlaySound(Battle_TwoHandedHammer.SEWielding);
        }

        public void PunHammerPossessAttack_OthersJustShowSmashAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;
            m_view.RPC("Internal_PunHammerPossessAttack_OthersJustShowSmashAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunHammerPossessAttack_OthersJustShowSmashAnimation()
        {
            if (null == smash_event)
            {
                smash_event = GetComponent<UnitAnimationSmash>();
            }
            smash_event.AlwaysShowSmash();
        }

        /// <summary>
        /// In single-player the handler runs directly. In multiplayer the RPC goes to all peers,
        /// including this one, so every copy runs the same effect timer.
        /// </summary>
        public void PunHammerShowEffectOnHandWhenSmashEnabled(float duration)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunHammerShowEffectOnHandWhenSmashEnabled(duration);
                return;
            }
            m_view.RPC("Internal_PunHammerShowEffectOnHandWhenSmashEnabled", RpcTarget.All, duration);
        }

        [PunRPC]
        public void Internal_PunHammerShowEffectOnHandWhenSmashEnabled(float duration)
        {
            // A new call cancels any running effect timer. A duration of zero or less just hides
            // the effect.
            if (m_coroutineEffectOnRightHand != null)
                StopCoroutine(m_coroutineEffectOnRightHand);
            m_coroutineEffectOnRightHand =null;
            if ( duration > 0 )
            {
                m_coroutineEffectOnRightHand = StartCoroutine(CoShowEffectOnRightHand(duration));
            }
            else
            {
                if (null != EffectOnRightHand)
                {
                    EffectOnRightHand.SetActive(false);
                }
            }
        }

        System.Collections.IEnumerator CoShowEffectOnRightHand( float duration )
        {
            if (null != EffectOnRightHand)
            {
                EffectOnRightHand.SetActive(true);
            }
            AbilityTwoHandedHammerSmash.Data effectData = null;
            if (null != itemInfo)
            {
                effectData = itemInfo.GetProperty<AbilityTwoHandedHammerSmash.Data>("KeyAbilityTwoHandedHammerSmash");
            }
            while ( duration > 0 )
            {
                duration -= Time.deltaTime;
                if (this.IsUnitAlive == false)
                    break;
                // Only the controlling peer rechecks smash eligibility each frame. Once it lapses,
                // it broadcasts −1 to hide the effect everywhere and stops.
                if ( InChargeOfThisView && duration > 0 && effectData != null) //untuk one player 可以省略总是这么干
                {
                    bool isAoeAttack = false;
                    //重击技能
                    if (effectData != null && Time.time - effectData.StartTime <= effectData.EffectDuration && effectData.RuntimeHitCount < effectData.MaxHitCount)
                    {
                        isAoeAttack = true;
                    }
                    if (!isAoeAttack) {
                        PunHammerShowEffectOnHandWhenSmashEnabled(-1f);
                        break;
                    }
                }
                yield return null;
            }
            if (null != EffectOnRightHand)
            {
                EffectOnRightHand.SetActive(false);
            }
            m_coroutineEffectOnRightHand = null;
        }

        #endregion







    }
}
