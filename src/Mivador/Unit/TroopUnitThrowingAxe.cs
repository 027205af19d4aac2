using System;
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using BitStrap;
using Mivador.Unit;
using Mivador.AnimationEvent;
using Font = UnityEngine.Font;
using SqlCommand = Mono.Data.Sqlite.SqliteCommand;
using SqlConnection = Mono.Data.Sqlite.SqliteConnection;
using Random = UnityEngine.Random;

namespace Mivador.Unit
{
    /// <summary>
    /// Axe-throwing soldier built on the melee unit; keeps an axe count in save data and mirrors
    /// attack, aim and throw animations and thrown axes to other players.
    /// </summary>
    public class TroopUnitThrowingAxe : TroopUnitMelee
    {
        [HeaderAttribute("附身投掷飞斧动画速度倍率")]
        public float ThrowAnimationSpeedMultiplier = 1;

        [HeaderAttribute("附身近战攻击动画速度倍率")]
        public float MeleeAnimationSpeedMultiplier = 1;

        [HeaderAttribute("投掷飞斧的伤害")]
        public float ThrowingAxeDamage = 200;
        [HeaderAttribute("飞斧击中目标的击退距离")]
        public float ThrowingAxeKnockBackDistance = 0.3f;
        [HeaderAttribute("飞斧击中目标的击退时长")]
        public float ThrowingAxeKnockBackDuration = 0.1f;
        protected float ThrowingAxeCD = 1;

        [NonSerialized] public TroopUnitBattle_ThrowingAxe Battle_ThrowingAxe;
        [HideInInspector] public int AxeCount = 2;
        private UnitAnimationSteadyAttackEvent m_steadyEvent;
        private Mivador.AnimationEvent.ThrowingAxeAnimationEvent throwing_axe_animation_event;
        private LORVIRA.LORVIRAEase _easeThrowingAxeCD = new LORVIRA.LORVIRAEase();
        protected bool WaitForAttackCommand;

        [HeaderAttribute("投掷斧子延迟随机量")]
        public Vector2 DelayThrow = new Vector2(0.1f, 0.5f);

        protected override void OnAwake()
        {
            base.OnAwake();
            m_steadyEvent = GetComponent<UnitAnimationSteadyAttackEvent>();
            throwing_axe_animation_event = GetComponent<Mivador.AnimationEvent.ThrowingAxeAnimationEvent>();

            if(Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            { 
                // Only in multiplayer: on a remote copy in possess mode, the attack animation
                // freezes at its steady point until the owner's attack RPC sets speed back to 1.
                m_steadyEvent.OnSteady += ()=>
                {
                    //非己方控制，附身状态，等待指令才开始攻击
                    if (InChargeOfThisView == false && NetworkIsPossessMode && WaitForAttackCommand == true)
                    {
                        // Cleared here so one prepare RPC freezes the animation only once.
                        WaitForAttackCommand = false;
                        _anim.SetSpeed(0);
                    }
                };
            }
        }

        protected override bool CanDamage(Transform damageSource)
        {
            return base.CanDamage(damageSource);
        }

        public void ThrowAxe()
        {
            // Random delay between DelayThrow.x and DelayThrow.y seconds, e.g. 0.1 to 0.5 by
            // default, so units in a group do not throw all at once.
            var delay = UnityEngine.Random.Range(DelayThrow.x, DelayThrow.y);
            StartCoroutine(CoThrow(delay));
        }

        /// <summary>
        /// Shows the axe and raises the "Throw" event after the delay, unless the unit died while
        /// waiting.
        /// </summary>
        protected IEnumerator CoThrow(float delay)
        {
            yield return new WaitForSeconds(delay);

            //动画埋藏的时机提前播放
            if (this.IsUnitAlive == false)
                yield break;

            // Shows the axe ahead of the animation event's own timing.
            GetComponentInChildren<Mivador.AnimationEvent.ThrowingAxeAnimationEvent>().ForceShowAxeAfterSeconds();

            OnCommonEvent?.Invoke("Throw", null, null);
        }


        public override TroopUnitSaveData GetSaveData()
        {
            var dat = base.GetSaveData();
            if (dat != null)
            {
                // Stored as a string under "AxeCount"; Dict.Add throws if the base data already
                // holds that key.
                dat.DictProperties.Dict.Add("AxeCount", this.AxeCount.ToString());
            }
            return dat;
        }

        public override void OverwriteSaveData(TroopUnitSaveData saveData)
        {
            base.OverwriteSaveData(saveData);
            
            // Older saves without "AxeCount" keep the current count; int.Parse throws on a
            // non-numeric value.
            if(saveData.DictProperties.Dict.TryGetValue("AxeCount",out var axeCount))
            {
                this.AxeCount = int.Parse(axeCount);
                // Refreshes the axe display so it matches the restored count.
                this.throwing_axe_animation_event.OnThrowShowAxe();
            }
        }

       

        /// <summary>
        /// Possess mode uses the tuned speed multipliers; leaving it resets both to 1 so normal
        /// attacks run at normal speed.
        /// </summary>
        protected override void OnPunRPCPossessMode(bool isPossessMode)
        {
            if (isPossessMode)
            {
                _anim.SetFloat("ThrowAnimationSpeedMultiplier", ThrowAnimationSpeedMultiplier);
                _anim.SetFloat("MeleeAnimationSpeedMultiplier", MeleeAnimationSpeedMultiplier);
            }
            else
            {
                _anim.SetFloat("MeleeAnimationSpeedMultiplier", 1);
                _anim.SetFloat("ThrowAnimationSpeedMultiplier", 1);
            }
        }


        /// <summary>
        /// （非附身情况），单位攻击（有攻击间隔的那种）
        /// </summary>
        public void PunUnitAttack_OthersPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            // Sent to All, the sender included, unlike the possess RPCs below which go to Others
            // only.
            m_view.RPC("Internal_PunUnitAttack_OthersPlayAnimation", RpcTarget.All);
        }
        [PunRPC]public void Internal_PunUnitAttack_OthersPlayAnimation()
        {
            _anim.SetSpeed(1);
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            UnitSound.PlaySound(Battle_ThrowingAxe.SEWielding);
        }

        /// <summary>
        /// 附身攻击，附身准备
        /// </summary>
        public void PunAxePossessAttack_Preparation_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunAxePossessAttack_Preparation_OthersJustPlayAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunAxePossessAttack_Preparation_OthersJustPlayAnimation()
        {
            // Arms the steady-point freeze from OnAwake, so remote copies hold the wind-up until
            // the attack RPC arrives.
            WaitForAttackCommand = true;
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
        }


        /// <summary>
        /// 附身攻击，攻击
        /// </summary>
        public void PunAxePossessAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunAxePossessAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunAxePossessAttack_OthersJustPlayAnimation()
        {
            // Releases the freeze and resumes the animation set to speed 0 at the steady point.
            WaitForAttackCommand = false;
            _anim.SetSpeed(1);
        }



        /// <summary>
        /// 附身投掷，攻击
        /// </summary>
        public void PunAxePossess_AimAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunAxePossess_AimAttack_OthersJustPlayAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunAxePossess_AimAttack_OthersJustPlayAnimation()
        {
            WaitForAttackCommand = false;
            _anim.SetSpeed(1);
            // Resets the aim multiplier that the aim-preparation RPC set.
            _anim.SetFloat("ThrowAnimationSpeedMultiplier", 1);
            throwing_axe_animation_event.OnThrowShowAxe();
        }

        

        /// <summary>
        /// 附身投掷，瞄准准备
        /// </summary>
        public void PunAxePossess_Aim_Preparation_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunAxePossess_Aim_Preparation_OthersJustPlayAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunAxePossess_Aim_Preparation_OthersJustPlayAnimation()
        {
            // Remote copies hold the aim until the throw or stop-aim RPC arrives.
            WaitForAttackCommand = true;
            _anim.SetSpeed(1);
            _anim.SetTrigger("Throw");
            _anim.SetFloat("ThrowAnimationSpeedMultiplier", ThrowAnimationSpeedMultiplier);
        }


        /// <summary>
        /// 附身投掷，停止瞄准
        /// </summary>
        public void PunAxePossess_StopAim_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunAxePossess_StopAim_OthersJustPlayAnimation", RpcTarget.Others);
        }
        [PunRPC]
        public void Internal_PunAxePossess_StopAim_OthersJustPlayAnimation()
        {
            _anim.ResetTrigger("Throw");
            _anim.SetFloat("Velocity", 0);
            if (IsUnitAlive == true)
            {
                // Returns to idle only for living units, and only when not possessed or when the
                // possess controller can aim.
                if (false == IsPossess
                    || CurrentBaseT<LORVIRA.PossessController>.current.CanAiming()
                )
                {
                    _anim.SetTrigger("Idle");
                }
            }

            _anim.SetSpeed(1);


            WaitForAttackCommand = false;

            // Shows the axe again 0.3 seconds after aiming stops.
            throwing_axe_animation_event.ForceShowAxeAfterSeconds(0.3f);
        }


        /// <summary>
        /// 附身投掷，发射斧头
        /// </summary>
        public void PunAxePossess_InstantiateFakeFlyingAxe(Vector3 pos, Vector3 velocity, Quaternion rotation)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            m_view.RPC("Internal_PunAxePossess_InstantiateFakeFlyingAxe", RpcTarget.Others, pos, velocity, rotation);
        }
        [PunRPC]
        public void Internal_PunAxePossess_InstantiateFakeFlyingAxe(Vector3 pos, Vector3 velocity, Quaternion rotation)
        {
            // Visual-only copy for other players: damage and knockback are zeroed, so only the
            // owner's axe deals hits.
            var InstanceAxe = GameObject.Instantiate(Battle_ThrowingAxe.PreafabAxe);
            InstanceAxe.SetActive(true);
            InstanceAxe.transform.position = pos;
            var weaponProperty = InstanceAxe.GetComponentInChildren<Mivador.Weapon.IWeaponProperty>();
            if (weaponProperty != null)
            {
                weaponProperty.TU = this;
                weaponProperty.Damage = 0;
                weaponProperty.KnockBackDistance = 0;
                weaponProperty.KnockBackDuration = 0;
            }
            
            // Takes the owner's launch velocity and rotation so the copy follows the same path.
            InstanceAxe.GetComponentInChildren<Rigidbody>().velocity = velocity;
            InstanceAxe.transform.rotation = rotation;
        }

    }
}
