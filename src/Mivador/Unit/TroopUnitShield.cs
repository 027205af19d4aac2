/*
 * Makes a melee unit shield-bearing. CanDamage blocks frontal melee hits by chance, flashing
 * _ColorLerp on the shield renderer and then either knocking the unit back or striking back.
 * Attackers with a shield-breaking property make the unit drop its shield. The dropped state is
 * written into save data and restored on load. Each Pun* sender returns early in single player,
 * except the drop, which then runs locally and in multiplayer goes to all clients; the matching
 * Internal_* handlers drive animator layer 1, the Shield float and animator speed.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopUnitShield : TroopUnitMelee
    {
        /// <summary>
        /// Seconds the block ease runs after a successful block; while it runs, CanDamage skips the
        /// block roll and returns true.
        /// </summary>
        public float ShieldProtectionDuration = 1;

        /// <summary>
        /// Not serialized; used here only for the wielding sound and for receiving the shield
        /// direction from other clients.
        /// </summary>
        [System.NonSerialized]
        public TroopUnitBattle_Shield_PlayerV2 Battle_Shield;

        /// <summary>
        /// Overwritten in CanDamage by the item's KeyAbilityShieldBlock property, or 0 without item
        /// info, before the block roll, so the inspector value does not reach that roll.
        /// </summary>
        [Header("格挡概率")] [Range(0, 1)] 
        public float ShieldProtectionChance = 0.5f;
        /// <summary>
        /// _easeShieldProtection marks an active block. _easeShieldProtectionIndicator times the
        /// 0.15 s flash, during which CanDamage returns false; its finish clears the flash and
        /// resumes battle.
        /// </summary>
        private LORVIRA.LORVIRAEase _easeShieldProtection = new LORVIRA.LORVIRAEase();
        private LORVIRA.LORVIRAEase _easeShieldProtectionIndicator = new LORVIRA.LORVIRAEase();

        /// <summary>
        /// Drop component for the shield; it is set to null once dropped, and the save data records
        /// whether it is null.
        /// </summary>
        public TroopUnitDropItemsAfterDeath Shield;
        /// <summary>
        /// Property block used to set _ColorLerp on _r without touching its shared material.
        /// </summary>
        MaterialPropertyBlock _mpb;
        Renderer _r;

        /// <summary>
        /// When this is false, the mirrored shield coroutines below stop at once and clear layer 1.
        /// </summary>
        public bool NetHasShield = true; //多人模式下用可同步的bool变量判断是否有盾
        /// <summary>
        /// When the shield equipment changes, the flash renderer becomes the first renderer under
        /// the new object.
        /// </summary>
        public override void OnEuqipmentUpdate(string key, GameObject go)
        {
            if (key == "Equipment_Shield")
            {
                _r = go.GetComponentInChildren<Renderer>();
            }
        }


        protected override void OnAwake()
        {
            base.OnAwake();
            // The shield's own renderer is the first flash target; OnEuqipmentUpdate may replace
            // it later.
            _mpb = new MaterialPropertyBlock();
            if (Shield != null)
            {
                var rs = Shield.transform.GetComponentInChildren<Renderer>();
                if (rs != null)
                {
                    _r = rs;
                }
            }

            // When the flash ends, a block that played its animation re-enables and restarts
            // battle, undoing the StopBattle in CanDamage, and zeroes Velocity; the flash colour
            // is cleared either way.
            _easeShieldProtectionIndicator.OnFinish += () =>
            {
                if (_IsBlockAnimation)
                {
                    TroopUnitBattle.enabled = true;
                    TroopUnitBattle.StartBattle();
                    _anim.SetFloat("Velocity", 0);
                }

                if (_r != null)
                {
                    _r.GetPropertyBlock(_mpb);
                    _mpb.SetFloat("_ColorLerp", 0);
                    _r.SetPropertyBlock(_mpb);
                }
            };

            // Handles the Drop/Shield event raised in CanDamage. The third argument should be a
            // boxed Vector3; anything else leaves the drop velocity at zero.
            OnCommonEvent += (arg1, arg2, arg3) =>
            {
                if (arg1 == "Drop" && (arg2 as string) == "Shield")
                {
                    if (this.Shield != null)
                    {
                        var pos = Vector3.zero;
                        try
                        {
                            pos = (Vector3) arg3;
                        }
                        catch (System.Exception)
                        {
                            
                        }
                       this.PunShield_DropShield(pos);
                    }
                }
            };

            // Multiplayer only. On a mirrored, possessed unit that is waiting for its attack
            // command, reaching the steady point freezes the animator at speed 0. It stays frozen
            // until Internal_PunShieldSwordAttack_OthersPlayAnimation sets speed 1.
            if (SWSNetworkManager.shared.IsMultiPlayers)
            {
                m_event = GetComponent<UnitAnimationSteadyAttackEvent>();
                if (m_event)
                {
                    m_event.OnSteady += () =>
                    {
                        var b = !InChargeOfThisView && NetworkIsPossessMode && WaitForAttackCommand;
                        if (b)
                        {
                            WaitForAttackCommand = false;
                            _anim.SetSpeed(0);
                        }
                    };
                    // The attack frame plays the wielding sound when a shield battle is assigned.
                    m_event.OnAttack += () =>
                    {
                        if (null != Battle_Shield)
                            UnitSound.PlaySound(Battle_Shield.SEWielding);
                    };
                }
                else
                {
                    Debug.LogError("Failed to get UnitAnimationSteadyAttackEvent!", gameObject);
                }
            }
        }


        /// <summary>
        /// Layer 1 gets weight 0 in possess mode and 1 otherwise.
        /// </summary>
        protected override void OnPunRPCPossessMode(bool isPossessMode)
        {
            _anim.SetLayerWeight(1, isPossessMode ? 0 : 1);
        }
        public override bool SupportKnockDown()
        {
            return base.SupportKnockDown();
        }
        /// <summary>
        /// Returns false during the flash and when a block succeeds. Returns true during an active
        /// block, with no source, and when no block happens. A shield-breaking attacker drops the
        /// shield first, so the same hit is then judged with no shield.
        /// </summary>
        protected override bool CanDamage(Transform damageSource)
        {
            if (!_easeShieldProtectionIndicator.IsFinished) //免疫时候不造成伤害
            {
                return false;
            }

            if (!_easeShieldProtection.IsFinished) //格挡时候不受伤
            {
                return true;
            }

            if (damageSource == null) //没有发起人所以会造成伤害
            {
                return true;
            }

            var unit = damageSource.GetComponent<TroopUnit>();
            var battle = TroopUnitBattle as IUnitHasShield;
            //如果破盾,则扣盾
            if (unit != null && null != unit.itemInfo && battle != null && battle.HasShield &&
                unit.itemInfo.ContainProperty("KeyAbilityBreakShield"))
            {
                // Drop velocity is the attacker's forward times 5 to 10, plus up times 1 to 3.
                this.OnCommonEvent?.Invoke("Drop", "Shield",
                    unit.transform.forward * Random.Range(5f, 10f) + Vector3.up * Random.Range(1f, 3f));
                battle.HasShield = false;
            }

            ShieldProtectionChance = itemInfo?.GetProperty("KeyAbilityShieldBlock", 0f) ?? 0;
            //伤害来源是近战且朝向正前方+有盾牌
            if (unit != null && unit.TroopUnitType == TroopUnitTypeEnum.MELEE && battle != null && battle.HasShield)
            {
                // A block needs a melee attacker within about 70 degrees of this unit's forward on
                // the horizontal plane (dot at least 0.34) and a roll below
                // ShieldProtectionChance; e.g. chance 0.5 with a roll of 0.3 blocks.
                var toDamage = GameUtility.HorizonOffset(unit.transform.position, this.transform.position).normalized;
                var toForward = GameUtility.HorizonOffset(this.transform.forward, Vector3.zero).normalized;
                var randomBool = Random.Range(0, 1.0f);
                if (Vector3.Dot(toDamage, toForward) >= 0.34f && randomBool < this.ShieldProtectionChance)
                {
                    _easeShieldProtection.StartEasing(this.ShieldProtectionDuration);
                    // The block animation is skipped only for a captain whose status is
                    // TARGET_ATTACK.
                    _IsBlockAnimation =  !IsCaptain || !(TroopUnitStatus == TroopUnitStatusEnum.TARGET_ATTACK);

                    var doShieldStrike = false;
                    Ability_ShieldStrikeBackData sb = null;
                    // Strike back is rolled only if the item data holds Ability_ShieldStrikeBack.
                    // Any exception, such as missing item info or data of another type, leaves
                    // doShieldStrike false.
                    try
                    {
                        if (itemInfo.DictCustom.ContainsKey("Ability_ShieldStrikeBack"))
                        {
                            sb = itemInfo.DictCustom["Ability_ShieldStrikeBack"] as Ability_ShieldStrikeBackData;
                            doShieldStrike = Random.Range(0, 1.0f) < sb.S_StrikeBackChance;
                        }
                    }
                    catch
                    {
                        
                    }

                    // The flash, strike back and knockback all need the shield renderer; without
                    // it the hit is still blocked, with no reaction.
                    if (_r != null)
                    {
                        _easeShieldProtectionIndicator.StartEasing(0.15f);
                        _r.GetPropertyBlock(_mpb);
                        _mpb.SetFloat("_ColorLerp", 1f);
                        _r.SetPropertyBlock(_mpb);
                        if (doShieldStrike)
                        {
                            // Strike back pauses the battle logic, hits the attacker for
                            // DefaultDamage and spawns the optional effect. After 0.667 s it
                            // resumes battle and clears the flash.
                            this.TroopUnitBattle.PauseBattle = true;
                            this.TroopUnitBattle.StartBattle();
                            this._anim.SetTrigger("ShieldStrikeBack");
                            var easeShieldStrikeFinish = new LORVIRA.LORVIRAEase();
                            easeShieldStrikeFinish.OnFinish += () =>
                            {
                                this.TroopUnitBattle.PauseBattle = false;
                                _r.GetPropertyBlock(_mpb);
                                _mpb.SetFloat("_ColorLerp", 0);
                                _r.SetPropertyBlock(_mpb);
                            };
                            if (sb != null && unit != null)
                            {
                                unit.TakeDamage(DefaultDamage, this.transform);
                            }

                            if (sb != null && sb.PrefabVisualEffect != null)
                            {
                                // The effect is parented to this unit at its local origin, with
                                // unit scale and no rotation.
                                var a = GameObject.Instantiate(sb.PrefabVisualEffect);
                                a.transform.SetParent(this.transform);
                                a.transform.localPosition = Vector3.zero;
                                a.transform.localScale = Vector3.one;
                                a.transform.localRotation = Quaternion.identity;
                            }
                            easeShieldStrikeFinish.StartEasing(0.667f);
                        }
                        else
                        {
                            // Playing the block animation stops and disables the battle component;
                            // the indicator's finish handler turns it back on.
                            if (_IsBlockAnimation)
                            {
                                this.TroopUnitBattle.StopBattle(false);
                                this.TroopUnitBattle.enabled = false;
                            }

                            // Pushes the unit horizontally away from the damage source over 0.2 s.
                            var distance = KnockDownDistance(damageSource);
                            PunKnockBack(GameUtility.HorizonOffset(this.transform.position, damageSource.position).normalized, distance, 0.2f, false, false);

                            if (_IsBlockAnimation)
                            {
                                _anim.SetTrigger("Block");
                            }
                        }
                    }

                    return false;
                }
            }

            return true;
        }

        private UnitAnimationSteadyAttackEvent m_event;

        #region 镜像支持 和   //保存支持 
        /// <summary>
        /// Set on each block; read when the flash ends to decide whether battle must be resumed.
        /// </summary>
        bool _IsBlockAnimation = false;
        /// <summary>
        /// Adds ShieldDrop as "True" when the shield has been dropped and "False" otherwise.
        /// </summary>
        public override TroopUnitSaveData GetSaveData()
        {
            var ret = base.GetSaveData();
            if (ret != null)
            {
                ret.DictProperties.Dict.Add("ShieldDrop", (this.Shield == null).ToString());
            }
            return ret;
        }
        /// <summary>
        /// When ShieldDrop parses as true, destroys the shield object, clears HasShield on a battle
        /// that supports shields, and sets the shieldless pose (layer 1 weight 0, Shield 1).
        /// bool.Parse throws on any text other than true or false.
        /// </summary>
        public override void OverwriteSaveData(TroopUnitSaveData saveData)
        {
            base.OverwriteSaveData(saveData);
            string str;
            if (saveData.DictProperties.Dict.TryGetValue("ShieldDrop", out str))
            {
                if (bool.Parse(str))
                {
                    GameObject.Destroy(this.Shield.gameObject);
                    Shield = null;
                    var loadedBattle = this.TroopUnitBattle as IUnitHasShield;
                    if (null != loadedBattle)
                    {
                        loadedBattle.HasShield = false;
                    }
                    GetComponent<Animator>().SetLayerWeight(1, 0);
                    GetComponent<Animator>().SetFloat("Shield", 1);
                }
            }
        }
        #endregion

        #region 镜像支持 停止瞄准播放走动动画

        /// <summary>
        /// 镜像回调   被弓箭手击中,进行停止瞄准
        /// </summary>
        /// <param name="duration"></param>
        public void PunStopAim_OthersPlayAnimation(
            float duration)
        {
            // Single player has no mirrors, so nothing is sent.
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunStopAim_OthersPlayAnimation", Photon.Pun.RpcTarget.Others, duration);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunStopAim_OthersPlayAnimation(float duration)
        {
            //如果盾击姿态还在进行,那么先中断
            if (null != _lastShieldStrikePreparation)
            {
                StopCoroutine(_lastShieldStrikePreparation);
            }

            _lastShieldStrikePreparation = null;
            if (null != _lastStopAim)
            {
                StopCoroutine(_lastStopAim);
            }

            // Restarting replaces any lowering already in progress.
            _lastStopAim = StartCoroutine(CoStopAim(duration));
        }

        UnityEngine.Coroutine _lastStopAim;
        /// <summary>
        /// Lowers layer 1 from its current weight to 0 over the rest of duration. The counter
        /// starts at Lerp(duration, 0, weight): with duration 1 and weight 0.5 it starts at 0.5, so
        /// the weight continues down from 0.5. A weight of 0 skips the loop. Ends at speed 1, which
        /// releases an animator frozen by the steady event.
        /// </summary>
        System.Collections.IEnumerator CoStopAim(float duration)
        {
            Animator s = GetComponent<Animator>();
            var rise_shield_time_counter =
                Mathf.Lerp(duration, 0f, s.GetLayerWeight(1)); //从当前举盾层权重对应的进度开始
            while (rise_shield_time_counter < duration)
            {
                if (!NetHasShield) //多人模式下用可同步的bool变量判断是否有盾
                {
                    _anim.SetLayerWeight(1, 0);
                    _anim.SetFloat("Shield", 1);
                    break;
                }

                _anim.SetLayerWeight(1, Mathf.Lerp(1, 0, rise_shield_time_counter / duration));
                rise_shield_time_counter += Time.deltaTime;
                yield return null;
            }

            _anim.SetLayerWeight(1, 0);
            _anim.SetSpeed(1);
            _lastStopAim = null;
            yield return null;
        }

        #endregion

        #region 镜像支持 盾击姿态 播放 降举盾动画
        /// <summary>
        /// 镜像回调   盾击姿态 播放 降举盾动画
        /// </summary>
        /// <param name="duration"></param>
        public void PunUnit_ShieldStrike_Preparation_OhtersPlayAnimation(
            float
                duration)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunUnit_ShieldStrike_Preparation_OhtersPlayAnimation", Photon.Pun.RpcTarget.Others,
                duration);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunUnit_ShieldStrike_Preparation_OhtersPlayAnimation(float duration)
        {
            // A new preparation replaces one still running.
            if (null != _lastShieldStrikePreparation)
            {
                StopCoroutine(_lastShieldStrikePreparation);
            }

            _lastShieldStrikePreparation = StartCoroutine(CoShieldStrikePreparation(duration));
        }

        protected Coroutine _lastShieldStrikePreparation;

        /// <summary>
        /// Raises layer 1 from its current weight to 1 over duration. The counter starts at Lerp(0,
        /// duration, weight), e.g. weight 0.25 with duration 2 starts at 0.5 s. On completion the
        /// layer is fully raised and the animator runs at 1.5; a lost shield aborts with the
        /// shieldless pose.
        /// </summary>
        protected System.Collections.IEnumerator CoShieldStrikePreparation(float duration)
        {
            Animator s = GetComponent<Animator>();
            var rise_shield_time_counter = Mathf.Lerp(0, duration, s.GetLayerWeight(1));
            while (true)
            {
                if (!NetHasShield) //多人模式下用可同步的bool变量判断是否有盾
                {
                    _anim.SetLayerWeight(1, 0);
                    _anim.SetFloat("Shield", 1);
                    break;
                }

                _anim.SetLayerWeight(1, Mathf.Lerp(0, 1, rise_shield_time_counter / duration));
                rise_shield_time_counter += Time.deltaTime;
                if (rise_shield_time_counter > duration)
                {
                    _anim.SetLayerWeight(1, 1);
                    _anim.SetSpeed(1.5f);
                    break;
                }

                yield return null;
            }

            _lastShieldStrikePreparation = null;
            yield return null;
        }

        #endregion

        #region 镜像支持 盾击 播放动画
        /// <summary>
        /// 镜像回调   盾击姿态 播放 盾击动画
        /// </summary>
        public void PunUnitShieldStrike_OthersPlayAnimation()
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunUnitShieldStrike_OthersPlayAnimatione", Photon.Pun.RpcTarget.Others);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunUnitShieldStrike_OthersPlayAnimatione()
        {
            // Plays the strike back at 1.5 speed, the same speed the preparation ends with.
            _anim.SetSpeed(1.5f);
            _anim.SetTrigger("ShieldStrikeBack");
        }
        #endregion

        #region 镜像支持 盾剑攻击 剑 预备状态动画
        /// <summary>
        /// //镜像回调   预备状态动画
        /// </summary>
        /// <param name="attackIndex"></param>
        public void PunShieldSwordAttack_Preparation_OthersPlayAnimation(int attackIndex)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunShieldSwordAttack_Preparation_OthersPlayAnimation", Photon.Pun.RpcTarget.Others, attackIndex);
        }

        /// <summary>
        /// Set when a mirrored sword attack is prepared; the steady event then freezes the animator
        /// and clears it, and the attack RPC also clears it.
        /// </summary>
        protected bool WaitForAttackCommand = false;
        [Photon.Pun.PunRPC]
        public void Internal_PunShieldSwordAttack_Preparation_OthersPlayAnimation(int attackIndex)
        {
            WaitForAttackCommand = true;
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", attackIndex);
        }
        #endregion

        #region 镜像支持 盾剑攻击 剑 播放动画
        /// <summary>
        /// 镜像回调   播放剑攻击动画
        /// </summary>
        public void PunShieldSwordAttack_OthersPlayAnimation()
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunShieldSwordAttack_OthersPlayAnimation", Photon.Pun.RpcTarget.Others);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunShieldSwordAttack_OthersPlayAnimation()
        {
            // Releases the animator frozen at the steady point.
            WaitForAttackCommand = false;
            _anim.SetSpeed(1f);
        }
        #region 镜像支持 丢弃盾牌
        /// <summary>
        /// Single player drops locally; multiplayer sends to all clients, this one included, so
        /// every client runs Internal_DropShield.
        /// </summary>
        public void PunShield_DropShield(Vector3 velocity)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                Internal_DropShield(velocity) ;
                return;
            }

            this.m_view.RPC("Internal_PunShield_DropShield_OthersPlayAnimation", Photon.Pun.RpcTarget.All, velocity);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunShield_DropShield_OthersPlayAnimation(Vector3 velocity)
        {
           Internal_DropShield(velocity);
        }

        protected void Internal_DropShield(Vector3 v)
        {
            // An already dropped shield is ignored, so repeated drop events do nothing.
            if (null == Shield)
            {
                return;
            }
            Shield.DropItem(v);
            GetComponent<Animator>().SetLayerWeight(1, 0);
            // HasShield is cleared here only when the battle component is a
            // TroopUnitBattle_Shield.
            var x = this.TroopUnitBattle as TroopUnitBattle_Shield;
            if (null != x)
            {
                x.HasShield = false;
            }

            GetComponent<Animator>().SetFloat("Shield", 1);
            Shield = null;
        }
        #endregion

        #region 镜像支持 盾牌朝向
        /// <summary>
        /// Only sends the direction to other clients; nothing changes locally.
        /// </summary>
        public void PunShield_ShieldDirection_OthersPlayAnimation(float direction)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            this.m_view.RPC("Internal_PunShield_ShieldDirection_OthersPlayAnimation",Photon.Pun.RpcTarget.Others, direction);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunShield_ShieldDirection_OthersPlayAnimation(float direction)
        {
             // Writes straight into the battle's m_shieldDirection on the receiving client.
             this.Battle_Shield.m_shieldDirection = direction;
        }
        #endregion

        #endregion
    }
}
