/*
 * Runs one building job as a component placed at the build site. Its Start coroutine walks the
 * assigned troop to the site, then waits out a construction timer that is shown by a spawned
 * animation and a progress bar. When the timer completes, it creates whatever result prefabs or
 * troop data are configured and passes the outcome to AfterCreation. While the timer runs, the
 * site is registered in the shared BuildConstructingMgr, and a WM_BUILDING_COLLAPSE message for
 * the floor below makes both the animation and the site fall. The component destroys its own
 * GameObject when the job ends, and OnDestroy clears the troop's IsConstructing flag and any
 * leftover UI or animation if the job is cut short.
 */
using Mivador.Core;
using Mivador.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    //建造中&建造完成 非批量建造的动画
    public class BuildConstructing : MonoBehaviour
    {
        /// <summary>
        /// Parent that each finished PrefabRealConstruct instance is moved under; it is shared by
        /// all instances.
        /// </summary>
        public static Transform GOConstructRoot;

        protected Troop _TroopConstruct;
        /// <summary>
        /// Assigning a troop marks it IsConstructing. The flag is cleared once the build completes
        /// (State 2) or when this component is destroyed.
        /// </summary>
        public Troop TroopConstruct
        {
            get { return _TroopConstruct; }
            set
            {
                _TroopConstruct = value;
                if (null != _TroopConstruct)
                    _TroopConstruct.IsConstructing = true;
            }
        }

        /// <summary>
        /// 当前建造状态的造型旋转
        /// </summary>
        public Quaternion ConstructionRotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// Placement marker at the site. It is hidden when construction starts and destroyed at the
        /// end of Start, and it is deactivated without a null check, so it must be assigned before
        /// the troop arrives.
        /// </summary>
        [HideInInspector] public GameObject ConstructPosIndicatorGameObject;

        /// <summary>
        /// 播放建造动画
        /// </summary>
        [Header("用于播放建造动画")] public GameObject ConstructAnimationGameObject;

        /// <summary>
        /// 建造时长, 单位:秒
        /// </summary>
        [Header("建造时长, 单位:秒")] public float Duration = 10f;

        /// <summary>
        /// 为建造后的troop添加属性
        /// </summary>
        public List<string> ListProperties = new List<string>();

        /// <summary>
        /// 建筑物是否正面面向主基地
        /// </summary>
        public bool ConstructFaceMainCastle;

        /// <summary>
        /// 最终创建的建筑预制体
        /// </summary>
        [Header("最终创建的建筑预制体")] public GameObject PrefabRealConstruct;

        /// <summary>
        /// 根据Data创建对应的 troop
        /// </summary>
        [Header("根据Data创建对应的 troop")] public TroopData Data;

        /// <summary>
        /// 创建作战单位, 并加入建筑部队
        /// </summary>
        [Header("创建作战单位, 并加入建筑部队")] public GameObject PrefabUnit;


        /// <summary>
        /// 创建载具, 并加入建筑部队, 原建筑部队单位进入载具
        /// </summary>
        [Header("创建载具, 并加入建筑部队, 原建筑部队单位进入载具")]
        public GameObject PrefabCarrier;

        /// <summary>
        /// 是否自动进入载具, 默认 true
        /// </summary>
        [Header("是否自动进入载具, 默认 true")] public bool AutoBoardingCarrier = true;

        /// <summary>
        /// 创建道具, 并由建筑部队英雄单位持有
        /// </summary>
        [Header("创建道具, 并由建筑部队英雄单位持有")] public GameObject PrefabItem;

        /// <summary>
        /// Abilities that RemoveCurrentListAbility takes from the troop at the end of Start,
        /// whether or not the build completed.
        /// </summary>
        [HideInInspector] public List<ITroopAbility> ListTroopAbility;

        /// <summary>
        /// Ability that triggered this build. It is activated when the troop arrives, its
        /// ShareCount inventory entry can block the build, its cancel child is adjusted, and it
        /// records the finished build.
        /// </summary>
        [HideInInspector] public TroopAbilityBase TA;

        /// <summary>
        /// Progress marker written by Start: 0 while the troop approaches, 1 while the timer runs,
        /// 2 after a completed build, and 3 when the wait ended without IsTimeOut. It stays 0 if
        /// the troop lost all units on the way or the shared ability count was used up.
        /// </summary>
        [HideInInspector] public int State;

        /// <summary>
        /// Called at the end of Start with the last object created, or with null if nothing was
        /// built. It runs only while the troop still has units.
        /// </summary>
        public Action<GameObject> AfterCreation;
        /// <summary>
        /// Optional supplier of the instantiation data for PrefabRealConstruct; when it is absent,
        /// the data is {0, GroupID}.
        /// </summary>
        public Func<object[]> NetworkInstantiateParameters;

        /// <summary>
        /// Live construction animation. It is kept so collapse messages can drop it and OnDestroy
        /// can remove it if the job is interrupted.
        /// </summary>
        GameObject m_instanceConstructAnimationGameObject;

        /// <summary>
        /// Two fall helpers: one moves the animation and the other moves this site's transform.
        /// Start waits on the second before tearing the animation down.
        /// </summary>
        readonly FallDownUtil m_falldownUtilAnim = new FallDownUtil();
        readonly FallDownUtil m_falldownUtil = new FallDownUtil();

        /// <summary>
        /// Collapsible floor found one grid height below the site at Start. Only collapse messages
        /// for this object are handled, and its IsFalling pauses the timer.
        /// </summary>
        IBuildingCanFallDown m_buildingFloorCanCollapse;

        /// <summary>
        /// Sends a freshly spawned troop to targetPos two frames after it was created, using the
        /// same flag set as the approach loop.
        /// </summary>
        private IEnumerator CoSetDestination(Troop t, Vector3 targetPos, Vector3Int dir = default)
        {
            yield return null;
            yield return null;
            if (t != null)
            {
                t.SetDestination(targetPos, false, true, dir, false, false, true);
            }
        }

        private void Awake()
        {
            // Registration lets MessageCenter deliver the OnMessage-tagged handler; OnDestroy
            // unregisters.
            Share<MessageCenter>.shared.Register(this);
        }

        [OnMessage("WM_BUILDING_COLLAPSE")]
        void OnMsgGroundCollapse(object w, object l)
        {
            try
            {
                // w carries the collapsing floor and l carries a boxed float fall duration. A
                // value of the wrong type throws, and the empty catch ignores the message.
                var duration = (float)l;
                var building = w as IBuildingCanFallDown;
                if (building == null || building == null || m_buildingFloorCanCollapse != building)
                {
                    return;
                }

                // Falling is applied only while the animation exists, that is during the timed
                // construction phase. Both the animation and the site fall for the same duration.
                if (null != m_instanceConstructAnimationGameObject)
                {
                    m_falldownUtilAnim.transform = m_instanceConstructAnimationGameObject.transform;
                    m_falldownUtilAnim.Fall(duration);
                    m_falldownUtil.transform = transform;
                    m_falldownUtil.Fall(duration);
                }
            }
            catch
            {
            }

        }

        private void OnDisable()
        {
            // Removes the site from the occupied list, along with any destroyed entries, whenever
            // the component is disabled, including just before destruction.
            Share<BuildConstructingMgr>.shared.Remove(transform);
        }

        IEnumerator Start()
        {
            // The lookup position is the site shifted down by the grid height, so the block the
            // building stands on is found.
            m_buildingFloorCanCollapse = Singleton<BuildingCanFallDownMgr>.shared.GetBuildingAtPos(transform.position - Vector3.up * GameUtility.GridSize.y);
            State = 0;
            _lastTimerDisplay = null;
            GameObject realGameObject = null;

            // While the troop is still walking to the site, cancelling adds nothing back. This
            // value is raised to 1 after TA.OnActive runs.
            if (null != TA)
            {
                TroopAbilityCancelConstruct tacc = TA.GetComponentInChildren<TroopAbilityCancelConstruct>(true);
                if (null != tacc)
                {
                    tacc.AbilityCountAddedWhenCancel = 0;
                }
            }

            try
            {
                // Any item a builder unit is carrying is dropped first; failures here are ignored
                // so the job continues.
                if (null != TroopConstruct)
                {
                    foreach (var u in TroopConstruct.Units)
                    {
                        if (u.CarryingItem != null)
                        {
                            u.CarryingItem.OnDrop();
                            u.CarryingItem = null;
                        }
                    }
                }
            }
            catch { }

            yield return null;

            //这里是说模型靠近过来才会开始建造
            while (IsTroopAlive() && !IsTroopWithinBuildPos())
            {
                // Each pass re-enables the troop and its agent and re-issues the site as the
                // destination, then waits about a second plus one frame before checking again. The
                // loop ends when the troop has no units or is at the site.
                TroopConstruct.enabled = true;
                TroopConstruct.Agent.enabled = true;
                TroopConstruct.SetDestination(transform.position, false, true, default, false, false, true);
                yield return new WaitForSeconds(1);
                yield return null;
            }

            // Construction runs only if the troop still has units and, when TA.ShareCount is set,
            // the inventory entry whose InstID equals TA.AbilityID has a Count above 0. Otherwise
            // Start skips straight to the final cleanup with State still 0.
            if (IsTroopAlive() && !(TA != null && TA.ShareCount && Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData.Find(e => e.InstID == TA.AbilityID).Count <= 0))
            {
                // The troop stays disabled from here until one of the cleanup blocks re-enables
                // it.
                TroopConstruct.enabled = false;
                TA?.OnActive(TroopConstruct, null);

                if (null != TA)
                {
                    TroopAbilityCancelConstruct tacc = TA.GetComponentInChildren<TroopAbilityCancelConstruct>(true);
                    if (null != tacc)
                    {
                        tacc.AbilityCountAddedWhenCancel = 1;
                    }
                }

                ConstructPosIndicatorGameObject.SetActive(false);

                //有些建筑碰撞体会洞穿地面，所以动画前先顶到地面上
                PlaceOnGround();

                //添加该建筑到建造动画位置, 在此之前的该位置上建造无效
                Share<BuildConstructingMgr>.shared.Add(transform);

                //施工动画
                var goConstructingAnimation = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(
                    ConstructAnimationGameObject,
                    transform.position, transform.rotation);
                m_instanceConstructAnimationGameObject = goConstructingAnimation;

                //创建一个2D血条一样显示当前进度条的UI用于建造显示
                TimerDisplay td;
                // The animation prefab must contain a TimerDisplay. It is reparented to the world
                // canvas, placed at the site position times 100 and raised 400 units, and kept in
                // _lastTimerDisplay so it is destroyed even if the job is cut short.
                td = goConstructingAnimation.GetComponentInChildren<TimerDisplay>();
                td.transform.SetParent(CurrentBaseT<WorldCanvasCurrent>.current.transform);
                td.transform.localPosition = transform.position * 100 + Vector3.up * 400;
                td.transform.localScale = Vector3.one;
                _lastTimerDisplay = td;

                WaitForTimeOut constructing = null;
                //任务实际的时间会根据troop状态变化而变动
                var actualDuration = Duration * (1f + TroopConstruct.Property<float>("HeroNegativeStatusSlow") -
                                                 TroopConstruct.Property<float>(
                                                     "SIEGEMACHINE_CONSTRUCT_BUILD_DURATION_REDUCTION"));

                // Duration is lengthened by HeroNegativeStatusSlow and shortened by
                // SIEGEMACHINE_CONSTRUCT_BUILD_DURATION_REDUCTION: with Duration 10, slow 0.2 and
                // reduction 0.3, the wait is 10 × (1 + 0.2 − 0.3) = 9 seconds. The per-tick
                // callback pauses the timer while the floor below is falling, sets the bar to
                // Timer / actualDuration, and returns whether the troop still has units.
                constructing = new WaitForTimeOut(actualDuration,
                    delegate
                    {
                        if (m_buildingFloorCanCollapse != null)
                        {
                            constructing.ShouldPause = m_buildingFloorCanCollapse.IsFalling;
                        }

                        // The positive-duration check avoids a division by zero when the bonuses
                        // cancel the whole duration.
                        if (td != null && actualDuration > 0f)
                        {
                            td.Percent = constructing.Timer / actualDuration;
                        }

                        return IsTroopAlive();
                    });

                State = 1;

                TroopConstruct.enabled = false;
                TroopConstruct.BattleEnable = false;

                // In RTS mode, a selected local troop is switched back into the Select battle
                // state after being disabled.
                if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS &&
                    null != TroopConstruct &&
                    TroopConstruct.Selected &&
                    TroopConstruct.IsLocalTroop)
                {
                    CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController.BattleStateType
                        .Select);
                }

                yield return constructing;

                // After the timer ends, the animation is kept until the site itself has finished
                // falling.
                while (m_falldownUtil.IsFalling)
                {
                    yield return null;
                }

                Singleton<SWSNetworkManager>.shared.Destroy(goConstructingAnimation);
                m_instanceConstructAnimationGameObject = null;

                if (constructing.IsTimeOut)
                {
                    State = 2;

                    if (null != _TroopConstruct)
                        _TroopConstruct.IsConstructing = false;

                    object[] netWorkObject = null;
                    if (NetworkInstantiateParameters != null)
                    {
                        netWorkObject = NetworkInstantiateParameters();
                    }

                    //创建real游戏对象
                    if (null != PrefabRealConstruct)
                    {
                        // The real building is spawned with ConstructionRotation, snapped to the
                        // site, parented under GOConstructRoot, and turned to look at the world
                        // origin when ConstructFaceMainCastle is set. It then takes the builder's
                        // GroupID and weapon ownership and receives the builder bonuses.
                        var goReal = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(PrefabRealConstruct,
                            transform.position, ConstructionRotation,
                            0, netWorkObject ?? new object[] { 0, _TroopConstruct.GroupID });
                        // Every branch below that creates something overwrites realGameObject, so
                        // the last one in order (real building, data troop, unit, item, carrier)
                        // is what IBuildResult and AfterCreation see. For example, with both
                        // PrefabRealConstruct and PrefabItem set, AfterCreation receives the item.
                        realGameObject = goReal;
                        goReal.transform.position = transform.position;
                        goReal.transform.SetParent(GOConstructRoot);
                        if (ConstructFaceMainCastle)
                        {
                            goReal.transform.LookAt(Vector3.zero);
                        }

                        var tu = goReal.GetComponent<TroopUnit>();
                        if (null != tu)
                        {
                            tu.GroupID = TroopConstruct.GroupID;
                        }

                        var iWeaponTroopOwner = goReal.GetComponentInChildren<Weapon.IWeaponTroopOwner>();
                        if (null != iWeaponTroopOwner)
                        {
                            iWeaponTroopOwner.TroopOwner = TroopConstruct;
                        }

                        UpdateSiegeMachineData(TroopConstruct, tu);
                    }

                    //创建其他类型troop对象（bot部队等通过数据创建的对象）
                    if (null != Data && null == PrefabCarrier)
                    {
                        // A Data build without a carrier spawns a new troop at the site using the
                        // prefab troop's RowCol. It adds every ListProperties entry, runs
                        // OnTroopCreate, applies the builder bonuses, and sends the troop onto the
                        // site two frames later.
                        Data.Init();
                        var t = TroopSpawn.Spawn(Data.PrefabTroop, TroopConstruct.GroupID, Data,
                            transform.position,
                            Data.PrefabTroop.GetComponent<Troop>().RowCol, true);
                        realGameObject = t.gameObject;

                        if (null != ListProperties)
                        {
                            foreach (var property in ListProperties)
                            {
                                t.AddProperty(property);
                            }
                        }

                        t.OnTroopCreate();
                        UpdateSiegeMachineData(TroopConstruct, t);

                        //在建造工程建造结束后，将自动选取指定坐标
                        Singleton<CoroutineUtil>.shared.StartCoroutine(CoSetDestination(t, transform.position, Vector3Int.zero), EnumLifeTime.LIFETIME_SCENE);
                    }

                    //创建对应的英雄单位实例化对象, 并加入到troop中
                    if (null != PrefabUnit && null != PrefabUnit.GetComponent<TroopUnit>())
                    {
                        // A unit prefab with a TroopUnit joins the builder troop itself instead of
                        // forming a new troop.
                        var goUnit = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(PrefabUnit,
                                transform.position, Quaternion.identity, 0,
                                new object[] { TroopConstruct.GroupID });
                        realGameObject = goUnit;
                        var tu = goUnit.GetComponent<TroopUnit>();
                        tu.transform.position = transform.position;
                        TroopConstruct.AddUnit(tu);
                        UpdateSiegeMachineData(TroopConstruct, tu);
                    }

                    //创建道具
                    if (null != PrefabItem && null != TroopConstruct && null != TroopConstruct.CaptainUnit)
                    {
                        // The item is instantiated locally rather than through SWSNetworkManager,
                        // and it sits at the captain's origin with identity rotation and unit
                        // scale.
                        var itemGameObject = Instantiate(PrefabItem);
                        realGameObject = itemGameObject;
                        itemGameObject.transform.localScale = Vector3.one;
                        itemGameObject.transform.SetParent(TroopConstruct.Captain.transform);
                        itemGameObject.transform.localPosition = Vector3.zero;
                        itemGameObject.transform.localRotation = Quaternion.identity;
                    }

                    //创建载具 将已有的troop加入载具
                    if (null != PrefabCarrier && null == Data)
                    {
                        // For a carrier without Data, the prefab must be a CARRIER unit. The
                        // spawned carrier replaces the builder's captain and joins the builder,
                        // and the original roster is respawned as a new troop from a clone of its
                        // Data, with the hero, unit and avatar prefabs cleared and RowColOrg kept.
                        var tu = PrefabCarrier.GetComponent<TroopUnit>();
                        if (null != tu && tu.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER)
                        {
                            var orgCaptain = TroopConstruct.Captain;
                            var goCarrier = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(PrefabCarrier,
                                transform.position,
                                Quaternion.identity, 0, new object[] { TroopConstruct.GroupID });
                            realGameObject = goCarrier;
                            var carrier = goCarrier.GetComponent<TroopUnitCarrierPlatform>();
                            TroopConstruct.Captain = goCarrier;
                            TroopConstruct.AddUnit(carrier);

                            carrier.transform.position = transform.position;

                            var orgData = TroopConstruct.Data.Clone();
                            orgData.PrefabHero = orgData.PrefabTroopUnit = null;
                            orgData.PrefabAvatar = null;
                            var t = TroopSpawn.Spawn(TroopConstruct.Data.PrefabTroop, TroopConstruct.GroupID,
                                orgData,
                                transform.position,
                                TroopConstruct.RowColOrg, true);

                            // With AutoBoardingCarrier set, the respawned troop gets the old
                            // captain back and boards the carrier; otherwise it remains at the
                            // site on its own.
                            if (AutoBoardingCarrier)
                            {
                                t.Captain = orgCaptain;
                                carrier.AddPassenger(t);
                            }

                            carrier.Agent.updateRotation = true;
                            carrier.InitAdditionalData();
                            TroopConstruct.Selected = TroopConstruct.Selected;
                            UpdateSiegeMachineData(TroopConstruct, carrier);
                        }
                    }

                    // For a carrier with Data, a new troop is spawned from Data on a 1×1 layout
                    // and its CaptainUnit is used as the carrier. When AutoBoardingCarrier is set,
                    // the builder troop itself boards, and the bonuses go to the carrier.
                    if (null != PrefabCarrier && null != Data)
                    {
                        Data.Init();
                        var tu = PrefabCarrier.GetComponent<TroopUnit>();
                        if (null != tu && tu.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER)
                        {
                            //允许在创建时 载具是new出来的 预备队伍是原有部队
                            var t = TroopSpawn.Spawn(Data.PrefabTroop, TroopConstruct.GroupID, Data,
                                transform.position,
                                Vector2Int.one, true);

                            GameObject goCarrier = t.CaptainUnit.gameObject;
                            realGameObject = goCarrier;
                            var carrier = goCarrier.GetComponent<TroopUnitCarrierPlatform>();
                            carrier.transform.position = transform.position;

                            carrier.InitAdditionalData();
                            if (AutoBoardingCarrier)
                            {
                                carrier.AddPassenger(TroopConstruct);
                            }

                            carrier.Agent.updateRotation = true;
                            UpdateSiegeMachineData(t, carrier);
                        }
                    }

                    if (realGameObject != null)
                    {
                        // The object created last learns which troop built it through
                        // IBuildResult, if its hierarchy contains one.
                        IBuildResult result = realGameObject.GetComponentInChildren<IBuildResult>();
                        if (result != null)
                        {
                            result.TroopConstruct = TroopConstruct;
                        }
                    }

                    try
                    {
                        // On success, the builder is re-enabled and sent to a destination TroopMgr
                        // suggests near the site. Errors here are swallowed so that the ability
                        // record below still runs.
                        if (IsTroopAlive())
                        {
                            TroopConstruct.enabled = true;
                            TroopConstruct.BattleEnable = true;
                            TroopConstruct.SetDestination(
                                Singleton<TroopMgr>.shared.SuggestDestination(TroopConstruct,
                                    transform.position, true),
                                false, true);
                            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS &&
                                TroopConstruct.Selected)
                            {
                                CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController
                                    .BattleStateType.Select);
                            }
                        }
                    }
                    catch
                    {
                    }

                    //保存任务记录
                    try
                    {
                        // The ability use is recorded against the builder's GroupID, and failures
                        // are ignored.
                        if (null != TA && null != TroopConstruct)
                        {
                            TA.RecordAbility(TA.RecordType, TA.AbilityID, TroopConstruct.GroupID);
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    State = 3;
                }
            }

            try
            {
                // This cleanup runs on every path out of the job (built, interrupted or skipped)
                // but only acts while the troop has units. It removes ListTroopAbility, refreshes
                // the ability UI if this troop is selected, and calls AfterCreation.
                if (IsTroopAlive())
                {
                    TroopConstruct.enabled = true;
                    TroopConstruct.BattleEnable = true;
                    TroopConstruct.RemoveCurrentListAbility(ListTroopAbility, false);

                    if (Singleton<TroopMgr>.shared.TroopSelected == TroopConstruct)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", TroopConstruct);
                    }

                    if (null != AfterCreation)
                        AfterCreation(realGameObject);
                }
            }
            catch
            {
            }

            // The progress bar lives under the world canvas rather than under this object, so it
            // is destroyed explicitly before the site destroys itself.
            if (null != _lastTimerDisplay)
            {
                Destroy(_lastTimerDisplay.gameObject);
            }

            if (null != ConstructPosIndicatorGameObject)
                Destroy(ConstructPosIndicatorGameObject);

            _lastTimerDisplay = null;
            Destroy(gameObject);
        }

        /// <summary>
        /// Handles destruction before Start finishes: the troop's IsConstructing flag is cleared,
        /// and the detached progress bar and networked animation are removed, since neither is a
        /// child of this object.
        /// </summary>
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);

            if (null != _TroopConstruct)
                _TroopConstruct.IsConstructing = false;

            if (_lastTimerDisplay != null)
            {
                Destroy(_lastTimerDisplay.gameObject);
                _lastTimerDisplay = null;
            }

            if (m_instanceConstructAnimationGameObject != null)
            {
                Singleton<SWSNetworkManager>.shared.Destroy(m_instanceConstructAnimationGameObject); 
            }
        }

        /// <summary>
        /// A troop counts as alive when it is assigned and still has at least one unit.
        /// </summary>
        bool IsTroopAlive()
        {
            if (TroopConstruct == null || TroopConstruct.Units.Count == 0)
            {
                return false;
            }

            return true;
        }

        bool IsTroopWithinBuildPos()
        {
            // Arrival needs two things: the troop's current destination within 0.5 of the site
            // (squared 0.25), and at least one unit within half a grid width. For example, with
            // GridSize.x 2 a unit must be within 1 unit of the site.
            if (GameUtility.HorizonOffset(TroopConstruct.Destination, transform.position).sqrMagnitude >= 0.25f)
            {
                return false;
            }

            foreach (var unit in TroopConstruct.Units)
            {
                if (GameUtility.HorizonOffset(unit.transform.position, transform.position).sqrMagnitude <=
                    GameUtility.GridSize.x * GameUtility.GridSize.x / 4
                   )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the builder bonuses to every unit of t, and does nothing if either troop or t's
        /// unit list is null.
        /// </summary>
        void UpdateSiegeMachineData(Troop troopConstruct, Troop t)
        {
            if (null == troopConstruct || null == t || null == t.Units)
            {
                return;
            }

            foreach (var u in t.Units)
            {
                UpdateSiegeMachineData(troopConstruct, u);
            }
        }

        /// <summary>
        /// The bonuses come from the TroopConstruct property; the troopConstruct argument only
        /// guards against null. With BUILDING_CONSTRUCT_HP_INCREASE 0.5, max HP is scaled by 1.5.
        /// With SIEGE_MACHINE_ATTACK_INCREASE 0.25, a DefaultDamage of 10 becomes
        /// Mathf.RoundToInt(12.5) = 12, because halves round to even.
        /// </summary>
        void UpdateSiegeMachineData(Troop troopConstruct, TroopUnit tu)
        {
            if (null == troopConstruct || null == tu)
            {
                return;
            }

            var hpIncreasePercent = 1 +
                                    TroopConstruct.Property<float>("BUILDING_CONSTRUCT_HP_INCREASE");
            tu.UpdateMaxHPByPercent(hpIncreasePercent);

            var attackIncreasePercent = 1 + TroopConstruct.Property<float>("SIEGE_MACHINE_ATTACK_INCREASE");
            tu.DefaultDamage = Mathf.RoundToInt(tu.DefaultDamage * attackIncreasePercent);
        }

        /// <summary>
        /// Progress bar currently shown. It is set in Start and nulled on each exit path, so
        /// OnDestroy after Start's own Destroy finds nothing left to remove.
        /// </summary>
        private TimerDisplay _lastTimerDisplay;

        /// <summary>
        /// 由于建筑的碰撞会洞穿地板, 这里将建筑物顶到地面
        /// </summary>
        void PlaceOnGround()
        {
            //只能由主机将造型放到地面上
            if (!Singleton<SWSNetworkManager>.shared.IsMaster)
            {
                return;
            }

            // The query starts 0.1 above the site and searches up to 10 units away for the nearest
            // NavMesh point.
            var worldPosHoriz = this.transform.position + Vector3.up * 0.1f;
            int numBlockHit = 0;
            var horizDist = 10.0F;

            // The filter is built once and shared by all instances, using the agent type named
            // Common with every area allowed. If no agent type has that name, the default filter
            // is kept.
            if (!_FilterInitialized)
            {
                _Filter = new NavMeshQueryFilter();
                for (var i = 0; i < NavMesh.GetSettingsCount(); i++)
                {
                    var setting = NavMesh.GetSettingsByIndex(i);
                    var name = NavMesh.GetSettingsNameFromID(setting.agentTypeID);

                    if (name == "Common")
                    {
                        _Filter.agentTypeID = setting.agentTypeID;
                        _Filter.areaMask = -1;
                        break;
                    }
                }

                _FilterInitialized = true;
            }


            var found = NavMesh.SamplePosition(worldPosHoriz, out var sampleHitInfo, horizDist, _Filter);

            if (numBlockHit > 0) found = true;
            // Without a NavMesh point in range, the position is left alone.
            if (!found) return;

            // Make sure we don't move the point vertically too much
            var OverHang = Mathf.NegativeInfinity;

            if (numBlockHit == 0)
            {
                OverHang = sampleHitInfo.position.y;
            }
            else
            {
                for (var i = 0; i < numBlockHit; i++)
                {
                    var blockHit = LORVIRA.Utility.RaycastHits[i];
                    if (blockHit.point.y > OverHang) OverHang = blockHit.point.y;
                    Debug.Log($"Block hit #{i}: {blockHit.collider.name}", blockHit.collider);
                }
            }

            // Only y changes, and only when the sampled height lies more than 1 unit below the
            // query point. For example, a site at y 5 queries from 5.1, so a point at y 3.5 gives
            // 1.6 > 1 and the site drops to 3.5, while a point at y 4.5 (0.6) or higher leaves it
            // unchanged.
            if (worldPosHoriz.y - OverHang > 1.0f)
            {
                worldPosHoriz.y = OverHang;
                this.transform.position = worldPosHoriz;
            }
        }

        // Shared filter for the query. This makes the query thread safe (as long as the filter does not change)
        // and avoids allocating a costly m_NavMeshQueryFilter.
        private static NavMeshQueryFilter _Filter;
        private static bool _FilterInitialized;
    }


    /// <summary>
    /// Registry of transforms that occupy a build cell: construction sites while their timer runs,
    /// and CanNotBuildHere markers. It is reached through Share&lt;BuildConstructingMgr&gt;.shared,
    /// since the constructor is private.
    /// </summary>
    public class BuildConstructingMgr : Share<BuildConstructingMgr>
    {
        private BuildConstructingMgr()
        {
        }

        readonly List<Transform> m_list = new List<Transform>();

        /// <summary>
        /// Null transforms are ignored. The same transform may be added twice, and Remove drops
        /// every copy.
        /// </summary>
        public void Add(Transform t)
        {
            if (null == t)
            {
                return;
            }

            m_list.Add(t);
        }

        /// <summary>
        /// Scans backwards so that RemoveAt keeps the remaining indices valid, and also purges
        /// entries whose objects were destroyed.
        /// </summary>
        public void Remove(Transform t)
        {
            for (var i = m_list.Count - 1; i >= 0; --i)
            {
                if (null == m_list[i] || m_list[i] == t)
                {
                    m_list.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Positions are bucketed into cells of 2.5 × 0.5 × 2.5, and a position counts as taken
        /// when any live registered transform maps to the same cell index.
        /// </summary>
        public bool Contain(Vector3 pos)
        {
            var block = new Vector3(2.5f, 0.5f, 2.5f);
            var posGrid = GameUtility.Position2GridIndexV3CustomGridSize(pos, block);
            for (var i = m_list.Count - 1; i >= 0; --i)
            {
                if (null != m_list[i] && GameUtility.Position2GridIndexV3CustomGridSize(m_list[i].position, block) == posGrid)
                {
                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
            m_list.Clear();
        }
    }
}
