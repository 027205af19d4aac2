/*
 * Runs a tent building that a troop walks into to recover lost units, then leaves rebuilt. Setting
 * Owner marks the troop as in the tent, adds the tent's abilities and starts CoProgress. In
 * multiplayer, CoProgress first waits for a Photon RPC to confirm the owner. It then absorbs each
 * unit that reaches the tent centre and runs a recovery timer. When the timer ends it recreates
 * the troop with a unit count scaled by elapsed time, then calls ExitTent and CoAfterExitTent to
 * send the troop onward. _owner is the local owner and NetworkOwner the owner last confirmed by
 * RPC; ForceExitTent, OnDestroy and ownership conflicts take a separate release path that stamps
 * KeyTentResult with 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using System.Linq;
using System;
using Mivador;

namespace Mivador.Unit {
    
    
    
    /// <summary>
    /// A single tent serves one owning troop at a time. While that troop recovers, its own
    /// GameObject's TroopUnit is inserted into the troop's unit list and parented to the troop.
    /// </summary>
    public class TroopUnitBuildingFunction_Tent: TroopUnitBuildingFunction_TentBase {
        
        /// <summary>
        /// Entry distance and the units' walk target are both measured from this transform. The
        /// timer and occupancy markers are placed from the tent's own transform.position instead.
        /// </summary>
        [Header("帐篷中心, 单位距离该中心一定距离后， 表示进入帐篷, 如果为空， 则使用自身transform")]
        public Transform TentCenterTransform;
        
        [Header("部队恢复进程指示器")]
        public GameObject RecoveryIndicator;
        
        /// <summary>
        /// Only this agent's radius is read here, as part of the default entry distance in
        /// CoProgress.
        /// </summary>
        [Header("用于充当障碍物的 Agent")]
        public NavMeshAgent Agent;
        
        /// <summary>
        /// Example: with 1.5 a unit enters when within 1.5 of the centre. With -1 the distance is
        /// 0.2 + unit radius + Agent.radius; radii 0.5 and 1.0 give 1.7.
        /// </summary>
        [Header("单位进入帐篷的距离, < 0 表示使用系统默认的参数")]
        public float DesiredEnterTentDistance = -1f;
        
        /// <summary>
        /// Base of the recovery duration in CoProgress. ForceExitTent also divides by it, without
        /// the per-unit and property adjustments.
        /// </summary>
        [Header("部队恢复所需时间")]
        public float RecoveryDuration = 10f;
        
        /// <summary>
        /// Added once for each missing unit. Ten initial units with six present gives 10 + 4 * 2 =
        /// 18 seconds.
        /// </summary>
        [Header("每个单位恢复所需时间")]
        public float RecoveryDurationEachUnit = 2f;
        
        [Header("该帐篷被网络上的其他玩家占用")]
        public GameObject NetworkOccupy;
        
        [Header("the animator may be null, use it carefully")]
        public Animator Anim;
        
        /// <summary>
        /// Awake falls back to the tent's transform. In that case CoProgress disables obstacle
        /// avoidance on the recreated units, and CoAfterExitTent restores it after two seconds.
        /// </summary>
        [Header("部队重生位置，如果为空，使用帐篷位置")]
        [SerializeField]
        protected Transform TroopReCreatePosTransform;
        
        //当单位（包括部队）进入帐篷时触发
        [NonSerialized]
        public Action<TroopUnitBuildingFunction_Tent> OnUnitEnterEvent;
        
        //当单位（包括部队）退出帐篷时触发
        [NonSerialized]
        public Action<TroopUnitBuildingFunction_Tent> OnTroopExitEvent;
        
        /// <summary>
        /// Invoked from the Owner setter and from ExitTent only when the stored owner actually
        /// changes.
        /// </summary>
        [NonSerialized]
        public Action<TroopUnitBuildingFunction_Tent> OnOwnerChanged;
        
        /// <summary>
        /// Local owner. It is set by the Owner setter or by the RPC handler and cleared by
        /// ExitTent, the network-error paths and the play-again message.
        /// </summary>
        protected Troop _owner;
        
        /// <summary>
        /// Captured in Awake before ShowTimer reparents the indicator to the world canvas. It
        /// offsets both the timer and the occupancy marker from the tent position.
        /// </summary>
        protected Vector3 _pos;
        
        //通常用于手工指定该帐篷的寻路点集合，一个队伍只有一个寻路点（Pick Up [Construction] 类的指定寻路点一个队伍可以有多个）
        public GameObject pathIndicatorObj;
        
        /// <summary>
        /// Set when any unit comes within entry distance. CoAfterExitTent reads it to tell a tent
        /// stopped before anyone arrived from a completed visit.
        /// </summary>
        private bool reachedTent;
        
        private Photon.Pun.PhotonView m_view;
        
        public bool IsDead;
        
        /// <summary>
        /// Non-null while CoProgress runs for the current owner. The Owner setter refuses a new
        /// owner while it is set.
        /// </summary>
        private Coroutine _lastCoProgress;
        
        /// <summary>
        /// Last owner confirmed by the ownership RPC, on any client. The RPC handler only applies
        /// an update whose expected owner matches this value.
        /// </summary>
        [NonSerialized]
        public Troop NetworkOwner;
        
        /// <summary>
        /// Count of live units absorbed into the tent during the current CoProgress run. Above
        /// zero, it triggers the rebuild after the loop.
        /// </summary>
        protected int _preUnitCount;
        
        /// <summary>
        /// Seconds elapsed since the first unit entered. ForceExitTent reads it to size a partial
        /// recovery.
        /// </summary>
        protected float _RecoveryTimer;
        
        /// <summary>
        /// Inspector-assigned abilities. Awake copies them into _listAbility, which is added to the
        /// owner on entry and removed on every exit path.
        /// </summary>
        public List<TroopAbilityBase> _listAbilityBase = new();
        
        protected List<ITroopAbility> _listAbility = new();

        /// <summary>
        /// Shared pool that caps recovered units. CoProgress rewrites the current value as it
        /// converts elapsed time into units; ShowTimer passes both values to the display.
        /// </summary>
        public int CurRemainingUnitCount = 1000;
        public int MaxRemainingUnitCount = 1000;
        
        /// <summary>
        /// Returns the single shared count for any group ID.
        /// </summary>
        public int RemainingUnit(int groupID){
            return CurRemainingUnitCount;
        }
        /// <summary>
        /// Property stamped on the troop: 0 when CoProgress starts, 1 after a successful rebuild, 2
        /// after a forced or network-error exit.
        /// </summary>
        public const string KeyTentResult = "KeyTentResult";
        
        /// <summary>
        /// This coroutine runs on the CoroutineUtil singleton, not on this component, so
        /// StopCoroutine here does not reach it. OnDestroy stops it explicitly.
        /// </summary>
        private Coroutine m_lastCoAfterExitTent;
        
        protected override void Awake() {
            base.Awake();
            if (null == this.Building) {
                this.Building = GetComponent<TroopUnitBuilding>();
            }
            if (null == TroopReCreatePosTransform) {
                TroopReCreatePosTransform = transform;
            }
            if (null == TentCenterTransform) {
                TentCenterTransform = transform;
            }
            // Each ability is initialised once here and then shared by every troop that uses this
            // tent.
            _listAbilityBase.ForEach((e) =>
            {
                _listAbility.Add(e);
            });
            _listAbility.ForEach((e) =>
            {
                e.Init();
            });
            if (RecoveryIndicator != null) _pos = RecoveryIndicator.transform.localPosition;
            // The path indicator is a separate scene object, not a child, so OnDestroy destroys it
            // by hand.
            if(pathShower == null)
				pathShower = Instantiate(pathIndicatorObj, transform.position, transform.rotation).GetComponent<PathShowerWithoutTroop>();
            m_view = GetComponent<Photon.Pun.PhotonView>();
            
            // Registration lets OnMsgPlayAgain receive its message. OnDestroy unregisters first.
            Share<MessageCenter>.shared.Register(this);
        }
        
        /// <summary>
        /// GetComponentInChildren also checks this GameObject, so the tent's own agent may be the
        /// one enabled.
        /// </summary>
        private void Start() {
            var agent = GetComponentInChildren<NavMeshAgent>();
            if (null != agent) agent.enabled = true;
        }
        
        /// <summary>
        /// Only a troop that is neither escorting nor being operated qualifies. Its captain must
        /// also be a footman, cavalry or giant and must lack the CAN.NOT.ENTER.BUILDING property;
        /// anything else returns false.
        /// </summary>
        public override bool CanInteract(Troop t) {
            if (null == t) {
                return false;
            }
            if (null != t.EscortTarget || null != t.Operator) {
                return false;
            }
            if (t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.FOOTMAN ||
                t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.CAVALRY ||
                t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.GIANT) {
            	if (!t.ContainsProperty("CAN.NOT.ENTER.BUILDING")) return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the grid cell of every TroopUnitBuilding under this object, including this one,
        /// with the given cell. Any exception leaves the result false.
        /// </summary>
        public override bool IsOverlap(Vector3Int pos) {
            var targetPos = pos;
            bool isOverlap = false;
            try {
                var szBuildings = GetComponentsInChildren<TroopUnitBuilding>();
                foreach (var building in szBuildings) {
                    var buildingPos = GameUtility.Position2GridIndexV3(building.transform.position, false);
                    if (targetPos == buildingPos) {
                        isOverlap = true;
                        break;
                    }
                }
            }
            catch {
            }
            return isOverlap;
        }
        
        /// <summary>
        /// In single player only the local Owner matters. In multiplayer the tent must also have no
        /// confirmed network owner.
        /// </summary>
        public override bool IsAvailable(out IBuildingFunction building) {
            building = this;
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                return null == Owner;
            }
            //网络模式下还应该考虑  NetworkOwner需要为空
            return null == Owner && null == NetworkOwner;
        }
        
        
        //
        //在多玩家游戏时，只有拥有Troop 控制权的那些客户端才能对该帐篷对象赋值，
        //  单机游戏下也是如此（只有一个客户端，始终如此）
        //
        public bool CanUseThisTent(Troop value) {
            //该帐篷建筑物依赖场景， 不会出现 t == null 不使用帐蓬场合
            var t = GetComponentInParent<TroopUnit>();
            // In multiplayer a null value always passes, while a troop passes only when its team
            // matches that of the TroopUnit on or above this object. In single player the same
            // rule applies only if this client controls the tent's view; otherwise every value is
            // refused.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers) {
                if (null != value) {
                    //现在进入该帐篷的不是Owner, 而是另外一个Troop
                    //  需要检查该 Troop 是否当前的玩家对其有操作权
                    //
                    if (null != t && TroopTeamMgr.GetTeamByGroupID(t.GroupID) == TroopTeamMgr.GetTeamByGroupID(value.GroupID)) {
                        return true;
                    }
                    return false;
                }
            }
            else if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view)) {
                if (null != value) {
                    //现在进入该帐篷的不是Owner, 而是另外一个Troop
                    //  需要检查该 Troop 是否当前的玩家对其有操作权
                    //
                    if (null != t && TroopTeamMgr.GetTeamByGroupID(t.GroupID) == TroopTeamMgr.GetTeamByGroupID(value.GroupID)) {
                        return true;
                    }
                    return false;
                }
            }
            else {
                return false;
            }
            return true;
        }
        
        public void Pun_UpdateAllClients_TentOwnerValue(Troop t, Troop expectedOwner) {
            // The second view ID is the owner the sender expects every client to hold now.
            // Receivers drop the update if their NetworkOwner differs. The Owner setter sends null
            // as expected and ExitTent sends the previous owner, so a claim only lands on a free
            // tent.
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) return;
            //本地调用的 RPC  多人网络游戏需要手工设置
            //但是这个Prc的结果有可能不儿同步， 所以应该检查
            m_view.RPC("Internal_Pun_UpdateAllClients_TentOwnerValue", Photon.Pun.RpcTarget.AllViaServer, 
                new object[] { Singleton<SWSNetworkManager>.shared.GetViewID(t), Singleton<SWSNetworkManager>.shared.GetViewID(expectedOwner) });
        }
        
        /// <summary>
        /// Release path used when recovery cannot finish normally. It undoes what the Owner setter
        /// and CoProgress applied and removes the tent unit from the troop. Exceptions are
        /// swallowed so it can run during teardown.
        /// </summary>
        private void TroopExitTentWhenNetworkError(Troop t) {
            try {
                t.AddProperty(KeyTentResult, 2);
                t._inTent = null;
                t.enabled = true;
                t.BattleEnable = true;
                t.RemoveCurrentListAbility(_listAbility);
                t.MinHpPercent = 0;
                t.RemoveUnit(this.gameObject.GetComponent<TroopUnit>(), true); //删除帐篷单位本身
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            }
            catch {
            }
        }
        
        /// <summary>
        /// Runs on every client, the sender included, because the target is AllViaServer. A troop
        /// view ID of 0 means the tent was released.
        /// </summary>
        [Photon.Pun.PunRPC]
        public void Internal_Pun_UpdateAllClients_TentOwnerValue(int troopViewID, int expectedViewID) {
            var expectedOwner = Singleton<SWSNetworkManager>.shared.ComponentByViewID<Troop>(expectedViewID);
            Troop t = null;
            Photon.Pun.PhotonView view = null;
            if (troopViewID != 0) {
                view= Photon.Pun.PhotonView.Find(troopViewID);
                if (null != view) {
                    t = view.GetComponent<Troop>();
                }
            }
            if (NetworkOwner != expectedOwner) {
                //该调用已经过时， 直接丢弃
                return;
            }
            // When the confirmed owner equals the local owner, the echo of this client's own claim
            // is accepted without further action. CoProgress's wait loop notices that NetworkOwner
            // now equals its troop.
            NetworkOwner = t;
            if (NetworkOwner == _owner) {
                //message from local troop ?  Do not release it at prc result message arrival
                return;
            }
            //There will not be null == NetworkOwner, if message is from Rpc
            //原本占有帐篷的troop, 因为网络原因该Troop对象已经不属于本地了， 说明当前帐篷已经被另外一个玩家的Troop占有
            if (null != NetworkOwner && null != _owner && _owner != NetworkOwner) {
                if (_owner._inTent == this) {
                    _owner._inTent = null;
                }
                if (_owner.InChargeOfThisView) {
                    //
                    //如果恰好又从其他帐篷出来， 那么该troop的 _lastCoProgress 为空
                    //但是下一个帐篷对象会将 _owner对象设置为自身
                    //所以该帐篷只要进去了，该帐篷的TroopUnitBuildingFunction_Tent的工作就没有意义了
                    //
                    try {
                        TroopExitTentWhenNetworkError(_owner);
                        if (null != _lastCoProgress) {
                            //应该能终止 TroopUnitBuildingFunction_Tent 脚本的协程
                            StopCoroutine(_lastCoProgress);
                            _lastCoProgress = null;
                        }
                        var destination = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(_owner, _owner.Destination, false, false, false);
                        _owner.ExecuteCommand(TroopCommandEnum.MOVEATTACK, destination);
                    }
                    catch {
                    }
                    return;
                }
            }
            // From here the confirmed owner is either nobody or a troop not owned locally, so the
            // local state is rebuilt to mirror it.
            LocalShowNetworkOccupy(false);
            if (troopViewID == 0) {
                if (null != _owner &&  _owner._inTent == this) {
                    _owner._inTent = null;
                }
                _owner = null;
                return;
            }

            // A non-zero view ID that cannot be found leaves the local owner unchanged.
            if (null == view) {
                return; //这里状态矛盾了， PunOwner (_owner)不会不为空
            }
            
            // A remotely controlled owner shows the occupied marker on this client and is linked
            // to the tent so the local state matches.
            if (null != t) {
                if (false == t.InChargeOfThisView) { //NetworkOwner 在但是网络为不属性本地控制
                    {
                        LocalShowNetworkOccupy(true);
                    }
                }
                _owner = t;
                
                //确定该troop位于该帐蓬
                t._inTent = this;
            }  
        }

        /// <summary>
        /// The setter is the entry path. It validates the troop, undoes the previous owner's tent
        /// state and applies the new owner's, then broadcasts the change.
        /// </summary>
        public override Troop Owner
        { 
            get {
                return _owner;
            }
            set {
                var view = GetComponent<Photon.Pun.PhotonView>();
                // Rejected assignments return silently and leave every field as it was.
                if (false == CanUseThisTent(value)) {
                    //如果试图设置Owner时， 部队并不属于自身，
                    //该情形发生在结束部队 提前返回帐蓬的情形， 由于网络延迟， 将不是当前部队进入帐蓬，
                    //即二个玩家上的Troop对象不能都在帐蓬建筑物上
                    return;
                }
                
                // Clearing the owner deselects the tent's unit even when the recovery check below
                // then blocks the change.
                if (null == value) {
                    var unit = GetComponent<TroopUnit>();
                    if (null != unit) {
                        unit.Selected = false;
                    }
                }
                // While the current owner's recovery coroutine runs, any assignment, including
                // null, is ignored. Recovery ends only through CoProgress, ExitTent or a network
                // release.
                if (_owner != null && _lastCoProgress !=null){
                    //the previous owner is now recovering  ,we won't  let anyone to use this tent
                    return;
                }
                //退出帐蓬
                try {
                    // Restores battle state and removes the tent abilities from the troop being
                    // replaced.
                    if (_owner != null) {
                        _owner.enabled = true;
                        _owner.BattleEnable = true;
                        _owner.RemoveCurrentListAbility(_listAbility);
                    }
                }
                catch{
                }
                var preOwner = _owner;
                _owner = value;
                if (preOwner != _owner) {
                    OnOwnerChanged?.Invoke(this);
                }

                if (_owner != null) _owner.ShowWayPoints(true);
                
                // Order matters: abilities are notified and state is set before CoProgress starts,
                // because the coroutine immediately reads the troop's units and data.
                if (_owner != null) {
                    var tu = GetComponent<TroopUnit>();
                    try {
                        foreach (var ability in _owner.ListAbility) {
                            ability.OnTroopSpecialStatusEnter(_owner, "EnterTent");
                        }
                    }
                    catch {
                    }
                    _owner._inTent = this;
                    _owner.BattleEnable = false;
                    _owner.Add2CurrentListAbility(_listAbility);
                    Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", _owner);
                    // The handle is kept so the setter can refuse new owners and the RPC handler
                    // can stop this run.
                    _lastCoProgress = StartCoroutine(CoProgress(_owner));
                    Enter();
                }
                
                // Expected owner null: other clients accept this claim only if they still see the
                // tent as free.
                Pun_UpdateAllClients_TentOwnerValue(_owner, null);
                LocalShowNetworkOccupy(null != this._owner);
            }
        }
        
        /// <summary>
        /// A new round drops the recovery coroutine and the owner without touching the troop
        /// itself.
        /// </summary>
        [OnMessage("WM.SYS.PLAYAGAIN")]
        private void OnMsgPlayAgain(object w, object l) {
            //new round play again
            if (_lastCoProgress != null) StopCoroutine(_lastCoProgress);
            _lastCoProgress = null;
            _owner = null;
        }
        
        /// <summary>
        /// ShowTimer reparents the indicator to the world canvas. Once moved it no longer goes away
        /// with this hierarchy, so it is destroyed here.
        /// </summary>
        private void OnDisable() {
            try {
                if (null != RecoveryIndicator && 
                    null != RecoveryIndicator.gameObject &&
                    RecoveryIndicator.transform.parent != this.transform) {
                    Destroy(RecoveryIndicator.gameObject);
                }
            }
            catch {
            }
        }

        private bool m_bDestroyed { get; set; }

        /// <summary>
        /// LocalShowNetworkOccupy also moves the occupancy marker to the world canvas, so it is
        /// destroyed explicitly.
        /// </summary>
        protected override void OnDestroy() {
            Share<MessageCenter>.shared.UnRegister(this);
            // Set before ForceExitTent runs, so ExitTent skips the broadcast and the after-exit
            // coroutine for a tent being destroyed.
            m_bDestroyed = true;
            try {
                if (null != NetworkOccupy) {
                    Destroy(NetworkOccupy);
                }
            }
            catch {
                
            }
            base.OnDestroy();
            // Stops an after-exit pass still running on the singleton, which could otherwise touch
            // this destroyed tent.
            if (null != m_lastCoAfterExitTent) {
                Singleton<CoroutineUtil>.shared.StopCoroutine(m_lastCoAfterExitTent);
                m_lastCoAfterExitTent = null;
            }
            
            // Skipped while the scene is unloading, when the owner troop may already be gone.
            if (gameObject.scene.isLoaded) ForceExitTent();
            if (null != pathShower && null != pathShower.gameObject) {
                Destroy(pathShower.gameObject);
            }
            try {
                // Any troop still linked to this tent, not only the current owner, is released so
                // that nothing keeps pointing at a destroyed tent.
                if (gameObject.scene.isLoaded) {
                    //避免帐篷销毁时， 与其绑定的部队仍然说处于该帐篷协程的状态
                    //RemainingUnit(Owner.GroupID)获取的数据不对
                    foreach (var t in Singleton<TroopMgr>.shared.AllTroops) {
                        if (null != t && t._inTent == this) {
                            TroopExitTentWhenNetworkError(t);
                            t._inTent = null;
                        }
                    }
                }
            }
            catch {
            }
        }
        
        //仅允许本地 owner退出 网络Owner退出的情形Owner尚未设置，在Internal_Pun_UpdateAllClients_TentOwnerValue函数内部实现
        public void ExitTent() {
            // Hiding the indicator and deselecting the tent unit happen even when there is no
            // owner or the owner is remote. Only a locally controlled owner gets the rest.
            if (null != RecoveryIndicator) {
                RecoveryIndicator.SetActive(false);
            }
            
            //TroopUnit 隐含于 自身GameObject, 同时也应该是Troop.GameObject
            var tu = this.GetComponent<TroopUnit>();
            if (null != tu) {
                tu.Selected = false;
            }

            if (null == Owner) {
                return;
            }
            if (!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(Owner.GetComponent<Photon.Pun.PhotonView>())) {
                return;
            }
            
            try {
                if (null != RecoveryIndicator) {
                    RecoveryIndicator.GetComponent<UI.TimerDisplay>().tentTroopCountDisplay = false;
                }
            }
            catch {
            }
            // Reverses the Owner setter and CoProgress: removes the tent unit and abilities,
            // re-enables battle and resets MinHpPercent to 0.
            if (_owner != null) {
                //离开帐篷的troop, 帐篷为空
                //没有属性， 也无法离开帐篷
                _owner._inTent = null;
                _owner.enabled = true;
                _owner.BattleEnable = true;
                _owner.RemoveCurrentListAbility(_listAbility);
                _owner.RemoveUnit(this.gameObject.GetComponent<TroopUnit>(), true); //删除帐篷单位本身
                _owner.Selected = _owner.Selected; //同名字段导致了迷惑
                
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", _owner);
                
                _owner.MinHpPercent = 0f;

                GameUtility.HighlighUnit(tu, false);
                
                //If Highlighted, Unhighlight it
                if (TroopMgr.shared.TroopSelected == Owner) {
                    //考虑多个Troop部队同时疗伤的情形， 而且使用的为同一个帐篷，不能无条件地隐藏高亮的特定部队
                    if (null != Owner && TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy) {
                        // Deselection happens only in Strategy mode and only when the leaving
                        // troop is the selected one.
                        TroopMgr.shared.TroopSelected = null;
                        Owner.Selected = false;
                    }
                }
            }
            
            // Since _owner is now null, the change check below is true whenever a troop actually
            // left.
            var preOwner = _owner;
            _owner = null;
            //场景关闭时不需要
            if (gameObject.scene.isLoaded) {
                if (preOwner != _owner) {
                    OnOwnerChanged?.Invoke(this);
                }
                // Expected owner is the troop that just left, so clients that have moved on to
                // another owner ignore this release.
                if (!m_bDestroyed) {
                    Pun_UpdateAllClients_TentOwnerValue(null, preOwner); //重置帐蓬  设置帐蓬的属性为空
                    LocalShowNetworkOccupy(false);
                    m_lastCoAfterExitTent = Singleton<CoroutineUtil>.shared.StartCoroutine(CoAfterExitTent(preOwner, transform.position));
                    OnTroopExitEvent?.Invoke(this);
                }
            }

            //模式切换如果包含自动选中， 比如RPG选中当前唯一的选中部队， 该自动重选部队会触发UI切换
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS) {
                // Selecting null and then the same troop makes the selection change twice, so
                // whatever reacts to selection changes runs again for the troop that left.
                if (null != preOwner && TroopMgr.shared.TroopSelected == preOwner) {
                    TroopMgr.shared.TroopSelected = null;
                    TroopMgr.shared.TroopSelected = preOwner;
                }
            }
            AudioMgr.CriPlay3DSound(gameObject, "Unit_Construction", "Unit_Construction_Tent_Out");
        }
        
        //本地 owner,  或者 网络中没有owner(此时，owner只能是本地的)
        public void ForceExitTent() {
            if (null == Owner) {
                return;
            }
            // For a remote owner only the link is cleared; the owning client handles the troop
            // itself.
            if (!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(Owner.GetComponent<Photon.Pun.PhotonView>())) {
                //这种情形尽快再取消，保证一致性的情形......
                _owner._inTent = null;
                return;
            }
            // Result 2 marks the exit as forced, as in TroopExitTentWhenNetworkError.
            Owner.AddProperty(KeyTentResult, 2);
            var tu = this.GetComponent<TroopUnit>();
            _owner._inTent = null;
            Owner.Units.Remove(tu);
            tu.ParentTroop = null;
            // If every unit had entered the tent, the troop is rebuilt here from elapsed time.
            // Example: 10 initial units and _RecoveryTimer 5 with RecoveryDuration 10 give
            // round(10 * 0.5) = 5. The clamp keeps it between 1 and the original 10, and the
            // original count is restored after ReCreate.
            if (Owner.Units.Count == 0) {
                //场景关闭时不需要
                if (gameObject.scene.isLoaded) {
                    Owner.Agent.Warp(TroopReCreatePosTransform.position);
                    Owner.Captain = null;
                    var initUnitCount = Owner.Data.InitUnitCount;
                    Owner.Data.InitUnitCount = Mathf.Clamp(Mathf.RoundToInt(Owner.Data.InitUnitCount * _RecoveryTimer / RecoveryDuration), 1, initUnitCount);
                    Owner.ReCreate();
                    Owner.Data.InitUnitCount = initUnitCount; //复原单位个数
                }
            }
            //场景关闭时不需要
            if (gameObject.scene.isLoaded)  {//开始的时候就在矿区内部
                // ExitTent finishes the release: abilities, selection, broadcast and the
                // after-exit move.
                ExitTent();
            }
        }
        
        /// <summary>
        /// The animator is optional, so the trigger is guarded. The sound always plays.
        /// </summary>
        public void Enter() {
            if (null != Anim) {
                Anim.SetTrigger("Enter");
            }
            AudioMgr.CriPlay3DSound(gameObject, "Unit_Construction", "Unit_Construction_Tent_In");
        }
        
        /// <summary>
        /// Has an effect only while CoProgress runs; both of its loops check the flag each frame
        /// and then release the troop.
        /// </summary>
        public void StopTentFounction() {
            if (null != _lastCoProgress) {
                stopTentFlag = true;
            }
        }
        
        //新建一个 TimeDisplay, 显示部队指示刻度
        //如果已经存在， A部队在血量回复的时候， 应该知道B部队已经进入帐蓬， 那么B部队的血量回复数据复用A部队的时间追踪——TimerDisplay
        private UI.TimerDisplay ShowTimer(GameObject obj, Troop t) {
            // The timer is reused by each unit that enters. Every call overwrites its counts and
            // original unit count and places it on the world canvas above the tent, at (position +
            // _pos) * 100 in canvas space and scaled 1.5.
            var timer = obj.GetComponent<UI.TimerDisplay>();
            timer.tentTroopCountDisplay = true;
            timer.MaxRemainingUnitCount = MaxRemainingUnitCount;
            timer.CurRemainingUnitCount = CurRemainingUnitCount;
            obj.transform.SetParent(CurrentBaseT<WorldCanvasCurrent>.current.transform);
            obj.GetComponent<RectTransform>().localPosition = (this.transform.position + _pos) * 100;
            obj.transform.localScale = Vector3.one * 1.5f;
            if (t && t.Data) {
                timer.UpdateAvatar(t.Data.CustomizedPortrait?.TAvatar);  
            }
            if (Owner && Owner.Data) {
                timer.tuCountOrg = Owner.Data.InitUnitCount;
            }
            obj.SetActive(true);
            return timer;
        }
        
        //只有下面的三个方法更改 Owner.Data.InitUnitCount 的值
        //ShowTimer 方法也更改的值，但是只是用来计算Percent
        //t != NetworkOwner 退出帐篷.
        //网络条件下，收到了对方的退出帐篷message, 使用协程结束
        //在回复膏药的协程过程中， 三个位置可导致判断， 而改变 t.Units.Count 值
        //  1. (float)(t.Data.InitUnitCount - t.Units.Count + 1)
        //  2. t.Units.Count: if (t.Units.Count == 0)
        //  3. FactoryManager.shared.CreateUnit(Owner.Captain);
        protected IEnumerator CoProgress(Troop t) {
            var view = GetComponent<Photon.Pun.PhotonView>();
            // Result 0 marks a visit in progress; it becomes 1 or 2 when the visit ends.
            t.AddProperty(KeyTentResult, 0);
            // Only the client controlling the owner drives recovery. Other clients stop here and
            // follow through the RPC and the timer sync.
            if (null != view && !Singleton<SWSNetworkManager>.shared.InChargeOfThisView(Owner.GetComponent<Photon.Pun.PhotonView>())) {
                yield break;
            }
            reachedTent = false;
            var leftUnitsCount = RemainingUnit(Owner.GroupID);
            int _lastUnitsCount = 0;
            int unitCount = 0; 
            int precount = t.Data.InitUnitCount;
            stopTentFlag = false;
            var timer = 0f;
            var lasttimer = 0f; 
            t.ExecuteCommand(TroopCommandEnum.STOPALLACTION);
            // Example: base 10, ten initial units, six present and 2 per unit gives 18. A duration
            // modifier of 1.5 makes it 27, and an exhaustion value of 0.5 adds half again: 40.5.
            float duration = RecoveryDuration + Mathf.Max(0, (Owner.Data.InitUnitCount - Owner.Units.Count) * RecoveryDurationEachUnit);
            try {
                duration *= t.Property<float>("Tent_Recovery_Duration_modifier", 1f);
                duration += t.Property<float>("HeroNegativeStatusExhausted", 0f) * duration;
            }
            catch {
            }
            bool unitEnterTentFlag = false;
            GameObject go = this.gameObject;
            TroopUnit selfTU = go.GetComponent<TroopUnit>(); //帐篷的TroopUnit单位维持在Troop下， 但是不算state group的的单位个数
            //至少有一个单位进入了帐篷 无论什么情况都会返回 {1, 2, 3}
            //(false == unitEnterTentFlag, 说明没有单位进入帐篷, 可能永远卡在这种状态，卡死了Userinteraction, 所以忽略之)
            t.MinHpPercent = 1.0f * t.Units.Count / t.Data.InitUnitCount;
            // The tent unit keeps the troop's unit list non-empty while real units are removed on
            // entry. A count of 1 therefore means only the tent remains.
            t.Units.Insert(0, selfTU); //让帐篷类充当第一个单位可以吗？ 必须要啊！， 没有了帐篷 Unit, 部队类如何正常工作
            selfTU.ParentTroop = t;
            _RecoveryTimer = 0;
            _preUnitCount = 0;
            UI.TimerDisplay td = null;
            // Counts seconds spent waiting for network confirmation; ten seconds without it
            // abandons the visit.
            var networkSafer = 0f;
            //始终让帐篷先行Destroy, 包括来自网络的部队的帐篷对象
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers) {
                if (null != t) {
                    // Multiplayer only: units keep walking to the tent until the RPC echo makes
                    // NetworkOwner equal this troop. Any exit condition releases the troop and
                    // sends it back toward its destination.
                    do {
                        //如果剩余单位可以进入
                        //  停止其他全部单位

                        networkSafer += Time.deltaTime;
                        
                        // Every half second, each remaining unit whose destination is more than
                        // 1.5 from the tent (squared distance 2.25) and is not in chaos is steered
                        // to the tent centre again.
                        lasttimer += Time.deltaTime;
                        if (lasttimer > 0.5f) {
                            lasttimer = 0;
                            if (null != t) {
                                foreach (var tu in t.Units) {
                                    if (null == tu || tu == selfTU) continue;
                                    if (null != tu.Agent) tu.Agent.enabled = true;
                                    //Sync Local Position,  When Waitting For Remote Client to exit Tent....
                                    if (null != tu.Agent) {
                                        //Check distance whether arrived at the destination
                                        //检查temp距离目的地的距离，如果没有进入场景
                                        if ((tu.Agent.destination - this.transform.position).sqrMagnitude > 2.25f && !tu.Chaos) {
                                            tu.Agent.SetDestination(TentCenterTransform.position);
                                        }
                                    }
                                }    
                            }
                        }

                        // The tent is remote when a different troop has been confirmed as owner.
                        var bTentIsRemote = t != NetworkOwner && null != NetworkOwner;
                        var bTimeoutExit = networkSafer > 10;
                        var bNotTroopNecessaryExit = null == t || t.Units.Count == 1;
                        //远程点击实践情形，当前玩家没有机会与该帐篷交互， 所以不会导致该帐篷 不在使用初始化的情形
                        //该判断为是否必需使用
                        if (bTimeoutExit || bTentIsRemote
                            || stopTentFlag || bNotTroopNecessaryExit) {
                            stopTentFlag = true;
                            _lastCoProgress = null;
                            TroopExitTentWhenNetworkError(t);
                            if (_owner == t) {
                                _owner = null; //解决销毁该部队对象的情形
                            }
                            // When another client already owns the tent, no release is broadcast,
                            // since its claim is the one in force.
                            if (bTimeoutExit || stopTentFlag || bNotTroopNecessaryExit) {
                                Pun_UpdateAllClients_TentOwnerValue(null, t);
                            }
                            if (null == NetworkOwner) {
                                LocalShowNetworkOccupy(false);
                            }
                            var destination = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(t, t.Destination, false, false, false);
                            t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, destination);
                            yield break;
                        }
                        yield return null;
                    } while (t != NetworkOwner);
                }
            }
            // Main recovery loop, run once per frame until the duration passes or the stop flag is
            // set. Any exception ends the loop early rather than leaving it stuck.
            do {
                //assert
                try {
                    lasttimer += Time.deltaTime;
                    if (lasttimer > 0.5f) {
                        lasttimer = 0;
                        if (null != t) {
                            foreach (var tu in t.Units) {
                                if (null == tu || tu == selfTU) continue;
                                tu.Agent.enabled = true;
                                //Sync Local Position,  When Waitting For Remote Client to exit Tent....
                                if (null != tu.Agent) {
                                    //Check distance whether arrived at the destination
                                    //检查temp距离目的地的距离，如果没有进入场景
                                    if ((tu.Agent.destination - this.transform.position).sqrMagnitude > 2.25f && !tu.Chaos) {
                                        tu.Agent.SetDestination(TentCenterTransform.position);
                                    }
                                }
                            }    
                        }
                    }
                    //////////////////////////////////////////////////////////////////////////////////////
                    if (!unitEnterTentFlag && t.Units.Count == 1) {
                        //说明部队已经丧失战斗力， 直接清除该部队
                        //判断应该修改，因为建筑物内部可能存在多个UnitGroup对象
                        //可惜下面的判断无法生效，会导致帐篷(TroopUnitBuildingFunction_Tent)对象消失， 下面永久性挂起
                        if (TroopMgr.shared.TroopSelected == t && null != t) {
                            TroopMgr.shared.TroopSelected = null;
                            t.Selected = false;
                        }
                        // Reached when no unit has entered and only the tent unit is left, so the
                        // troop has no units to recover and is destroyed. Setting t to null skips
                        // the rebuild and the after-exit move below.
                        t.Units.Remove(selfTU);
                        t.DestroyTroop(false);
                        _owner = null;
                        Pun_UpdateAllClients_TentOwnerValue(null, t);
                        LocalShowNetworkOccupy(false);
                        t = null;
                        break;
                    }
                    if (null == go) {
                        break;
                    }
                    // Iterates backward because RemoveUnit shrinks the list during the loop. The
                    // tent's own unit is skipped.
                    for (int i = t.Units.Count - 1; i >= 0; --i) {
                        if (t.Units[i] == null) continue;
                        if (t.Units[i] == null || t.Units[i].gameObject != this.gameObject) {
                            var dist = DesiredEnterTentDistance > 0 ? DesiredEnterTentDistance : 0.2f + t.Units[i].Radius + Agent.radius;
                            // Squared distances are compared. With the default entry distance of
                            // 1.7 from the example above, a unit enters within a squared distance
                            // of 2.89.
                            if ((t.Units[i].transform.position - TentCenterTransform.position).sqrMagnitude <= dist * dist) {
                                reachedTent = true;
                                var u = t.Units[i];
                                if (u.IsUnitAlive) {
                                    // Dead units are still removed, but only live ones count
                                    // toward the rebuild.
                                    _preUnitCount += 1;
                                }
                                //让该单位不掉落携带的对象
                                if (null != u.CarryingItem) {
                                    u.CarryingItem.OnDrop();
                                }
                                t.RemoveUnit(u);
                                u.OnUnitGameObjectWillBeRemoved?.Invoke(u.gameObject.transform.position);
                                // An entered unit is destroyed across the network; it exists again
                                // only through the rebuild count.
                                Singleton<SWSNetworkManager>.shared.Destroy(u.gameObject);
                                unitEnterTentFlag = true;
                                OnUnitEnterEvent?.Invoke(this);
                                Enter();
                                //先移除， 以切分恢复的时间段
                                if (null != RecoveryIndicator) {
                                    // The timer is refreshed and the duration is synced to other
                                    // clients on every entry, not only the first.
                                    td = ShowTimer(RecoveryIndicator, t);
                                    try {//Sync Timer Duration Info
                                        var unitTentBuilding = GetComponent<TroopUnitBuildingTent>();
                                        if (null != unitTentBuilding) {
                                            unitTentBuilding.PunOthersUnitEnterTent(duration);
                                        }
                                    }
                                    catch {
                                    }
                                }
                                //////////////Remote 事件
                                LocalShowNetworkOccupy(false);
                            }
                        }
                    }
                    // The timer only starts once a unit has entered, so walking to the tent takes
                    // no recovery time.
                    if (unitEnterTentFlag) {
                        //float 是点阵数据结构， 不是离散空间点数据结构 100100 / 200200  != 0.5f
                        timer += Time.deltaTime;
                        if (td) {
                            td.Percent = timer / duration;
                        }
                        if (null != Owner) {
                            Owner.MinHpPercent = Mathf.Max(Owner.MinHpPercent, timer / duration);
                        }
                    }
                    _RecoveryTimer = timer;
                }
                catch {
                    //此时间存在有不可控制的外界变量， break 掉该循环
                    //尤其是多人游戏的时候，两个玩家都阻塞在此地， 导致外界事件不进行干扰， 导致陷入死循环
                    break;
                }
                // Missing units are scaled by the elapsed fraction; the +1 cancels the tent unit
                // in Units.Count. Example: 10 initial units, 6 absorbed and none still outside
                // gives 10 - 6 - 1 + 1 = 4 missing units; halfway through the duration that is 2.
                unitCount = (int)((t.Data.InitUnitCount - _preUnitCount - t.Units.Count + 1) * (_RecoveryTimer / duration));
                unitCount = Mathf.Min(unitCount, leftUnitsCount);
                CurRemainingUnitCount = leftUnitsCount - unitCount;
                // The rebuild size is recovered units plus absorbed units plus units still
                // outside: 2 + 6 + 0 = 8 in the same example.
                _lastUnitsCount = unitCount + _preUnitCount + t.Units.Count - 1;
                if (td != null) {
                    td.tuCountCurrent = _lastUnitsCount;
                }
                // The loop also ends early when recovered units reach the shared remaining pool.
                if (unitCount >= leftUnitsCount) {
                    //引用值改变可能导致该语句有问题， 但是没有办法， 必须引入这个语句，代替  t.Units.Count > 0
                    break;
                }
                yield return new WaitForEndOfFrame();
            } while ( timer < duration && !stopTentFlag);
            // The tent unit is detached before the rebuild, whatever the loop's outcome.
            selfTU.ParentTroop = null; 
            /////////////////////////////////////////////////////////////////////////////////////////////              
            if (_preUnitCount > 0) {
                try {  //assert
                    if (null != t) {
                        t.Units.Remove(selfTU);
                        t.Captain = null;
                        //调用 Warp会导致 Trorp.Destination 重置， 为了保证行进的连贯行， 先记录   
                        var dst = t.Agent.destination;
                        // Warp resets the agent's destination, so the destination is saved first
                        // and restored after each warp and after ReCreate.
                        t.Agent.Warp(this.transform.position);
                        t.Agent.destination = dst;
                        //销毁所有部队单位
                        try {
                            for (int i = t.Units.Count - 1; i >= 0; --i) {
                                if (t.Units[i] == null) continue;
                                Singleton<SWSNetworkManager>.shared.Destroy(t.Units[i].gameObject);
                            }
                        }
                        catch {
                        }
                        if (null != t && null != t.Agent)  
                            t.Agent.Warp(TroopReCreatePosTransform.position);
                        t.Units.Clear();
                        //单位必须遍历方式进入帐篷
                        t.Data.InitUnitCount = _lastUnitsCount;
                        t.ReCreate();

                        t.Agent.destination = dst;
                        //复原恢复前的单位信息, 在创建前作用没有这么好
                        t.Data.InitUnitCount = precount;
                        _preUnitCount = 0;
                        Owner.RestoreAbility(false);

                        t.AddProperty(KeyTentResult, 1);
                        CurRemainingUnitCount = Mathf.Max(0, CurRemainingUnitCount);

                        // When troops respawn at the tent itself, new units ignore avoidance so
                        // they can leave the tent's footprint. CoAfterExitTent restores avoidance
                        // two seconds later.
                        if (TroopReCreatePosTransform == this.transform) {
                            foreach (var v in t.Units) {
                                if (v.Agent != null) v.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                            }
                        } //end if
                    } //end if
                    ExitTent();
                }
                catch {
                }
                _lastCoProgress = null;
            } else {
                // No live unit entered, so the troop is released without a rebuild.
                ExitTent();
            }
            // Sends the released troop on toward the destination it held when the loop ended.
            if (null != t) {      
                //新版本改为阻塞性质
                m_lastCoAfterExitTent = Singleton<CoroutineUtil>.shared.StartCoroutine(CoAfterExitTent(t, t.Destination));
            }
        }
        
        //将把帐篷释放的部队重新移动到离开帐篷的位置（导引帐篷对象的位置）
        IEnumerator CoAfterExitTent(Troop t, Vector3 pos) {
            //离开帐篷的单位处于帐篷建筑上， 可能无法离开帐篷，延迟超过 2 帧, 这样做也应该不行， 很多情形会导致单位停留在帐篷建筑上的情形， 优先增加这种情形的决率
            yield return null; //至少活过一帧, 让部队退出帐篷
            // Waits two frames so the troop has left the tent before new orders are given. A troop
            // destroyed meanwhile compares equal to null and clears the owner.
            yield return null;
            if (null == t) {
                _owner = null; //解决销毁该部队对象的情形
                m_lastCoAfterExitTent = null;
                yield break;
            }
            try {
                Vector3 dst = Vector3.zero;

                //"StopAll" 停止部队的目标移动到帐篷等位从置， 离开帐篷之后移动取消
                if (stopTentFlag && !reachedTent) {
                    // When the visit was stopped before any unit arrived, the troop moves to a
                    // destination suggested around its own position and shows its waypoints.
                    // Otherwise it follows the path indicator's destination.
                    dst = Singleton<TroopMgr>.shared.SuggestDestination(t, t.transform.position, true);
                    t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, dst);
                    t.ShowWayPoints(true);
                }
                else {
                    dst = Singleton<TroopMgr>.shared.SuggestDestination(t, pathShower._agent.destination, true);
                    t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, dst);
                }
                // The path indicator is reset and hidden once its destination has been handed to
                // the troop.
                pathShower._agent.ResetPath();
                pathShower.Show(false);
                
                t.SetDestination(dst, false, true);
            }
            catch {
            }
            // Avoidance was only disabled when troops respawn at the tent itself, so other respawn
            // points finish here.
            if (null != this.gameObject && TroopReCreatePosTransform != this.transform) {
                m_lastCoAfterExitTent = null;
                yield break;
            }
            // After two seconds the units get low-quality avoidance back, reversing the
            // NoObstacleAvoidance set in CoProgress.
            yield return new WaitForSeconds(2.0f);
            try {
                foreach (var v in t.Units) {
                    if (v.Agent != null) v.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
                }
            }
            catch {
            }
            m_lastCoAfterExitTent = null;
        }
        
        /// <summary>
        /// Each call reparents the marker to the world canvas and uses the same placement as
        /// ShowTimer, so it stays aligned with the recovery timer.
        /// </summary>
        private void LocalShowNetworkOccupy(bool show) {
            if (null == NetworkOccupy) return;
            NetworkOccupy.SetActive(show);
            NetworkOccupy.transform.SetParent(CurrentBaseT<WorldCanvasCurrent>.current.transform);
            NetworkOccupy.GetComponent<RectTransform>().localPosition = (this.transform.position + _pos) * 100;
            NetworkOccupy.transform.localScale = Vector3.one * 1.5f;
        }
    }
}
