/*
 * Runs a tent that takes a troop as its owner, pulls its units in and rebuilds the troop with a
 * unit count that grows with elapsed recovery time. Setting Owner starts the CoProgress coroutine.
 * CoProgress steers units toward TentCenterTransform, destroys each unit that comes within range
 * and advances a timer against a duration based on missing units. It then recreates the troop at
 * TroopReCreatePosTransform and calls ExitTent, which restores the troop, clears _owner, raises
 * the exit callbacks and schedules CoAfterExitTent to send the troop on. ForceExitTent, OnDestroy
 * and the play-again message cut this flow short; _owner, _lastCoProgress, stopTentFlag,
 * reachedTent and _RecoveryTimer are shared between these paths.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Mivador.UI;

namespace Mivador.Unit
{
    /// <summary>
    /// Ownership, recovery timing and exit routing all run through the Owner setter and the
    /// coroutines below; the tent's own TroopUnit joins the owner's unit list while recovery runs.
    /// </summary>
    public class TroopUnitBuildingFunction_Tent_Limitless : TroopUnitBuildingFunction_TentBase
    {

        // ==== new design ===, wrap the BuildingFunction_Tent, replace TroopUnitBuildingTent with TroopUnitBuildingTent_Limitless
        //======================================================================== 
        [Header("单位进入帐篷的距离, < 0 表示使用系统默认的参数")]
        public float DesiredEnterTentDistance = -1.0f;
        /// <summary>
        /// Base recovery time in seconds; CoProgress adds RecoveryDurationEachUnit for each missing
        /// unit, so with InitUnitCount 10 and 6 units present the duration is 10 + 4 × 2 = 18
        /// before troop modifiers.
        /// </summary>
        [Header("部队恢复所需时间")]
        public float RecoveryDuration = 10.0f;
        /// <summary>
        /// Applied only to missing units; if a troop has more units than InitUnitCount, the extra
        /// term is clamped to zero rather than shortening the duration.
        /// </summary>
        [Header("每个单位恢复所需时间")]
        public float RecoveryDurationEachUnit = 2.0f;
        // ============================================================================
        public TroopAbilityBase ExitTentLimitless;
        /// <summary>
        /// Copied into _listAbility and initialised in Awake; those abilities are added to the
        /// owner's current ability list while it is in the tent and removed when it leaves.
        /// </summary>
        public List<TroopAbilityBase> _listAbilityBase = new List<TroopAbilityBase>();
        protected List<ITroopAbility> _listAbility = new List<ITroopAbility>();
        /// <summary>
        /// Defaults to this transform in Awake; CoProgress compares each unit's position against
        /// this point to decide when the unit has entered.
        /// </summary>
        [Header("帐篷中心, 单位距离该中心一定距离后， 表示进入帐篷, 如果为空， 则使用自身transform")]
        public Transform TentCenterTransform;
        /// <summary>
        /// Defaults to this transform in Awake; when it is this transform, recreated units get
        /// obstacle avoidance switched off, and CoAfterExitTent sets low-quality avoidance again
        /// two seconds later.
        /// </summary>
        [Header("部队重生位置，如果为空，使用帐篷位置")]
        [SerializeField] protected Transform TroopReCreatePosTransform = null;
        /// <summary>
        /// Its local position is cached in Awake and it is hidden in ExitTent; OnDestroy destroys
        /// it only if it has been moved out from under this transform.
        /// </summary>
        [Header("部队恢复进程指示器")]
        public GameObject RecoveryIndicator;
        /// <summary>
        /// Its radius is part of the default entry distance; when it is null, 2 is used instead.
        /// </summary>
        [Header("用于充当障碍物的 Agent")]
        public NavMeshAgent Agent;

        [Header("the animator may be null, use it carefully")]
        public Animator Anim;

        /// <summary>
        /// Pool of units the tent can still hand out; CoProgress sets it to the starting pool minus
        /// the units restored so far, and that subtraction cannot go below zero.
        /// </summary>
        public int CurRemainingUnitCount = 1000;
        public int MaxRemainingUnitCount = 1000;

        /// <summary>
        /// Troop property key that CoProgress sets to true when recovery starts; every exit path
        /// sets it back to false.
        /// </summary>
        public static string KeyTroopUnitBuildingFunction_Tent_Limitless = "KeyTroopUnitBuildingFunction_Tent_Limitless";

        protected Troop _owner;
        protected Vector3 _pos;
        public GameObject pathIndicatorObj;
        /// <summary>
        /// Reset to false at the start of CoProgress and set once any unit comes within range;
        /// CoAfterExitTent uses it with stopTentFlag to choose where the troop is sent from.
        /// </summary>
        private bool reachedTent;

        /// <summary>
        /// groupID is ignored; every caller gets the same shared pool.
        /// </summary>
        public int RemainingUnit(int groupID)
        {
            return CurRemainingUnitCount;
        }

        [System.NonSerialized] public System.Action<TroopUnitBuildingFunctionBase> OnUnitEnterEvent;
        [System.NonSerialized] public System.Action<TroopUnitBuildingFunctionBase> OnTroopExitEvent;
        [System.NonSerialized] public System.Action<TroopUnitBuildingFunctionBase> OnOwnerChanged;

        /// <summary>
        /// Resolves through the nearest TroopUnit in the parents: that unit's parent troop's group
        /// if it has one, otherwise the unit's own group, and -1 when there is no TroopUnit.
        /// </summary>
        public override int GroupID
        {
            get
            {
                var tu = GetComponentInParent<TroopUnit>();
                if(null == tu)
                {
                    return -1;
                }
                if(null != tu.ParentTroop)
                {
                    return tu.ParentTroop.GroupID;
                }
                return tu.GroupID;
            }
        }

        //======================================================================== 
        protected override void Awake()
        {
            // Falls back to a TroopUnitBuilding on the same object when none was assigned.
            if (null == Building)
            {
                Building = GetComponent<TroopUnitBuilding>();
            }
            if (null != ExitTentLimitless)
            {
                ExitTentLimitless.Init();
            }


            if (null == TroopReCreatePosTransform)
            {
                TroopReCreatePosTransform = this.transform;
            }

            if (null == TentCenterTransform)
            {
                TentCenterTransform = this.transform;
            }


            // Each base entry is added as an ITroopAbility and initialised once here, so the same
            // instances are shared by every troop that later uses this tent.
            _listAbilityBase.ForEach(e => _listAbility.Add(e));
            _listAbility.ForEach(e => e.Init());

            if (RecoveryIndicator != null)
            {
                _pos = RecoveryIndicator.transform.localPosition;
            }


            // Registration lets OnMsgPlayAgain receive its message; OnDestroy unregisters to
            // match.
            Share<MessageCenter>.shared.Register(this);
        }

        //======================================================================== 
        void Start()
        {
            // Enables the first NavMeshAgent found on this object or its children.
            var temp = GetComponentInChildren<NavMeshAgent>();
            if (null != temp)
            {
                temp.enabled = true;
            }
        }

        //=======================================================================
        public override bool CanInteract(Troop t)
        {
            // Defers to the compound tent function in the parents, so interaction rules are
            // decided there, not per tent.
            return GetComponentInParent<TroopUnitBuildingFunction_TentCompound_limitless>().CanInteract(t);
        }

        //======================================================================= 
        public override bool IsOverlap(Vector3Int pos)
        {
            // Reports an overlap for every position.
            return true;
        }

        //======================================================================= 
        public override bool IsAvailable(out IBuildingFunction building)
        {
            // Free only while no troop owns it; the out parameter is this instance either way.
            building = this;
            return Owner == null; 
        }

        //======================================================================= 
        public bool CanUseThisTent(Troop value)
        {
            // A null troop is always accepted, so clearing the owner passes this check; a real
            // troop needs a parent TroopUnit on the same team, otherwise the check fails.
            var parentTroop = GetComponentInParent<TroopUnit>();
            if (null != value )
            {
                if ( null != parentTroop && TroopTeamMgr.GetTeamByGroupID(parentTroop.GroupID) == TroopTeamMgr.GetTeamByGroupID(value.GroupID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }


        //======================================================================= 
        protected void HandleAbilityUI(Troop tentowner, bool add )
        {
            // The UI change targets the Troop found above this tent in the hierarchy, not
            // tentowner; tentowner only supplies the icon and the ability's parentTroop.
            var t = GetComponentInParent<Troop>();
            if(null == t)
            {
                return;
            }
            if (add)
            {
                // Adding needs a troop for the icon; with a null tentowner nothing is added, but
                // the update message below is still sent.
                if (null != tentowner)
                {
                    ExitTentLimitless.UIIcon = MivadorTextureUtility.SpriteFromTexture2D(tentowner.Data?.CustomizedPortrait?.TAvatar);
                    (ExitTentLimitless as AbilityExitTent_TentLimitless).parentTroop = tentowner;
                    t.ListAbility.Add(ExitTentLimitless);
                }
                
            }
            else
            {

                t.ListAbility.Remove(ExitTentLimitless);
            }
            // Sent for both adding and removing, so the ability panel rebuilds from the changed
            // list.
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
        }

        //=======================================================================
        //部队退出时部队重置
        private void TroopExitTentWhenNetworkError(Troop t)
        {
            // Puts a troop back into its normal out-of-tent state without recreating units;
            // exceptions are swallowed, so a failure part-way leaves the later steps undone.
            try
            {
                // KeyTentResult is 0 when recovery starts, 1 after a successful recreation, and 2
                // when the stay is cut short, as here and in ForceExitTent.
                t.AddProperty("KeyTentResult", 2);

                t.PunTroopAddProperty(KeyTroopUnitBuildingFunction_Tent_Limitless, false);
                t._inTent = null;
                t.enabled = true;
                t.BattleEnable = true;


                t.RemoveCurrentListAbility(_listAbility);

                t.MinHpPercent = 0f;

                t.RemoveUnit(this.gameObject.GetComponent<TroopUnit>()); //如果通过通过名字获取单位这样获得的是单位，但是不是本体，因为是克隆出来的

                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
                HandleAbilityUI(t, false);

            }
            catch { }
        }

        //======================================================================= 
        //驻扎被摧毁会来这里
        public override Troop Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                var photonview = this.GetComponent<Photon.Pun.PhotonView>();

                // An owner from another team is silently ignored; the previous owner stays in
                // place.
                if (CanUseThisTent(value) == false)
                {

                    return;
                }

                // Clearing the owner also deselects the tent's own unit.
                if (null == value)
                {
                    var tu = GetComponent<TroopUnit>();
                    if (null != tu)
                    {
                        tu.Selected = false;
                    }
                }

                // While recovery is running, every reassignment, including null, is dropped; the
                // recovery paths clear _owner directly instead of going through this setter.
                if (null != _owner && null != _lastCoProgress)
                {
                    return;
                }

                try
                {
                    // The outgoing owner gets battle and its abilities back before the new value
                    // is stored.
                    if(_owner != null)
                    {
                        _owner.enabled = true;
                        _owner.BattleEnable = true;
                        _owner.RemoveCurrentListAbility(_listAbility);


                        HandleAbilityUI(_owner, false);
                    }
                }
                catch
                {

                }


                // OnOwnerChanged is raised only when the reference really changes, so setting the
                // same troop again does not notify anyone.
                bool changeFlag = _owner != value;

                _owner = value;

                if (changeFlag)
                {
                    if (null != OnOwnerChanged)
                    {
                        OnOwnerChanged(this);
                    }
                }

                if (null != _owner)
                {
                    _owner.ShowWayPoints(true);
                }

                if (_owner != null)
                {
                    var soldier = GetComponent<TroopUnit>();


                    try
                    {
                       // Each ability of the troop hears the "EnterTent" status before the tent
                       // abilities are added; a throwing ability stops the remaining
                       // notifications.
                       foreach(ITroopAbility ita in _owner.ListAbility)
                        {
                            ita.OnTroopSpecialStatusEnter(_owner, "EnterTent");
                        }
                    }
                    catch {
                    }
                    // Links the troop to this tent and takes it out of battle; ExitTent and
                    // TroopExitTentWhenNetworkError undo these three steps.
                    _owner._inTent = this;
                    _owner.BattleEnable = false;
                    _owner.Add2CurrentListAbility(_listAbility);

                    Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", _owner);

                    {
                        // The stored coroutine handle is what makes the early return above block
                        // further owner changes until recovery ends.
                        _lastCoProgress = StartCoroutine(CoProgress(_owner));
                    }

                    HandleAbilityUI(_owner, true);


                    // Plays the entry animation trigger and sound once, when ownership is taken.
                    Enter();
                }
            }
        }


        /// <summary>
        /// Non-null while recovery runs; cleared when the multiplayer wait aborts, after a
        /// successful recreation and on the play-again message.
        /// </summary>
        Coroutine _lastCoProgress;

        [OnMessageAttribute("WM.SYS.PLAYAGAIN")]
        void OnMsgPlayAgain(object w, object l)
        {
            if(null != _lastCoProgress)
            {
                StopCoroutine(_lastCoProgress);
                _lastCoProgress = null;
            }

            _owner = null;
        }

        void OnDisable()
        {
            
        }

        //=======================================================================
        [System.NonSerialized]
        public Troop NetworkOwner;
        /// <summary>
        /// Count of live units absorbed so far; CoProgress subtracts it from the missing-unit count
        /// and recreates the troop only when it is above zero.
        /// </summary>
        protected int _preUnitCount;

        /// <summary>
        /// Seconds of recovery since the first unit entered; ForceExitTent scales the recreated
        /// unit count by this value divided by RecoveryDuration.
        /// </summary>
        protected float _RecoveryTimer;
        /// <summary>
        /// Set in OnDestroy so that an ExitTent reached during destruction does not start
        /// CoAfterExitTent or raise OnTroopExitEvent.
        /// </summary>
        bool m_bDestroyed { get; set; }
        Coroutine m_lastCoAfterExitTent;

        /// <summary>
        /// Unregisters first so no message reaches a dying object, then stops pending exit routing
        /// before forcing the owner out.
        /// </summary>
        protected override void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this); //取消注册，销毁不存在的消息
            try
            {
                // The scene-loaded checks keep scene unloading from destroying objects or issuing
                // troop commands.
                if (gameObject.scene.isLoaded)
                {
                    // An indicator still parented here is destroyed with this object, so only one
                    // moved elsewhere needs destroying explicitly.
                    if (null != RecoveryIndicator && null != RecoveryIndicator.gameObject && RecoveryIndicator.transform.parent != transform)
                    {
                        GameObject.Destroy(RecoveryIndicator.gameObject);
                    }
                }
            }
            catch
            {
            }

            // Must be set before ForceExitTent runs below, so ExitTent skips scheduling new work
            // on this object.
            m_bDestroyed = true;
            if (null != m_lastCoAfterExitTent)
            {
                Singleton<CoroutineUtil>.shared.StopCoroutine(m_lastCoAfterExitTent);
                m_lastCoAfterExitTent = null;
            }
            if (gameObject.scene.isLoaded)
            {
                ForceExitTent();
            }

            if (null != pathShower && null != pathShower.gameObject)
            {
                GameObject.Destroy(pathShower.gameObject);
            }

            try
            {
                if(gameObject.scene.isLoaded)
                {
                    // Catches any troop still linked to this tent, including ones that are not the
                    // current owner, and resets each of them.
                    foreach (var t in Singleton<TroopMgr>.shared.AllTroops)
                    {
                        if (null != t && t._inTent == this)
                        {
                            TroopExitTentWhenNetworkError(t);
                            t._inTent = null;
                        }
                    }
                }
            }
            catch { };
        }

        public bool IsDead = false;

        //=======================================================================
        public void ExitTent()
        {
            // The indicator and timer are hidden on every client before the owner and authority
            // checks.
            if (null != RecoveryIndicator)
            {
                RecoveryIndicator.gameObject.SetActive(false);
            }

            ShowTimer(Owner, -1.0f);


            var tu = GetComponent<TroopUnit>();
            if (null != tu)
            {
                tu.Selected = false;
            }

            if(Owner == null)
            {
                return;
            }

            // Only the client that controls the owner's PhotonView restores the troop; other
            // clients return here and keep _owner as it is.
            if(Singleton<SWSNetworkManager>.shared.InChargeOfThisView(Owner.GetComponent<Photon.Pun.PhotonView>()) == false)
            {
                return;
            }

            try
            {
                if(RecoveryIndicator != null)
                {
                    RecoveryIndicator.GetComponent<TimerDisplay>().tentTroopCountDisplay = false;
                }
                
            }
            catch
            {
            }


            if (Owner != null)
            {
                Owner.PunTroopAddProperty(TroopUnitBuildingFunction_Tent_Limitless.KeyTroopUnitBuildingFunction_Tent_Limitless, false);

                Owner._inTent = null;
                Owner.enabled = true;
                Owner.BattleEnable = true;

                
                Owner.RemoveCurrentListAbility(_listAbility);

                // Removes this tent's own unit that CoProgress inserted into the owner's unit
                // list.
                Owner.RemoveUnit(this.gameObject.GetComponent<TroopUnit>()); //如果通过通过名字获取单位这样获得的是单位，但是不是本体，因为是克隆出来的

                bool ss = Owner.Selected;
                Owner.Selected = ss;//刷新一下ui选中面板，避免退出无用技能
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", Owner);

                // Clears the floor that CoProgress raised while recovery ran.
                Owner.MinHpPercent = 0f;

                GameUtility.HighlighUnit(tu, false);
                HandleAbilityUI(Owner, false);

                // In Strategy mode a troop that was selected when it left the tent is deselected.
                if(Singleton<TroopMgr>.shared.TroopSelected == Owner && Owner != null && TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy)
                {
                    Singleton<TroopMgr>.shared.TroopSelected = null;
                    Owner.Selected = false;
                }    
            }


            // The previous owner is kept for the callbacks and exit routing after _owner is
            // cleared.
            var p = _owner;
            _owner = null;
            if (this.gameObject.scene.isLoaded)
            {
                if (null != OnOwnerChanged && p != _owner)
                {
                    OnOwnerChanged(this);
                }

                if (false == m_bDestroyed)
                {
                    // Runs on the shared CoroutineUtil with scene lifetime, so it keeps going even
                    // if this component is destroyed in the meantime.
                    m_lastCoAfterExitTent = Singleton<CoroutineUtil>.shared.StartCoroutine(CoAfterExitTent(p, this.transform.position), EnumLifeTime.LIFETIME_SCENE);
                    if (null != OnTroopExitEvent)
                    {
                        OnTroopExitEvent(this);
                    }
                }
            }

            // In RTS mode the selected troop is cleared and selected again so its selection state
            // is reapplied after leaving.
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            {
                if (null != p && Singleton<TroopMgr>.shared.TroopSelected == p)
                {
                    Singleton<TroopMgr>.shared.TroopSelected = null;
                    Singleton<TroopMgr>.shared.TroopSelected = p;
                }
            }

            AudioMgr.CriPlay3DSound(this.gameObject, "Unit_Construction", "Unit_Construction_Tent_Out");
        }

        //=======================================================================
        public void ForceExitTent()
        {
            //=======================================================================
            //退出中断，还能攻击，单位死光不会重生
            //=======================================================================
            if (null == Owner)
            {
                // Nothing to undo without an owner.
                return;
            }

            if(Singleton<SWSNetworkManager>.shared.InChargeOfThisView(Owner.GetComponent<Photon.Pun.PhotonView>()) == false)
            {
                // Clients without authority only break the link to this tent; the controlling
                // client does the rest.
                _owner._inTent = null;
                return;
            }

            Owner.AddProperty("KeyTentResult", 2);

            var tu = GetComponent<TroopUnit>();
            _owner._inTent = null;
            Owner.Units.Remove(tu);
            tu.ParentTroop = null;
            // When the tent's unit was the last one left, the troop is rebuilt at the respawn
            // point with a size scaled by progress: InitUnitCount 10, _RecoveryTimer 6 and
            // RecoveryDuration 10 give round(6) = 6, clamped to between 1 and 10.
            if (null != Owner.Units && Owner.Units.Count == 0)
            {
                if (this.gameObject.scene.isLoaded)
                {
                    Owner.Agent.Warp(this.TroopReCreatePosTransform.position);
                    Owner.Captain = null;

                    var p = Owner.Data.InitUnitCount;
                    Owner.Data.InitUnitCount = Mathf.Clamp(Mathf.RoundToInt(Owner.Data.InitUnitCount * this._RecoveryTimer / this.RecoveryDuration), 1, p);
                    Owner.ReCreate();
                    // InitUnitCount is changed only for the ReCreate call and then restored, so
                    // the troop's nominal size is unchanged.
                    Owner.Data.InitUnitCount = p;
                }
            }

            if (this.gameObject.scene.isLoaded)
            {
                // ExitTent performs the remaining cleanup and raises the callbacks.
                ExitTent();
            }
        }

        //=======================================================================
        //第一个单位进入帐篷会触发这个动画
        public void Enter()
        {
            // Anim is optional; only the sound plays when it is missing.
            if (Anim != null)
            {
                Anim.SetTrigger("Enter");
            }

            AudioMgr.CriPlay3DSound(this.gameObject, "Unit_Construction", "Unit_Construction_Tent_In");
        }

        //=======================================================================
        public void StopTentFounction()
        {
            // Only raises the flag while recovery is running; both loops in CoProgress check it
            // once per frame and end.
            if(null != this._lastCoProgress)
            {
                stopTentFlag = true;
            }
        }

        //=======================================================================
        private void ShowTimer(Troop t, float duration)
        {
            // Timers are shown through the compound tent function in the parents.
            GetComponentInParent<TroopUnitBuildingFunction_TentCompound_limitless>().PunShowTimer(t, duration);
        }


        //单位进入帐篷后回血，时间一到就会调用退出帐篷方法
        protected System.Collections.IEnumerator CoProgress(Troop t)
        {
            var photonview = this.GetComponent<Photon.Pun.PhotonView>();
            // Marks the stay as in progress before any early exit.
            t.AddProperty("KeyTentResult", 0);
            if (null != photonview )
            {
                // Only checked when this tent has a PhotonView; a client without authority over
                // the owner ends the coroutine right away.
                if(Singleton<SWSNetworkManager>.shared.InChargeOfThisView(Owner.GetComponent<Photon.Pun.PhotonView>()) == false)
                {
                    yield break;
                }
            }


            reachedTent = false;

            // The pool is read once here; later pool values are always computed from this
            // snapshot.
            int leftUnitsCount = RemainingUnit(Owner.GroupID);

            int _lastUnitsCount = 0; //本次恢复到的数量
            int _CurUnitsCountDelta = 0;

            // Saved so InitUnitCount can be restored after recreation uses a temporary count.
            int precount = t.Data.InitUnitCount;

            stopTentFlag = false;

            var timer = 0f;
            var lasttimer = 0f;

            //停止部队正在执行的动作
            t.ExecuteCommand(TroopCommandEnum.STOPALLACTION);

            // Example: RecoveryDuration 10, RecoveryDurationEachUnit 2, InitUnitCount 10 with 6
            // units gives 10 + 4 × 2 = 18 seconds.
            float duration = this.RecoveryDuration + Mathf.Max(0, (Owner.Data.InitUnitCount - Owner.Units.Count) * this.RecoveryDurationEachUnit);
            try
            {
                // The modifier scales the duration (default 1), and the exhausted value adds that
                // fraction again: 18 with exhausted 0.5 becomes 27; if a property read throws, the
                // value reached so far is kept.
                duration *= (float)t.Property("Tent_Recovery_Duration_modifier", 1f);
                duration += (float)t.Property("HeroNegativeStatusExhausted", 0f) * duration;
            }
            catch
            {

            }

            bool unitEnterTentFlag = false;

            //选中的单位进入帐篷后消失，部队只一个单位的时候也会消失
            GameObject go = this.gameObject;

            var selfTU = go.GetComponent<TroopUnit>();

            // Starts the HP floor at the troop's current fill, for example 6 of 10 units gives
            // 0.6; it is raised later as the timer runs.
            t.MinHpPercent = 1f * t.Units.Count / t.Data.InitUnitCount;
            // Inserting the tent's unit at the front keeps the troop's unit list non-empty after
            // every walking unit has been absorbed.
            t.Units.Insert(0, selfTU); //to make centroid of whole troop unchanged
            selfTU.ParentTroop = t;   //减少部队移动计算次数          

            _RecoveryTimer = 0f;
            _preUnitCount = 0;
            TimerDisplay td = null;
            float networkSafer = 0f;

            // Sets the in-tent property on the troop.
            t.PunTroopAddProperty(TroopUnitBuildingFunction_Tent_Limitless.KeyTroopUnitBuildingFunction_Tent_Limitless, true);


            // In multiplayer the coroutine first waits until this client's Owner is t, steering
            // units toward the tent meanwhile and aborting on the conditions below.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers && null != t)
            {
                do
                {
                    networkSafer += Time.deltaTime;
                    lasttimer += Time.deltaTime;
                    // Units are steered again only every half second, not every frame.
                    if (lasttimer > 0.5f)
                    {
                        lasttimer = 0f;
                        if (null != t)
                        {
                            foreach (var tu in t.Units)
                            {
                                if (null == tu || tu == selfTU)
                                {
                                    continue;
                                }
                                if (tu.Agent != null) tu.Agent.enabled = true;
                                if (tu.Agent != null)
                                {
                                    // Uses squared distance, so 1.5 × 1.5 means a unit is sent
                                    // again only if its current destination lies more than 1.5
                                    // units from the tent; units in Chaos are left alone.
                                    if ((tu.Agent.destination - this.transform.position).sqrMagnitude > 1.5f * 1.5f)
                                    {
                                        if (!tu.Chaos)
                                        {
                                            tu.Agent.SetDestination(TentCenterTransform.position);

                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A network owner that is set but is another troop counts as an error.
                    bool networkerror = t != NetworkOwner && null != NetworkOwner;
                    bool timeout = networkSafer > 10f;
                    // A count of one means only the tent's own unit remains in the list.
                    bool destroyed = null == t || t.Units.Count == 1; //= 1的时候最后一次恢复

                    if (timeout || networkerror || stopTentFlag || destroyed) //恢复结束拉去选中的单位
                    {
                        // The flag is also set here so that CoAfterExitTent sees the stay as cut
                        // short.
                        stopTentFlag = true;

                        _lastCoProgress = null;
                        TroopExitTentWhenNetworkError(t);
                        if (_owner == t)
                        {
                            _owner = null;
                        }

                        t._inTent = null;
                        // The troop is sent on a move-attack toward its own destination, adjusted
                        // to avoid overlapping other troops.
                        Vector3 targetPos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(t, t.Destination, false, false, false);
                        t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, targetPos, null); //退出

                        yield break;
                    }

                    yield return null;

                } while (t != Owner)
                    ;
            }

            // Main recovery loop, one pass per frame; it ends when the timer reaches the duration,
            // the stop flag is set, the pool runs out, or an exception breaks out of it.
            do
            {
                try
                {
                    //在恢复过程中周期性运行以下代码，防止部队状态异常（说走不走，说停不停）
                    {
                        lasttimer += Time.deltaTime;
                        if (lasttimer > 0.5f)
                        {
                            lasttimer = 0f;
                            if (null != t)
                            {
                                foreach (var tu in t.Units)
                                {
                                    if (null == tu || tu == selfTU)
                                    {
                                        continue;
                                    }
                                    // Same half-second steering as the multiplayer wait above.
                                    tu.Agent.enabled = true;
                                    if (tu.Agent != null)
                                    {
                                        if ((tu.Agent.destination - this.transform.position).sqrMagnitude > 1.5f * 1.5f)
                                        {
                                            if (!tu.Chaos)
                                            {
                                                tu.Agent.SetDestination(TentCenterTransform.position);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // ===============================
                    }
                    // ===============================

                    if (!unitEnterTentFlag && t.Units.Count == 1)
                    {
                        if (Singleton<TroopMgr>.shared.TroopSelected == t && null != t)
                        {
                            Singleton<TroopMgr>.shared.TroopSelected = null;
                            t.Selected = false;
                        }

                        // No unit entered and only the tent's unit is left, so the troop is
                        // dissolved instead; t is set to null, so the later recreation and exit
                        // routing skip it.
                        t.Units.Remove(selfTU);
                        t._inTent = null;
                        t.PunTroopAddProperty(KeyTroopUnitBuildingFunction_Tent_Limitless, false);
                        t.PunDestroyTroop(false);

                        _owner = null;
                        t = null;
                        break;
                    }

                    // The loop ends if the tent's GameObject has been destroyed.
                    if (go == null)
                    {
                        break;
                    }

                    // The loop walks backwards because units that arrive are removed from t.Units
                    // inside it.
                    for (int i = t.Units.Count - 1; i >= 0; i--)
                    {
                        if (null == t.Units[i])
                        {
                            continue;
                        }
                        if (t.Units[i].gameObject != this.gameObject)//单位进入帐篷范围之后恢复数量加1
                        {
                            // Example with the default -1 setting, unit radius 0.5 and Agent
                            // radius 1.5: 0.2 + 0.5 + 1.5 = 2.2, checked against the squared
                            // distance 4.84.
                            float enterTentDist = DesiredEnterTentDistance > 0 ? DesiredEnterTentDistance : 0.2f + t.Units[i].Radius + (null == Agent ? 2 : Agent.radius);
                            if ((t.Units[i].transform.position - this.TentCenterTransform.position).sqrMagnitude <= enterTentDist * enterTentDist)
                            {
                                reachedTent = true;
                                TroopUnit tuTarget = t.Units[i];
                                // Dead units are still removed when they arrive but are not
                                // counted as absorbed.
                                if (tuTarget.IsUnitAlive)
                                {
                                    _preUnitCount++; //health recovery status 
                                }

                                // A carried item is dropped before the unit's object is destroyed.
                                if (tuTarget.CarryingItem != null)
                                {
                                    tuTarget.CarryingItem.OnDrop();
                                }


                                t.RemoveUnit(tuTarget, false);
                                tuTarget.OnUnitGameObjectWillBeRemoved?.Invoke(tuTarget.gameObject.transform.position);
                                // Destroyed through the network manager after listeners get the
                                // unit's last position.
                                Singleton<SWSNetworkManager>.shared.Destroy(tuTarget.gameObject);
                                unitEnterTentFlag = true;           //第一个单位Remove单位进入帐篷的时候就True了
                                if (null != OnUnitEnterEvent)
                                {
                                    OnUnitEnterEvent(this);
                                }
                                Enter();

                                // ===============================
                                ShowTimer(t, duration);
                                // ===============================
                                try
                                {
                                    //非服务器进入帐篷完毕后主动告诉服务器，告诉其它玩家自己进帐篷完毕，帐篷可以销毁了
                                    TroopUnitBuildingTent tentTroop = this.GetComponent<TroopUnitBuildingTent>();
                                    if (null != tentTroop)
                                    {
                                        tentTroop.PunOthersUnitEnterTent(duration);
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }

                    // The timer starts only once a unit has entered, so walking time does not
                    // count toward recovery.
                    if (unitEnterTentFlag)
                    {//support progress showing
                        timer += Time.deltaTime;

                        if (td)
                        {
                            td.Percent = timer / duration;
                        }

                        //limit last tick time before transiting out of tent
                        if (Owner != null)
                        {
                            // Max keeps the HP floor from going down; it reaches 1 when the timer
                            // reaches the duration.
                            Owner.MinHpPercent = Mathf.Max(Owner.MinHpPercent, timer / duration);
                        }
                    }
                    this._RecoveryTimer = timer;
                }
                catch
                {
                    break;
                }

                {
                    // Missing units times progress: InitUnitCount 10, 6 absorbed and only the
                    // tent's unit left gives 10 − 6 − 1 + 1 = 4; halfway through that yields 2, so
                    // _lastUnitsCount is 2 + 6 + 1 − 1 = 8.
                    _CurUnitsCountDelta = (int) ((t.Data.InitUnitCount - _preUnitCount - t.Units.Count + 1f) * (_RecoveryTimer / duration));
                    // Restored units can never exceed the pool snapshot.
                    _CurUnitsCountDelta = Mathf.Min(_CurUnitsCountDelta, leftUnitsCount);
                    CurRemainingUnitCount = (leftUnitsCount - _CurUnitsCountDelta);
                    _lastUnitsCount = _CurUnitsCountDelta + _preUnitCount + t.Units.Count - 1;
                    if(null != td)
                    {
                        td.tuCountCurrent = _lastUnitsCount;
                    }
                    
                }

                // Recovery ends early once the pool is used up.
                if (_CurUnitsCountDelta >= leftUnitsCount)
                {
                    break;
                }

                yield return new WaitForEndOfFrame();
            }
            while (timer < duration && false == stopTentFlag);//duration

            selfTU.ParentTroop = null;
            // The troop is rebuilt only if at least one live unit entered; otherwise it just
            // leaves the tent.
            if (_preUnitCount > 0)
            {
                try
                {
                    if (t != null)
                    {
                        t.Units.Remove(selfTU); //移除掉够进去的单位
                        t.Captain = null;

                        // The destination is saved so the warps below do not lose it.
                        var dest = t.Agent.destination;
                        t.Agent.Warp(this.transform.position);
                        t.Agent.destination = dest;
                        try
                        {
                            for (int i = t.Units.Count - 1; i >= 0; i--)
                            {
                                if (null == t.Units[i])
                                {
                                    continue;
                                }
                                // Units still outside are destroyed, because _lastUnitsCount
                                // already counts them in the rebuilt troop.
                                Singleton<SWSNetworkManager>.shared.Destroy(t.Units[i].gameObject);
                            }
                        }
                        catch { }
                        if (null != t && null != t.Agent)
                        {
                            t.Agent.Warp(TroopReCreatePosTransform.position);
                        }
                        t.Units.Clear();
                        // InitUnitCount is temporarily set so ReCreate spawns the recovered
                        // number, then set back to precount.
                        t.Data.InitUnitCount = _lastUnitsCount;

                        t.ReCreate();
                        t.Agent.destination = dest;
                        t.Data.InitUnitCount = precount;
                        _preUnitCount = 0;
                        Owner.RestoreAbility();
                        t.AddProperty("KeyTentResult", 1);
                        CurRemainingUnitCount = Mathf.Max(0, CurRemainingUnitCount);
                        // Units spawned on the tent itself start without obstacle avoidance;
                        // CoAfterExitTent sets it back.
                        if (this.TroopReCreatePosTransform == this.transform)
                        {
                            foreach (var tu in t.Units)
                            {
                                if (null != tu.Agent)
                                {
                                    tu.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                                }
                            }
                        }
                    }
                    ExitTent();
                }
                catch
                {
                }
                _lastCoProgress = null;
            }
            else
            {
                ExitTent();
            }

            // Skipped when the one-unit path dissolved the troop and set t to null.
            if (null != t)
            {
                m_lastCoAfterExitTent = Singleton<CoroutineUtil>.shared.StartCoroutine(CoAfterExitTent(t, t.Destination), EnumLifeTime.LIFETIME_SCENE);
            }

        }

        //退出帐篷以后游戏对象可能被销毁了，很多属性就计算不了了
        //比如计算离开后的去向的时候计算方法中取获取到的某些属性是null，就会报错
        //防止游戏对象上的属性被销毁，要使用的话提前保存下来
        //
        //This coroutine is invoked after leaving the tent and the game object will probably be destroyed at that period
        //so you cannot get access to its member while updating its exit position otherwise, an exception would throw
        private System.Collections.IEnumerator CoAfterExitTent(Troop t, Vector3 pos)
        {
            // Waits two frames so the exit has finished before routing the troop.
            yield return null; //wait leaving tent one frame
            yield return null;
            // Ends early if the troop was destroyed while waiting.
            if (null == t)
            {
                _owner = null;
                m_lastCoAfterExitTent = null;
                yield break;
            }
            try
            {
                Vector3 dest = Vector3.zero;
                // A stay cut short before any unit arrived routes the troop from its own position
                // and shows its waypoints; otherwise it is routed from the tent.
                if (stopTentFlag && !reachedTent)
                {
                    dest = Singleton<TroopMgr>.shared.SuggestDestination(t, t.transform.position);
                    t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, dest, null);
                    t.ShowWayPoints(true);
                }
                else
                {
                    dest = Singleton<TroopMgr>.shared.SuggestDestination(t, this.transform.position);
                    t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, dest, null);
                }

                if (null != pathShower)
                {
                    pathShower._agent.ResetPath();
                    pathShower.Show(false);
                }
                t.SetDestination(dest);
            }
            catch { }

            // The rest only applies when the troop respawned on the tent itself.
            if (this.gameObject != null)
            {
                if (TroopReCreatePosTransform != this.transform)
                {
                    m_lastCoAfterExitTent = null;
                    yield break;
                }
            }

            // After two seconds, units spawned without obstacle avoidance get low-quality
            // avoidance again.
            yield return new WaitForSeconds(2);

            try
            {
                foreach (var tu in t.Units)
                {
                    if (null != tu.Agent)
                    {
                        tu.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
                    }
                }
            }
            catch
            {
            }
            m_lastCoAfterExitTent = null;
        }
    }
}
