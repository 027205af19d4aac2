/*
 * Mirrors a crossbow unit's actions on the other network clients. Each
 * Pun*_OthersJustPlayAnimation method does nothing in single-player and otherwise sends an RPC to
 * the other clients. There the matching Internal_* method plays the animation and, for shots,
 * spawns a local arrow. The arrow's ability and level travel packed into one int by
 * EncodeArrowInfo and unpacked by DecodeArrowInfo. In multiplayer, a steady-pose animation event
 * freezes remote possessed copies until a fire RPC arrives, with m_isFiring as the handshake.
 */
using System.Collections;
using System.Collections.Generic;
using LORVIRA;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit {
    public class TroopUnitCrossBow : TroopUnitRange {
        UnitAnimationSteadyAttackEvent m_event;
        //──────────────────────────────────────────────
        //【 战斗模块 & 动画挂件 】
        //──────────────────────────────────────────────
        [System.NonSerialized] public Mivador.AnimationEvent.CrossBowAnimationEvent _cbae;
        [System.NonSerialized] public TroopUnitBattle_CrossBow Battle_CrossBow;
        /// <summary>
        /// Set by a received fire RPC and consumed by the next steady event, so exactly one steady
        /// pose is allowed to play through.
        /// </summary>
        protected bool m_isFiring;

        protected override void OnAwake() {
            // The steady handler is attached only in multiplayer, so single-player units never
            // freeze.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers) {

                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                m_event.OnSteady += () => {
                    // Only on remote copies in possess mode: unless a shot has just arrived the
                    // animator is paused at the steady pose, and the flag is cleared either way.
                    if (!InChargeOfThisView && NetworkIsPossessMode) {
                        if (!m_isFiring) _anim.SetSpeed(0);
                        m_isFiring = false;
                    }
                };
            }

            base.OnAwake();
        }

        /// <summary>
        /// 攻击动画
        /// 发送远程调用箭矢插件 给其他客户端播放
        /// </summary>
        /// <param name="velocity">箭矢的初始速度参数，包含在远程调用中</param>
        /// <param name="damage">箭矢的基础伤害值，包含在远程调用中</param>
        public void PunPossessFireArrow_OthersJustPlayAnimation(ITroopAbility ab, Vector3 velocity, float damage) {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) return;
            int arrowInfo = EncodeArrowInfo(ab);
            m_view.RPC("Internal_PunPossessFireArrow", RpcTarget.Others, arrowInfo, velocity, damage);
        }

        /// <summary>
        /// 16bit - Level
        /// 16bit - AbilityNetworkID
        /// </summary>
        /// <returns></returns>
        int EncodeArrowInfo(ITroopAbility ab) {
            // Network id goes in the upper 16 bits and level in the lower: id 3, level 2 gives
            // 196608 | 2 = 196610; levels must fit in 16 bits or they spill into the id.
            if (ab != null && ab.AssocatedPrefab != null) {
                int networkId = ab.NetworkID << 16;
                return networkId | ab.AbilityLevel;
            }
            return 0;
        }

        (ITroopAbility ability, int level) DecodeArrowInfo(int code) {
            // A missing ability or one without an associated prefab encodes as 0, which decodes to
            // no ability and the default arrow.
            if (code == 0) return (null, 0);
            int level = code & 0b1111_1111_1111_1111;
            int networkId = code >> 16;
            var ability = CurrentBaseT<AbilityMgr>.current.AbilityByNetworkID(networkId);
            return (ability, level);
        }

        [PunRPC]
        public void Internal_PunPossessFireArrow(int arrowInfoEncode, Vector3 arrow_velocity, float damage) {
            // Restoring speed 1 undoes any steady-pose freeze so the shot animation can play.
            _anim.SetSpeed(1);
            m_isFiring = true;
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            // 生成箭矢
            var (ability, level) = DecodeArrowInfo(arrowInfoEncode);
            // The arrow starts at the fire point with the sender's velocity and damage, so remote
            // flight matches the shooter's aim.
            GameObject goArrow = Instantiate(TroopUnitBattle_CrossBow.GetArrowPrefab(ability, Battle_CrossBow.PrefabArrow),
                null);
            goArrow.transform.position = Battle_CrossBow.FirePos.position;
            var weaponArrow = goArrow.GetComponent<WeaponArrow>();
            weaponArrow.DefaultDamage = damage;
            weaponArrow.GroupID = ParentTroop.GroupID;
            weaponArrow.TU = this;

            var arrowRig = goArrow.GetComponent<Rigidbody>();
            arrowRig.velocity = arrow_velocity;
            goArrow.transform.rotation = Quaternion.LookRotation(arrowRig.velocity, Vector3.up);
            var windage = goArrow.GetComponent<WindageSim>();
            // Without wind drift the arrow follows only the velocity it was sent with.
            if (windage != null)
                windage.enabled = false; // 在其他客户端不需要模拟风向
            
            // The ability may then override arrow data for its level; a plain arrow skips this.
            if(ability != null)
                ability.OverwriteGameObjectData(goArrow, level);
        }

        /// <summary>
        /// 发送停止瞄准 远程调用给其他客户端执行动作
        /// </summary>
        public void PunStopAim_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) return;
            m_view.RPC("Internal_PunStopAim", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunStopAim() {
            // ik强制回归正常姿势
            if (null != _cbae)
                _cbae.IKPercent = 0;
            // button up means attack finished
            // do not rely on animation event
            if (_anim != null) {
                // Resetting the Attack trigger stops a queued shot, and speed 1 releases any
                // steady-pose freeze.
                _anim.ResetTrigger("Attack");
                _anim.SetSpeed(1);
            }
        }

        /// <summary>
        /// 发送开始瞄准 远程调用给其他客户端执行动作 (借用了开启角色瞄准)
        /// </summary>
        public void PunStartAim_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) return;
            m_view.RPC("Internal_PunStartAim", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunStartAim() {
            _anim.ResetTrigger("Idle");
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
        }

        public void PunPossessAttack_OthersJustPlayAnimation() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) return;
            m_view.RPC("Internal_PunPossessAttack", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunPossessAttack() {
            // The attack plays for 0.5 seconds, then the coroutine returns the animator to Idle.
            StartCoroutine(CoPossessAttack());
        }

        IEnumerator CoPossessAttack() {
            // button up means attack finished
            // do not rely on animation event
            _anim.SetTrigger("Attack");
            // AttackIndex 3 selects a different clip from the shooting index 1 used by the other
            // RPCs.
            _anim.SetInteger("AttackIndex", 3);
            yield return new WaitForSeconds(0.5f);
            _anim.SetTrigger("Idle");
        }

        /// <summary>
        /// 发送 射箭 远程调用到其他客户端 只播动画而不生成箭矢
        /// </summary>
        /// <param name="targetPos">射箭的目标位置</param>
        public void PunCrossBowAttack_OthersJustPlayAnimation(ITroopAbility arrowAbility, Vector3 targetPos,
            Vector3 ikPosition) {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) return;
            int arrowInfo = EncodeArrowInfo(arrowAbility);
            m_view.RPC("Internal_PunCrossBowAttack", RpcTarget.Others, arrowInfo, targetPos, ikPosition);
        }

        /// <summary>
        /// 收到对应远程调用，只播动画
        /// </summary>
        /// <param name="targetPos"></param>
        [PunRPC]
        public void Internal_PunCrossBowAttack(int arrowinfo, Vector3 targetPos, Vector3 ikPosition) {
            // The animation event component is fetched lazily the first time a shot arrives.
            if (null == _cbae)
                _cbae = GetComponent<Mivador.AnimationEvent.CrossBowAnimationEvent>();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            _cbae.IKPercent = 0;
            // Raises the IK weight linearly from 0 to 1 over 0.333 seconds as the crossbow is
            // raised.
            var ease = new LORVIRAEase();
            ease.OnEasing += (percent) => { _cbae.IKPercent = percent; };
            ease.StartEasing(0.333f, LORVIRAEase.EaseType.linear);

            // This ease is only a timer: the arrow and sound come 0.6 seconds after the RPC, after
            // the aim has settled.
            var ease2 = new LORVIRAEase();
            ease2.OnFinish += () => {
                CreateArrow(arrowinfo, targetPos);
                UnitSound.PlaySound(Battle_CrossBow.SEShooting);
            };
            ease2.StartEasing(0.6f, LORVIRAEase.EaseType.linear);

            _cbae.IKLeftHand.transform.position = ikPosition;
        }

        /// <summary>
        /// 在这客户端生成箭矢
        /// </summary>
        /// <param name="targetPos"></param>
        public void CreateArrow(int arrowInfo, Vector3 targetPos) {
            // Spawns a locally simulated arrow toward targetPos using this unit's own damage, not
            // a sent value.
            Vector3 beginPos = Battle_CrossBow.FirePos.position;
            float targetDistance = (beginPos - targetPos).magnitude;
            Vector3 speedVector = Vector3.zero;
            // If the height difference is under one grid cell, a ballistic shot is solved with
            // launch slope tan 15°, and its horizontal speed is spread along the flat direction to
            // the target.
            if (Mathf.Abs((targetPos - beginPos).y) < GameUtility.GridSize.y) {
                Vector2 speedVal = ProjectileUtility.ProjectileSpeedV(Battle_CrossBow.ArrowSpeed, Battle_CrossBow.Windage,
                    beginPos, targetPos, Mathf.Tan(15 * Mathf.Deg2Rad));
                Vector3 offsetVec = GameUtility.HorizonOffset(targetPos, beginPos).normalized;
                speedVector = new Vector3(offsetVec.x * speedVal.x, speedVal.y, offsetVec.z * speedVal.x);
            }
            else {
                Vector3 offset = targetPos - beginPos;
                // Targets higher or lower by a grid cell or more get a straight shot at ArrowSpeed
                // instead.
                speedVector = offset.normalized * Battle_CrossBow.ArrowSpeed;
            }
            var (arrowAbility, arrowLevel) = DecodeArrowInfo(arrowInfo);
            GameObject goArrow = Instantiate(TroopUnitBattle_CrossBow.GetArrowPrefab(arrowAbility, Battle_CrossBow.PrefabArrow),
                null);
            goArrow.transform.position = beginPos;
            var weaponArrow = goArrow.GetComponent<WeaponArrow>();
            weaponArrow.DefaultDamage = DefaultDamage;
            weaponArrow.GroupID = ParentTroop.GroupID;
            weaponArrow.TU = this;

            var arrowRig = goArrow.GetComponent<Rigidbody>();
            arrowRig.velocity = speedVector;
            goArrow.transform.rotation = Quaternion.LookRotation(arrowRig.velocity, Vector3.up);
            var windage = goArrow.GetComponent<WindageSim>();
            // Any wind simulation on the arrow is tuned with the battle module's Windage.
            if (windage != null)
                windage.Windage = Battle_CrossBow.Windage; // 如果物体上存在 WindageSim，使用自身的 Windage
            
            // 全局技能效果
            if(arrowAbility != null)
                arrowAbility.OverwriteGameObjectData(goArrow, arrowLevel);
            // The left-hand IK target is moved 2 units ahead along the arrow's flight, so the hand
            // follows the shot.
            _cbae.IKLeftHand.transform.position = beginPos + arrowRig.velocity.normalized * 2;
        }
    }
}
