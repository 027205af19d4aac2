/*
 * Archer unit that mirrors its possess-mode aiming, shooting, arrow volley and bomb ability to the
 * other Photon clients. Each public Pun… sender returns at once in single player; otherwise it
 * calls an RPC by name on RpcTarget.Others. The matching [PunRPC] handler on the remote copy then
 * drives animator triggers, AttackIndex and speed, or spawns arrows and bombs locally.
 * WaitForAttackCommand links the aim RPC to the OnSteady handler. The remote archer freezes at its
 * steady pose until an attack or stop-aim RPC clears the flag and sets speed back to 1. Several of
 * these paths also reset the IK weight on ArcherAnimationEvent to 0.
 */
namespace Mivador.Unit
{
    using UnityEngine;
    using System;
    using System.Collections;
    using Photon.Pun;
    using Mivador.AnimationEvent;
    using System.Collections.Generic;

    public class TroopUnitArcher : TroopUnitRange
    {
        private UnitAnimationSteadyAttackEvent m_event;
        [NonSerialized]
        public TroopUnitBattle_Archer Battle_archer;
        /// <summary>
        /// Set by the remote aim RPC and cleared by the attack, stop-aim and possess-attack RPCs.
        /// While it is set, the next OnSteady event freezes the animation.
        /// </summary>
        private bool WaitForAttackCommand;
        private ArcherAnimationEvent _aae;

        protected override void OnAwake()
        {
            base.OnAwake();

            m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
            _aae = GetComponent<ArcherAnimationEvent>();
            // The handler is subscribed only in multiplayer, because the freeze is needed only on
            // remote copies.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                m_event.OnSteady += () =>
                {
                    // Only a copy this client does not control, in possess mode, freezes on the
                    // steady frame. The flag is cleared first, so the freeze happens once per aim
                    // command.
                    if (!InChargeOfThisView && NetworkIsPossessMode)
                    {
                        if (WaitForAttackCommand)
                        {
                            WaitForAttackCommand = false;
                            _anim.SetSpeed(0);
                        }
                    }
                };
            }
        }

        protected override void OnUnitKnockBack()
        {
            // 防止被击飞的过程中, animator有BUG会立刻回到Idle
            PunArcher_ResetIKPercent_OthersJustPlayAnimation();
        }

        public void PunArcher_ResetIKPercent_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            // The RPC is sent by method name, so the string must match the [PunRPC] method below
            // exactly.
            m_view.RPC("Internal_PunArcher_ResetIKPercent_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void PhotonNetworkCreateArrow(int prefabIndex, Vector3 firePos, Vector3 targetPos, Vector2 speed, float damage)
        {
            // The call is forwarded to Battle_archer. Any exception, including one from an
            // unassigned Battle_archer, is caught and ignored, so the RPC then has no effect.
            try
            {
                Battle_archer.PhotonNetworkCreateArrow(prefabIndex, firePos, targetPos, speed, damage);
            }
            catch
            {
            }
        }

        [PunRPC]
        public void PhotonNetworkArcherAttack(int id, Vector3 targetPos)
        {
            try
            {
                Battle_archer.PhotonNetworkArcherAttack(id, targetPos);
            }
            catch
            {
            }
        }

        #region Attack Index
        [PunRPC]
        public void Internal_PunArcher_ResetIKPercent_OthersJustPlayAnimation()
        {
            _aae.IKPercent = 0;
        }

        public void PunArcherPossess_Aim_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunArcherPossess_Aim_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunArcherPossess_Aim_OthersJustPlayAnimation()
        {
            // Uses AttackIndex 1 for aiming. Speed is restored to 1 in case an earlier steady
            // freeze left it at 0.
            WaitForAttackCommand = true;
            _anim.ResetTrigger("Idle");
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            _anim.SetSpeed(1);
        }

        public void PunArcherPossess_AimAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunArcherPossess_AimAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunArcherPossess_AimAttack_OthersJustPlayAnimation()
        {
            // Releases the steady-pose freeze so the shot animation plays, and plays the archer's
            // shooting sound effect.
            WaitForAttackCommand = false;
            _anim.SetSpeed(1);
            UnitSound.PlaySound(Battle_archer.SEShooting);
        }

        protected override void OnPunRPCPossessMode(bool isPossessMode)
        {
            // 有的时候，先AimAttack, 再PunArcherPossess_StopAim_OthersJustPlay， 这个IKPercent就不会重置
            _aae.IKPercent = 0;
        }

        public void PunArcherPossess_StopAim_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunArcherPossess_StopAim_OthersJustPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunArcherPossess_StopAim_OthersJustPlayAnimation()
        {
            WaitForAttackCommand = false;
            
            if (IsUnitAlive)
            {
                // Idle is triggered only for a living unit, and only if it is not possessed or the
                // possess controller reports it can aim. The Attack reset and speed restore below
                // run in every case.
                if (!IsPossess || CurrentBaseT<LORVIRA.PossessController>.current.CanAiming())
                {
                    _anim.SetTrigger("Idle");
                }
            }

            // 打断Ability
            _anim.ResetTrigger("Attack");
            _anim.SetSpeed(1);

            // 这个RPC到Client的时候动画已经变了, 所以重置一次. 
            _aae.IKPercent = 0;
        }

        /// <summary>
        /// Duration is how many seconds the remote copy keeps playing AttackIndex 3 before it is
        /// sent back to Idle.
        /// </summary>
        public void PunArcherPossessAttack_OthersJustPlayAnimation(float duration)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunArcherPossessAttack_OthersJustPlayAnimation", RpcTarget.Others, duration);
        }

        [PunRPC]
        public void Internal_PunArcherPossessAttack_OthersJustPlayAnimation(float duration)
        {
            WaitForAttackCommand = false;
            _anim.ResetTrigger("Idle");
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 3);

            // The coroutine waits the given duration and then fires Idle. For example, a duration
            // of 0.8 returns the remote archer to Idle about 0.8 s after the RPC arrives.
            StartCoroutine(CoInternal_PunArcherPossessAttack_OthersJustPlayAnimation(duration));
        }

        IEnumerator CoInternal_PunArcherPossessAttack_OthersJustPlayAnimation(float duration)
        {
            yield return new WaitForSeconds(duration);
            _anim.SetTrigger("Idle");
        }
        #endregion

        #region Create Arrow
        /// <summary>
        /// Remote clients build their own arrow from the fire position, damage, launch velocity and
        /// windage flag. The arrow is not a networked object.
        /// </summary>
        public void PunArcherPossessAttack_OthersCreateFakeArrow(Vector3 firePos, float damage, Vector3 arrow_velocity, bool using_windage)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("PunRPCCreateArrow_MaxRange", RpcTarget.Others, firePos, damage, arrow_velocity, using_windage);
        }

        [PunRPC]
        public void PunRPCCreateArrow_MaxRange(Vector3 firePos, float damage, Vector3 arrow_velocity, bool using_windage)
        {
            // Restores normal speed, since an aim freeze may still be in effect when the arrow
            // arrives.
            _anim.SetSpeed(1);

            var arrow = GameObject.Instantiate(Battle_archer.PrefabArrow);

            arrow.transform.position = firePos;
            WeaponArrow weaponArrow = arrow.GetComponent<WeaponArrow>();
            // A negative damage value selects the unit's DefaultDamage. For example, −1 gives
            // DefaultDamage, while 12 gives 12.
            weaponArrow.DefaultDamage = (damage < 0 ? DefaultDamage : damage);
            weaponArrow.GroupID = ParentTroop.GroupID;
            weaponArrow.TU = this;

            Rigidbody rb = arrow.GetComponent<Rigidbody>();
            rb.velocity = arrow_velocity;

            // The arrow faces along its launch velocity, with world up as the up reference.
            arrow.transform.rotation = Quaternion.LookRotation(rb.velocity, Vector3.up);
            WindageSim ws = arrow.GetComponent<WindageSim>();
            // WindageSim is optional on the prefab. When using_windage is false it is disabled;
            // otherwise it takes the archer's Windage value.
            if (ws != null)
            {
                if (!using_windage)
                    ws.enabled = false;
                else
                    ws.Windage = Battle_archer.Windage;
            }
        }
        #endregion

        #region Ability
        public void PunArcher_ArrowVolley_OthersJustPlayAnimation(Vector3 targetPos, int round, float interval, float maxErrors)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunArcher_ArrowVolley", RpcTarget.Others, targetPos, round, interval, maxErrors);
        }
        [PunRPC]
        public void Internal_PunArcher_ArrowVolley(Vector3 targetPos, int round, float interval, float maxErrors)
        {
            // The volley runs locally through ArcherAttackWithoutIK using NetworkPrefabList[0], so
            // that list must hold at least one entry. The coroutine is stored in
            // m_lastNetworkAbilityCoroutine.
            m_lastNetworkAbilityCoroutine = StartCoroutine(Battle_archer.ArcherAttackWithoutIK(targetPos, NetworkPrefabList[0], round, interval, maxErrors));
        }

        public void PunArcher_Ability_BombV2_OthersJustPlayAnimation(Vector3 targetPos, Vector3 force, float airResistance)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunArcher_Ability_BombV2_OthersJustPlayAnimation", RpcTarget.Others, targetPos, force, airResistance);

        }

        [PunRPC]
        public void Internal_PunArcher_Ability_BombV2_OthersJustPlayAnimation(Vector3 targetPos, Vector3 force, float airResistance)
        {
            // NetworkPrefabList[2] is used here, so the list needs at least three entries. The
            // bomb spawns at targetPos, not at the archer.
            GameObject BuildingMissile = GameObject.Instantiate(NetworkPrefabList[2]);

            BuildingMissile.transform.position = targetPos;
            var rb = BuildingMissile.GetComponent<Rigidbody>();
            // VelocityChange ignores mass, so force acts as an instant change in velocity.
            rb.AddForce(force, ForceMode.VelocityChange);

            // HorizontalAirResistance and GrenadeBuilding are both optional. Each is configured
            // only if the spawned prefab has it.
            var ha = rb.GetComponent<HorizontalAirResistance>();
            if (null != ha)
            {
                ha.AirResistance = airResistance;
            }
            var gb = rb.GetComponent<GrenadeBuilding>();
            if (null != gb)
            {
                gb.GroupID = GroupID;
                gb.selfTU = this;
            }
        }
        #endregion

        public override void OnPunEventOthersInterruptAbility(ITroopAbility abilityPrefab)
        {
            base.OnPunEventOthersInterruptAbility(abilityPrefab);
        }
    }

}
