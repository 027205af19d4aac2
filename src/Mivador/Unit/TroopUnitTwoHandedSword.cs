/*
 * Two-handed sword unit that destroys its accessories object on death and mirrors a possessed
 * swing's hold and release to remote copies. When a swing starts, the owner calls the Preparation
 * method, whose RPC starts the same swing on the other clients and sets WaitForAttackCommand
 * there. In multiplayer, the Steady animation event on those copies freezes the animator if the
 * flag is still set. The release RPC clears the flag and restores the animator speed, so a release
 * that arrives before Steady prevents the freeze.
 */
using UnityEngine;
using Mivador.Unit;
using Photon.Pun;
using static Mivador.Unit.TroopUnit;
using Photon.Realtime;

namespace Mivador.Unit
{
    public class TroopUnitTwoHandedSword : TroopUnitMelee
    {
        /// <summary>
        /// Assigned by TroopUnitBattle_TwoHandedSword in its OnAwake.
        /// </summary>
        [System.NonSerialized] public TroopUnitBattle_TwoHandedSword Battle_TwoHandedSword;
        UnitAnimationSteadyAttackEvent m_event;
        bool WaitForAttackCommand = false;

        #region 配件系统
        public GameObject accessories;
        #endregion

        protected override void OnAwake()
        {
            base.OnAwake();
            OnUnitDeath += (v) =>
            {
                if (accessories != null)
                {
                    Destroy(accessories);
                }
            };
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                var anim = GetComponent<Animator>();
                m_event.OnSteady += () =>
                {
                    // Acts only on copies this client is not in charge of, while in possess mode.
                    if (!this.InChargeOfThisView && NetworkIsPossessMode)
                    {
                        if (WaitForAttackCommand)
                        {
                            WaitForAttackCommand = false;
                            anim.speed = 0f;
                        }
                    }
                };
            }
        }

        public void PunSwordPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunSwordPossessAttack_Preparation_OthersJustPlayAnimation", RpcTarget.Others, index);
        }

        [PunRPC]
        public void Internal_PunSwordPossessAttack_Preparation_OthersJustPlayAnimation(int index)
        {
            // The flag stays set until Steady consumes it or the release RPC clears it.
            WaitForAttackCommand = true;
            this._anim.SetSpeed(1f);
            this._anim.SetTrigger("Attack");
            this._anim.SetInteger("AttackIndex", index);
        }

        public void PunSwordPossessAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunSwordPossessAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunSwordPossessAttack_OthersJustPlayAnimation()
        {
            WaitForAttackCommand = false;
            this._anim.SetSpeed(1f);
        }
    }
}
