/*
 * Drives a single battlefield unit: a soldier, hero, carrier or building that belongs to a Troop
 * and has health, a NavMeshAgent, a Rigidbody, an animator helper and a PhotonView. Every public
 * Pun* or networked method follows one split: in single-player it calls the local Internal_/RPC
 * body directly, and otherwise it sends a Photon RPC, while InChargeOfThisView limits
 * authoritative state changes to the controlling client. Damage runs TakeDamage → PunTakeDamage →
 * InternalTakeDamage → PhotonNetworkUpdateHealth → SetUnitDeath → LocalUnitDeath or
 * PhotonNetworkDeath → CoAfterDeathPhysical, which finally destroys the object. Falls, knockbacks
 * and knockdowns suspend the agent and the battle manager, then restore both when they end. Awake
 * must run before the rest, because it caches components and records the inspector's original
 * stats.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using LORVIRA;
using LORVIRA.Equipment;
using Photon.Pun;
using System.Data;
using System;
using Mivador.Weapon;
using Mivador.Building;
using Mivador.Animation;

namespace Mivador.Unit
{
    /// <summary>
    /// Implementing IPunInstantiateMagicCallback makes Photon call OnPhotonInstantiate when it
    /// spawns this prefab over the network.
    /// </summary>
    public class TroopUnit : MonoBehaviour, IPunInstantiateMagicCallback
    {
        #region Defines  // 定义内部类型。

        /// <summary>  戦闘単位の移動タイプを表す。  </summary>
        public enum TroopUnitMovementTypeEnum
        {
            /// <summary>
            /// The enum has no [Flags] attribute, so TroopUnitMovementType is stored and compared
            /// as a whole value.
            /// </summary>
            FOOTMAN = 1 << 0,
            CAVALRY = 1 << 1,
            GIANT = 3,
            TROLLEY = 1 << 4,
            STEADY = 1 << 5,
        }

        /// <summary>  単位の攻撃対象タイプ  </summary>
        [Flags]
        public enum TroopUnitTypeEnum
        {
            /// <summary>
            /// Although the enum is marked [Flags], this class only tests TroopUnitType with ==
            /// against single members. A combined value therefore fails checks such as IsBuilding,
            /// IsImmortalBuilding or the knockdown source test.
            /// </summary>
            NONE       = 0x00000,
            MELEE      = 1 << 0,  // 近接単位
            HEAVY      = 1 << 1,   // 近接重甲では、プールで、小型船
            RANGE      = 1 << 2,   // 远运单位
            SIEGE      = 1 << 3,   // 海战船
            RANGEMELEE = 1 << 4,   // 火枪，弓箭手
            HERO       = 1 << 5,
            CARRIER    = 1 << 17,   // 搬运单位
            /// <summary>
            /// Combines bits 0–4 and bit 17 (31 + 131072 = 131103). HERO (bit 5) and the three
            /// building bits are not part of it.
            /// </summary>
            UNITS      = 1 << 17 | 1 << 4 | 1 << 3 | 1 << 2 | 1 << 1 | 1 << 0, // 単位
            BUILDING_UNIT = 1 << 18, //　プレイヤーの城を表す単位（航海中の城なども含まれる）
            FIRM_BUILDING_UNIT = 1 << 19, // プレイヤーが懸賞金を設置できる単位
            IMMORTAL_BUILDING_UNIT = 1 << 20, //　攻撃ターゲットになることできるが、不滅な建物
        }

        /// <summary>  単位の攻撃タイプ  </summary>
        public enum TroopUnitRangeAbilityTypeEnum
        {
            /// <summary>
            /// Stored in TroopUnitRangeAbilityType. NONE (0) is the field's default when the
            /// inspector leaves it unset.
            /// </summary>
            NONE = 0,
            PARABOLIC = 1,
            FLAT = 2
        }

        /// <summary> 単位状態 </summary>
        public enum TroopUnitStatusEnum
        {
            /// <summary>
            /// The field TroopUnitStatus below holds one of these values; it starts at NONE.
            /// </summary>
            NONE                  = 0,
            NAVIGATION            = 1,
            FIRST_STALEMATE_BACKWARD_END    = 2,
            WILL_BE_LOCKED        = 3,
            TARGET_LOCK           = 4,    // 攻撃対象がロックされました。
            TARGET_ATTACK         = 5,    // 攻撃対象へ攻撃中。
            TARGET_ATTACK_FAIL    = 6,    // 攻撃対象攻撃失败です。
            WILLUNDERATTACK = 7, // 被正命攻撃状態です  
            DODGE                 = 8,    // 回避状態です。
            BLOCK                 = 9,    // 格挡状态
        }


        #endregion

        #region Attributes   // 属性。

        /// <summary>
        /// Serialized enum key; TroopUnitKey converts it to a string through HeroKeys.GetKeyByType
        /// each time it is read.
        /// </summary>
        [SerializeField] 
        protected HeroKeys.HeroType _troopUnitKey;
        [SerializeField] 
        protected TroopData _defaultTroopForUnit;
        /// <summary>
        /// OnPhotonInstantiate copies this string into the parent troop's
        /// TroopUnitKeyFromTroopData.
        /// </summary>
        public string TroopUnitKey => HeroKeys.GetKeyByType(_troopUnitKey);
        public TroopData DefaultTroopForUnit => _defaultTroopForUnit;

        /// <summary>
        /// The IsPossess setter mirrors its value into UnitSound.IsSoundP1 whenever this reference
        /// is set.
        /// </summary>
        public UnitPlaySound UnitSound;
        [NonSerialized]
        public TroopUnitCursorData CursorData;

        /// <summary>
        /// ExecuteCommand marks a command finished at once while this is non-null, so a carrying
        /// unit never waits on a pending command.
        /// </summary>
        public ICarryingItem CarryingItem;

        /// <summary> 单位材质类型 </summary>
        [Header("单位材质类型")]
        public MaterialTypeEnum UnitMatType = MaterialTypeEnum.FLESH;
        /// <summary> 自定义材质类型 </summary>
        public string CustomMatType = "";

        /// <summary>
        /// Key passed to the killer troop's AddEnemyKillCount in UpdateDeathResource, grouping
        /// kills by this label.
        /// </summary>
        [Header("用于统计击杀单位标识")]
        public string UnitKillCountKey = "Default";

        /// <summary>
        /// Fallback hit sound, played only when AudioMgr returns no effect for this material and
        /// damage type.
        /// </summary>
        [Header("单位被击音效")]
        [SerializeField]
        private string UnitHitSoundEffect;

        /// <summary>
        /// Multiplied by the unit's world Y scale in UnitHeight: 1.8 at a lossy scale of 1.5 gives
        /// 2.7.
        /// </summary>
        [Header("单位高度，用于调节头顶气泡显示位置")]
        [SerializeField]
        private float _Unit_Height = 1f;
        //単位の移動（歩行、騎兵、大砲等）
        public TroopUnitMovementTypeEnum TroopUnitMovementType = TroopUnitMovementTypeEnum.FOOTMAN;
        //远程单位与近战单位的区别
        public TroopUnitTypeEnum TroopUnitType = TroopUnitTypeEnum.MELEE;
        /// <summary>
        /// Which range attack style the unit uses; left at NONE unless the inspector sets it.
        /// </summary>
        public TroopUnitRangeAbilityTypeEnum TroopUnitRangeAbilityType;

        public TroopUnitTypeEnum AdditionalTargetBuildingType { get; set; }


        //　単位によって出している金と経験値
        [HideInInspector]
        public float UnitKillCoinIncrease = 1f; //単位によって与えられる金は増やす／減らす
        /// <summary>
        /// Multiplier applied with UnitKillExp and the troop level in GameUtility.KillExpCalculate
        /// when this unit dies.
        /// </summary>
        [HideInInspector]
        public float UnitKillExpIncrease = 1f; //単位によって与えられる経験は増やす／減らす
        /// <summary>
        /// Base coin and experience granted on death. For remote copies, OnPhotonInstantiate
        /// replaces both with the parent troop's "UnitKillCoin" and "UnitKillExp" properties.
        /// </summary>
        public int UnitKillCoin;
        public int UnitKillExp;



        //この四つ属性,主要面向单位成长镜头电影
        [Header("是否支持被击倒")]
        public bool IsSupportKnockDown = false;
        [Header("遭受攻击时，是否中断攻击, 英雄忽略该选项")]
        public bool InterruptAttackWhenUnderAttack = true;
        /// <summary>
        /// Knockdown timer shared by every stun path. IsFinished false means a knockdown is
        /// running. Awake hooks OnEasing to keep the agent stopped and OnFinish to restore
        /// movement, battle and animation.
        /// </summary>
        private LORVIRAEase<float> _easeKnockDown = new LORVIRAEase<float>();
        /// <summary>
        /// The attacker's value drives the victim's knockdown chance: 0.2 × KnockDownRatio ×
        /// 0.85^victim's ResistranceKnockDownRatio.
        /// </summary>
        [Header("击倒系数")]
        public float KnockDownRatio = 2f;
        /// <summary>
        /// Used as the exponent of 0.85 in the knockdown chance, so each point cuts the chance by
        /// 15%. A value of 2 leaves 72.25% of it.
        /// </summary>
        [Header("抗击倒系数")]
        public float ResistranceKnockDownRatio = 0f;
        /// <summary>
        /// Multiplies every incoming damage value before truncation to int in InternalTakeDamage.
        /// </summary>
        [HideInInspector]
        public float TakeDamageTimes = 1;


        [Header("单位模型GameObject，用于在编辑器中生成预览")]
        public GameObject UnitMesh;

        [Header("联网功能需要用到的 预制体列表")]
        public List<GameObject> NetworkPrefabList;

        [Header("远程，枪兵需要使用特殊攻击方式(脚踹)攻击该单位")]
        public bool SupportSpecialAttackMode;

        [NonSerialized]
        public List<Transform> ListEquipForOperatingSiegeMachine; 
        /// <summary>
        /// When the inspector leaves this empty, Awake looks for the controller in children. Heal,
        /// save restore and network health updates refresh its texture from the health percent.
        /// </summary>
        public UnitDamageTextureController dmgTexController;

        /// <summary>
        /// Only read by GroupID when there is no ParentTroop; otherwise the troop's group wins.
        /// </summary>
        public int UnitGroupID;

        public GameObject DefaultHitEffect;
        public Troop ParentTroop;
        public GameObject SpriteSelected;

        public static int UnitIndex;


        /// <summary>  単位がソルジャーとして扱われる、何かをオペレーティングしているかどうか  </summary>
        [HideInInspector]
        public bool IsOperator = false;

        /// <summary>
        /// Backing flag for Chaos; the setter compares against it to ignore repeated assignments.
        /// </summary>
        protected bool m_bChaos = false;
        /// <summary>
        /// Turning chaos on for a live unit swaps in an animator controller loaded from Resources.
        /// Turning it off restores the normal controller. Both directions also reset possession
        /// stamina through ResetPossessStatus. Setting the same value twice does nothing.
        /// </summary>
        public bool Chaos{
            get {return m_bChaos;}
            set{
                if(m_bChaos == value) return;
                m_bChaos = value;
                if(_anim == null) return;
                if(m_bChaos && IsUnitAlive){
                    // Each unit instantiates its own copy of the chaos controller, so changing it
                    // never touches the shared asset.
                    _anim.AnimSingle.runtimeAnimatorController = GameObject.Instantiate(Resources.Load("Game/AnimatorController/Chaos") as RuntimeAnimatorController);
                    // The integer Random.Range excludes its upper bound, so ChaosIndex is 0 or 1.
                    _anim.SetFloat("ChaosIndex", UnityEngine.Random.Range(0, 2));
                    ResetPossessStatus();
                }
                else{
                    _anim.RestoreAnimatorController();
                    ResetPossessStatus();
                }
            }
        }
        /// <summary>
        /// Created lazily, so units that never receive a buff carry no buff component.
        /// </summary>
        protected TroopUnitBuffMgrMB m_Buffs = null;
        /// <summary>
        /// Adds the manager component on first use and points it back at this unit; later calls
        /// return the same instance.
        /// </summary>
        public TroopUnitBuffMgrMB CreateBuffMgrIfNotExists(){
            if(null==m_Buffs){
                m_Buffs = gameObject.AddComponent<TroopUnitBuffMgrMB>();
                m_Buffs.TargetingUnit = this;
            }
            return m_Buffs;
        }
        /// <summary> 关联的技能Skill生成的Buff</summary>
        public void AddBuff(IBuff buff){
            CreateBuffMgrIfNotExists();
            m_Buffs.AddBuff(buff);
            m_Buffs.enabled = true;
        }
        /// <summary>
        /// Only acts when this unit is the one the PossessController currently possesses. Any
        /// exception from the lookup or the reset is swallowed, so callers in death and chaos paths
        /// never abort.
        /// </summary>
        public void ResetPossessStatus(){
            // 附身模式下，进扬帆等体力消耗情况重置
            try {
                if (null != CurrentBaseT<PossessController>.current && CurrentBaseT<PossessController>.current.PossessUnit == this) {
                    // The search includes inactive children, so a disabled battle component is
                    // still reset.
                    TroopUnitBattleBase tt = GetComponentInChildren<TroopUnitBattleBase>(true);
                    if (null != tt) {
                        tt.ResetPossessStatus();
                    }
                }
            }
            catch {
            }
        }
        /// <summary>
        /// Without an EquipmentAppearanceMgr in the scene this does nothing.
        /// </summary>
        public void UpdateUnitEquipmentAppearance(){
            if(CurrentBaseT<EquipmentAppearanceMgr>.current != null){
                CurrentBaseT<EquipmentAppearanceMgr>.current.UpdateUnitEquipmentAppearance(this);
            }
        }
        //　単位装填中かどうか
        public bool InProcessofReloadingAmmo { get; set; }

        //　このソルジャーが護送ソルジャーかどうかを確認する
        public bool IsEscort {
            // True whenever the parent troop has an EscortTarget; a unit with no parent troop is
            // never an escort.
            get {
                if (null != ParentTroop && null != ParentTroop.EscortTarget) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Cleared in CoAfterDeathPhysical after GameObjectOffLink detaches the dead unit from it.
        /// </summary>
        public IBuildingAttachment UnitOnAttachment { get; set; }

        /// <summary>  被索敌单位  </summary>
        [HideInInspector]
        public TroopUnit attackingTargetTU {get;set;}

        /// <summary>  戦闘単位のオファセットポジションを表す  </summary>
        public Vector3 PositionOffsetInTroop
        {
            // While EscortDestination is set, the offset comes from that transform's position
            // relative to its parent. For example, a marker at (3,0,2) under a parent at (1,0,0)
            // gives (2,0,2). This overrides the stored offset and needs the marker to have a
            // parent.
            get
            {
                if ( null != EscortDestination ) {
                    return EscortDestination.position - EscortDestination.parent.position;
                }
                return m_PositionOffsetInTroop;
            }
            set
            {
                // Operators keep their offset fixed, so formation changes cannot move a unit that
                // is manning a machine.
                if (IsOperator) {
                    return;
                }
                m_PositionOffsetInTroop = value;
            }
        }
        /// <summary>
        /// Offset from the troop destination. SetDestination, IsWithinTroopDestination and the
        /// post-fall paths add it to the troop's target.
        /// </summary>
        protected Vector3 m_PositionOffsetInTroop;

        /// <summary>
        /// Set at runtime only; when non-null it replaces m_PositionOffsetInTroop in the getter
        /// above.
        /// </summary>
        [NonSerialized]
        public Transform EscortDestination = null;

        /// <summary>  パスファインディングAI  </summary>
        public UnitPathFinding UnitPathFindingRef { get; protected set; } = null;

        public Vector3 DesiredAgentDestination = Vector3.zero;

        /// <summary>  戦闘AI  </summary>
        public TroopUnitBattleMgr BattleMgr { get; protected set; } = null;
        /// <summary>
        /// Created with the object. Awake activates every TroopUnitDetectTargetsBase found in
        /// children on it.
        /// </summary>
        public TroopUnitDetectTargetsMgr DetectMgr { get; private set; } = new TroopUnitDetectTargetsMgr();
        /// <summary>  戦闘検出AI  </summary>
        public TroopUnitDetectTargetsBase TroopUnitRadar { get; protected set; } = null;

        /// <summary>
        /// Set by InternalTakeDamage when the hit comes from a TroopUnit and cleared when it comes
        /// from anything else; hits with no source leave it unchanged.
        /// </summary>
        public TroopUnit LastDamageSourceUnit { get { return _lastDamageSourceUnit; } }
        protected TroopUnit _lastDamageSourceUnit = null;

        public int LastDamageSourceGroupID { get { return _lastDamageSourceGroupID; } }
        /// <summary>
        /// Mirrors the source unit's GroupID at the time of the hit.
        /// </summary>
        protected int _lastDamageSourceGroupID = -1; // 最后一次造成伤害的攻击方的GroupID, -1表示无效
        //　単位状態を査看するために必要
        public TroopUnitStatusEnum TroopUnitStatus = TroopUnitStatusEnum.NONE;

        public TroopUnitActionMgr ActionMgr { get; private set; }


        /// <summary>
        /// Still used directly by the knockdown code, which stops and disables it, and by
        /// CoAfterDeath, which destroys its GameObject.
        /// </summary>
        [Obsolete("Use BattleMgr instead.")]
        public TroopUnitBattleBase TroopUnitBattle = null;
        [HideInInspector]
        public TroopUnitColor TroopUnitColor;


        #endregion


        #region Properties // プロパティ。

        /// <summary> 刚体 </summary>
        public Rigidbody Rig => _rig;

        //　外部が単位の移動速度を調整
        public void UpdateUnitSpeed(float speed)
        {
			// Applies the per-unit fine-tune ratio: speed 4 with UnitDeltaSpeedRatio 0.25 sets the
			// agent to 5.
			if(null != _agent)
			{
                _agent.speed = speed * (1+UnitDeltaSpeedRatio);
			}
        }


        /// <summary>
        /// Runs only on clients that did not create the unit. InstantiationData holds [0] the
        /// parent troop's view ID, [1] the group ID and an optional [2] equal to 1 for isTantou. It
        /// joins the troop, copies group, key and kill rewards, applies equipment looks, disables
        /// the agent and makes sure the copy starts alive.
        /// </summary>
        public virtual void OnPhotonInstantiate(PhotonMessageInfo info)
        {
            // The creating client already configured this unit, so it skips the rest.
            if(info.Sender.IsLocal) return;

            object[] objData = info.photonView.InstantiationData;
            // Spawns without instantiation data keep their prefab defaults.
            if(objData.IsNullOrEmpty()) return;

            int parentViewID = -1;
            int groupID = -1;
            // A non-int first element throws here, since the cast is not guarded.
            parentViewID = (int)objData[0];

            PhotonView pv = null;
            bool isTantou = false; // 是否是盾兵头领

            // A missing or non-int third element is swallowed, leaving isTantou false.
            if (objData.Length >= 3){
                try {
                    if ((int)objData[2] == 1) {
                        isTantou = true;
                    }
                }
                catch { }
            }

            // When the parent troop's view is not found, the unit stays without a troop, but the
            // group ID below is still applied.
            if(null != (pv = PhotonView.Find(parentViewID)))
            {
                ParentTroop = pv.GetComponent<Troop>();
                if (isTantou) {
                    // An isTantou unit is inserted at index 0 of the troop's list; all others are
                    // appended.
                    ParentTroop.AddUnit(this, 0);
                }
                else {
                    ParentTroop.AddUnit(this);
                }
            }

            // Passes through the GroupID setter, so _isPlayerUnit and OnGroupIdChanged update even
            // when the getter will report the troop's group.
            groupID = (int)objData[1];
            GroupID = groupID;

            // An isTantou unit gains the "Hero" property, which makes IsHero true, and always
            // writes its key to the troop. Other units only fill the troop key when it is still
            // empty. Errors such as a missing troop are swallowed.
            if (objData.Length >= 3){
                #region 创建属性
                try {
                    if (isTantou) {
                        itemInfo.AddProperty("Hero");
                        ParentTroop.TroopUnitKeyFromTroopData = TroopUnitKey;
                    }
                    else if (string.IsNullOrEmpty(ParentTroop.TroopUnitKeyFromTroopData)) {
                        ParentTroop.TroopUnitKeyFromTroopData = TroopUnitKey;
                    }
                }
                catch { }
                #endregion
            }

            if(CurrentBaseT<EquipmentAppearanceMgr>.current != null){
                CurrentBaseT<EquipmentAppearanceMgr>.current.UpdateUnitEquipmentAppearance(this);
            }


            // Local senders returned at the top, so this disables the agent on every remote copy
            // that has one.
            if (!info.Sender.IsLocal && null != Agent) {
                _agent.enabled = false;
            }

            // The troop's "UnitKillExp" and "UnitKillCoin" properties default to 0 when absent,
            // which then replace the prefab's reward values.
            try {
                //  击杀经验
                if (null != ParentTroop) {
                    UnitKillExp = ParentTroop.Property<int>("UnitKillExp", 0);
                    UnitKillCoin = ParentTroop.Property<int>("UnitKillCoin", 0);
                }
            }
            catch {

            }
            // Health may not have been cached yet, so it is fetched again. An HP of 0 or less is
            // raised to 1, because IsUnitAlive reads from health and the copy must start alive.
            _health = GetComponentInChildren<IUnitHealth>();
            if(null != _health && (_health.HP <=0))
            {
                _health.HP = 1;
            }
        }

        /// <summary>
        /// Editor-only: draws a green line from the agent to its current destination when the
        /// object is selected.
        /// </summary>
        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            if (null != _agent)
            {
                Gizmos.DrawLine(_agent.transform.position, _agent.destination);
            }
        }

        /// <summary>  補給優先度の設定  </summary>
        public void SetAmmoSupplyStatus(Troop troop, bool supplyAmmo)
        {
            if (null == troop || null ==_SpriteSelectedIndicator) return;
            
            if (supplyAmmo) {
                m_hashAmmoSupplyTroop.Add(troop);
            }
            else {
                m_hashAmmoSupplyTroop.Remove(troop);
            }
            // Unity's overloaded == makes destroyed Troop objects compare equal to null, so this
            // drops stale entries.
            m_hashAmmoSupplyTroop.RemoveWhere(e=> e == null);
            
            _SpriteSelectedIndicator.SetLocked( (m_hashAmmoSupplyTroop.Count > 0) );
        }
        /// <summary>
        /// Lets a second supplier see that another troop already supplies this unit.
        /// </summary>
        public bool IsAmmoSupplyByTroop(Troop t){
            if(null == t) return false;
            return m_hashAmmoSupplyTroop.Contains(t);
        } // 複数の方が補給しているを防ぐ

        /// <summary>
        /// This set and m_hashLockedByTroop both drive the same indicator's SetLocked, each call
        /// using only its own count.
        /// </summary>
        private readonly HashSet<Troop> m_hashAmmoSupplyTroop = new HashSet<Troop>();
        
        /// <summary> 兵士がロックされた状態を設定します。 </summary>
        public void SetLockedStatus(Troop lockedByTroop, bool locked)
        {
            if (null == lockedByTroop || null == _SpriteSelectedIndicator) return;

            if (locked)
            {
                m_hashLockedByTroop.Add(lockedByTroop);
            }
            else
            {
                m_hashLockedByTroop.Remove(lockedByTroop);
            }
            m_hashLockedByTroop.RemoveWhere(e => e == null);

            _SpriteSelectedIndicator.SetLocked((m_hashLockedByTroop.Count > 0));
        }
        public bool IsLockedByTroop(Troop t)
        {
            if (null == t) return false;
            return m_hashLockedByTroop.Contains(t);
        }

        private readonly HashSet<Troop> m_hashLockedByTroop = new HashSet<Troop>();

        /// <summary>
        /// Empty hook for subclasses that react to equipment changes.
        /// </summary>
        public virtual void OnEuqipmentUpdate(string key, GameObject go){ }

        /// <summary>
        /// Used for the hit sound lookup and, when CustomMatType is empty, for the hit effect
        /// material name.
        /// </summary>
        protected virtual MaterialTypeEnum GetMaterialType(){
            return UnitMatType;
        }

        /// <summary>
        /// Empty in the base class; subclasses handle building interactions.
        /// </summary>
        public virtual void OnBuildingInteraction(Vector3 destination, TroopUnitBuilding targetbuilding , BuildingAttacher attacher=null)
        {
            // 信号塔の動作は〇Troopの戦術面に影響を与える必要がある。
            
        }

        /// <summary>  移動中のソルジャーかどうかを調査  </summary>
        public bool IsTroopMoving{get{
            // Reflects the parent troop's agent, not this unit's own; false without a troop or
            // troop agent.
            if(null == ParentTroop || null == ParentTroop.Agent) return false;
            return ParentTroop.Agent.hasPath;
        }}

        /// <summary> living effect spawning position </summary>
        public virtual Vector3 NearestVisualEffectPos(Vector3 pos)
        {
            Vector3 ret = MassCenter;
            float distance = (ret - pos).sqrMagnitude;
            foreach(Transform p in ListVisualEffectPos)
            {
                if(p == null) continue;
                float d = (p.position - pos).sqrMagnitude;
                if(d >= distance) continue;
                distance = d;
                ret = p.position;
            }
            return ret;
        }

        /// <summary>
        /// Played by PlayDeathSound through AnimationEventPlaySound when the unit dies.
        /// </summary>
        [Header("单位死亡音效")]
        [SerializeField]
        protected TroopUnitSoundProfile UnitDeathSoundEffect = new TroopUnitSoundProfile("Dead_Destory", "Dead_BuBing_3D");
        #region selection
        protected bool _selected;
        /// <summary>
        /// The setter only touches visuals when the selection sprite exists. It then also needs the
        /// indicator component, which Awake fetches from that sprite.
        /// </summary>
        public virtual bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                if (null != _SpriteSelected)
                {
                    _SpriteSelectedIndicator.Show(_selected);
                    // The sprite object is always switched on; whether the ring shows is up to the
                    // indicator's Show.
                    _SpriteSelected.SetActive(true);
                }
            }
        }
        #endregion // selection

        /// <summary> agent速度の割合  上昇と下降の二種類の数値を使う。</summary>
        [HideInInspector]
        public EnhancedFloatValue AgentSpeed = new EnhancedFloatValue(); //　AIの本体を調整する使用してください。

        /// <summary>
        /// Replaced by OverwriteHeroData or OverwriteUnitData; Awake saves the inspector value in
        /// _OrgDefaultDamage first.
        /// </summary>
        public float DefaultDamage = 25;

        [HideInInspector]
        public float _OrgDefaultDamage = 0; // 更新Damage数值中间缓存，　被英雄使用更新战斗数值，或者存档读取时更新DefaultDamage
        //　単士的击倒概念的设定值
        [HideInInspector]
        public float _orgKnockDownRatio = 2f; //杂兵击倒率初期值
        /// <summary>
        /// Recorded in Awake and written back after a physical fall, because Fall raises the mass
        /// to 100000 for the drop.
        /// </summary>
        protected float m_OrgMass = 1f;
        [HideInInspector]
        public float _orgResistranceKnockDownRatio = 0f; // 韧性修正值
        [NonSerialized]
        public bool NetworkIsPossessMode = false; //是否处于附身模式
        /// <summary>
        /// Read only by UpdateUnitSpeed, as a fractional bonus on the speed given there.
        /// </summary>
        [NonSerialized]
        public float UnitDeltaSpeedRatio; //單一、歩兵部隊、近接部隊の移動速度を微調整する、つまり精力等ツールが使われると、影響が出る
		[HideInInspector]
		public bool Init = false;

        //　単位手持ちの武器は使えるかの効果を用いる
        [HideInInspector]
        public Boolean TroopCommandFinished { get; set; } = true;
        /// <summary>
        /// False only while InterruptAbility is stopping ability workers, so code that checks it
        /// can tell an interruption is in progress.
        /// </summary>
        public bool m_bPatchRestartBattleAfterAbilityInterruption { get; private set; } = true; // 正在打断

		//　単位の表示
        public Mivador.Animation.AnimatorHelper _anim = new Mivador.Animation.AnimatorHelper();
        
        /// <summary>  攻击可视化组件  </summary>
        public List<Transform> ListVisualEffectPos = new List<Transform>();
        
        /// <summary>
        /// World-space height used to place overhead bubbles; it scales with the unit's lossy Y
        /// scale.
        /// </summary>
        public float UnitHeight { get { return _Unit_Height*transform.lossyScale.y; } }

        /// <summary>  味方かどうかを調査  </summary>
        public bool IsPlayerUnit { get {
            // In single-player only group 0 counts as the player's. Online, the value cached by
            // the GroupID setter is used.
            if(Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
			{
                return GroupID == 0;
			}
            return _isPlayerUnit;
        }}

        /// <summary>
        /// Stays true until the GroupID setter first runs.
        /// </summary>
        protected bool _isPlayerUnit = true;
        
        [HideInInspector]
        public bool UpdateRotation = true; //自身的旋转的关闭，这个变量值失效。

        [HideInInspector]
        public Action OnUnitHitEvent;
        /// <summary> 单位死亡事件通知 </summary>
        public Action<Vector3> OnUnitDeath;
        [NonSerialized]
        public bool IsKnockDownStatus = false;
        public Action<TroopUnit, Troop, int> OnUnitGiveExp;
        public Action<TroopUnit, TroopUnit, InGamePlayerResourcesMgr.EnumResourceType, int> OnUnitGiveResource;

        /// <summary> 
        /// 单位动画文件即将被销毁事件通知，订阅该事件的脚本需要跳转到指定的UnitOrigin，因为单位动画至少要持续3秒
        /// </summary>
        public Action<Vector3> OnUnitGameObjectWillBeRemoved;
        /// <summary> 单位轨迹走位通知 </summary>
        public Action OnUnitNavigation = null;
        /// <summary> 自定制事件通知 </summary>
        public Action<string /* cmd */, object /* arg1 */, object /* arg2 */> OnCommonEvent = null;


        /// <summary>
        /// May live on a child object; Awake finds it with GetComponentInChildren.
        /// </summary>
        protected NavMeshAgent _agent; //每一个主被兵NavMeshAgent用于 角底移动和旋转主面。
        protected GameObject _SpriteSelected;
        [NonSerialized]
        public UnitselectedIndicator _SpriteSelectedIndicator;


        /// <summary>
        /// Null for units without a health component. IsUnitAlive then reports false, and the
        /// damage, heal and save paths skip or fail early.
        /// </summary>
        protected IUnitHealth _health; // 单位生命属性独立预制体依托在单位头顶
        protected Rigidbody _rig;

        /// <summary> 
        /// It is assumed that every TroopUnit has an instance of PhotonView.  // Photon联网功能需要使用 </summary>
        [NonSerialized]
        public PhotonView m_view = null;


        /// <summary> 是否是附身武将 </summary>
        [HideInInspector]
        public bool IsPossess {
            // Mirrors into UnitSound.IsSoundP1 on every set, so the sound mode follows possession.
            get {
                return _isPossess;
            }
            set {
                _isPossess = value;
                if(null != UnitSound) {
                    UnitSound.IsSoundP1 = IsPossess;
                }
            }
        }
        private bool _isPossess = false;
        
        /// <summary> colliderが使えるかどうか </summary>
        public virtual bool PhysicsEnable
        {
            // Switches the unit between physics and navigation. Enabling makes the Rigidbody
            // dynamic, turns the collider on and the agent off; disabling reverses all three. A
            // dead unit cannot be switched back to navigation. The setter needs a Rigidbody, since
            // _rig is not null-checked.
            get
            {
                return _physicsEnable;
            }

            set
            {
                // Keeps a corpse under physics, so a late false from a fall path cannot re-enable
                // its agent.
                if(!IsUnitAlive && !value) return;
                _physicsEnable = value;

                _rig.isKinematic = !_physicsEnable;
                if(null!=_col) _col.enabled = _physicsEnable;
                if(null!=_agent) _agent.enabled = !_physicsEnable;
            }
        }
        protected bool _physicsEnable;
        protected Collider _col;


        private ItemInfo _itemInfo;
        /// <summary>
        /// Awake guarantees a value by adding an ItemInfo when none exists, so IsHero and IsFlagMan
        /// can read it directly.
        /// </summary>
        public ItemInfo itemInfo{
            get{
                return _itemInfo;
            }
        }
        
        /// <summary>
        /// Null-safe wrappers. The one-argument AddProperty stores the property name as its own
        /// value, as a plain marker.
        /// </summary>
        public bool ContainProperty(string p){ return itemInfo?.ContainProperty(p) ?? false; }
        public void AddProperty(string p, object v){ itemInfo?.AddProperty(p, v); }
        public void AddProperty(string p){ itemInfo?.AddProperty(p, p); }
        public void RemoveProperty(string p){ itemInfo?.RemoveProperty(p); }

        /// <summary>
        /// Reads prefer the parent troop's group. Writes always go to UnitGroupID, recompute
        /// _isPlayerUnit, and raise OnGroupIdChanged only on a real change: setting 3 over 2
        /// invokes it with (2, 3), while setting 3 again invokes nothing.
        /// </summary>
        public virtual int GroupID {
            get {
                if (null == ParentTroop) {
                    return UnitGroupID;
                }
                return ParentTroop.GroupID;
            }
            set {
                int orgValue = UnitGroupID;
                UnitGroupID = value;
                _isPlayerUnit = TroopUnitUtility.IsPlayerGroup(value, true);
                
                if (orgValue != value) {
                    OnGroupIdChanged?.Invoke(orgValue, value);
                }
            }
        }
        /// <summary>
        /// Cleared in OnDestroy, so subscribers are not kept alive by a destroyed unit.
        /// </summary>
        public Action<int, int> OnGroupIdChanged;


        public NavMeshAgent Agent { get { return _agent; } }

        /// <summary> 授权益　</summary>
        public void OverwriteHeroData(HeroSaveData data){
			if(data == null) return;
            if(null == ParentTroop) return;
            HeroData = data;

            if (null != _health) {
                float woundRatio = ParentTroop.Property("HeroNegativeStatusWound", 0f);
                _health.OrgMaxHP = data.HeroHP.Value;
                // The wound removes a share of the original HP, with a floor of 1. For example,
                // Value 500, Org 400 and wound 0.25 give 500 − 100 = 400.
                _health.MaxHP =  Mathf.Max(1, data.HeroHP.Value - Mathf.RoundToInt(data.HeroHP.Org * woundRatio));
                _health.HP = _health.MaxHP;
            }
            

            // 更新击倒率
            KnockDownRatio = data.HeroKnockDown.Value;
            // 更新自身的韧性数值。
            ResistranceKnockDownRatio = data.HeroKnockDownResist.Value;

            //自身的默认伤培
            DefaultDamage = data.HeroAtk.Value;
            // GetComponentsInChildren without true skips inactive children, so disabled battle
            // components keep their old data.
            if (data.HeroBattleData != null) {
                foreach (IOverwriteBattleData owbd in GetComponentsInChildren<IOverwriteBattleData>()) {
                    owbd.OverwriteBattleData(data.HeroBattleData);
                }
            }
        }

        public void UpdateFlagManData(HeroSaveData data) {
		}

        /// <summary>
        /// OrgMaxHP itself is overwritten, so calls compound: 200 × 1.1 = 220, and a second call
        /// gives 242. HP is refilled to the new maximum each time.
        /// </summary>
        public void UpdateMaxHPByPercent(float percent){
            if(null == _health) return;
            _health.HP = _health.MaxHP = _health.OrgMaxHP = Mathf.RoundToInt(_health.OrgMaxHP * percent);
        }

        ///<summary>重新复制 [部队或者英雄]士兵的属性(攻击力,防御力,移动速度,体力等)</summary>
        public void OverwriteUnitData(Troop troop, HeroSaveData data){
            // Applies a troop soldier's stats. Fatigue from the hero can lower attack, knockdown
            // resistance and maximum HP, depending on the troop property read below.
            if (troop == null || data == null) return;

            // Missing property defaults to true, so soldiers follow the hero's fatigue unless the
            // troop opts out.
            bool effectedByHeroFatigue = troop.Property("HERO_TRAIT_UNIT_AFFECTED_BY_HEROFATIGUE", true); // true: 受到英雄体力的影响

            // With fatigue, the attack loses (1 − CauseDamageRatio) of its original value. For
            // example, Value 30, Org 25 and ratio 0.8 give 30 − 5 = 25.
            this.DefaultDamage = effectedByHeroFatigue ? data.UnitAtk.Value - (1f-troop.CauseDamageRatio) * data.UnitAtk.Org : data.UnitAtk.Value;
            // The "HeroNegativeStatusFragile" value is subtracted from resistance only when
            // fatigue applies.
            this.ResistranceKnockDownRatio = data.UnitKnockDownResist.Value - (effectedByHeroFatigue ? troop.Property("HeroNegativeStatusFragile", 0f):0f);
            this.KnockDownRatio = data.UnitKnockDown.Value;

            if (null != _health) { // 解决单位没有血量导致的NPE错误.
                _health.OrgMaxHP = data.UnitHP.Org;
                float woundRatio = effectedByHeroFatigue ? troop.Property("HeroNegativeStatusWound", 0f):0f;
                // With Value 100, Org 80 and wound 0.5 the maximum becomes 100 − 40 = 60; HP is
                // then refilled to it.
                _health.MaxHP = data.UnitHP.Value - Mathf.RoundToInt(data.UnitHP.Org * woundRatio);
                _health.HP = _health.MaxHP;
            }
            if (data.UnitBattleData != null) {
                foreach (IOverwriteBattleData owbd in GetComponentsInChildren<IOverwriteBattleData>()) {
                    owbd.OverwriteBattleData(data.UnitBattleData);
                }
            }
        }

        /// <summary>
        /// Restores current HP from a save and refreshes the damage texture to match the new
        /// percentage.
        /// </summary>
        public virtual void OverwriteSaveData(TroopUnitSaveData saveData){
            if(null != _health) _health.HP = saveData.UnitCurrentHP;
            if (dmgTexController != null) {
                dmgTexController.TryChangeTexture(_health.Percent);
            }
        }

        /// <summary> 建物単位かどうかを確認する  </summary>
        public virtual bool IsBuilding { get { return TroopUnitType == TroopUnitTypeEnum.BUILDING_UNIT || TroopUnitType == TroopUnitTypeEnum.FIRM_BUILDING_UNIT; } }

        /// <summary> 不滅な建物かどうかを確認する  </summary>
        public virtual bool IsImmortalBuilding { get { return TroopUnitType == TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT; } }


        /// <summary>
        /// Set by OverwriteHeroData; holds the last hero save applied to this unit.
        /// </summary>
        public HeroSaveData HeroData { get; set; }

        /// <summary> 戦闘単位がHeroかどうかに対する照合</summary>
        public virtual bool IsHero { get { return itemInfo.ContainProperty("Hero"); } }

        /// <summary>  小隊の旗手かどうかを調査  </summary>
        public virtual bool IsFlagMan { get { return itemInfo.ContainProperty("FlagMan"); } }

        /// <summary>  単位隊長ですか  </summary>
        public virtual bool IsCaptain { get {
            // A unit without a troop is never captain. The troop marks its captain by GameObject,
            // so the comparison is by object identity.
            if (null == ParentTroop) return false; 
            return ParentTroop.Captain == gameObject; 
        }}


        /// <summary> 基於速度百分比計算當前速度（基於原始速度）</summary>
        /// <param name="percent"> 百分比大小, 可以是正數、負數 </param>
        public virtual void UpdateAgentSpeedByPercent(float percent)
        {
            // Percentages are relative to the original speed and accumulate. With Org 4, +0.25
            // adds 1 to Enhanced and a later −0.25 removes it. m_AgentSpeedPercent tracks the
            // running total for SetAgentSpeed.
            float delta = AgentSpeed.Org * percent;
            AgentSpeed.Enhanced += delta;
            m_AgentSpeedPercent += percent;
            if (null != _agent)
            {
                _agent.speed = AgentSpeed.Value;
            }
        }

        /// <summary>
        /// Running sum of the percentages passed to UpdateAgentSpeedByPercent; starts at 0.
        /// </summary>
        protected float m_AgentSpeedPercent = 0;
        /// <summary> 基於自身速度調整　</summary>
        public void SetAgentSpeed(float speed){
            if(Agent != null) {
                Agent.speed = speed * (1+m_AgentSpeedPercent);
            }
        }

        /// <summary>  navmeshagentの設定  </summary>
        public virtual bool AgentIsStopped { get {
          // Reports stopped whenever the agent is missing or disabled, or the troop is missing or
          // disabled. Setting only takes effect on the controlling client with an enabled agent.
          if (null == _agent || _agent.enabled == false || null == ParentTroop  || !ParentTroop.TroopEnabled)
          {                    
              return true;
          }
          return _agent.isStopped;
        } set {
            if(null!=_agent && InChargeOfThisView && true == _agent.enabled) _agent.isStopped = value;
        }}

        /// <summary> AI移动位置重置</summary>
        public void AgentResetPath(){
            // Guarded by AgentHasPath, so ResetPath is never called on a missing or disabled
            // agent.
            if(AgentHasPath) _agent.ResetPath();
        }
        /// <summary> 自身NavMeshAgent是否在OffMeshLink上 </summary>
        public virtual bool AgentIsOnOffMeshLink{get{
            if(null == _agent || _agent.enabled == false) return false;
            return _agent.isOnOffMeshLink;
        }}
        /// <summary> 自身NavMeshAgent是否在寻路中还没有计算完毕</summary>
        public virtual bool AgentHasPath{get{
            if(null == _agent || _agent.enabled == false) return false;
            // Counts a pending path as a path, so a move that is still being computed is not
            // treated as idle.
            return _agent.hasPath || _agent.pathPending;
        }}
        /// <summary>单位可以直接配置的AOB attached AI属性值</summary>
        public virtual Vector3 AgentPosition{get{
			// When the network manager has map info, the agent's transform is used even if the
			// agent is disabled. Otherwise a disabled agent falls back to MassCenter. Subtracting
			// baseOffset turns the agent's pivot into a foot position.
			if(Singleton<SWSNetworkManager>.shared.CurMapInfo != null){ // in instane map is not wise like navmesh on navmesh-link
				return null!=_agent ? (_agent.transform.position - Vector3.up*_agent.baseOffset) : MassCenter;
			}
			return (null == _agent || _agent.enabled == false) ? MassCenter : (_agent.transform.position - Vector3.up*_agent.baseOffset);
        }}

        /// <summary>AOB属性</summary>
        public virtual float Mass { get { return  null!=_rig ? _rig.mass : 1f; } }

        /// <summary> 单位优先级数值 </summary>
        public int AgentAvoidancePriority
        {
            // Returns 0 and ignores writes when there is no agent.
            get
            {
                if (null != _agent)
                {
                    return Agent.avoidancePriority;
                }
                return 0;
            }
            set
            {
                if (null != _agent)
                {
                    _agent.avoidancePriority = value;
                }
            }
        }

        /// <summary>  具有負責的対象範囲及び該当範囲のCenterPointを选议する  </summary>
        public virtual Vector3 MassCenter { get {
            // Half the agent height above the pivot, scaled by world Y scale: height 2 at scale
            // 1.5 gives 1.5 up. Without an agent it is the pivot itself.
            if(null == Agent) return transform.position;
            return transform.position + Vector3.up*Agent.height/2 * transform.lossyScale.y;
        } }

        /// <summary>  単位状態  </summary>
        public virtual bool CanBeLockedAndAttackedByAllies { get { return false; } }

        /// <summary>  ユニットが敵から発見されているかどうか  </summary>
        public virtual bool CanBeDetected { get { return true; } }
        public IUnitHealth Health { get { return _health; } }
        /// <summary>
        /// The gate for authoritative work. Health changes, knockbacks, falls and destruction run
        /// only where the network manager reports this view as controlled.
        /// </summary>
        public bool InChargeOfThisView { get {
                return Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view);
        } }

        /// <summary>
        /// False without a health component, so such units are skipped by the damage, fall and
        /// knockback logic.
        /// </summary>
        public virtual bool IsUnitAlive { get {
            if(null == _health) return false;
            return _health.IsUnitAlive;
        } }

        /// <summary>  判断単位位置是否已经到了目标位置的范围内了  /// </summary>
        public virtual bool IsWithinTroopDestination(float distanceTolerance)
        {
            // Needs a ParentTroop. Squared distances avoid a square root: a tolerance of 0.5
            // accepts a squared distance up to 0.25.
            float sqrdis = (transform.position - (ParentTroop.Destination + PositionOffsetInTroop)).sqrMagnitude;
            return sqrdis <= distanceTolerance * distanceTolerance;
        }

        #endregion

        #region Functions

        /// <summary> 获取指定的光标对象 </summary>
        public CursorData GetCursor(CursorDataTypeEnum cursorType)
        {
            // Returns null when no cursor data was found in Awake or supplied by CursorCurrent.
            if(null == CursorData) return null; 

            return CursorData.GetCursor(cursorType);
        }

        

        // Find necessary components from child gameobjects  //　　生成以后马上实施，不是开始时的处理。
        protected virtual void Awake()
        {
            // Runs once on creation. It fills in missing cursor and sound components, caches the
            // network view and physics parts, disables the agent on copies this client does not
            // control, records the original stats, wires the knockdown callbacks, activates the
            // detectors, and finally calls OnAwake for subclasses.
            CursorData = GetComponentInChildren<TroopUnitCursorData>();
            if (null == this.CursorData)
            {
                // Falls back to the cursor set registered for this unit type, with MELEE as the
                // default type.
                this.CursorData = CursorCurrent.Current.GetData(TroopUnitType, TroopUnitTypeEnum.MELEE);
            }

            // Immortal buildings get no sound component; every other type receives one plus its
            // default sound set.
            if(TroopUnitType != TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT) {
                if (null== GetComponent<AnimationEventPlaySound>()) {
                    gameObject.AddComponent<AnimationEventPlaySound>();
                }
                AnimationEventPlaySound.LoadDefaultSoundPlayerForUnit(this);
            }

            m_view = GetComponent<PhotonView>();

            if (null == dmgTexController) {
                dmgTexController = GetComponentInChildren<UnitDamageTextureController>();
            }

            if (null != SpriteSelected)
            {
                // Each unit gets its own copy of the selection sprite, parented to it and hidden
                // until selection.
                _SpriteSelected = Instantiate(SpriteSelected);
                _SpriteSelected.transform.SetParent(transform);
                _SpriteSelected.transform.localPosition = Vector3.up * 0.01f;
                _SpriteSelected.SetActive(false);
                _SpriteSelectedIndicator = _SpriteSelected.GetComponent<UnitselectedIndicator>();
                if (null != _SpriteSelectedIndicator)
                {
                    _SpriteSelectedIndicator.Tu = this;
                }

                // Subscribed only when a sprite exists, so the sprite hides on death.
                OnUnitDeath += (Vector3 c) =>
                {
                    _SpriteSelected.SetActive(false);
                };
            }


            _itemInfo = GetComponent<ItemInfo>();
            if(null == _itemInfo) _itemInfo = gameObject.AddComponent<ItemInfo>();

            _health = GetComponentInChildren<IUnitHealth>();
			_rig = GetComponent<Rigidbody>();
            _col = GetComponent<Collider>();

            _agent = GetComponentInChildren<NavMeshAgent>();
			UnitPathFindingRef = GetComponentInChildren<UnitPathFinding>();
            // Remote copies keep the agent disabled, so only the controlling client path-finds for
            // this unit.
            if (!InChargeOfThisView && null!=_agent){
                _agent.enabled = false;
            }
            if(null != _rig) m_OrgMass = _rig.mass;

            _anim.Init(this.gameObject);
			
            // These are captured from the inspector before any hero or save data can overwrite
            // them.
            _orgKnockDownRatio = KnockDownRatio;
            _orgResistranceKnockDownRatio = ResistranceKnockDownRatio;
            _OrgDefaultDamage = DefaultDamage;

            this.BattleMgr = GetComponentInChildren<TroopUnitBattleMgr>();
            this.TroopUnitRadar = GetComponentInChildren<TroopUnitDetectTargetsBase>();

            if (null != _agent){
                if (null != _SpriteSelected) {
                    // Lowers the selection ring by baseOffset, so it sits at the feet rather than
                    // the agent pivot.
                    _SpriteSelected.transform.localPosition -= Vector3.up * _agent.baseOffset;
                }
                // Agent speed scales with the unit's X scale: 3.5 at scale 2 becomes 7, and that
                // scaled value becomes AgentSpeed.Org.
                _agent.speed *= transform.localScale.x;
                this.AgentSpeed.Org = _agent.speed;
                // A bitwise AND removes every road-block area from the agent's allowed areas.
                _agent.areaMask &= NavMeshExtensions.GetValidAreaMaskExcludeAllRoadBlockAreas();
			}
			else if(null != _SpriteSelected)
            {
                // Units without an agent keep the ring at a fixed small lift, with no offset to
                // correct.
                _SpriteSelected.transform.localPosition = Vector3.up * 0.02f;
            }

			// Holds the agent stopped on every tick of a knockdown, even if other code restarts
			// it.
			_easeKnockDown.OnEasing += delegate(float percent)
			{
                if(!InChargeOfThisView)return;
                if(null != _agent) _agent.isStopped = true;
			};

			// Ends a knockdown on the controlling client. It sets IsKnockDownStatus to false and
			// re-enables the agent unless physics owns the unit. It then restores the original
			// speed, restarts the battle component with no aim, plays Idle, resets possession
			// stamina and sets the animation speed back to 1.
			_easeKnockDown.OnFinish += delegate ()
			{
                if(!InChargeOfThisView) return;
                IsKnockDownStatus = false;

                // An agent must stay off while PhysicsEnable is true, or it would fight the
                // Rigidbody.
                if (null != _agent && !PhysicsEnable)
                {
                    _agent.enabled = (true);
                }

                if(null != _agent )SetAgentSpeed(AgentSpeed.Org);

                if (null != TroopUnitBattle)
                {
                    AgentIsStopped = false;
                    TroopUnitBattle.enabled = (true);

                    TroopUnitBattle.StartBattle();
                    TroopUnitBattle.AimStatus = TroopUnitBattleBase.AimingStatus.None;
                }

                PunSetTrigger("Idle");
                ResetPossessStatus();

                PunSetSpeed(1);
			};

            TroopUnitDetectTargetsBase[] arrDetect = GetComponentsInChildren<TroopUnitDetectTargetsBase>();
            if (null != arrDetect) {
                // Detectors are activated last-to-first, each with −1 as the second argument.
                for (int i = arrDetect.Length - 1; i >= 0; --i) {
                    DetectMgr.Activate(arrDetect[i], -1);
                }
            }
			
            ActionMgr = GetComponentInChildren<TroopUnitActionMgr>();

            // Subclass hook that runs after all base setup, so cached components are already
            // available.
            OnAwake();
        }
        protected virtual void OnAwake()
        {
        }

        /// <summary>
        /// Stops this unit's coroutines and leaves its troop. A local troop removes it with false
        /// and a remote troop with true. OnGroupIdChanged is cleared last.
        /// </summary>
        protected virtual void OnDestroy()
        {
            StopAllCoroutines();
            if(null != ParentTroop)
            {
                if (ParentTroop.IsLocalTroop)
                {
                    ParentTroop.RemoveUnit(this, false);
                }
                else
                {
                    ParentTroop.RemoveUnit(this, true);
                }
            }
            OnGroupIdChanged = null;
        }

        // Use this for initialization
        protected virtual void Start()
        {
            // Uses the assigned troop or the nearest Troop up the hierarchy. A parent whose
            // IsRealTroop is false is ignored.
            Troop troop = ParentTroop;
            if (null == troop)
            {
                troop = GetComponentInParent<Troop>();
                if (null != troop && troop.IsRealTroop == false) {
                    troop = null;
                }
            }
            if(troop != null)
            {
                ParentTroop = troop;
                // The setter caches _isPlayerUnit for the troop's group and may raise
                // OnGroupIdChanged.
                this.GroupID = ParentTroop.GroupID;
                TroopUnitColor = GetComponentInChildren<TroopUnitColor>();
            }
            if(_agent != null && InChargeOfThisView)
            {
                // Snaps the agent to the transform before any path is set, so a unit placed by
                // code does not start from a stale agent position.
                _agent.Warp(transform.position);
                if(null != ParentTroop)
                {
                    if (ParentTroop.TroopEnabled)
                    {
                        _agent.enabled = (true);
                    }
                    
                    if(null != ParentTroop.Agent)
                    {
                        // A unit created while its troop is already moving joins the move, heading
                        // to the troop's destination plus its own formation offset.
                        if (ParentTroop.Agent.hasPath || ParentTroop.Agent.pathPending)
                        {
                            _agent.SetDestination(ParentTroop.Agent.destination + PositionOffsetInTroop);
                        }
                    }
                }
            }
            // Single-player units with view ID 0 get one allocated, so RPC-style paths and
            // GetViewID work offline.
            if(null != m_view && 0 == m_view.ViewID && Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PhotonNetwork.AllocateViewID(m_view);
            }
        }

        /// <summary>
        /// Raises the event on this client only; PunCommonEvent is the networked variant.
        /// </summary>
        public virtual void SendCommonEvent(string cmd, object w, object l) {
            OnCommonEvent?.Invoke(cmd, w, l);
        }

        /// <summary> 设置AI移动目标位置 </summary>
        public virtual void SetDestinationIfNecessary(Vector3 pos, bool instant_calpath, float tolerance)
        {
            if (_agent == null || !_agent.enabled) return;
            if (IsOperator)
            {
                // AI用単位をオペレーティングしている、単位の移動が現在の位置にロックされているため、移動できなくなっている。
                return;
            }

            if (!IsUnitAlive) return;
            // 領兵が解体されていて、自動的にParent無しになった可能性があり、もうこの領兵の移動位置を更新する必要がない。
            if (null != ParentTroop && !ParentTroop.TroopEnabled) return;

            if ((_agent.destination - pos).sqrMagnitude >= tolerance * tolerance)
            {
                if (instant_calpath)
                {
                    NavMeshPath path = new NavMeshPath();
                    _agent.CalculatePath(pos, path);
                    _agent.SetPath(path);
                }
                else
                {
                    _agent.destination = pos;
                }
            }
        }
        /// <summary>
        /// Same as SetDestinationIfNecessary, but while the target is beyond radarRadius and more
        /// than 5 units of path remain, the tolerance grows to a third of the remaining distance.
        /// With 30 units left, target shifts under 10 are ignored.
        /// </summary>
        public virtual void SetDestinationIfNecessaryRangerUnitVersion(Vector3 pos,float radarRadius ,bool instant_calpath = false, float tolerance = 0.1f)
        {
            if (_agent == null || !_agent.enabled) return;
            if (IsOperator)
            {
                // AI用単位をオペレーティングしている、単位の移動が現在の位置にロックされているため、移動できなくなっている。
                return;
            }

            if (!IsUnitAlive) return;
            // 領兵が解体されていて、自動的にParent無しになった可能性があり、もうこの領兵の移動位置を更新する必要がない。
            if (null != ParentTroop && !ParentTroop.TroopEnabled) return;

            if((transform.position - pos).magnitude >= radarRadius && _agent.remainingDistance > 5)
            {
                tolerance = _agent.remainingDistance/3;
            }
            
            if ((_agent.destination - pos).sqrMagnitude >= tolerance * tolerance)
            {
                if (instant_calpath)
                {
                    NavMeshPath path = new NavMeshPath();
                    _agent.CalculatePath(pos, path);
                    _agent.SetPath(path);

                }
                else
                {
                    _agent.destination = pos;
                }
            }
        }

        /// <summary>
        /// Moves the unit toward pos plus, by default, its formation offset. When allowed, it first
        /// copies the troop agent's speed and acceleration so the unit keeps pace. The agent's
        /// rotation update is forced back on for every accepted move.
        /// </summary>
        public virtual void SetDestination(Vector3 pos, bool useTroopOffset=true, bool useTroopAgentValue=true, bool instant_calpath = false)
        {
            if (_agent == null || !_agent.enabled) return;
            if (IsOperator) {
                // AI用単位をオペレーティングしている、単位の移動が現在の位置にロックされているため、移動できなくなっている。
                return;
            }
            if (!IsUnitAlive) return;

            // let unit set destination itself.
            if (null != ParentTroop && !ParentTroop.TroopEnabled) return;

            bool linked = AgentIsOnOffMeshLink;
            _agent.updateRotation = (true);

            // Units with zero original speed never take the troop's speed, so a stationary unit
            // stays stationary.
            if (AgentSpeed.Org > 0) {
                // できるだけ　部隊のスピードが使われるー＞速度調整の正しい修正方法
                if (null != ParentTroop && null != ParentTroop.Agent && useTroopAgentValue && ParentTroop.Agent.speed > 0 && null == ParentTroop._inTent
                 && null != ParentTroop.Agent && ParentTroop.Agent.speed > 0
                    ) {
                    // Skipped while the troop is in a tent or its agent is stopped with zero
                    // speed.
                    SetMaxSpeed(ParentTroop.Agent.speed, ParentTroop.Agent.acceleration);
                }
            }
            

            if (useTroopOffset) {
                pos = pos + PositionOffsetInTroop;
            }

            if (instant_calpath)
            {
                NavMeshPath path = new NavMeshPath();
                _agent.CalculatePath(pos, path);
                _agent.SetPath(path);
                return;
            }
            _agent.destination = pos;
        }

        /// <summary>
        /// Needs an agent; acceleration is changed only when given.
        /// </summary>
        public void SetMaxSpeed(float speed, float ? acceleration = null){
            _agent.speed = speed;
            if (acceleration.HasValue) {
                _agent.acceleration = acceleration.Value;
            }
        }

        public TroopCommandEnum UnitCommand;
        public object UnitCommandParamW;
        public object UnitCommandParamL;

        /// <summary>
        /// Stores the command and its two parameters for the unit's AI to read.
        /// TroopCommandFinished becomes false unless the unit carries an item.
        /// </summary>
        public void ExecuteCommand(TroopCommandEnum order, object w, object l)
        {
            if (null != CarryingItem) {
                TroopCommandFinished = true;
            }
            else {
                TroopCommandFinished = false;
            }
            UnitCommand = order;
            UnitCommandParamW = w;
            UnitCommandParamL = l;
        }

        /// <summary>
        /// True while a CoKnockBack coroutine is running; each exit path of that coroutine clears
        /// the handle.
        /// </summary>
        public bool IsInKnockBackStatus{ get{ return null != _lastKnockBack; } }

		Coroutine _lastKnockBack = null;
        /// <summary>
        /// Slides the unit along the ground over duration seconds. It aborts for dead units, units
        /// without an enabled agent and operators. The distance shrinks by the
        /// "KeyAbilityResistKnockBack" property: resistance 0.4 turns 2 m into 1.2 m. A zero
        /// duration warps at once.
        /// </summary>
        protected IEnumerator CoKnockBack(Vector3 dir, float distance, float duration, bool changeRotation, bool playAnimation)
        {
            if (!IsUnitAlive)
            {
                _lastKnockBack = null;
                yield break;
            }
            if(null == Agent || Agent.enabled == false) {
                _lastKnockBack = null;
                yield break;
            }
            if (IsOperator)
            {
                _lastKnockBack = null;
                yield break;
            }
            // 僧人
            float knockbackResistance = itemInfo?.GetProperty("KeyAbilityResistKnockBack", 0f) ?? 0f;
            distance = (1f - knockbackResistance) * distance;

            dir = dir.normalized;

            Vector3 posTarget = transform.position + dir * distance;
            NavMeshHit nmh = new NavMeshHit();
            // A NavMesh raycast toward the target stops at the first blocking edge, so the unit
            // cannot be pushed off the mesh.
            if (Agent.Raycast(transform.position + dir * distance, out nmh))
            {
                posTarget = nmh.position;
            }

			if (duration <= 0)
			{
                _agent.Warp(posTarget);
                _lastKnockBack = null;
                yield break;
			}

            float timer = 0;

            if (playAnimation)
            {
                // The KnockBack trigger is skipped while a knockdown is running, so it cannot
                // override the knockdown animation.
                if (_easeKnockDown.IsFinished)
                {
                    PunSetTrigger("KnockBack");
                }

                if (IsPossess)
                {
                    _anim.AnimSingle.speed = 1;
                    PunSetSpeed(1);

                    var uas = GetComponentInChildren<UnitAnimationSteadyAttackEvent>();
                    if (null != uas)
                    {
                        uas.RestAnimationSetting();
                    }
                }
            }
            // Status 1 is held for the slide and set back to 0 when the slide ends.
            PunSetInteger("Status", 1);
            
            Vector3 newPos = Vector3.zero;

            Vector3 posStart = transform.position;
			while(timer < duration)
			{
                if(_agent.enabled == false) break;
				 
				// The fraction is timer/duration, and the loop stops once the timer reaches
				// duration. With 0.2 s at 0.05 s frames the warps land at 0, 0.25, 0.5 and 0.75 of
				// the way.
				newPos = Vector3.Lerp(posStart, posTarget, timer/duration);

				// Dividing the velocity each frame keeps the agent's own steering from adding to
				// the scripted slide.
				_agent.velocity /= 10;
				_agent.Warp(newPos);
				timer += Time.deltaTime;
				yield return null;
			}

            _lastKnockBack = null;
            PunSetInteger("Status", 0);

            
            // Speed is restored only when no knockdown is active; the knockdown's finish callback
            // handles that case.
            if (_easeKnockDown.IsFinished && null != _agent)
            {
                SetAgentSpeed(AgentSpeed.Org);
            }
            _anim.SetSpeed(1);

            if (null != TroopUnitBattle)
            {
                TroopUnitBattle.AimStatus = TroopUnitBattleBase.AimingStatus.None;
            }
        }

        /// <summary>
        /// Waits, then waits for the physical fall to end. Building types turn on gravity and drop
        /// to fall_to_pos, which they require, and are then destroyed by full-HP damage. Other
        /// types wait until their vertical speed drops below 0.05. Surviving units take the fall
        /// damage, return to navigation on the nearest NavMesh point and resume battle.
        /// </summary>
        protected IEnumerator CoFallPhy(float duration, float damage, Vector3? fall_to_pos = null)
        {
            // 经过物理系统完整模拟的结果
            Vector3 velocity = _rig.velocity;
            velocity.y = 0;

            yield return new WaitForSeconds(duration);

            float orgY = transform.position.y;
            switch (TroopUnitType)
            {
                case TroopUnitTypeEnum.BUILDING_UNIT:
                case TroopUnitTypeEnum.FIRM_BUILDING_UNIT:
                case TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT:
                    _rig.useGravity = (true);
                    UnitFallWhenGroundBroken ufwgb = GetComponentInChildren<UnitFallWhenGroundBroken>(true);
                    if (ufwgb){
                        ufwgb.UnitFall(fall_to_pos.Value);
                    }
                    while(true){
                        if(transform.position.y < fall_to_pos.Value.y){
                            transform.position = new Vector3(transform.position.x, fall_to_pos.Value.y, transform.position.z);
                            // Damage equal to current HP kills the building once it passes the
                            // target height.
                            TakeDamage(_health.HP, null, DamageTypeEnum.NONE);
                            break;
                        }
                        yield return null;
                    }
                    break;
                default:
                    while (true) {
                        if (!IsUnitAlive) {
                            // A unit that died mid-fall keeps only Y rotation locked and the
                            // coroutine ends with no recovery.
                            _rig.constraints = RigidbodyConstraints.FreezeRotationY;
                            yield break; // 上で地殻変動でHPが０なので、後続を進む必要がない
                        }
                        if (Mathf.Abs(_rig.velocity.y) < 0.05f) {
                            break;
                        }
                        yield return null;
                    }
                    break;
            }

            // Handing control back to the agent happens before damage, so a unit killed by the
            // fall is left alone by the death code.
            PhysicsEnable = false;





            if (IsUnitAlive) {
                TakeDamage(damage, null, DamageTypeEnum.NONE);
            }

            if (!IsUnitAlive) yield break;

            // Only falls of 1 m or more raise "DropEnd".
            if (Mathf.Abs(transform.position.y - orgY) >= 1) {
                // event with 1m fall height, build world fall effect
                OnCommonEvent?.Invoke("DropEnd", null, null);
            }

            if (null != _agent) {
                _agent.enabled = true;
                NavMeshHit nmh;
                // Snaps to the NavMesh within 2 m, or else warps in place.
                if (NavMesh.SamplePosition(transform.position, out nmh, 2, _agent.areaMask)) {
                    _agent.Warp(nmh.position);
                }
                else {
                    _agent.Warp(transform.position);
                }
            }
            if (null != _rig) _rig.mass = m_OrgMass;
            // A captain drags the troop's agent to its landing spot, so the troop's anchor follows
            // it.
            if (IsCaptain && null != ParentTroop && null != ParentTroop.Agent) {
                ParentTroop.Agent.Warp(transform.position);
            }


            // 落ちた単位は、ParentTroop.Destination と PositionOffsetInTroop　を参考する必要があって、新しいDestine属性を計算し,
            // （今後は、）AIAgentのスピードも変更する可能性があるかもしれない。
            BattleMgr.ForceStartBattle();
            // Needs a ParentTroop: the unit walks back to the troop destination plus its own
            // offset.
            _agent.SetDestination(ParentTroop.Destination + PositionOffsetInTroop);
        }

        /// <summary>
        /// Calls InterruptEffect on every ability worker in children. Exceptions are swallowed so
        /// the flag is always restored. With no workers the flag is never touched.
        /// </summary>
        public void InterruptAbility(){
            ITroopAbilityWorkerThread[] tawt = GetComponentsInChildren<ITroopAbilityWorkerThread>();
            if (null == tawt || 0 == tawt.Length) return;

            m_bPatchRestartBattleAfterAbilityInterruption = false;
            try{
                foreach(var t in tawt){
                    if(null != t) t.InterruptEffect();
                }
            }
            catch{
            }
            m_bPatchRestartBattleAfterAbilityInterruption = true;
        }

        /// <summary>
        /// True means the unit is dead, already falling or has just started a fall; false means it
        /// stands on the grid. Damage is 50 per whole grid level fallen, and Mathf.RoundToInt
        /// rounds halves to even. With a grid height of 1, a drop of 2.4 gives 100 and a drop of
        /// 2.5 also gives 100.
        /// </summary>
        public bool FallIfNecessary(){
            if(!IsUnitAlive) return true;
            if(IsFalling) return true;

            float nearestBaseLine = Singleton<MapGridMgr>.shared.GridHeight(transform.position);
            float fallHeight = transform.position.y - nearestBaseLine;
            if (fallHeight > 0.2f) {
                // used by auto-calc distance, if fall distance > grid.Height down to the nearest grid
                UnitFallAutoCalDistance(50 * Mathf.RoundToInt(fallHeight / GameUtility.GridSize.y));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Covers both fall styles: physics falls through PhysicsEnable and manual falls through
        /// the stored coroutine handle.
        /// </summary>
        public bool IsFalling{get{
            return IsUnitAlive && (PhysicsEnable || null != m_lastCoFallManually);
        }}

        
        /// <summary>
        /// Starts the manual fall directly in single-player, or on the controlling client online;
        /// other clients do nothing here.
        /// </summary>
        public void UnitFallAutoCalDistance(float damage){
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                Internal_PunRPCUnitFallAutoCalDistance(damage);
                return;
            }
            if(InChargeOfThisView){
                Internal_PunRPCUnitFallAutoCalDistance(damage);
            }
        }
        [PunRPC]
        public void Internal_PunRPCUnitFallAutoCalDistance(float damage){
            try
            {
                // Ignored for dead units, IBuildingCanFallDown buildings, units already under
                // physics, and units parented to anything other than the scene root or "Duplicated
                // Map".
                if (!InChargeOfThisView) return;

				if (!IsUnitAlive) return;
                // ドロー船がグリッドによって自動落下する
                if (this is IBuildingCanFallDown) return;
                if (PhysicsEnable) return;  // 已经启用物理系统
                if (null != transform.parent && transform.parent.name != "Duplicated Map") return; // 単位のスポーンが地図の上に行われるかどうか

                // 纯手动落下模拟下落，因为物理模拟下落会因为碰撞碰撞等情况会导致落入空气中。土中等。

                InterruptAbility();

                if (null != BattleMgr ) BattleMgr.StopBattle(true);
                // Only one manual fall runs at a time; a repeat call while falling is ignored.
                if(null == m_lastCoFallManually){ // !IsFalling
                    m_lastCoFallManually = StartCoroutine(CoFalllAutoCalDistance(damage));
                }
            } catch { }
        }

        private Coroutine m_lastCoFallManually;

        /// <summary> 默认重力 -20, 通过二次方公式运动计算下落的距离</summary>
        IEnumerator CoFalllAutoCalDistance(float damage){
            float speed = 0f;
            bool shouldExit = false;
            float fallDistance = (transform.position.y - Singleton<MapGridMgr>.shared.GetHeightBelowPosition(transform.position));
            if(null != _agent) _agent.enabled = false;

            // A zero distance can mean the grid height was not yet updated, so it waits 0.05 s and
            // measures again with GridInfo.
            if(Mathf.Approximately(fallDistance, 0f)){
                yield return new WaitForSeconds(0.05f);
                fallDistance = transform.position.y - Singleton<MapGridMgr>.shared.GridInfo(transform.position).Height;
            }

            while (fallDistance > 0){
                if(null != _agent) _agent.enabled = false;
                speed += Mathf.Abs(Physics.gravity.y * Time.deltaTime);

                float distance = speed * Time.deltaTime;
                if (fallDistance - distance <= 0) {
                    distance = fallDistance;
                    fallDistance = 0;
                    shouldExit = true;
                }
                else {
                    fallDistance -= distance;
                }
                transform.position -= new Vector3(0, distance, 0);

                // When the measured drop is used up, the grid below is checked again. If the unit
                // is still 0.1 or more above it, that gap is added and the fall continues, which
                // handles ground that kept breaking.
                if (shouldExit) {
                    float gridHeight = transform.position.y - Singleton<MapGridMgr>.shared.GridInfo(transform.position).Height;
                    if (gridHeight < 0.1f) {
                        break;
                    }
                    shouldExit = false;
                    fallDistance += gridHeight;
                }
                yield return null;
            }


            // Cleared before the damage, so IsFalling is false when death or recovery code runs.
            m_lastCoFallManually = null;
            if (IsUnitAlive) {
                TakeDamage(damage, null, DamageTypeEnum.NONE);
            }
            if (!IsUnitAlive) yield break;

            NavMeshHit nmh;
            RaycastHit hit;
            // Casts 1 m down from 0.5 m above the unit against Ground and TransparentFX. If
            // nothing is hit, it snaps to the NavMesh within 5 m.
            int layerMask = LayerMask.GetMask("Ground","TransparentFX"); // ※負荷の問題は見られつつ
            if (!Physics.Raycast(transform.position + Vector3.up * 0.5f, -Vector3.up, out hit, 1, layerMask)) {
                if (null != _agent && NavMesh.SamplePosition(transform.position, out nmh, 5, _agent.areaMask))
                    transform.position = nmh.position;
            }
            //　　在无尽pvp模式地面破碎中，单位还不能快速潜行，避免强制潜下去单位穿模或者卡住，地面破碎动画结束，单位持续下潜后，自动播放地上破碎结束播放的声音。
            OnCommonEvent?.Invoke("DropEnd", null, null);

            yield return new WaitForSeconds(0.5f);

            // 如果BattleMgr获取了新的落地命令， m_lastCoFallManually 将置空，这一环节下面的代码不执行。
            if(null == m_lastCoFallManually) {
                if (null != _agent) {
                    Vector3 origPos = transform.position;
                    _agent.enabled = true;
                    NavMeshHit hinfo;
                    if(NavMesh.SamplePosition(origPos, out hinfo, 5, _agent.areaMask)) {
                        _agent.Warp(hinfo.position);
                    }
                    else {
                        _agent.Warp(origPos);
                    }
                }
                if (IsCaptain && null != ParentTroop && null != ParentTroop.Agent) {
                    ParentTroop.Agent.Warp(transform.position);
                }

                // Battle restarts for everyone. A possessed unit is stopped again for the player
                // to control; others return to the troop destination plus offset, which needs a
                // ParentTroop.
                BattleMgr?.ForceStartBattle();
                if(IsPossess){
                    BattleMgr.StopBattle(false);
                }
                // 落ちた単位は、ParentTroop.Destination と PositionOffsetInTroop　を参考する必要があって、新しいDestine属性を計算し,
                // （今後は、）AIAgentのスピードも変更する可能性があるかもしれない。
                else _agent.SetDestination(ParentTroop.Destination + PositionOffsetInTroop);
            }
        }


        /// <summary>
        /// Physics-based fall, run only on the controlling client and ignored if physics already
        /// owns the unit. It cancels a manual fall, interrupts abilities, freezes rotation and
        /// horizontal position, and raises the mass to 100000. CoFallPhy later restores the
        /// original mass.
        /// </summary>
        public void Fall(Vector3 velocity, float waitDuration, float damage, Vector3? fall_to_pos = null)
        {
            if (!InChargeOfThisView) {
                return;
            }
            if (PhysicsEnable) return;
            if (null != m_lastCoFallManually){
                StopCoroutine(m_lastCoFallManually);
                m_lastCoFallManually = null;
            }

            InterruptAbility();
            _rig.constraints = (RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ);
            PhysicsEnable = (true);
            _rig.velocity = velocity;
            _rig.mass = 100000;
            BattleMgr.StopBattle(true);
            StartCoroutine(CoFallPhy(waitDuration, damage, fall_to_pos));
        }
		
        // 技能缩小攻击范围用
        public void PunUpdateUnitScale(Vector3 orgScale, Vector3 newScale)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunUpdateUnitScale(orgScale, newScale);
            }
            else
            {
                m_view.RPC("Internal_PunUpdateUnitScale", RpcTarget.All, orgScale, newScale);
            }
        }

        [PunRPC]
        public void Internal_PunUpdateUnitScale(Vector3 orgScale, Vector3 newScale)
        {
            // A unit with an IUnitScaler delegates to it. Otherwise the scale is multiplied per
            // axis: orgScale (1,2,1) with newScale (0.5,0.5,0.5) gives (0.5,1,0.5).
            IUnitScaler scaler = GetComponentInChildren<IUnitScaler>();
            if (null != scaler)
            {
                scaler.ApplyScaler(newScale);
            }
            else
            {
                this.transform.localScale = Vector3.Scale(orgScale, newScale);
            }
        }

        /// <summary>
        /// Nothing happens when SupportKnockDown is false or the unit is a CARRIER or SIEGE type.
        /// Otherwise every client runs Internal_PunKnockDown.
        /// </summary>
        public void PunKnockDownUnit(Vector3 dir, float distance, float duration, bool playAnimation = true)
        {
            if (!SupportKnockDown()) {
                return;
            }
            if (      TroopUnitType == TroopUnitTypeEnum.CARRIER || 
                TroopUnitType == TroopUnitTypeEnum.SIEGE) {
                return;
            }
            
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunKnockDown(dir, distance, duration, playAnimation);
            }
            else
            {
                m_view.RPC("Internal_PunKnockDown", RpcTarget.All, dir, distance, duration, playAnimation);
            }
        }

        [PunRPC]
        public void Internal_PunKnockDown(Vector3 dir, float distance, float duration, bool playAnimation)
        {
            // The animation triggers play on every client; the rest runs only where the unit is
            // controlled.
            if (playAnimation)
            {
                _anim.ResetTrigger("KnockBack");
                _anim.SetTrigger("KnockDown");
				_anim.SetInteger("AttackIndex",-1);
                _anim.SetSpeed(1);
            }

			if (!InChargeOfThisView) return;

            // A knockdown already in progress is not restarted or extended by a second one.
            if (!_easeKnockDown.IsFinished) return;
		
            if (IsPossess)
            {
                var uas = GetComponent<UnitAnimationSteadyAttackEvent>();
                if (null != uas)
                {
                    uas.RestAnimationSetting();
                }
            }

            // Starts the stun timer for the full duration and disables the battle component; the
            // ease's finish callback re-enables it.
            _easeKnockDown.StartEasing(duration, LORVIRAEase.EaseType.linear);
            IsKnockDownStatus = true;
            TroopUnitBattle.StopBattle(false);
            TroopUnitBattle.enabled = (false);

            // Passes false for playAnimation, since the KnockDown trigger was already set above.
            OnKnockBack(dir, distance, duration, true, false);
        }

        public void PunKnockBack(Vector3 dir, float distance, float duration, bool changeRotation, bool playAnimation = true)
        {
            // Carriers and siege units are never knocked back.
            if (TroopUnitType == TroopUnitTypeEnum.CARRIER || TroopUnitType == TroopUnitTypeEnum.SIEGE) {
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunKnockBack(dir, distance, duration, changeRotation, playAnimation);
            }
            else
            {
                m_view.RPC("Internal_PunKnockBack", RpcTarget.All, dir, distance, duration, changeRotation, playAnimation);
            }
        }
        [PunRPC]
        public void Internal_PunKnockBack(Vector3 dir, float distance, float duration, bool changeRotation, bool playAnimation)
        {
            if (!InChargeOfThisView) return;
            OnKnockBack(dir, distance, duration, changeRotation, playAnimation);
        }
        /// <summary>
        /// Cancels any running knockback and starts a new one. It first probes the ground under the
        /// landing point at half the agent's height. If ground is hit deeper than max(1, three
        /// times the scaled agent height), a 30% roll turns the push into a physical Fall with 50
        /// damage instead of a slide.
        /// </summary>
        public virtual void OnKnockBack(Vector3 dir, float distance, float duration, bool changeRotation, bool playAnimation = true)
        {
            dir = dir.normalized;
            // Units already under physics ignore knockback; the physics fall owns their movement.
            if (PhysicsEnable) return;

            if(null != _lastKnockBack) StopCoroutine(_lastKnockBack);
            RaycastHit rch;
            LayerMask lm = LayerMask.GetMask("Ground");
            Vector3 knowbackTagetPos = transform.position + GameUtility.HorizonOffset(dir, Vector3.zero).normalized * distance + Vector3.up * _agent.transform.lossyScale.y * _agent.height / 2;
            if (Physics.Raycast(knowbackTagetPos, Vector3.down, out rch, 2, lm)
                              && rch.distance > Mathf.Max(1, _agent.height * _agent.transform.lossyScale.y * 3)
                              && UnityEngine.Random.Range(0f, 100f) < 30f)
            {
                // Launch speed is distance over duration, with a minimum of 1.6 m: 1 m in 0.2 s
                // gives 8 along dir.
                Fall(dir * Mathf.Max(distance, 1.6f) / duration, duration, 50);
            }
            else
            {
                _lastKnockBack = StartCoroutine(CoKnockBack(dir, distance, duration, changeRotation, playAnimation));
            }
        }

        /// <summary>
        /// World radius of the agent scaled by X: radius 0.5 at scale 2 gives 1. Without an agent
        /// it logs errors and returns 0.
        /// </summary>
        public virtual float Radius { get {
            if (null == _agent)
            {
                Debug.LogError("*******************************************************************************");
                Debug.LogErrorFormat(" the name is {0}", transform.name);
                return 0;
            }
            return transform.lossyScale.x * _agent.radius;
        } }

        /// <summary>
        /// Subclass hook; returning false rejects a hit. It is skipped while a knockdown is in
        /// progress.
        /// </summary>
        protected virtual bool CanDamage(Transform damageSource)
        {
            return true;
        }
		

		/// <summary>
		/// Subclass hook; the base class handles nothing and returns false.
		/// </summary>
		public virtual bool SpecialHandleAttackBuildingPosition(Vector3 pos){
			return false;
		}

        /// <summary>
        /// Convenience overload with no death velocity. InternalTakeDamage replaces a zero velocity
        /// with a computed push when the source can knock down.
        /// </summary>
        public virtual bool TakeDamage(float damage, Transform damageSource = null, DamageTypeEnum damageType = DamageTypeEnum.NONE)
        {
            return TakeDamage(damage, damageSource, Vector3.zero, damageType);
        }
        [PunRPC]
        public void Internal_PunRpcTakeHeal(float HealHP, bool percentHeal)
        {
            try
            {
                GameObject healPackPrs = Resources.Load<GameObject>("Game/VisualEffect/HealPack");
                var healPack = GameObject.Instantiate(healPackPrs, transform);
                // The heal effect is parented to the unit and removed after 10 seconds.
                Destroy(healPack, 10); // 回復の視覚効果を出す。

            }
            catch
            {
            }
            if(_health.HP == _health.MaxHP){
                TryChangeTexture();
                return;
            }

            if (percentHeal)
            {
                _health.HP = (Mathf.RoundToInt(_health.HP + _health.MaxHP * HealHP) > _health.MaxHP) ? _health.MaxHP : Mathf.RoundToInt(_health.HP + _health.MaxHP * HealHP);
            }
            else
            {
                _health.HP = (Mathf.RoundToInt(_health.HP + HealHP) > _health.MaxHP) ? _health.MaxHP : Mathf.RoundToInt(_health.HP + HealHP);
            }
            TryChangeTexture();
        }
        public void TryChangeTexture() {
            if (null != dmgTexController && null != _health) {
                dmgTexController.TryChangeTexture(_health.Percent);
            }
        }
        /// <summary>
        /// Fails for units without health or already dead. Otherwise it returns true once the heal
        /// is sent, even if the target turns out to be at full HP.
        /// </summary>
        public virtual bool TakeHeal(float HealHP, bool percentHeal = false)
        {
            if(null == _health) {
                return false;
            }
            if (!_health.IsUnitAlive) return false;

            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunRpcTakeHeal(HealHP, percentHeal);
            }
            else
            {
                m_view.RPC("Internal_PunRpcTakeHeal", RpcTarget.All, HealHP, percentHeal);
            }

            return true;
        }


        //在Animator中，Velocity是一个AnyState跳转条件。这里判断单位外站着的时候让单位恢复Idle
        //　今後は単位がほかにMove状態などに設定された場合は、この値を０に設定すること。
        //　あるいは別のフラグ変数で監視してください
        public void SetMoveVelocity(float v)
        {
            // Animator "Velocity" is also driven by CoSmokeEffect, which holds it at 10 during a
            // sprint.
            _anim.SetFloat("Velocity", v);
        }

        /// <summary>  単位が撃倒されることができるかどうかを判定  </summary>
        public virtual bool SupportKnockDown() {
            // 建造中、操作中等の条件では、被撃倒は適用されませんです。
            if (null != ParentTroop && ParentTroop.IsConstructing) {
                // Units under construction and operators cannot be knocked down, whatever
                // IsSupportKnockDown says.
                return false;
            }
            if (IsOperator) {
                return false;
            }
            return IsSupportKnockDown;
        }

        // 減速動作により、本文は「強制　SetTrigger」状態のため、5-10パーセントの確率で「Trigger」値は「攻撃」発動することになり、後続判定処理などを引き起こす。
        IEnumerator CoStopAgent()
        {
            // The agent stops 0.2 s after a knockdown starts rather than at once.
            yield return new WaitForSeconds(0.2f);
            AgentIsStopped = true;
        }


        /// <summary>  検出殺人者の攻撃事前检测二级击倒吸收  </summary>
        public float KnockDownPercentage(Transform damageSource){
            // Returns −1 when there is no source or the source's knockdown ratio is not positive.
            // Otherwise the chance is 0.2 × ratio × 0.85^resistance. Ratio 2 with resistance 0
            // gives 0.4; with resistance 2 it gives 0.289.
            float percentage = -1f;
            if (null != damageSource){
                float kdRatioDamageSource = -1f;
                TroopUnit damageTu = damageSource.GetComponentInChildren<TroopUnit>();
                if (null != damageTu){
                    kdRatioDamageSource = damageTu.KnockDownRatio;
                }
                else {
                    IKnockDownInterface kdsource = damageSource.GetComponentInChildren<IKnockDownInterface>();
                    if (null != kdsource) {
                        kdRatioDamageSource = kdsource.KnockDownRatio;
                    }
                }
                if (kdRatioDamageSource > 0) {
                    const float BeunuckingdownedRatio = 0.2f;
                    const float ResistranceRatio = 0.85f;
                    percentage = (BeunuckingdownedRatio * kdRatioDamageSource) * Mathf.Pow(ResistranceRatio, ResistranceKnockDownRatio);
                }
            }
            return percentage;
        }

        /// <summary>  検出殺人者の攻撃事前检测二级击倒吸收  </summary>
        public float KnockDownPercentage(Transform damageSource, float knockDownRatio)
        {
            // Uses the given ratio instead of reading it from the source. The source must only be
            // non-null, so a ratio of 0 or less yields 0 or a negative chance rather than −1.
            float kdRatioDamageSource = -1f;
            if (null != damageSource)
            {
                const float BeunuckingdownedRatio = 0.2f;
                const float ResistranceRatio = 0.85f;
                kdRatioDamageSource = (BeunuckingdownedRatio * knockDownRatio) * Mathf.Pow(ResistranceRatio, ResistranceKnockDownRatio);
            }
            return kdRatioDamageSource;
        }

        public float KnockDownDistance(Transform damageSource)
        {
            // Distance is 0.2 + 1.8 × chance; a chance of 0.4 gives 0.92 m. A chance of −1 keeps
            // the distance at 0, which callers read as no knockback.
            float knockBackDistance = 0;

            float percentage = KnockDownPercentage(damageSource);
            if(percentage >= 0 ){
                knockBackDistance = 0.2f + Mathf.Max(0, 1.8f*percentage);
            }

            return knockBackDistance;
        }

        /// <summary>
        /// Same distance rule, using the explicit ratio overload.
        /// </summary>
        public float KnockDownDistance(Transform damageSource, float knockDownRatio)
        {
            float knockBackDistance = 0;

            float percentage = KnockDownPercentage(damageSource, knockDownRatio);
            if (percentage >= 0)
            {
                knockBackDistance = 0.2f + Mathf.Max(0, 1.8f * percentage);
            }

            return knockBackDistance;
        }

        /// <summary>
        /// Tells every client that this building was destroyed.
        /// </summary>
        public void PunBuildingDestroyed()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunRpcBuildingDestroyed();
            }
            else
            {
                m_view.RPC("Internal_PunRpcBuildingDestroyed", RpcTarget.All);
            }
        }

        [PunRPC]
        public virtual void Internal_PunRpcBuildingDestroyed()
        {
            // 建物が破壊された後に
            TroopBuildingGroup tbg = GetComponentInParent<TroopBuildingGroup>();
            // Does nothing unless a TroopBuildingGroup sits above this unit in the hierarchy.
            if (null != tbg)
            {
                tbg.OnBuildingDestroyed(this.transform);
            }
        }

        [PunRPC]
        public void PhotonNetworkUpdateHealth(int damage, int targetHP, Vector3 velocityAfterDeath)
        {
            if (InChargeOfThisView) {
                _health.HP -= damage;
            }
            else {
                _health.HP = targetHP;
                TryChangeTexture();
                return;
            }
            TryChangeTexture();
            if (!IsUnitAlive){ SetUnitDeath(velocityAfterDeath); }
        }

        /// <summary>
        /// Static, so it holds the most recent damage source across all units. SetUnitDeath reads
        /// it to credit the kill.
        /// </summary>
        protected static Transform s_damageSource;

        /// <summary>
        /// Sends the death with the last damage source's view ID, or 0 when the source has none.
        /// Single-player and view-less units die locally.
        /// </summary>
        protected void SetUnitDeath(Vector3 velocityAfterDeath){
            int damageSourceViewID = 0;
            if (null != s_damageSource) {
                PhotonView sourceView = s_damageSource.GetComponent<PhotonView>();
                if (null != sourceView) {
                    damageSourceViewID = sourceView.ViewID;
                }
            }
            if(Singleton<SWSNetworkManager>.shared.IsSinglePlayer || null == m_view) {
                LocalUnitDeath(velocityAfterDeath, s_damageSource);
            }
            else{
                m_view.RPC("PhotonNetworkDeath", RpcTarget.All, velocityAfterDeath, damageSourceViewID);
            }
        }

        /// <summary> any unit other than siege tower and trap are taking damage though this method </summary>
        public virtual bool TakeDamage(float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType = DamageTypeEnum.NONE)
        {
            // One seed travels with the hit, so every client runs the same random rolls for it.
            int randomSeed = GetNetworkRandomSeed();
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                // 单机模式不经过网络层
                return InternalTakeDamage(randomSeed, damage, damageSource, velocityAfterDeath, damageType);
            } else{
                int damageSourceViewID = 0;
                if(null != damageSource){
                    PhotonView sourceView = damageSource.GetComponent<PhotonView>();
                    if(null != sourceView){
                        damageSourceViewID = sourceView.ViewID;
                    }
                }
                m_view.RPC("PunTakeDamage", RpcTarget.All, randomSeed, damage, damageSourceViewID, velocityAfterDeath, damageType);
                return true;
            }
        }

        [PunRPC]
        protected virtual bool PunTakeDamage(int randomSeed, float damage, int damageSourceViewID, Vector3 velocityAfterDeath, DamageTypeEnum damageType, PhotonMessageInfo info){
            Transform damageSource = null;
            if (0 != damageSourceViewID) {
                PhotonView view = PhotonView.Find(damageSourceViewID);
                if (null != view) {
                    damageSource = view.transform;
                }
            } 
            s_damageSource = damageSource;
            return InternalTakeDamage(randomSeed, damage, damageSource, velocityAfterDeath, damageType);
        }

        protected virtual void OnUnitKnockBack(){
        }
        public bool IsInKnockDownStatus{ get{ return null != _easeKnockDown && !_easeKnockDown.IsFinished; }}
        
        /// <summary>
        /// Seeds Unity's random generator so every client gets the same rolls. The critical-hit
        /// check and hit effects run on all clients. Health, knockback and knockdown run only on
        /// the controlling client. The order of Random calls decides which outcome a seed gives, so
        /// adding or moving a roll changes results.
        /// </summary>
        protected virtual bool InternalTakeDamage(int randomSeed, float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType){
            UnityEngine.Random.InitState(randomSeed);

            bool deathShot = false;
            string deathShotEffect = string.Empty;
            if (null != damageSource) {
                TroopUnit tuSource = damageSource.GetComponentInChildren<TroopUnit>();
                if(null != tuSource){
                    _lastDamageSourceGroupID = tuSource.GroupID;
                    _lastDamageSourceUnit = tuSource;
                	
                    // 一撃必殺（確率の合致）　傷害値の計算
                    var cri = tuSource.itemInfo?.GetProperty<AbilityCriticalAttack.AbilityCriticalAttackData>("KeyAbilityCriticalAttack", null);
                	// The critical chance is rolled on every client, so each can choose the same
                	// death-shot effect.
                	if (null != cri && UnityEngine.Random.Range(0f, 1f) < cri.Chance) {
                        deathShot = true;
                        deathShotEffect = cri.EffectName;
                	}
                }
                else{
                    _lastDamageSourceUnit = null;
                    _lastDamageSourceGroupID = -1;
                }
            }

            if (InChargeOfThisView){
                s_damageSource = damageSource;

                float stunDuration = 0f;
                if (!IsUnitAlive) return false;
                // While a knockdown is in progress the CanDamage hook is not consulted; otherwise
                // a false from it rejects the hit.
                if (SupportKnockDown() && !_easeKnockDown.IsFinished)
                {
                    // 倒場結果中は無敵
                }
                else{
                    if(!CanDamage(damageSource)) return false;
                }

                int attackSkillIncrementNumeric = 0; // 技能内置伤害
                if (null != _health){
                    float rand = UnityEngine.Random.Range(0f, 1f);
                    float knockdownPercentage = -1;
                    bool supportKnockDown = false;
                    if(null != damageSource){
                        TroopUnit tuSource = damageSource.GetComponentInChildren<TroopUnit>();
                        float kdRatioDamageSource = 0f;
                        if(null != tuSource){
                            // Only MELEE, HEAVY and RANGEMELEE units, or non-unit sources with a
                            // positive knockdown ratio, can knock this unit down.
                            supportKnockDown = tuSource.TroopUnitType == TroopUnitTypeEnum.MELEE || 
                                              tuSource.TroopUnitType == TroopUnitTypeEnum.HEAVY || 
                                              tuSource.TroopUnitType == TroopUnitTypeEnum.RANGEMELEE;
                            kdRatioDamageSource = tuSource.KnockDownRatio;
                        }
                        else {
                            IKnockDownInterface kdsource = damageSource.GetComponentInChildren<IKnockDownInterface>();
                            if(null != kdsource){
                                kdRatioDamageSource = kdsource.KnockDownRatio;
                                supportKnockDown = kdRatioDamageSource > 0;
                            }
                        }
                        if (kdRatioDamageSource > 0) {
                            const float BeunuckingdownedRatio = 0.2f;
                            const float ResistranceRatio = 0.85f;
                            knockdownPercentage = (BeunuckingdownedRatio * kdRatioDamageSource) * Mathf.Pow(ResistranceRatio, ResistranceKnockDownRatio);
                            // A zero death velocity is replaced with a push away from the source:
                            // 4–6 horizontally and 1–3 upward.
                            if (Mathf.Approximately(velocityAfterDeath.sqrMagnitude, 0f)){
                                // Parabola落体计算击退的初速度：V = position / time
                                velocityAfterDeath = GameUtility.HorizonOffset(transform.position, damageSource.transform.position).normalized * UnityEngine.Random.Range(4f, 6f)
                                                   + Vector3.up * UnityEngine.Random.Range(1f, 3f);
                            }
                        }

                        if (null != tuSource){
                            var cri = tuSource.itemInfo?.GetProperty<AbilityCriticalAttack.AbilityCriticalAttackData>("KeyAbilityCriticalAttack", null);
                            if (null != cri){
                                if(deathShot){
                                    // OneHitKill adds MaxHP + 1, which is always lethal. Otherwise
                                    // the bonus is DamageIncrement times the base damage, rounded.
                                    if(cri.OneHitKill){
                                        attackSkillIncrementNumeric = _health.MaxHP+1;
                                    }
                                    else{
                                        attackSkillIncrementNumeric = Mathf.RoundToInt(cri.DamageIncrement * damage);
                                    }
                                }
                            }



                            if(null != tuSource.itemInfo){
                                var idmg = tuSource.itemInfo.GetProperty<AbilityIncreaseDmgChance.Data>("KeyAbilityIncreaseDmgChance", null);
                                if(null != idmg){
                                    // A second, independent roll can add IncrementByPercent of the
                                    // base damage on top of any critical bonus.
                                    if(UnityEngine.Random.Range(0f,1f) < idmg.change){
                                        attackSkillIncrementNumeric += Mathf.RoundToInt(idmg.IncrementByPercent * damage);
                                    }
                                }
                            }
                        }

                        if(null != tuSource && null != tuSource.itemInfo){
                            // The source's stun bonus adds to the 2-second knockdown below.
                            stunDuration = tuSource.itemInfo.GetProperty<float>("KeyAbilityIncreaseStunDuration", 0f);
                        }
                    }

                    var sound = CurrentBaseT<AudioMgr>.current?.GetSEByType(GetMaterialType(), damageType);
                    var soundVocal = CurrentBaseT<AudioMgr>.current?.GetSEByType(MaterialTypeEnum.VOCAL, damageType);
                    if (null != sound) {
                        GetComponent<AnimationEventPlaySound>()?.PlaySound(sound);
                        GetComponent<AnimationEventPlaySound>()?.PlaySound(soundVocal);
                    }
                    else {
                        if (!string.IsNullOrEmpty(UnitHitSoundEffect)) {
                            GetComponent<AnimationEventPlaySound>()?.PlaySound(UnitHitSoundEffect);
                        }
                    }

                    // Truncates after scaling, then adds the skill bonus: 12.7 × 1 becomes 12, and
                    // a bonus of 5 makes it 17.
                    int damageIntValue = (int)(damage * TakeDamageTimes) + attackSkillIncrementNumeric;
                    if(Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                        PhotonNetworkUpdateHealth(damageIntValue, _health.HP-damageIntValue, velocityAfterDeath);
                    }
                    else{
                        // Sends the HP this client expects, so other clients end up with the same
                        // value.
                        m_view.RPC("PhotonNetworkUpdateHealth", RpcTarget.All, damageIntValue, _health.HP-damageIntValue, velocityAfterDeath);
                    }
                    
                	//　ダメージは、吸収倒産する
                    if(IsUnitAlive){
                        // A full knockdown needs the source to qualify, the roll to fall within
                        // the chance, this unit to support knockdown, and no knockdown already
                        // running.
                        bool shouldKnockDown = supportKnockDown && null != damageSource && (rand <= knockdownPercentage) && SupportKnockDown() && _easeKnockDown.IsFinished;
                        if((SupportKnockDown() && _easeKnockDown.IsFinished) && supportKnockDown){
                            float knockBackDistance = KnockDownDistance(damageSource);
                            if(knockBackDistance > 0){
                                OnUnitKnockBack();
								// Heroes and units set not to be interrupted are only pushed when
								// the knockdown roll succeeds. Others always take a short 0.2 s
								// push that also stops their battle.
								if(IsHero || !InterruptAttackWhenUnderAttack){
                                    if(shouldKnockDown){
                                        PunKnockBack(GameUtility.HorizonOffset(transform.position, damageSource.position).normalized, knockBackDistance, 0.2f, false, !shouldKnockDown);
                                    }
								}
								else{
                                    PunKnockBack(GameUtility.HorizonOffset(transform.position, damageSource.position).normalized, knockBackDistance, 0.2f, false, !shouldKnockDown);

                                    _easeKnockDown.StartEasing(0.2f, LORVIRAEase.EaseType.linear);
                                    IsKnockDownStatus = true;
                                    TroopUnitBattle.StopBattle(false);
                                    TroopUnitBattle.enabled = (false);

                                    if(IsPossess){
                                        _anim.SetSpeed(1);

                                        UnitAnimationSteadyAttackEvent uas = GetComponentInChildren<UnitAnimationSteadyAttackEvent>();
                                        if(null != uas){
                                            uas.RestAnimationSetting();
                                        }
                                        if(null != _agent )SetAgentSpeed(AgentSpeed.Org);
                                    }
                                }
                            }

                            if(!shouldKnockDown){
                                bool shortKnowback = SupportKnockDown();
                            }
                        }

                        // A full knockdown stuns for 2 seconds plus the source's stun bonus,
                        // disables the battle component and stops the agent shortly after.
                        if(shouldKnockDown){
                            _easeKnockDown.StartEasing(2f+stunDuration, LORVIRAEase.EaseType.linear);
                            IsKnockDownStatus = true;
                            TroopUnitBattle.StopBattle(false);
                            TroopUnitBattle.enabled = (false);
                            if(IsPossess){
                                var uas = GetComponentInChildren<UnitAnimationSteadyAttackEvent>();
                                if(null != uas){
                                    uas.RestAnimationSetting();
                                }
                            }
                            
                            PunResetTrigger("KnockBack");
                            PunSetTrigger("KnockDown");
                            PunSetInteger("AttackIndex", -1);
                            StartCoroutine(CoStopAgent());
                        }
                    }
                }
            }

            // Runs on every client: chooses the death-shot effect, or "UnderAttackEffect" for
            // melee sources, then spawns the material hit effect and raises OnUnitHitEvent.
            if (null != _health)
            {
                GameObject hitEffect = null;
                if (string.IsNullOrEmpty(deathShotEffect) && null != damageSource) {
                    TroopUnit tuEffectSource = damageSource.GetComponentInChildren<TroopUnit>();
                    if (null != tuEffectSource && tuEffectSource.TroopUnitType == TroopUnitTypeEnum.MELEE) {
                        deathShotEffect = "UnderAttackEffect";
                    }
                }
                if (!string.IsNullOrEmpty(deathShotEffect)) {
                    try{
                        // Effects are loaded by name from Resources and removed after 1 second.
                        // Load failures are swallowed.
                        GameObject effectPrefab = Resources.Load("Game/VisualEffect/"+deathShotEffect) as GameObject;
                        if(null!=effectPrefab){
                            var go = Instantiate<GameObject>(effectPrefab);
                            Destroy(go, 1f);
                            go.transform.position = MassCenter;
                            go.transform.rotation = transform.rotation;
                        }
                    }
                    catch{
                    }
                }

                // CustomMatType, when set, replaces the material enum's name when choosing the hit
                // effect.
                string mat = CustomMatType;
                if(string.IsNullOrEmpty(mat)){
                    mat = GetMaterialType().ToString();
                }
                Share<HitEffectMgr>.shared.PrefabEffect(mat, damageType, DefaultHitEffect, out hitEffect);
                OnCreateHitEffect(hitEffect, damageSource);
                OnUnitHitEvent?.Invoke();
            }
            return true;
        }

        /// <summary>  単位が死亡した時のローカル処理  </summary>
        protected void LocalUnitDeath(Vector3 velocityAfterDeath, Transform damageSource){
            Chaos = false;
            try{
                if(null != UnitPathFindingRef){
                    UnitPathFindingRef.StopMoveAcrossNavMeshLink();
                }
            }catch{}
            if (null != ParentTroop) {
                ParentTroop.Casualty += 1;
            }
            
            UpdateDeathResource(damageSource);

            // A unit of a disabled troop is taken out of the troop's hierarchy at once, so it is
            // not affected by anything done to the troop.
            if (null != ParentTroop && !ParentTroop.TroopEnabled && transform.parent == ParentTroop.transform) {
                transform.SetParent(BuildConstructing.GOConstructRoot);
            }

            if (ParentTroop != null && ParentTroop.OnUnitDeath != null) 
                ParentTroop.OnUnitDeath(this); // 隊列の退場コールバックインターフェース（AI卸村用）

            StartCoroutine(CoAfterDeathPhysical(velocityAfterDeath));
            OnUnitDeath?.Invoke(velocityAfterDeath);

            if (null != _SpriteSelected)
            {
                _SpriteSelected.SetActive(false);
            }
            PlayDeathSound();
            this.transform.SetParent(BuildConstructing.GOConstructRoot);
        }

        public virtual void PlayDeathSound(){
            AnimationEventPlaySound aeps = GetComponent<AnimationEventPlaySound>();
            if (aeps) {
                aeps.PlaySound(UnitDeathSoundEffect);
            }
        }

        [PunRPC]
        protected void PhotonNetworkDeath(Vector3 velocityAfterDeath, int damageSourceViewID)
        {
            if (null != _health) {
                _health.HP = 0;
            }

            Chaos = false;
            if (null != ParentTroop) {
                ParentTroop.Casualty += 1;
            }
            
            Transform damageSource = null;
            if(0 != damageSourceViewID)
            {
                PhotonView view = PhotonView.Find(damageSourceViewID);
                if(null != view)
                {
                    damageSource = view.transform;
                }
            }
            UpdateDeathResource(damageSource);

            if(null != ParentTroop && ! ParentTroop.TroopEnabled && transform.parent == ParentTroop.transform)
            {
                transform.SetParent(null);
            }

            if (ParentTroop != null && ParentTroop.OnUnitDeath != null) ParentTroop.OnUnitDeath(this); // 隊列の退場コールバックインターフェース（AI卸村用）

            StartCoroutine(CoAfterDeathPhysical(velocityAfterDeath));
            OnUnitDeath?.Invoke(velocityAfterDeath);

            PlayDeathSound();
            transform.SetParent(null);
        }

        //　単位が特定の方法で怪我をするときは、その値計算タイミングを死亡タイムー＞撃破タイミング -> マッチ途中の噴射計画値です。
        protected virtual void UpdateDeathResource(Transform damageSource)
        {
            if (null != damageSource)
            {
                // A unit without a troop is treated as level 1 for reward scaling.
                int troopLevel = ParentTroop != null ? ParentTroop.TroopLevel : 1;
                //进攻方的数值
                int killCoin = Mathf.RoundToInt(GameUtility.KillCoinCalculate(UnitKillCoin, UnitKillCoinIncrease, troopLevel));
                int killExp = Mathf.RoundToInt(GameUtility.KillExpCalculate(UnitKillExp, UnitKillExpIncrease, troopLevel));
                var whOwner = damageSource.GetComponentInChildren<IWeaponOwner>();
                if (null != whOwner && null != whOwner.TU && null != whOwner.TU.ParentTroop)
                {
                    //防守方得到的数值
                    whOwner.TU.ParentTroop.AddEnemyKillCount(UnitKillCountKey, 1);
                    Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_ADD_KILL_COUNT",this, whOwner.TU);

                    TroopUnitUtility.GiveExpToNearbyTroops(transform.position, GroupID, true, whOwner.TU.ParentTroop, killExp);
                    OnUnitGiveExp?.Invoke(this, whOwner.TU.ParentTroop, killExp);
                    InGamePlayerResourcesMgr.PlayerGainResource(whOwner.TU.ParentTroop.GroupID, InGamePlayerResourcesMgr.EnumResourceType.Coin, killCoin);
                    OnUnitGiveResource?.Invoke(this, whOwner.TU, InGamePlayerResourcesMgr.EnumResourceType.Coin, killCoin);
                }
                else
                {
                    TroopUnit tu = damageSource.GetComponentInChildren<TroopUnit>();
                    if (null != tu && null != tu.ParentTroop)
                    {
                        tu.ParentTroop.AddEnemyKillCount(UnitKillCountKey, 1);
                        Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_ADD_KILL_COUNT", this, tu);
                        TroopUnitUtility.GiveExpToNearbyTroops(transform.position, GroupID, true, tu.ParentTroop, killExp);
                        OnUnitGiveExp?.Invoke(this, tu.ParentTroop, killExp);
                        InGamePlayerResourcesMgr.PlayerGainResource(tu.ParentTroop.GroupID, InGamePlayerResourcesMgr.EnumResourceType.Coin, killCoin);
                        OnUnitGiveResource?.Invoke(this, tu, InGamePlayerResourcesMgr.EnumResourceType.Coin, killCoin);
                    }
                    else
                    {
                        if(null != tu){
                            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_ADD_KILL_COUNT", this, tu);
                            InGamePlayerResourcesMgr.PlayerGainResource(tu.GroupID, InGamePlayerResourcesMgr.EnumResourceType.Coin, killCoin);
                            OnUnitGiveResource?.Invoke(this, tu, InGamePlayerResourcesMgr.EnumResourceType.Coin, killCoin);
                        }
                        TroopUnitUtility.GiveExpToNearbyTroops(transform.position, GroupID, true, null, killExp);
                    }
                }
            }
            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_ADD_DEAD_COUNT",this, null);
        }

        /// <summary> 被攻击单位的受击效果显示 </summary>
        protected virtual void OnCreateHitEffect(GameObject prefabHitEffect, Transform damageSource)
        {
            if (null == prefabHitEffect) return;

            GameObject Instance = GameObject.Instantiate(prefabHitEffect);

            ItemInfo ii = null;
            if (null != damageSource) { 
                ii = damageSource.GetComponentInChildren<ItemInfo>();
            }
            if(null != ii && ii.ContainProperty("Projectile"))
            {
                //遠距離ユニットが受けられる効果点
                if(null != Instance) Instance.transform.position = damageSource.position;
            }
            else
            {
                Vector3 point = transform.forward;
                if (null != damageSource) {
                    point = GameUtility.HorizonOffset(damageSource.position, transform.position).normalized;
                }
                //近距離ユニットの「インパクト」、陸上弾薬、爆発。
                if (null != Instance) Instance.transform.position = transform.position + point * Radius / 2 + Vector3.up * (MassCenter.y - transform.position.y) * transform.lossyScale.y / 2;
            }
            if (null == damageSource){
                // Without a source the effect faces 90° around Y from the unit's facing.
                if (null != Instance) Instance.transform.localRotation = Quaternion.Euler(0, 90, 0) * transform.rotation;
            }
            else
            {
				Vector3 dir_Horison = transform.position - damageSource.position;
				dir_Horison.y = 0;
                // With a source, the effect faces along the horizontal source-to-unit direction
                // turned −90° around Y. When source and unit share a horizontal position, the
                // default rotation is kept.
                if(dir_Horison.sqrMagnitude > 0 && null != Instance )Instance.transform.rotation = Quaternion.Euler(0, -90, 0) * Quaternion.LookRotation(dir_Horison.normalized, Vector3.up);
            }
            if (null != Instance) {
                Instance.transform.localScale = Vector3.one * 1.4f;
                Instance.transform.SetParent(transform);
                Destroy(Instance, 5);
            }
        }

        /// <summary>
        /// Stops coroutines on ability workers on this GameObject only, not its children, and only
        /// while the scene is loaded. Errors are swallowed.
        /// </summary>
        protected void StopAllCastingAbilityAfterDeath(){
            try{
                if(null == gameObject) return;
                Scene s = gameObject.scene;
                if (s.isLoaded) {

                    ITroopAbilityWorkerThread[] tawt = GetComponents<ITroopAbilityWorkerThread>();
                    if (null != tawt) {
                        foreach (var i in tawt) {
                            if (null != i) {
                                var mb = i as MonoBehaviour;
                                if (null != mb) {
                                    mb.StopAllCoroutines();
                                }
                            }
                        }
                    }
                }
            }
            catch{ }
        }

        /// <summary>
        /// Ensures the death animation parameters are set only once per unit.
        /// </summary>
        private bool deathTrigger;

        /// <summary>
        /// Physical death sequence. It detaches the unit from any attachment, stops abilities and
        /// leaves the troop, ending possession if needed. It clears selection, plays a random death
        /// animation, stops the battle manager and disables the agent. On the controlling client it
        /// throws the body and lets physics run, then waits 3 s and destroys the object.
        /// </summary>
        protected virtual IEnumerator CoAfterDeathPhysical(Vector3 velocityAfterDeath)
        {
            try {
                if (null != UnitOnAttachment) {
                    UnitOnAttachment.GameObjectOffLink(gameObject);
                    UnitOnAttachment = null;
                }
            }
            catch {}

            StopAllCastingAbilityAfterDeath();

            if (null != ParentTroop)
            {
                if(!IsPossess){
                    ParentTroop.RemoveUnit(this, true);
                }
                else
                {
                    //应对单位死亡时正处于附身黑场转场状态的情况
                    this._anim.AnimSingle.speed = 1;
                    
                    // A possessed unit that dies fades the crosshair and ends possession over 1.5
                    // s before leaving the troop.
                    CurrentBaseT<UI_BattleUI_CrosshairController>.current.StartCrosshairTransit(1, new Color(0, 0, 0, 0), 0.3f);
                    CurrentBaseT<PossessController>.current.StopPossess(1.5f);
                    ParentTroop.RemoveUnit(this, true);
                }
            }

            //ユニットが解析された時必要なもの
            Selected = false;
            if (null != TroopUnitColor)
            {
                TroopUnitColor.UnitHighlight = false;
            }
            AnimatorHelper _anim = this._anim;
            if(!deathTrigger)
            {
                // The integer range gives a death animation index from 0 to 4.
                _anim.SetFloat("DeathIndex", UnityEngine.Random.Range(0, 5));
                _anim.SetBool("Death", true);
                deathTrigger = true;
            }

            if(null != BattleMgr) BattleMgr.StopMgr();

            Rigidbody rig = GetComponent<Rigidbody>();
            Collider col = GetComponent<Collider>();

            if (null != _agent)
            {
                _agent.enabled = (false);
            }

            // With the censored setting on, every collider including inactive ones is disabled at
            // once. Otherwise only the root collider stays on for the body to fall.
            if (Singleton<CensoredSettingMgr>.shared.CorpseDisappearImmediately) {
                if (InChargeOfThisView) {
                    var colliders = GetComponentsInChildren<Collider>(true);
                    if (null != colliders) {
                        foreach (Collider co in colliders) {
                            co.enabled = false;
                        }
                    }
                }
            }
            else if (null != col && InChargeOfThisView)
            {
                col.enabled = (true);
            }

            if (null != rig && InChargeOfThisView)
            {
                rig.isKinematic = (false);
                rig.constraints = RigidbodyConstraints.None;
                rig.centerOfMass = -0.02f * Vector3.up;
                // The upward speed is at least 3: a death velocity of (2,1,0) becomes (2,3,0).
                rig.velocity = new Vector3(velocityAfterDeath.x, Mathf.Max(3, velocityAfterDeath.y), velocityAfterDeath.z);
                float timer = 0;
                float duration = UnityEngine.Random.Range(10f, 15f);
                // The loop can only end by its condition when the body is asleep and at or below y
                // = −10. A body resting on ground therefore stays until the 10–15 s timer runs
                // out. The timer is checked every 10 frames.
                while(rig != null && (!rig.IsSleeping() || rig.transform.position.y > -10))
                {
                    if(_agent != null)
                    {
                        _agent.enabled = (false);
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        timer += Time.deltaTime;
                        yield return null;
                    }
                    if(timer > duration)
                    {
                        break;
                    }
                }
            }
            
            // Stops the camera if it is tracking this unit.
            if (null != CurrentBaseT<CameraController>.current 
            && CurrentBaseT<CameraController>.current.isTrackingTroopUnit
            && CurrentBaseT<CameraController>.current.CameraUnitTracker.TrackingUnit == transform)
            {
                CurrentBaseT<CameraController>.current.StopTrackingTroopUnit();
            }

            if (col != null)
            {
                col.enabled = (false);
				foreach(ITerrainDetailInteraction water in GetComponentsInChildren<ITerrainDetailInteraction>()){
					water.OnExitWater(true);
				}
            }
			// A 3-second wait before removal, announced by OnUnitGameObjectWillBeRemoved, gives
			// subscribers time to move off the corpse.
			yield return new WaitForSeconds(3);

            OnUnitGameObjectWillBeRemoved?.Invoke(transform.position);
            if (null != gameObject && InChargeOfThisView){
                if(null == m_view){
                    Destroy(gameObject);
                }
                else{
                    // Networked units are destroyed through Photon so every client removes its
                    // copy.
                    PhotonNetwork.Destroy(m_view);
                }
            }
        }
        
		/// <summary>
		/// Needs ParentTroop, TroopUnitBattle and an agent. It destroys the battle component's
		/// GameObject, stops the agent a frame later, then after 5 s disables the animator and
		/// zeroes child velocities. After 1 s more it turns colliders into triggers and exits
		/// water, and after 3 s more it destroys the unit.
		/// </summary>
		protected virtual IEnumerator CoAfterDeath()
		{
            ParentTroop.RemoveUnit(this, true);
			AnimatorHelper _anim = this._anim;
			_anim.SetFloat("DeathIndex", UnityEngine.Random.Range(0, 5));
			_anim.SetBool("Death", true);

            Destroy(TroopUnitBattle.gameObject); // 攻撃停止

            if(_agent.enabled){
                _agent.ResetPath();
            }

            yield return null;

            _agent.enabled = false; // 死後はnavmesh離れる。
			yield return new WaitForSeconds(5f);
			if (null != _anim)
			{
				_anim.enabled = false;
				Rigidbody[] bodys = GetComponentsInChildren<Rigidbody>();
				foreach (Rigidbody body in bodys)
				{
					body.velocity = Vector3.zero;
				}
			}
			yield return new WaitForSeconds(1);
			
			if (null != gameObject)
			{
				Collider[] cols = GetComponentsInChildren<Collider>();
				ITerrainDetailInteraction[] waters = GetComponentsInChildren<ITerrainDetailInteraction>();
                foreach (Collider col in cols)
				{
					col.isTrigger = true;
				}
				foreach(ITerrainDetailInteraction water in waters){
					water.OnExitWater(true);
				}
			}

			yield return new WaitForSeconds(3);
			if (null != gameObject)
			{
				Destroy(gameObject);
			}
		}

		/// <summary> 戦闘終了の表示 </summary>
		public void PlayBattleEndAnimation(bool win)
		{
            // Stops battle and navigation first, so the victory or defeat animation is not
            // overridden by movement.
            if(null != TroopUnitBattle) {
                TroopUnitBattle.StopBattle(true);
            }
            if(null != Agent){
                Agent.ResetPath();
                Agent.enabled = false;
            }
            StartCoroutine(CoPlayBattleEndAnimation(win));
		}

        protected IEnumerator CoPlayBattleEndAnimation(bool win){
            // Real-time wait, so a paused or slowed game still plays the animation after 0.2–1 s,
            // with each unit picking its own delay.
            yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(0.2f, 1f));
            if (win)
            {
                // Victory1 and Victory2 are chosen with equal chance.
                _anim.SetTrigger(UnityEngine.Random.Range(0f, 100f) > 50f ? "Victory1" : "Victory2");
            }
            else
            {
                _anim.SetTrigger("Fail");
            }
        }
        public virtual void AddFakeAttach(GameObject attacher){}
        protected LORVIRAEase<Color> _easeTintBuildingColor;
        public MeshRenderer[] RenderersTint;
        /// <summary>
        /// The ease is created once and runs on unscaled time. It fades emission from black to 1.5
        /// × c over the first 0.25 s of its timer and then holds until StopTint. With c =
        /// (0.4,0.2,0), the target is (0.6,0.3,0), reached halfway at 0.125 s.
        /// </summary>
        public virtual void StartTint(Color c){
            if(_easeTintBuildingColor == null) {
                _easeTintBuildingColor = new LORVIRAEase<Color>();
                _easeTintBuildingColor.UnScaledTime = true;
                _easeTintBuildingColor.OnEasing += delegate (float p) {
                    Color curColor = Color.Lerp(_easeTintBuildingColor.StartValue, _easeTintBuildingColor.TargetValue, Mathf.Clamp01(_easeTintBuildingColor.Timer / 0.25f));
                    SetTintColor(curColor);
                };
            }
            _easeTintBuildingColor.StartValue = Color.black;
            _easeTintBuildingColor.TargetValue = c * 1.5f;
            // An infinite duration keeps the callback running until StopTint cancels it.
            _easeTintBuildingColor.StartEasing(float.PositiveInfinity, LORVIRAEase.EaseType.linear);
        }
        /// <summary>
        /// Uses RenderersTint when assigned, otherwise every child MeshRenderer. Child
        /// SkinnedMeshRenderers are always included.
        /// </summary>
        public virtual void SetTintColor(Color c){
            MeshRenderer[] renders = RenderersTint;
            if (null == renders || 0==renders.Length) {
                renders = GetComponentsInChildren<MeshRenderer>();
            }
            foreach(var render in renders.EmptyIfNull()){
                SetRenderColor(render, c);
            }
            foreach(var render in GetComponentsInChildren<SkinnedMeshRenderer>().EmptyIfNull()){
                SetRenderColor(render, c);
            }
        }
        /// <summary>
        /// Objects tagged "Effect" are skipped. The property block keeps the renderer's other
        /// overrides and only changes _EmissionColor, leaving shared materials untouched.
        /// </summary>
        private void SetRenderColor(Renderer render, Color col){
            if(render.gameObject.tag == "Effect") return;
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                render.GetPropertyBlock(block);
                block.SetVector("_EmissionColor", col); 
                render.SetPropertyBlock(block);
            }

        /// <summary>
        /// Cancels the fade and resets emission to black. Exceptions are swallowed.
        /// </summary>
        public virtual void StopTint(){
            try{
                if(_easeTintBuildingColor != null){
                    _easeTintBuildingColor.Cancel();
                    SetTintColor(Color.black);
                }
            }
            catch{
            }
        }

        /// <summary>
        /// Dead units produce no save data; otherwise only current HP is stored.
        /// </summary>
        public virtual TroopUnitSaveData GetSaveData()
        {
            if(!IsUnitAlive) return null;

            TroopUnitSaveData data = new TroopUnitSaveData();
            if(null != _health)
            {
                data.UnitCurrentHP = _health.HP;
            }
            return data;
        }

        /// <summary>
        /// Returns 0 for a null unit or one without a PhotonView, matching the "no source" value
        /// used by the damage RPCs.
        /// </summary>
        public static int GetViewID(TroopUnit tu){
            if (null == tu) return 0;
            if (null == tu.m_view) return 0;
            return tu.m_view.ViewID;
        }

        [PunRPC]
        public void PunRPCTroopUnitResetTrigger(string name)
        {
            // RPC receivers like this one apply an animator change on the receiving client. They
            // are the targets of the PunSet* senders below.
            _anim.ResetTrigger(name);
        }

        [PunRPC]
        public void PunRPCTroopUnitSetTrigger(string name)
        {
            _anim.SetTrigger(name);
        }
        
        [PunRPC]
        public void PunRPCTroopUnitSetInt(string name, int value)
        {
            _anim.SetInteger(name, value);
        }

        [PunRPC]
        public void PunRPCTroopUnitSetFloat(string name, float value)
        {
            _anim.SetFloat(name, value);
        }

        [PunRPC]
        public void PunRPCTroopUnitSetBool(string name, bool value)
        {
            _anim.SetBool(name, value);
        }
		
		[PunRPC]
		public void PunRPCSetSpeed(float value)
		{
            _anim.SetSpeed(value);
		}
        [PunRPC]
        public void PunRPCCommonEvent(string command, object arg1, object arg2){

            // Only the controlling client reacts to common events, so the logic runs once even
            // when sent to all.
            if (!InChargeOfThisView){
                return;
            }
            OnCommonEvent?.Invoke(command, arg1, arg2);
        }

        [PunRPC]
        public void PunRPCSetPossessMode(bool isPossessMode){
            NetworkIsPossessMode = isPossessMode;
            if(!NetworkIsPossessMode){
                _anim.SetSpeed(1);
            }
            OnPunRPCPossessMode(isPossessMode);
        }

        [PunRPC]
        public void PunRPCSetLayerWeight(int layer, float weight){
            _anim.SetLayerWeight(layer, weight);
        }

        [PunRPC]
        public void PunRPCPlayAttackAnimation(string attackName, int attackIndex){
            _anim.SetTrigger(attackName);
            _anim.SetInteger("AttackIndex", attackIndex);
        }

        public bool IsUnitOnCarrier{ get; private set; }

        /// <summary>
        /// Only the controlling client can send. When boarding, the unit is also moved to
        /// worldPosition on each receiver.
        /// </summary>
        public void PunSetUnitOnCarrier(bool isOnCarrier, Vector3 worldPosition, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                Internal_PunRpcSetUnitOnCarrier(isOnCarrier, worldPosition);
                return;
            }
            m_view.RPC("Internal_PunRpcSetUnitOnCarrier", target, isOnCarrier, worldPosition);
        }

        [PunRPC]
        public void Internal_PunRpcSetUnitOnCarrier(bool isOnCarrier, Vector3 worldPosition){
            IsUnitOnCarrier = isOnCarrier;
            if(isOnCarrier){
                transform.position = worldPosition;
            }
        }
        /// <summary>
        /// Sets the PossessAttack trigger and attack index. Single-player applies them directly;
        /// online, every client does it through PunRPCPlayAttackAnimation.
        /// </summary>
        public void PunPlayPossessAttackAnimation(int attackIndex, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetTrigger("PossessAttack");
                _anim.SetInteger("AttackIndex", attackIndex);
                return;
            }
            m_view.RPC("PunRPCPlayAttackAnimation", target, "PossessAttack", attackIndex);
        }
        /// <summary>
        /// Same as above with the Attack trigger; single-player sets the index before the trigger.
        /// </summary>
        public void PunPlayAttackAnimation(int attackIndex, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetInteger("AttackIndex", attackIndex);
                _anim.SetTrigger("Attack");
                return;
            }
            m_view.RPC("PunRPCPlayAttackAnimation", target, "Attack", attackIndex);
        }
        
        protected virtual void OnPunRPCPossessMode(bool isPossessMode){
        }
        
        public void PunSetLayerWeight(int layer, float weight, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetLayerWeight(layer, weight);
                return;
            }
            m_view.RPC("PunRPCSetLayerWeight", target, layer, weight);
        }
        ///<summary> 练兵联动附身状态 </summary>
        public void PunSetPossessMode(bool isPossessMode){
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                OnPunRPCPossessMode(isPossessMode);
                return;
            }
            NetworkIsPossessMode = isPossessMode;
            m_view.RPC("PunRPCSetPossessMode", RpcTarget.Others, isPossessMode);
        }
        
        /// <summary>
        /// Unlike the animator senders, any client may send; the receiver still acts only where it
        /// is in charge.
        /// </summary>
        public void PunCommonEvent(string command, object arg1, object arg2){
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                PunRPCCommonEvent(command, arg1, arg2);
                return;
            }

            m_view.RPC("PunRPCCommonEvent", RpcTarget.All, command, arg1, arg2);
        }
        /// <summary>
        /// Only the controlling client can change animator state. Single-player applies it
        /// directly; otherwise the RPC reaches the chosen targets, the sender included under
        /// RpcTarget.All.
        /// </summary>
        public void PunSetTrigger(string name, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetTrigger(name);
                return;
            }
            m_view.RPC("PunRPCTroopUnitSetTrigger", target, name);
        }
        public void PunResetTrigger(string name, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.ResetTrigger(name);
                return;
            }
            m_view.RPC("PunRPCTroopUnitResetTrigger", target, name);
        }
        public void PunSetInteger(string name, int value, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetInteger(name, value);
                return;
            }
            m_view.RPC("PunRPCTroopUnitSetInt", target, name, value);
        }

        public void PunSetSpeed(float value, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetSpeed(value);
                return;
            }
            m_view.RPC("PunRPCSetSpeed", target, value);
        }
        public void PunSetFloat(string name, float value, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetFloat(name, value);
                return;
            }
            m_view.RPC("PunRPCTroopUnitSetFloat", target, name, value);
        }
        public void PunSetBool(string name, bool value, RpcTarget target = RpcTarget.All){
            if (!InChargeOfThisView){
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                _anim.SetBool(name, value);
                return;
            }
            m_view.RPC("PunRPCTroopUnitSetBool", target, name, value);
        }

        /// <summary>
        /// Unlike the animator senders above, any client may trigger this effect.
        /// </summary>
        public void PunShowActiveSkillStartStageVisualEffect(RpcTarget target = RpcTarget.All){
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                Internal_PunRpcShowActiveSkillStartStageVisualEffect();
                return;
            }
            m_view.RPC("Internal_PunRpcShowActiveSkillStartStageVisualEffect", target);
        }

        [PunRPC]
        public void Internal_PunRpcShowActiveSkillStartStageVisualEffect(){
            // Spawns the start-stage effect at the unit's origin, provided an AbilityMgr exists
            // and has the prefab.
            GameObject worldUIPrefab = null!=CurrentBaseT<AbilityMgr>.current ? CurrentBaseT<AbilityMgr>.current.PrefabActiveSkillStartStageVisualEffect : null;
  			if(null != worldUIPrefab){
                var go = GameObject.Instantiate(worldUIPrefab, transform);
                go.transform.localPosition = Vector3.zero;
			}
        }
        
        /// <summary>
        /// Starts or extends the sprint effect on the chosen clients.
        /// </summary>
        public void PunRaceStatus(float duration, RpcTarget target = RpcTarget.All)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                Internal_PunRpcRaceStatus(duration);
            }else{
                m_view.RPC("Internal_PunRpcRaceStatus", target, duration);
            }
        }
        
        [PunRPC]
        public void Internal_PunRpcRaceStatus(float duration)
        {
            try
            {
                m_RaceStatusTimer = duration;
                if (null == m_lastCoRpcRaceStatus){
                    GameObject prefabRace = Resources.Load<GameObject>("Game/VisualEffect/SprintSmoke");
                    GameObject goRace = GameObject.Instantiate<GameObject>(prefabRace, transform);
                    m_lastCoRpcRaceStatus = Singleton<CoroutineUtil>.shared.StartCoroutine(CoSmokeEffect(this, goRace), EnumLifeTime.LIFETIME_SCENE);
                }
            }
            catch { }
        }
        private float m_RaceStatusTimer = 0;
        Coroutine m_lastCoRpcRaceStatus = null;
        /// <summary>
        /// Keeps "Velocity" at 10 until the timer runs out or the unit dies. It then returns
        /// "Velocity" to the agent's real speed. Finally it stops the particles and detaches the
        /// smoke, which is destroyed 2 s later so the trail can fade.
        /// </summary>
        protected IEnumerator CoSmokeEffect(TroopUnit tu, GameObject go)
        {
            while (m_RaceStatusTimer > 0)
            {
                if (null == tu || !tu.IsUnitAlive) break;
                tu._anim.SetFloat("Velocity", 10);
                m_RaceStatusTimer -= Time.deltaTime;
                yield return null;
            }
            if (null != tu && tu.IsUnitAlive && null != tu.Agent) {
                tu._anim.SetFloat("Velocity", tu.Agent.velocity.magnitude);
            }
            if (null != go)
            {
                ParticleSystem ps = go.GetComponentInChildren<ParticleSystem>();
                if (null != ps)
                {
                    ps.Stop();
                }
                go.transform.SetParent(null);
                UnityEngine.Object.Destroy(go, 2);
            }
            m_lastCoRpcRaceStatus = null;
        }

        public void PunChaosStatus(bool start, float duration, int prefabIndex, RpcTarget target = RpcTarget.All)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                Internal_PunRPCChaosStatus(start, duration, prefabIndex);
                return;
            }
            m_view.RPC("Internal_PunRPCChaosStatus", target, start, duration, prefabIndex);
        }

        [PunRPC]
        public void Internal_PunRPCChaosStatus(bool start, float duration, int prefabIndex)
        {
            TroopUnitChaos tuc = GetComponent<TroopUnitChaos>();
            if (null == tuc)
            {
                tuc = gameObject.AddComponent<TroopUnitChaos>();
            }

            if(InChargeOfThisView && start) InterruptAbility();

            if (start)
            {
                GameObject prefab = prefabIndex == 0 ? Resources.Load<GameObject>("Game/VisualEffect/Chaos_fire") : null;
                tuc.StartChaos(duration, prefab);
            }
            else
            {
                tuc.StopChaos();
                OnChaosStop();
            }
        }
        /// <summary>
        /// Subclass hook that runs on every receiver after chaos stops.
        /// </summary>
        protected virtual void OnChaosStop()
        {
            //默认不进行任何操作
        }
        /// <summary>
        /// Stops the stored network ability coroutine if one is running.
        /// </summary>
        public virtual void OnPunEventOthersInterruptAbility(ITroopAbility abilityPrefab)
        {
            if(null != m_lastNetworkAbilityCoroutine){
                StopCoroutine(m_lastNetworkAbilityCoroutine);
            }
        }

        protected Coroutine m_lastNetworkAbilityCoroutine = null;
        
        #region 技能相关的属性联网同步

        /// <summary>  联网更新本单位的属性  Update UnitProperty  例：("KeyAbilityCriticalAttack", null)   "KeyAbilityResistKnockBack"   "KeyAbilityIncreaseDmgChance"  "KeyNoMoveTogetAbility"  "KeyAbilityIncreaseStunDuration"   "KeyAbilityStunSkill"  "KeyAbilitySnipe"    "KeyNoStun"  "Siege"  "Projectile"
        /// </summary>
        public void PunOthersUpdateTroopUnitProperty(string key, object value){
            try{
                if(!Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                    m_view?.RPC("Internal_PunRpcOthersUpdateTroopUnitProperty", RpcTarget.Others, key, value);
                }
            }
            catch{
            }
        }
        [PunRPC]
        public void Internal_PunRpcOthersUpdateTroopUnitProperty(string key, object value){
            try{
                AddProperty(key, value);
            }
            catch { }
        }
        public void PunOthersRemoveTroopUnitProperty(string key){
            try {
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                    m_view?.RPC("Internal_PunRpcOthersRemoveTroopUnitProperty", RpcTarget.Others, key);
                }
            }
            catch {
            }
        }
        [PunRPC]
        public void Internal_PunRpcOthersRemoveTroopUnitProperty(string key){
            try{
                RemoveProperty(key);
            }
            catch { }
        }
        /// <summary>
        /// Creates the buff manager if needed, so buff notices arriving before any local buff are
        /// not lost.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOnBuffTypeAdded(string buffType){
            CreateBuffMgrIfNotExists();
            m_Buffs.OnBuffTypeAdded(buffType);
        }
        [PunRPC]
        public void Internal_PunRpcOnBuffTypeRemoved(string buffType){
            CreateBuffMgrIfNotExists();
            m_Buffs.OnBuffTypeRemoved(buffType);
        }
        #endregion

        /// <summary>
        /// Keeps the low 32 bits of the current tick count; the int cast can make the seed
        /// negative.
        /// </summary>
        protected int GetNetworkRandomSeed(){
            return (int)(DateTime.Now.Ticks & 0xFFFFFFFF);
        }

        /// <summary>
        /// Follows the same single-player or RPC split as the other Pun* senders.
        /// </summary>
        public void NetworkCreateVisualEffect(string effectName, bool replaceDefaultHitEffect, RpcTarget target = RpcTarget.All){
            if(Singleton<SWSNetworkManager>.shared.IsSinglePlayer){
                Internal_PunRpcCreateVisualEffect(effectName, replaceDefaultHitEffect);
                return;
            }
            m_view.RPC("Internal_PunRpcCreateVisualEffect", target, effectName, replaceDefaultHitEffect);
        }

        [PunRPC]
        public void Internal_PunRpcCreateVisualEffect(string effectName, bool replaceDefaultHitEffect){
            // all unit inherit this class support it...
        }
        #endregion // Functions
    }
}
