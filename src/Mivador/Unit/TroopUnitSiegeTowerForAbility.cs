/*
 * Runs a siege tower unit that carries passenger troops, drives them to a building, lowers a
 * bridge onto a BuildingAttacher and lets them walk off on top, or unloads them on the ground.
 * Update handles boarding one troop at a time, always the first in ListPassengerTroop: its units
 * walk to unloadPosition and are parented into seat slots built from ListOffsetInfo.
 * ReachAndDeployAI and ReachAndDeploy wait until the tower reaches its destination and faces the
 * wall. They then claim the attacher, swap the retracted nav mesh for the deployed one and start
 * CoUnloadDeployPassenger. The shared flags unloading, deployed and _death, plus the claimed
 * _attacher, gate these loops, and RetratBridge resets them. Nav mesh and bridge state are
 * mirrored to other clients over Photon RPCs, and on death riders and units standing on the tower
 * are made to fall.
 */
using Photon.Pun;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Random = UnityEngine.Random;
using Mivador.Core;

namespace Mivador.Unit
{
    //Start: Variables
    public class TroopUnitSiegeTowerForAbility : TroopUnitSiegeTower
    {
        //Public
        public GameObject navMeshsObj;
        /// <summary>
        /// Nav mesh piece that is active while the bridge is retracted. Its counterpart navMeshsObj
        /// is active while deployed, and the code swaps the two together.
        /// </summary>
        public GameObject retratNavMeshObj;
        /// <summary>
        /// Ability added to the troop once a deployed unload has finished.
        /// </summary>
        public TroopAbilityBase subSiegeTowerAbility;
        /// <summary>
        /// Point where boarding units gather and where ground-unloaded units are placed.
        /// </summary>
        public Transform unloadPosition;
        /// <summary>
        /// Units from the tenth living one onward are teleported here during a deployed unload if
        /// they were still parented.
        /// </summary>
        public Transform topDeployPoint;
        /// <summary>
        /// The passenger troop's agent is warped here when the tower unloads onto a wall.
        /// </summary>
        public Transform deployDestiny;
        //Private
        private Mivador.Building.BuildingAttacher _attacher;
        /// <summary>
        /// Drives the bridge visuals through its deploy flag. The private _attacher above holds the
        /// wall attachment point this tower has claimed or reserved.
        /// </summary>
        public SiegeTowerBridgeController bridgeController;
        /// <summary>
        /// Result of LadderBootLoader.IfCanAttach for the last non-local destination.
        /// </summary>
        private bool destinyCanAttach;
        public GameObject tester;
        /// <summary>
        /// Set when a deployed unload starts. Cleared by AddPassenger and RetratBridge.
        /// </summary>
        public bool deployed;
        /// <summary>
        /// When true, Update retracts the bridge and turns the tower once the deployed tower has a
        /// passenger troop with no walking units. RetratBridge clears it again.
        /// </summary>
        public bool autoRetrat;
        /// <summary>
        /// Handle of the ReachAndDeploy coroutine, kept so a new SetDestination can stop it.
        /// </summary>
        private Coroutine CoCheckDeploy;
        /// <summary>
        /// Set during death handling. Stops Update, the deploy loops and the per-unit unload loop.
        /// </summary>
        private bool _death;
        /// <summary>
        /// True while a ground or deployed unload is running. IsBusy reports it, and it pauses
        /// Update and the deploy loops.
        /// </summary>
        private bool unloading;
        public TroopAbilitySiegeTowerInteractiveObjMarker abilityMarker;
        /// <summary>
        /// Sum of all seat blocks' XZ.x * XZ.y, filled in by InitAdditionalData.
        /// </summary>
        private int _maxPassengerCount;
        /// <summary>
        /// Guard so UnloadPassenger starts only one CoUnloadPassenger at a time.
        /// </summary>
        private Coroutine coUnloading;

        //semi carrier
        private GameObject m_semiCarrier;
        /// <summary>
        /// Handle of the ReachAndDeployAI coroutine run on the scene-lifetime CoroutineUtil, which
        /// the owner's SetDestination stops. The marker object m_semiCarrier above is created
        /// lazily by OnBuildingInteraction.
        /// </summary>
        private Coroutine m_last = null;

        // fall down when walk across a siege tower
        public Bounds FallDetectionBounds;
        //End: Variables

        //Start: Override methods
        // 返回当前云梯是否正在运转中
        public override bool IsBusy()
        {
            // Busy only while an unload coroutine holds the unloading flag, not while driving or
            // boarding.
            return this.unloading;
        }

        // siegeTower的坐标是特殊设置的 
        public override Vector3 AgentPosition
        {
            // Returns the nav agent's position when an agent exists and MassCenter otherwise. Both
            // branches of the map-info check give the same result.
            get
            {
                if (null != Singleton<SWSNetworkManager>.shared.CurMapInfo)
                {
                    if (null != _agent)
                        return _agent.transform.position;
                    else
                        return this.MassCenter;
                }
                else
                {
                    if (null != _agent)
                        return _agent.transform.position;
                    else
                        return this.MassCenter;
                }
            }
        }

        /// <summary>
        /// Detaches a dead passenger troop from the tower and clears unloading, so HasPassenger and
        /// IsBusy stop reporting it. Troops not in the list are ignored.
        /// </summary>
        public override void OnPassengerTroopDie(Troop t)
        {
            if (null == t)
                return;
            if (false == this.ListPassengerTroop.Contains(t))
                return;
            t.transform.parent = null;
            t.CarrierPlatform = null;
            this.ListPassengerTroop.Remove(t);
            this.unloading = false;
        }

        /// <summary>
        /// Stays true during an unload even after the list has emptied, so the tower still counts
        /// as loaded until the coroutine ends.
        /// </summary>
        public override bool HasPassenger
        {
            get
            {
                return this.ListPassengerTroop.Count > 0 || this.unloading == true;
            }
        }

        /// <summary>
        /// Refuses to carry its own parent troop. After the base adds the troop, the bridge is
        /// retracted without the undeploy animation. This releases the attacher and clears the
        /// tower's abilities, and the agent is re-enabled so the tower can drive again.
        /// </summary>
        public override void AddPassenger(Troop t)
        {
            if (ParentTroop == t)
                return;
            base.AddPassenger(t);
            this.RetratBridge(false);
            this.Agent.enabled = true;
            deployed = false;
            // 修复撞墙攻击云梯之后 Select状态下托盘状态没有更新的问题
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS && Singleton<TroopMgr>.shared.TroopSelected == t && null != t && t.IsLocalTroop)
            {
                // If the boarding troop was selected in RTS mode, selection moves to the tower.
                // CoTroopSelectedChangedSendMessage then announces it two frames later.
                Singleton<TroopMgr>.shared.DeSelectCurrentTroop();
                Singleton<TroopMgr>.shared.TroopSelected = this.ParentTroop;
                StartCoroutine(CoTroopSelectedChangedSendMessage());
            }
        }

        /// <summary>
        /// Waits two frames and only sends the selection message and enters the Select state if the
        /// tower is still the selected troop by then.
        /// </summary>
        IEnumerator CoTroopSelectedChangedSendMessage()
        {
            yield return null;
            yield return null;
            if (ParentTroop == Singleton<TroopMgr>.shared.TroopSelected && null != ParentTroop)
            {
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", ParentTroop);
                BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
            }
        }

        /// <summary>
        /// Creates the placement marker from Resources on first use and reuses it afterwards. Each
        /// call hides it first, then shows it at the destination facing the building and retracts
        /// the bridge, but only when both an attacher and a building are given.
        /// </summary>
        public override void OnBuildingInteraction(Vector3 destination, TroopUnitBuilding targetbuilding, Building.BuildingAttacher attacher = null)
        {
            if (null == m_semiCarrier)
            {
                GameObject prefab = Resources.Load<GameObject>("Game/Ability/SemiTrans_SiegeTower_Attcher");
                if (null != prefab)
                {
                    m_semiCarrier = GameObject.Instantiate(prefab);
                }
            }
            if (null == m_semiCarrier) return;
            m_semiCarrier.SetActive(false);
            if (null != attacher && null != targetbuilding)
            {
                m_semiCarrier.transform.position = destination;
                m_semiCarrier.SetActive(true);
                m_semiCarrier.transform.localScale = Vector3.one;
                m_semiCarrier.transform.LookAt(targetbuilding.transform.position);
                m_semiCarrier.SetActive(true);
                this.RetratBridge();
            }
        }

        /// <summary>
        /// Marks the parent troop as unable to enter buildings, installs SiegeTowerAbilites as its
        /// ability list, initialises each ability and hotkey, and refreshes the UI. It then derives
        /// seat capacity: blocks of 3x2 and 2x2 give 6 + 4 = 10.
        /// </summary>
        public override void InitAdditionalData()
        {
            ParentTroop.AddProperty("CAN.NOT.ENTER.BUILDING");
            abilityMarker.isUnabled = false;
            list = new List<ITroopAbility>();
            list.AddRange(SiegeTowerAbilites);
            ParentTroop.Add2CurrentListAbility(list, true);
            ParentTroop.ListAbility = ParentTroop.CurrentListAbility;
            ParentTroop.ListAbility.ForEach(e =>
            {
                e.Init();
            });
            ParentTroop.InitAbilityHotKey();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", ParentTroop);
            this._maxPassengerCount = 0;
            foreach (OffsetInfoClass e in this.ListOffsetInfo)
            {
                this._maxPassengerCount += e.XZ.x * e.XZ.y;
            }
        }

        // 每次有新兵加入托盘上时，会调用这个方法来改变目标士兵的坐标
        protected override void OnSetTroopUnitPosition(TroopUnit tu, int troopIndex, int tuIndex)
        {
            // guard
            if (tuIndex < 0)
                return;
            // Stops the unit's own command and disables its agent so it rides with the tower
            // instead of pathing. It then finds the seat block holding tuIndex by walking
            // cumulative block sizes.
            int indexBase = 0;
            OffsetInfoClass target = null;
            tu.UnitCommand = TroopCommandEnum.NONE;
            tu.TroopCommandFinished = true;
            tu.Agent.enabled = false;

            foreach (OffsetInfoClass e in this.ListOffsetInfo)
            {
                if (tuIndex < indexBase + e.XZ.x * e.XZ.y)
                {
                    target = e;
                    break;
                }
                indexBase += e.XZ.x * e.XZ.y;
            }

            // Overflow case: with blocks of 6 and 4 seats and tuIndex 11, no block matches,
            // indexBase ends at 10, and the unit takes slot 1 of the last block. Indices past one
            // extra block's worth get Vector3.zero.
            if (null == target)
            {
                // 如果超出的话，计算超出的部分的合理位置
                target = this.ListOffsetInfo[this.ListOffsetInfo.Count - 1];
            }
            int subindex = tuIndex - indexBase;

            tu.PositionOffsetInTroop = this.CalculateTroopUnitLocalPos(target, subindex);
            tu.transform.localPosition = this.CalculateTroopUnitLocalPos(target, subindex);
        }
        /// <summary>
        /// Lays a block out as a grid centred on its root, filling X first. With XZ.x = 4 and Gap.x
        /// = 1, the integer term (3/2)=1 plus the even-count half step gives columns at -1.5, -0.5,
        /// 0.5 and 1.5. With XZ.x = 3, the columns sit at -1, 0 and 1. Out-of-range indices return
        /// Vector3.zero.
        /// </summary>
        private Vector3 CalculateTroopUnitLocalPos(OffsetInfoClass info, int index)
        {
            Vector3 localPos = Vector3.zero;
            if (index < 0 || index >= info.XZ.x * info.XZ.y)
            {
                return Vector3.zero;
            }
            int dirZ = index / info.XZ.x;
            int dirX = index % info.XZ.x;

            localPos.x = (info.root.localPosition.x) - (((info.XZ.x - 1) / 2) * info.Gap.x) - ((info.XZ.x % 2 == 0 ? 1f / 2 : 0) * info.Gap.x) + dirX * info.Gap.x;
            localPos.y = (info.root.localPosition.y);
            localPos.z = (info.root.localPosition.z) - (((info.XZ.y - 1) / 2) * info.Gap.y) - ((info.XZ.y % 2 == 0 ? 1f / 2 : 0) * info.Gap.y) + dirZ * info.Gap.y;
            return localPos;
        }

        //End: Override methods

        public bool CheckLoadRequest(TroopUnit tu)
        {
            // A unit may board only when three conditions hold. Its horizontal distance to
            // unloadPosition must be within both agents' radii plus 1.75, its height within two
            // grid cells of the tower, and it must not be crossing between nav meshes.
            bool eStatus1 = (VectorExtensions.x0z(tu.transform.position) - VectorExtensions.x0z(this.unloadPosition.position)).magnitude <= this.Agent.radius + tu.Agent.radius + 1.75f;
            bool eStatus2 = Mathf.Abs(tu.transform.position.y - this.transform.position.y) <= GameUtility.GridSize.y * 2;
            bool eStatus3 = tu.UnitPathFindingRef.MoveAcrossNavMeshesStatus == false;
            return eStatus1 && eStatus2 && eStatus3;
        }

        /// <summary>
        /// Stops the unit and passes it to AddPassenger, then resets the troop's local rotation so
        /// it sits aligned with the tower.
        /// </summary>
        protected void HandleUnit(TroopUnit tu)
        {
            tu?.SetMoveVelocity(0f);
            this.AddPassenger(tu);
            tu.ParentTroop.transform.localRotation = Quaternion.identity;
        }

        //Start: Unity Methods
        void Update()
        {
            // 非本地玩家免疫之后的逻辑
            if (false == this.InChargeOfThisView)
                return;

            // Only the owning client drives boarding, and nothing happens while dead, unloading,
            // uninitialised or without a parent troop.
            if (this._death == true || this.unloading == true || false == this.Init || this.ParentTroop == null)
                return;

            if (this.ListPassengerTroop.Count > 0)
            {
                bool hasWalking = false;
                // Walks the first passenger troop's units in reverse. Units whose agent is already
                // disabled are seated and are held at their seat offset. Every other living,
                // non-chaotic unit is steered to unloadPosition and boards once CheckLoadRequest
                // passes.
                for (int passangerIndex = this.ListPassengerTroop[0].Units.Count - 1; passangerIndex >= 0; passangerIndex--)
                {

                    var u = this.ListPassengerTroop[0].Units[passangerIndex];
                    if (u != null && u.IsUnitAlive && u.Chaos == false)
                    {
                        if (this.ListPassengerTroop[0].Units[passangerIndex].Agent.isActiveAndEnabled == false)
                        {
                            u.transform.localPosition = u.PositionOffsetInTroop;
                            u.SetMoveVelocity(0f);
                            continue;
                        }

                        var eAgent = u.Agent;
                        eAgent.SetDestination(this.unloadPosition.transform.position);
                        hasWalking = true;
                        if (this.CheckLoadRequest(u))
                        {
                            var ePathFinding = u.UnitPathFindingRef;
                            if (ePathFinding != null)
                            {
                                // Toggling the path-finding component off and on, finishing any
                                // off-mesh link and clearing the path stops the unit's own
                                // movement before it is parented.
                                ePathFinding.enabled = false;
                                ePathFinding.enabled = true;
                            }
                            if (eAgent.isOnOffMeshLink)
                                eAgent.CompleteOffMeshLink();
                            eAgent.ResetPath();
                            this.HandleUnit(u);
                        }
                    }
                }

                // A destroyed, empty or inactive first troop is dropped from the list and an
                // unload is started for whatever remains.
                if (ListPassengerTroop[0] == null)
                {
                    this.ListPassengerTroop.RemoveAt(0);
                    this.UnloadPassenger();
                    return;
                }

                if (this.ListPassengerTroop[0].Units.Count == 0 || this.ListPassengerTroop[0].isActiveAndEnabled == false)
                {
                    this.ListPassengerTroop[0].DestroyTroop();
                    this.ListPassengerTroop.RemoveAt(0);
                    this.UnloadPassenger();
                    return;
                }
                // The troop is re-enabled only after every living unit has boarded.
                if (!hasWalking && !this.ListPassengerTroop[0].TroopEnabled)
                {
                    this.ListPassengerTroop[0].TroopEnabled = true;
                }
                // With auto-retract on and nobody still walking, the bridge is pulled back and the
                // tower turns 60 degrees over 6 seconds, or less if a new command arrives.
                if (deployed && autoRetrat && !hasWalking && _attacher != null)
                {
                    RetratBridge();
                    StopCoroutine("turnDegreeUntillCommand");
                    StartCoroutine(turnDegreeUntillCommand(Quaternion.Euler(Vector3.up * 60), 6));
                }
            }
        }
        #region 战斗AI
        /// <summary>
        /// 战斗AI:自动寻找并使用云梯策略
        /// 目标士兵通过挂载在target building上的BuildingAttacher判断是否有友军部队的攻城云梯连接（玩家下达）
        /// 如果有，判断是否可以通过云梯连接访问到，寻路到最近的点，然后开始爬。
        /// </summary>
        /// <param name="building">building object</param>
        /// <returns>采取行动，return true 没有采取任何行动 return false</returns>
        public bool BridgeBuilding(TroopUnitBuilding building, Vector3 destination)
        {
            // Sends both the parent troop and the tower toward the chosen attacker position,
            // raises the bridge flag and runs ReachAndDeployAI on the scene-lifetime coroutine
            // runner. Always reports that it acted.
            this.ParentTroop.Agent.SetDestination(destination);
            this.Agent.SetDestination(destination);
            this.bridgeController.deploy = true;
            StopCoroutine("ReachAndDeploy");
            Singleton<CoroutineUtil>.shared.StartCoroutine(this.ReachAndDeployAI(building.transform), EnumLifeTime.LIFETIME_SCENE);
            return true;
        }

        /// <summary>
        /// AI entry point. Gives up if any attacher on the near side (local z &lt;= 0 in building
        /// space) is already occupied or reserved. Otherwise it takes the first attacker position
        /// with a complete nav path for this agent type. Every near-side attacher is then reserved,
        /// and _attacher is left holding the last one.
        /// </summary>
        public (bool, Mivador.Building.BuildingAttacher) BridgeBuilding(TroopUnitBuilding building)
        {
            var attachers = building.GetComponentsInChildren<Mivador.Building.BuildingAttacher>();
            var eisAnyoneOnTheAttacher = false;
            Vector3 destination = this.transform.position;
            foreach (var e in attachers.EmptyIfNull())
            {
                // 这些都是在building下的 需要我们转换坐标在比较 
                var eposition = building.transform.InverseTransformPoint(e.BottomAttachTransform.position);
                if (eposition.z > 0)
                    continue;
                if (e.Attachment != null || e.ReservedForLadder != null)
                {
                    eisAnyoneOnTheAttacher = true;
                    break;
                }
            }

            if (eisAnyoneOnTheAttacher == true)
                return (false, null);

            // 遍历所有attacker点 计算path 找到path算出的距离最短
            bool havePath = false;
            var filter = new NavMeshQueryFilter();
            filter.agentTypeID = this.Agent.agentTypeID;
            filter.areaMask = -1;
            foreach (var e in building.ListAttackerPosition)
            {
                var epath = new NavMeshPath();
                // 找到路了
                if (NavMesh.CalculatePath(transform.position, e.position, filter, epath) && epath.status == NavMeshPathStatus.PathComplete)
                {
                    destination = e.position;
                    havePath = true;
                    break;
                }
            }

            if (havePath == false)
                return (false, null);


            foreach (var e in attachers.EmptyIfNull())
            {
                // 确保剩余来搭梯子，并获取他
                var eposition = building.transform.InverseTransformPoint(e.BottomAttachTransform.position);
                if (eposition.z > 0)
                    continue;
                this._attacher = e;
                e.ReservedForLadder = this.gameObject;

            }

            this.BridgeBuilding(building, destination);
            return (true, this._attacher);
        }

        void SetNavMeshObjectActive(bool active)
        {
            // When deployed, the walkable mesh sits at the tower's origin. When hidden, it is also
            // moved 0.1 up.
            this.navMeshsObj.SetActive(active);
            if (active)
            {
                this.navMeshsObj.transform.localPosition = Vector3.zero;
            }
            else
            {
                this.navMeshsObj.transform.localPosition = Vector3.up * 0.1f;
            }
        }

        /// <summary>
        /// Waits one frame, then polls each frame while the tower is alive, idle and still holds an
        /// attacher. If another transform has taken the attacher, the bridge is retracted and the
        /// loop ends.
        /// </summary>
        IEnumerator ReachAndDeployAI(Transform targetBuilding)
        {
            yield return null;
            // 检查当前是否在行动，如果已经deploy了，那就进行
            while (this._death == false && this.unloading == false && this.Init == true && this.ParentTroop != null && _attacher != null)
            {

                if (_attacher != null && _attacher.Attachment != null && _attacher.Attachment != this.transform)
                {
                    RetratBridge();
                    _attacher = null;
                    break;
                }
                else
                {
                    // Deployment begins only within 0.15 horizontally of the troop's destination
                    // and once facing the building within a dot of 0.98, about 11.5 degrees. Until
                    // then the tower turns toward the building by deltaTime / PlaceLadderDuration
                    // per frame, which is 1/30 at 60 fps with the default 0.5.
                    if ((GameUtility.HorizonOffset(this.transform.position, this.ParentTroop.Destination)).magnitude < 0.15f)
                    {
                        if (null != m_semiCarrier)
                        {
                            m_semiCarrier.SetActive(false);
                        }
                        var eForward = transform.forward;
                        var ePosDir = GameUtility.HorizonOffset(targetBuilding.position, this.transform.position).normalized;
                        var eQuaternion = Quaternion.LookRotation(ePosDir.normalized, Vector3.up);
                        if (Vector3.Dot(eForward, ePosDir) >= 0.98f && navMeshsObj.activeSelf == false)
                        {
                            // Deploy order: stop the agent, glide into place, claim the attacher,
                            // swap to the deployed nav mesh, tell other clients, then start
                            // unloading passengers.
                            this.Agent.enabled = false;
                            StopCoroutine("CoMove2PositionSmooth");
                            StartCoroutine(CoMove2PositionSmooth(ParentTroop.Destination, eQuaternion));
                            this._attacher.Attachment = this.transform;
                            GameUtility.HorizonOffset(this._attacher.TopAttachTransform.position, this.ParentTroop.Destination);
                            this.SetNavMeshObjectActive(true);
                            this.retratNavMeshObj.SetActive(false);
                            this.PunOthersSetSiegeTowerNavMesh(true);
                            StopCoroutine("CoUnloadDeployPassenger");
                            StartCoroutine(this.CoUnloadDeployPassenger());
                            this.CoCheckDeploy = null;
                            yield break;
                        }
                        else
                        {
                            // 没有对准位置进行细微旋转
                            transform.rotation = Quaternion.Lerp(transform.rotation, eQuaternion, Time.deltaTime / this.PlaceLadderDuration);
                        }
                    }
                }
                yield return null;
            }
            // If the loop ended because the attacher was lost, the marker is hidden.
            if (null == _attacher && null != m_semiCarrier)
            {
                m_semiCarrier.SetActive(false);
            }
            CoCheckDeploy = null;
        }

        #endregion

        public override void SetDestination(Vector3 pos, bool useTroopOffset = true, bool useTroopAgentValue = true, bool instant_calpath = false)
        {
            // Owner branch: cancels pending deployment and releases the attacher if this tower
            // holds it. A tower with no passengers and a disabled agent ignores the move.
            if (ParentTroop.IsLocalTroop)
            {
                this.StopCoroutine("ReachAndDeploy");
                if (_attacher != null && _attacher.Attachment == this.transform)
                {
                    _attacher.Attachment = null;
                }
                _attacher = null;
                if (m_last != null)
                {
                    Singleton<CoroutineUtil>.shared.StopCoroutine(m_last);
                }
                if (!this.HasPassenger && !Agent.isActiveAndEnabled)
                {
                    return;
                }

                // Moving always retracts the walkable mesh locally and on other clients. A new
                // deployment run starts only when the parent troop has both a desired attacher and
                // a desired building.
                Agent.enabled = true;
                Agent.SetDestination(pos);
                this.SetNavMeshObjectActive(false);
                this.retratNavMeshObj.SetActive(true);
                this.PunOthersSetSiegeTowerNavMesh(false);
                if (null != this.ParentTroop.DesiredAttacher && null != this.ParentTroop.DesiredBuilding)
                {
                    bridgeController.deploy = true;
                    _attacher = this.ParentTroop.DesiredAttacher;
                    m_last = Singleton<CoroutineUtil>.shared.StartCoroutine(ReachAndDeployAI(ParentTroop.DesiredBuilding.transform), EnumLifeTime.LIFETIME_SCENE);
                }
                else
                {
                    bridgeController.deploy = false;
                    deployed = false;
                }
                return;
            }
            // Other branch: clearing noCommandIncome ends any running turnDegreeUntillCommand. The
            // previous ReachAndDeploy is stopped, and the previously held attacher is released
            // before LadderBootLoader picks a new one for this position and grid direction.
            Building.BuildingAttacher fitAttacher = null;
            noCommandIncome = false;
            if (Agent.isActiveAndEnabled == false)
                return;
            if (CoCheckDeploy != null)
            {
                StopCoroutine(CoCheckDeploy);
                CoCheckDeploy = null;
            }
            base.SetDestination(pos, useTroopOffset, useTroopAgentValue);
            this.Agent.SetDestination(GameUtility.NormalizePositionV3(pos));
            destinyCanAttach = LadderBootLoader.IfCanAttach(pos, this.ParentTroop.gridDir, out fitAttacher, ParentTroop);
            // 麻蛋, 这里很绕
            if (_attacher != null)
            {
                _attacher.Attachment = null;
                _attacher = null;
            }
            // With no fitting attacher the bridge stays down. Otherwise the new attacher is held
            // and ReachAndDeploy is started and remembered in CoCheckDeploy.
            if (fitAttacher == null)
            {
                bridgeController.deploy = false;
                StopCoroutine("ReachAndDeploy");
                return;
            }
            this._attacher = fitAttacher;
            bridgeController.deploy = true;
            this.StopCoroutine("ReachAndDeploy");
            CoCheckDeploy = StartCoroutine(this.ReachAndDeploy());
        }

        /// <summary>
        /// Turns the tower by rotate relative to its starting rotation over costTime seconds. Each
        /// frame lerps from the current rotation with t / costTime, so at t = 3 of 6 it closes half
        /// the remaining angle. It stops early when SetDestination clears noCommandIncome.
        /// </summary>
        IEnumerator turnDegreeUntillCommand(Quaternion rotate, float costTime = 2f)
        {
            float t = 0;
            var startTime = Time.time;
            noCommandIncome = true;
            var tgtRotation = rotate * transform.rotation;
            while (Time.time < startTime + costTime && noCommandIncome)
            {
                t = Time.time - startTime;
                transform.rotation = Quaternion.Lerp(transform.rotation, tgtRotation, t / costTime);
                yield return new WaitForEndOfFrame();
            }
        }
        /// <summary>
        /// Same reach-and-face logic as ReachAndDeployAI. Here the facing target is the attacher's
        /// horizontal bottom-to-top direction rather than the building, and it waits for end of
        /// frame between checks.
        /// </summary>
        private IEnumerator ReachAndDeploy()
        {
            while (this._death == false && this.unloading == false && this.Init == true && this.ParentTroop != null && _attacher != null)
            {
                Debug.LogError("_________++++++++");
                if ((GameUtility.HorizonOffset(this.transform.position, this.ParentTroop.Destination)).magnitude < 0.15f)
                {

                    var eForward = transform.forward;
                    var ePosDir = GameUtility.HorizonOffset(_attacher.TopAttachTransform.position, _attacher.BottomAttachTransform.position).normalized;
                    var eQuaternion = Quaternion.LookRotation(ePosDir.normalized, Vector3.up);
                    if (Vector3.Dot(eForward, ePosDir) >= 0.98f && this.navMeshsObj.activeSelf == false)
                    {
                        this.Agent.enabled = false;
                        StopCoroutine("CoMove2PositionSmooth");
                        StartCoroutine(CoMove2PositionSmooth(ParentTroop.Destination, eQuaternion));

                        this._attacher.Attachment = this.transform;
                        GameUtility.HorizonOffset(this._attacher.TopAttachTransform.position, this.ParentTroop.Destination);
                        this.SetNavMeshObjectActive(true);
                        this.retratNavMeshObj.SetActive(false);
                        this.PunOthersSetSiegeTowerNavMesh(true);
                        StopCoroutine("CoUnloadDeployPassenger");
                        StartCoroutine(this.CoUnloadDeployPassenger());
                        this.CoCheckDeploy = null;
                        yield break;
                    }
                    else
                    {
                        // 没有对准位置进行细微旋转
                        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, eQuaternion, Time.deltaTime / this.PlaceLadderDuration);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            CoCheckDeploy = null;
        }

        /// <summary>
        /// Glides to the target over 0.5 seconds. duringTime is clamped to 0.5, so the lerp factor
        /// duringTime * 2 reaches exactly 1 on the last frame and the tower ends on the target.
        /// </summary>
        private IEnumerator CoMove2PositionSmooth(Vector3 tgtPos, Quaternion tgtRot)
        {
            float duringTime = 0f;
            while (duringTime < 0.5f)
            {
                // *2 流畅的下来需要 0.5s
                duringTime = duringTime + Time.deltaTime > 0.5f ? 0.5f : duringTime + Time.deltaTime;
                transform.position = Vector3.Lerp(transform.position, tgtPos, duringTime * 2);
                transform.rotation = Quaternion.Lerp(transform.rotation, tgtRot, duringTime * 2);
                yield return new WaitForEndOfFrame();
            }
        }
        /// <summary>
        /// The gizmo box is drawn unrotated at the bounds' offset from the tower position.
        /// </summary>
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireCube(this.transform.position + FallDetectionBounds.center, FallDetectionBounds.size);
        }

        /// <summary>
        /// Finds units inside the rotated fall box on the Reveal layer, with trigger hits enabled
        /// only for this query and then restored. Qualifying units are dropped, and both tower nav
        /// meshes are switched off afterwards.
        /// </summary>
        private void DealWithUnitPassBySiegeTower()
        {

            int layerMask = LayerMask.GetMask("Reveal");
            var backup = Physics.queriesHitTriggers;
            Physics.queriesHitTriggers = true;
            var ecollisions = Physics.OverlapBox(this.transform.position + FallDetectionBounds.center, FallDetectionBounds.extents, this.transform.rotation, layerMask);
            Physics.queriesHitTriggers = backup;
            HashSet<TroopUnit> divideHash = new HashSet<TroopUnit>();
            if (ecollisions.Length != 0)
            {
                var refGridIndex = GameUtility.Position2GridIndex(this.transform.position);
                for (int i = 0; i < ecollisions.Length; ++i)
                {
                    var etu = ecollisions[i].GetComponentInParent<TroopUnit>();
                    if (etu == null || !etu.IsUnitAlive || etu.TroopUnitType == TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
                        continue;
                    if (null != etu.transform.parent)
                        continue;
                    if (null == etu.Agent)
                        continue;

                    // A unit qualifies only if its agent stands on one of this tower's nav meshes,
                    // or, when it is on an attachment, if it is tracked in m_hashGameObjectOnLink.
                    // Riders with a parent, the tower itself, duplicates and units owned by other
                    // clients are skipped.
                    if (etu.UnitOnAttachment == null)
                    {
                        var eownerComponent = etu.Agent.navMeshOwner as Component;
                        var eoutsidenavmesh = null == eownerComponent ? null : eownerComponent.transform.gameObject;
                        if (eoutsidenavmesh != this.navMeshsObj && eoutsidenavmesh != this.retratNavMeshObj)
                            continue;
                    }
                    else
                    {
                        if (this.m_hashGameObjectOnLink.Contains(etu.gameObject) == false)
                            continue;
                    }
                    if (etu == this)
                        continue;
                    if (divideHash.Contains(etu))
                        continue;
                    if (false == etu.InChargeOfThisView)
                        continue;

                    // 如果是外部法术，会造成异步
                    if (refGridIndex != GameUtility.Position2GridIndex(etu.transform.position) && Mathf.RoundToInt(Singleton<MapGridMgr>.shared.GridInfo(etu.transform.position).Height / GameUtility.GridSize.y) - Mathf.RoundToInt(etu.transform.position.y / GameUtility.GridSize.y) == 0)
                        continue;

                    var ePathFinding = etu.UnitPathFindingRef;
                    if (ePathFinding != null)
                    {
                        ePathFinding.StopMoveAcrossNavMeshLink();
                    }

                    etu.UnitFallAutoCalDistance(0);
                    divideHash.Add(etu);
                }
            }
            navMeshsObj.SetActive(false);
            retratNavMeshObj.SetActive(false);
        }

        /// <summary>
        /// Death order matters. Units on the tower fall first, then the attacher and marker are
        /// released, and _death is set so the loops stop. The collider is removed before riders are
        /// dropped.
        /// </summary>
        protected override IEnumerator CoAfterDeathPhysical(Vector3 velocityAfterDeath)
        {
            try
            {
                this.DealWithUnitPassBySiegeTower();
            }
            catch { }

            if (_attacher != null && _attacher.Attachment == this.transform)
            {
                _attacher.Attachment = null;
            }
            try
            {
                if (null != m_semiCarrier)
                {
                    GameObject.Destroy(m_semiCarrier);
                }
            }
            catch { }
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", ParentTroop);
            Singleton<TroopUnitMgr>.shared.HashMiscObject.Remove(this.transform);
            this._death = true;
            var e = this.GetComponent<Collider>();
            if (e != null)
            {
                Destroy(e);
            }

            // 清空托盘，托盘上的士兵还活着的话会从托盘上跳下来并播放摔倒动画
            var EcbUnitList = new List<Troop>();
            EcbUnitList.AddRange(this.ListPassengerTroop);
            EcbUnitList.AddRange(this.ListUnLoadingTroop);
            // Only the first troop of the combined passenger and unloading lists is handled. It
            // loses its carrier and abilities, its agent is warped to the tower if this client
            // owns it, and its parented living units are detached and play a fall.
            if (EcbUnitList.Count > 0)
            {
                var eTroop = EcbUnitList[0];
                eTroop.transform.SetParent(null);
                eTroop.CarrierPlatform = null;

                eTroop.RemoveCurrentListAbility();

                if (null != eTroop.Agent && Singleton<SWSNetworkManager>.shared.InChargeOfThisView(eTroop.GetComponent<PhotonView>()))
                {
                    eTroop.Agent.enabled = true;
                    eTroop.Agent.Warp(this.transform.position);
                }
                for (int i = eTroop.Units.Count - 1; i >= 0; i--)
                {
                    var eTroopunit = eTroop.Units[i];
                    if (eTroopunit == null)
                        continue;
                    if (eTroopunit.IsUnitAlive == false)
                    {
                        eTroopunit.transform.SetParent(null);
                        continue;
                    }
                    if (eTroopunit.transform.parent != null)
                    {
                        eTroopunit.transform.SetParent(null);
                        eTroopunit.PunSetUnitOnCarrier(false, eTroopunit.transform.position);
                        // 播放
                        eTroopunit.Fall(-Vector3.up, 0.3f, 50f);
                    }
                }
            }

            // Deselection runs a frame later on the scene-lifetime runner, so it still happens
            // after this object is gone.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoDeselectTroop(), EnumLifeTime.LIFETIME_SCENE);
            yield return StartCoroutine(base.CoAfterDeathPhysical(velocityAfterDeath));
        }

        /// <summary>
        /// Deselects the parent troop one frame after death if it is still selected. Exceptions are
        /// swallowed.
        /// </summary>
        private IEnumerator CoDeselectTroop()
        {
            yield return null;
            try
            {
                if (Singleton<TroopMgr>.shared.TroopSelected == this.ParentTroop)
                {
                    // 死亡取消（主动技能取消状态）选择该单位
                    Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
                }
            }
            catch { }
        }

        /// <summary>
        /// unloading is raised before the coroutine starts so Update stops boarding immediately. A
        /// second call while an unload is running does nothing.
        /// </summary>
        public override void UnloadPassenger()
        {
            _anim.SetFloat("Velocity", 0);
            if (coUnloading == null)
            {
                unloading = true;
                coUnloading = StartCoroutine(CoUnloadPassenger());
            }
        }

        /// <summary>
        /// Waits one frame, then unloads only the first passenger troop at unloadPosition. The
        /// tower's transform is in HashMiscObject only while the troop's drop-off spot is chosen
        /// with overlap avoidance and its move-attack order is issued.
        /// </summary>
        public IEnumerator CoUnloadPassenger()
        {
            var eTroopPassengerList = new List<Troop>();
            eTroopPassengerList.AddRange(this.ListPassengerTroop);
            yield return null;

            Troop targetTroop = null;
            Vector3 destination = Vector3.zero;
            Troop selectTroop = Singleton<TroopMgr>.shared.TroopSelected;
            if (ListPassengerTroop.Count > 0)
            {
                Troop t = ListPassengerTroop[0];
                targetTroop = t;
                t.transform.SetParent(null);
                t.transform.position = unloadPosition.position;
                ListPassengerTroop.Remove(t);
                this.ListUnLoadingTroop.Add(t);
                t.CarrierPlatform = null;
                t.TroopEnabled = true;
                t.CarrierPlatform = null;
                Singleton<TroopUnitMgr>.shared.HashMiscObject.Add(this.transform);
                t.Agent.enabled = true;
                Vector3 pos = GameUtility.NormalizePositionV3(this.transform.position);
                pos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(t, pos);
                destination = pos;
                t.Agent.Warp(pos);
                t.SetDestination(pos, false, false, Vector3Int.zero, true, true, true);
                t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, pos);
                Singleton<TroopUnitMgr>.shared.HashMiscObject.Remove(this.transform);
                // Selection is cleared unconditionally. In RTS mode, if the tower had been
                // selected, the unloaded troop becomes the selection.
                Singleton<TroopMgr>.shared.TroopSelected = null;
                if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS && this.ParentTroop == selectTroop && null != t && t.IsLocalTroop)
                {
                    Singleton<TroopMgr>.shared.DeSelectCurrentTroop();
                    Singleton<TroopMgr>.shared.TroopSelected = t;
                    Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", t);
                    BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
                }

                // Units still parented to the tower are placed and warped at unloadPosition and
                // released 0.05 seconds apart. The loop stops if the tower dies mid-unload.
                for (int i = t.Units.Count - 1; i >= 0 && _death == false; --i)
                {
                    var unit = t.Units[i];
                    if (unit != null && unit.IsUnitAlive)
                    {
                        var bParent = unit.transform.parent == null ? false : true;
                        if (bParent)
                        {
                            unit.transform.SetParent(null);
                            unit.transform.position = this.unloadPosition.position;
                        }
                        unit.PunSetUnitOnCarrier(false, unit.transform.position);
                        unit.Agent.enabled = true;
                        if (bParent)
                        {
                            //如果是从云梯下来的,士兵们的位置作为Agent位置传入
                            unit.Agent.Warp(unloadPosition.position);
                        }
                        unit.SetDestination(pos);
                        // patch: avoid overlapping
                        // 防止目的地士兵数量太多，太密集造成资源竞争紊乱路径计算
                        if (bParent)
                            yield return new WaitForSeconds(0.05f);
                    }
                }

                this.ListUnLoadingTroop.Remove(t);
            }
            // Clears the guard and busy flag, re-enables both agents and re-sends the troop to its
            // destination once all its units are out.
            coUnloading = null;

            unloading = false;
            abilityMarker.isUnabled = true;
            ParentTroop.Agent.enabled = true;
            if (targetTroop != null)
            {
                targetTroop.Agent.enabled = true;
                targetTroop.SetDestination(destination);
            }
            yield return null;
        }

        /// <summary>
        /// Unloads every passenger troop onto the wall. Each troop is warped to deployDestiny and
        /// given a suggested move-attack destination. Its first nine living units are released at
        /// once, and later ones are teleported to topDeployPoint if still parented and released
        /// 0.05 seconds apart. With 12 units, the last three follow over 0.15 seconds.
        /// </summary>
        public IEnumerator CoUnloadDeployPassenger()
        {
            _anim.SetFloat("Velocity", 0);
            unloading = true;
            Agent.enabled = false;
            deployed = true;
            while (this.ListPassengerTroop.Count > 0)
            {
                var i = 0;
                this.ListPassengerTroop[0].transform.SetParent(null);
                this.ListPassengerTroop[0].transform.position = this.PlatformPos.position;
                this.ListPassengerTroop[0].CarrierPlatform = null;
                this.ListPassengerTroop[0].enabled = true;
                if (null != this.ListPassengerTroop[0].Agent)
                {
                    this.ListPassengerTroop[0].Agent.enabled = true;
                }
                Singleton<TroopUnitMgr>.shared.HashMiscObject.Add(this.transform);
                this.ListPassengerTroop[0].Agent.Warp(deployDestiny.position);
                this.ListPassengerTroop[0].SetDestination(GameUtility.NormalizePositionV3(deployDestiny.position));
                this.ListPassengerTroop[0].SetDestination(TroopMgr.shared.SuggestDestination(this.ListPassengerTroop[0], this.ListPassengerTroop[0].Destination));
                this.ListPassengerTroop[0].ExecuteCommand(TroopCommandEnum.MOVEATTACK, this.ListPassengerTroop[0].Destination);
                Singleton<TroopUnitMgr>.shared.HashMiscObject.Remove(this.transform);

                var tuListTemp = new List<TroopUnit>(); ;
                tuListTemp.AddRange(this.ListPassengerTroop[0].Units);
                while (tuListTemp.Count > 0)
                {
                    TroopUnit eTroopUnit = tuListTemp[0];
                    tuListTemp.RemoveAt(0);
                    if (eTroopUnit == null)
                    {
                        continue;
                    }
                    if (eTroopUnit.IsUnitAlive)
                    {
                        var bParent = eTroopUnit.transform.parent != null;
                        eTroopUnit.transform.SetParent(null);
                        eTroopUnit.PunSetUnitOnCarrier(false, eTroopUnit.transform.position);
                        var eTroopTemp = ListPassengerTroop.Count > 0 ? ListPassengerTroop[0] : eTroopUnit.ParentTroop;
                        if (i < 9)
                        {
                            eTroopUnit.Agent.enabled = true;
                            eTroopUnit.SetDestination(eTroopTemp.Destination, true);
                            Debug.Log(eTroopUnit.Agent.destination);
                        }
                        else
                        {
                            if (bParent)
                            {
                                eTroopUnit.transform.position = this.topDeployPoint.position;
                            }
                            eTroopUnit.Agent.enabled = true;
                            eTroopUnit.SetDestination(eTroopTemp.Destination, true);
                            Debug.Log(eTroopUnit.Agent.destination);
                            yield return new WaitForSeconds(0.05f);
                        }
                        i++;
                    }
                }

                // The troop leaves the list only after all its units are released. Selection moves
                // from the tower to it in RTS mode.
                if (ListPassengerTroop.Count > 0)
                {
                    var eTroopTemp = ListPassengerTroop[0];
                    this.ListPassengerTroop[0].CarrierPlatform = null;
                    ListPassengerTroop.RemoveAt(0);

                    // 修复运兵卡
                    if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS && Singleton<TroopMgr>.shared.TroopSelected == this.ParentTroop && eTroopTemp != null)
                    {
                        Singleton<TroopMgr>.shared.DeSelectCurrentTroop();
                        Singleton<TroopMgr>.shared.TroopSelected = eTroopTemp;
                        Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", eTroopTemp);
                        BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
                    }
                }
            }
            if (!_death)
            {
                if (Singleton<TroopMgr>.shared.TroopSelected == this.ParentTroop)
                {
                    Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", ParentTroop);
                }
            }
            // Afterwards subSiegeTowerAbility is added to the troop's abilities. UI refreshes
            // happen only if the tower is selected.
            unloading = false;
            list = new List<ITroopAbility>();
            list.Add(subSiegeTowerAbility);
            ParentTroop.Add2CurrentListAbility(list, Singleton<TroopMgr>.shared.TroopSelected == this.ParentTroop);
            if (Singleton<TroopMgr>.shared.TroopSelected == this.ParentTroop)
            {
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", ParentTroop);
            }
            abilityMarker.isUnabled = true;
            yield return null;
        }

        /// <summary>
        /// Re-routes same-group troops whose destination lies within 1 unit of destination,
        /// updating their command parameters and units to a suggested spot. It then sends troop to
        /// its own suggested destination and returns the result.
        /// </summary>
        public Vector3 refreshTroopDestination(Troop troop, Vector3 destination)
        {
            foreach (var element in Singleton<TroopMgr>.shared.AllTroops)
            {
                if (troop.GroupID != element.GroupID)
                    continue;
                if (element != troop)
                {
                    if ((element.Destination - destination).sqrMagnitude <= 1f)
                    {
                        // 原队伍重新下达指令
                        var eDestination = TroopMgr.shared.SuggestDestination(element, element.Destination);
                        element.TroopCommand.CommandParamW = eDestination;
                        foreach (var etroopunit in element.Units)
                        {
                            etroopunit.UnitCommandParamW = eDestination;
                        }
                        element.SetDestination(eDestination);
                    }
                }
            }
            return troop.SetDestination(TroopMgr.shared.SuggestDestination(troop, destination));
        }
        /// <summary>
        /// Resets unloading, deployed and autoRetrat and re-enables the agent. The held attacher is
        /// released, and the tower's current abilities are removed. The marker stays visible only
        /// while the parent troop still has a desired building. The bridge and nav mesh swap run
        /// only when PlayUnDeployAnimation is true.
        /// </summary>
        public void RetratBridge(bool PlayUnDeployAnimation = true)
        {
            var iCount = this.ListPassengerTroop.Count;
            if (null != m_semiCarrier && this.ParentTroop != null && null == this.ParentTroop.DesiredBuilding)
            {
                m_semiCarrier.SetActive(false);
            }
            unloading = false;
            deployed = false;
            if (PlayUnDeployAnimation)
            {
                bridgeController.deploy = false;
                this.SetNavMeshObjectActive(false);
                this.retratNavMeshObj.SetActive(true);
                this.PunOthersSetSiegeTowerNavMesh(false);
            }
            Agent.enabled = true;
            if (_attacher != null)
            {
                _attacher.Attachment = null;
                _attacher = null;
            }

            ParentTroop.RemoveCurrentListAbility();
            autoRetrat = false;
        }


        /// <summary>
        /// Snaps a direction to the dominant horizontal axis as a unit step. (3, 5, -7) gives (0,
        /// 0, -1). Ties go to Z, so (2, 0, 2) gives (0, 0, 1), and zero stays zero.
        /// </summary>
        public Vector3Int GridDirctionNormalize(Vector3 orgDirectoion)
        {
            Vector3 coordinate = orgDirectoion;
            coordinate.y = 0;
            if (coordinate.x != 0 || coordinate.z != 0)
            {
                if (Mathf.Abs(coordinate.x) > Mathf.Abs(coordinate.z))
                {
                    coordinate.z = 0;
                    if (coordinate.x != 0)
                    {
                        coordinate.x = coordinate.x / Mathf.Abs(coordinate.x);
                    }
                }
                else
                {
                    coordinate.x = 0;
                    if (coordinate.z != 0)
                        coordinate.z = coordinate.z / Mathf.Abs(coordinate.z);
                }
            }
            return Vector3Int.RoundToInt(coordinate);
        }

        /// <summary>
        /// Seat blocks filled in order by OnSetTroopUnitPosition. Their sizes also set the
        /// passenger capacity.
        /// </summary>
        public List<OffsetInfoClass> ListOffsetInfo = new List<OffsetInfoClass>();

        #region 内部类声明

        /// <summary>
        /// One seat block: root gives the centre, XZ the column and row counts, and Gap the spacing
        /// along X and Z.
        /// </summary>
        [Serializable]
        public class OffsetInfoClass
        {
            public Transform root;
            public Vector2Int XZ;
            public Vector2 Gap;
        }

        #endregion
        /// <summary>
        /// Abilities installed on the parent troop by InitAdditionalData.
        /// </summary>
        public List<TroopAbilityBase> SiegeTowerAbilites = new List<TroopAbilityBase>();

        /// <summary>
        /// Divisor of the per-frame turn step while aligning with a wall, so larger values turn
        /// more slowly.
        /// </summary>
        public float PlaceLadderDuration = 0.5f;

        /// <summary>
        /// Scratch list for adding abilities, replaced before each use.
        /// </summary>
        List<ITroopAbility> list = new List<ITroopAbility>();

        /// <summary>
        /// Set by turnDegreeUntillCommand and cleared by the non-owner SetDestination branch to end
        /// the turn early.
        /// </summary>
        bool noCommandIncome = true;

        /// <summary>
        /// Owner only, and skipped in single player. Asks the other clients to set their bridge
        /// deploy flag.
        /// </summary>
        public void PunSetOthersSiegeTowerDeployStatus(bool deploy)
        {
            if (false == this.InChargeOfThisView)
                return;
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                this.m_view.RPC("Internal_PunRpcSetOthersSiegeTowerDeployStatus", RpcTarget.Others, deploy);
            }
        }

        /// <summary>
        /// Finds the bridge controller among the children rather than using the bridgeController
        /// field.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcSetOthersSiegeTowerDeployStatus(bool deploy)
        {
            var component = this.GetComponentInChildren<SiegeTowerBridgeController>();
            if (component != null)
            {
                component.deploy = deploy;
            }
        }
        /// <summary>
        /// Owner only, and skipped in single player. Mirrors the deployed or retracted nav mesh
        /// swap on the other clients.
        /// </summary>
        public void PunOthersSetSiegeTowerNavMesh(bool deploy)
        {
            if (false == this.InChargeOfThisView)
                return;
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                this.m_view.RPC("Internal_PunRpcOthersSetSiegeTowerNavMesh", RpcTarget.Others, deploy);
            }
        }

        /// <summary>
        /// Same swap the owner does locally: the deployed mesh on with the retracted mesh off, or
        /// the reverse.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersSetSiegeTowerNavMesh(bool deploy)
        {
            if (deploy)
            {
                this.SetNavMeshObjectActive(true);
                this.retratNavMeshObj.SetActive(false);
            }
            else
            {
                this.SetNavMeshObjectActive(false);
                this.retratNavMeshObj.SetActive(true);
            }
        }
    }
}
