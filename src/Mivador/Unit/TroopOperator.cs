/*
 * Runs a troop that cannot act until another troop boards it as operators, such as a siege
 * machine. Candidate troops are recorded, and LateUpdate boards the first candidate whose last
 * unit reaches the machine. Boarding moves up to OperatorCount live units into the machine's troop
 * as operators, and the rest of the operating troop escorts in a formation built around the
 * machine. A 0.1-second coroutine fills seats left by dead operators and walks operators to their
 * seats. Update refreshes escort targets and the readiness flag. In multiplayer, adding and
 * removing go through Photon RPCs so every client runs the same internal steps. ListOperators and
 * ListOperatorPosition are matched by index throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mivador.Core;
using LORVIRA;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

using Object = UnityEngine.Object;


namespace Mivador.Unit
{
    /// <summary>
    /// Needs a Troop on the same GameObject; Awake removes this component when there is none. The
    /// machine unit is the first unit of that troop, picked up once by CoUpdateOperators.
    /// </summary>
    public class TroopOperator : MonoBehaviour
    {
        /// <summary>
        /// Troops offered as operators but not yet boarded. LateUpdate scans this set each frame,
        /// and Internal_AddOperator clears it once a troop boards.
        /// </summary>
        protected HashSet<Troop> m_hashTroopOperatorCandidate = new HashSet<Troop>();
        /// <summary>
        /// Update pushes AtLeastOneOperatorIsReady into this every frame. The handler registered in
        /// Awake runs only when the value actually changes.
        /// </summary>
        readonly MivadorValueChangedNotifyBool AtLeastOneOperatorIsReadyChanged = new MivadorValueChangedNotifyBool();
        /// <summary>
        /// Seated operators. Entry i belongs to the seat at ListOperatorPosition[i]. A dead entry
        /// is either replaced at the same index or removed together with its seat's slot.
        /// </summary>
        protected readonly List<TroopUnit> ListOperators = new List<TroopUnit>();
        /// <summary>
        /// Seat transforms taken from the OperatorPositionConfig under the machine unit. When a
        /// seat loses its operator and no replacement exists, its transform moves to the end of
        /// this list, so the first ListOperators.Count seats stay matched to the operators.
        /// </summary>
        protected List<Transform> ListOperatorPosition = new List<Transform>();
        /// <summary>
        /// Pool of escort target transforms, one per unit of the operating troop.
        /// CreateEscortDestinationTransform grows it and nothing here shrinks it.
        /// UpdateEscortTroopDestination reads it by unit index.
        /// </summary>
        readonly List<Transform> m_listEscortDestination = new List<Transform>();

        public const string MsgRemoveOperator = "Troop.Remove.Operator";
        public const string SiegeMachineNeedOperator = "SiegeMachineNeedOperator";
        /// <summary>
        /// Number of seats, read from the config when a troop boards. At 0, every boarding unit
        /// stays outside as an escort and the speed falloff is skipped.
        /// </summary>
        [NonSerialized] public int OperatorCount;
        [NonSerialized] public Troop Operator;
        /// <summary>
        /// When greater than 0, the escort formation is detached from the machine and only turned
        /// to match it once the angle between them exceeds this many degrees. At 0 or below, it
        /// stays parented and turns with the machine.
        /// </summary>
        [Header("护卫阵型朝向与攻城器朝向夹角大于该值，护卫阵型朝向调整为攻击器朝向")] public float DeltaAngle;
        /// <summary>
        /// Share of the original speed lost per empty seat. With 4 seats, 1 filled and a factor of
        /// 0.2, speed is 1 - 3 * 0.2 = 0.4 of the original.
        /// </summary>
        [HideInInspector] public float AgentSpeedFalloffFactor;
        
        PhotonView m_view;
        Troop m_parentTroop;
        public Troop ParentTroop => m_parentTroop;
        
        protected OperatorPositionConfig m_config;
        /// <summary>
        /// Checked first by CanOperateByTroop. It is set only through the can-operate RPC path.
        /// </summary>
        bool m_bCanOperate = true;
        /// <summary>
        /// Parent of the escort targets. It is created by CoUpdateOperators as a child of the
        /// machine unit, and may later be detached when DeltaAngle is greater than 0.
        /// </summary>
        Transform m_EscortDestinationParent;
        /// <summary>
        /// Machine unit's agent speed captured when the coroutine first finds it. It is the base
        /// for the per-seat slowdown.
        /// </summary>
        protected float m_orgMaxSpeed;

        /// <summary>
        /// The machine under the cursor, as tracked by TroopMgr, wins. Otherwise it falls back to a
        /// grid-cell lookup limited to machines whose ListOperators is empty. Dead entries count as
        /// occupying, so only a fully cleared list passes.
        /// </summary>
        public static TroopOperator TroopNeedOperatorAtPosition(Vector3 pos)
        {
            if (null != Singleton<TroopMgr>.shared.TroopNeedOperatorUderCursor)
            {
                return Singleton<TroopMgr>.shared.TroopNeedOperatorUderCursor;
            }

            return GetTroopOperatorAtPosition(pos, (op) =>
            {
                return op.ListOperators.Count == 0;
            });
        }

        /// <summary>
        /// Same lookup as above, but the cursor machine is tested for truthiness and any registered
        /// machine in the cell qualifies.
        /// </summary>
        public static TroopOperator ArtilleryAtPosition(Vector3 pos)
        {
            if (Singleton<TroopMgr>.shared.ArtilleryUnderCursor)
            {
                return Singleton<TroopMgr>.shared.ArtilleryUnderCursor;
            }

            return GetTroopOperatorAtPosition(pos, null);
        }

        /// <summary>
        /// Walks the registry from the end so RemoveAt on stale entries does not shift indices
        /// still to be visited. Matching compares grid cells rather than distances, and the first
        /// match from the end wins.
        /// </summary>
        private static TroopOperator GetTroopOperatorAtPosition(Vector3 position, Func<TroopOperator,bool> filter = null)
        {
            var gridIndex = GameUtility.Position2GridIndexV3(position, true);
            for (int i = Singleton<TroopMgr>.shared.AllTroopNeedOperator.Count - 1; i >= 0; i--)
            {
                var op = Singleton<TroopMgr>.shared.AllTroopNeedOperator[i];
                if (op == null || !op.IsValid || op.m_parentTroop.Units.Count == 0)
                {
                    Singleton<TroopMgr>.shared.AllTroopNeedOperator.RemoveAt(i);
                }

                if (filter == null || filter(op))
                {
                    // Guards the unit access below, since the same entry can still reach the
                    // filter after being removed from the registry.
                    if (op.m_parentTroop == null || op.m_parentTroop.Units.Count == 0)
                    {
                        continue;
                    }

                    if (GameUtility.Position2GridIndexV3(op.m_parentTroop.Units[0].transform.position, true) == gridIndex)
                    {
                        return op;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A troop can operate only if all of these hold: operating is enabled; its first unit has
        /// an agent and carries nothing; that agent's navmesh type is named "Common"; the machine
        /// has no live operator; and at least one unit is alive. Each failed rule returns false at
        /// once.
        /// </summary>
        public bool CanOperateByTroop(Troop t)
        {
            if (!m_bCanOperate)
            {
                return false;
            }

            if (null == t || t.Units.Count == 0)
            {
                return false;
            }

            var tu = t.Units[0];
            if (tu == null || null == tu.Agent)
            {
                return false;
            }

            if (tu.CarryingItem != null)
            {
                return false;
            }

            if (NavMesh.GetSettingsNameFromID(tu.Agent.agentTypeID) != "Common")
            {
                return false;
            }

            if (HasOperators)
            {
                return false;
            }

            int activeCount = 0;
            foreach (var u in t.Units)
            {
                if (u != null && u.IsUnitAlive)
                {
                    activeCount++;
                }
            }

            if (activeCount <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Valid while the machine troop and its GameObject exist and the troop has at least one
        /// unit.
        /// </summary>
        public bool IsValid => m_parentTroop != null && m_parentTroop.gameObject != null && m_parentTroop.Units.Count > 0;

        /// <summary>
        /// In multiplayer the RPC reaches every client, including this one, and each client decides
        /// deselection from its own ownership of the operator troop. The argument therefore only
        /// applies in single player.
        /// </summary>
        public void RemoveOperator(bool deSelectAllTroop = true)
        {
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                PunTroopOperator_AllClientRemoveOperator();
            }
            else
            {
                Internal_RemoveOperator(deSelectAllTroop);
            }
        }

        /// <summary>
        /// Order matters. Operator is cleared and the removal messages are sent before units move,
        /// so listeners already see the machine as unoperated while units are transferred back.
        /// </summary>
        public void Internal_RemoveOperator(bool deSelectAllTroop = true)
        {
            Troop troopOperator = Operator;
            if (null == troopOperator)
            {
                return;
            }

            troopOperator.EscortTarget = null;
            Operator = null;
            Share<MessageCenter>.shared.SendMessage(MsgRemoveOperator, null);
            Share<MessageCenter>.shared.SendMessage("Ability_AutoFire_SetState", troopOperator, false);

            // 将操作者单位放到队伍中
            if (null == m_parentTroop)
            {
                return;
            }

            // Walks backwards because entries are removed as it goes. Every live unit except the
            // machine unit is moved into the operating troop, not only those in ListOperators.
            // Dead units stay in the machine troop.
            for (int i = m_parentTroop.Units.Count - 1; i >= 0; i--)
            {
                TroopUnit tu = m_parentTroop.Units[i];
                if (tu == mselfTU)
                {
                    continue;
                }

                if (null == tu)
                {
                    continue;
                }

                if (tu.IsUnitAlive)
                {
                    tu.IsOperator = false;
                    // Operators sit parented to their seat transform once seated, so they are
                    // unparented before rejoining the troop.
                    tu.transform.parent = null;
                    m_parentTroop.Units.RemoveAt(i);
                    troopOperator.AddUnit(tu);

                    if (null != tu.Agent)
                    {
                        // Undoes AddUnitOperator and the seating step. Avoidance was turned off
                        // for boarding, and the agent was disabled when the unit snapped to its
                        // seat.
                        tu.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
                        tu.Agent.enabled = true;
                        tu.UpdateRotation = true;
                    }
                    tu.BattleMgr.ForceStartBattle();
                    // Shows again the equipment hidden when the unit took its seat.
                    HandleOperatorEquip(tu, true);
                }
            }

            foreach (TroopUnit tu in troopOperator.Units)
            {
                tu.EscortDestination = null;
            }

            // Only the operator list is emptied. The seat list keeps its current order for the
            // next boarding.
            ListOperators.Clear();

            // 重置队伍和驾驶员位置
            var pos = GameUtility.NormalizePositionV3(this.transform.position);
            m_parentTroop.SetDestination(pos, false, true);
            troopOperator.SetDestination(pos);
            pos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(troopOperator, pos);
            troopOperator.ExecuteCommand(TroopCommandEnum.MOVEATTACK, pos);

            Share<MessageCenter>.shared.SendMessage("WM_TROOP_AVATAR_UPDATE", troopOperator);

            if (deSelectAllTroop)
            {
                troopOperator.Selected = false;
                m_parentTroop.Selected = false;
                Singleton<TroopMgr>.shared.TroopSelected = null;
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED");
            }

            if (null != mselfTU)
            {
                mselfTU.StopTint();
            }

            // In RTS mode the released troop ends up selected, even when deselection ran just
            // above.
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            {
                troopOperator.Selected = true;
                m_parentTroop.Selected = false;
                Singleton<TroopMgr>.shared.TroopSelected = troopOperator;
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", troopOperator);
                CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController.BattleStateType.Select);
            }
        }

        /// <summary>
        /// Moves one unit from its own troop into the machine troop and takes the machine troop's
        /// GroupID from it. The seat offset comes from the seat at index ListOperators.Count at
        /// call time. When insertIndex is given, the unit replaces that list entry instead of being
        /// appended. CoUpdateOperators later steers each operator toward the seat at its own index.
        /// </summary>
        void AddUnitOperator(TroopUnit tu, int insertIndex = -1)
        {
            m_parentTroop.GroupID = tu.GroupID;
            tu.ParentTroop.RemoveUnit(tu, false);
            m_parentTroop.AddUnit(tu);

            if (null != tu.BattleMgr)
            {
                tu.BattleMgr.StopBattle(true);
            }

            if (null != tu.Agent)
            {
                // Avoidance is turned off so the unit can push through to its seat among the
                // machine's units.
                tu.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            }

            // Targets the next unfilled seat while seats remain. Otherwise the unit follows the
            // troop destination with no offset.
            if (ListOperatorPosition.Count > ListOperators.Count)
            {
                tu.PositionOffsetInTroop = ListOperatorPosition[ListOperators.Count].transform.localPosition;

                //用户操作时被影响，会偏离中心
                tu.Agent.SetDestination(ListOperatorPosition[ListOperators.Count].transform.position);
            }
            else
            {
                tu.Agent.SetDestination(m_parentTroop.Destination);
                tu.PositionOffsetInTroop = Vector3.zero;
            }

            if (insertIndex >= 0)
            {
                ListOperators[insertIndex] = tu;
            }
            else
            {
                ListOperators.Add(tu);
            }

            tu.UpdateRotation = true;
            tu.IsOperator = true;
            // Recomputed after every boarding because the slowdown depends on how many seats are
            // filled.
            UpdateSelfTUAgentSpeedBasedOnUnitOperatorCount();
        }

        /// <summary>
        /// Ignored while an operator is set. The "RESET" message restarts the machine's current
        /// battle logic. The RPC makes other clients record the same candidate.
        /// </summary>
        public void AddOperatorCandidate(Troop t)
        {
            if (null != Operator)
            {
                return;
            }

            if (null == t)
            {
                return;
            }

            t.TroopOperatorCandidate = this;
            m_hashTroopOperatorCandidate.Add(t);
            if (Battle is TroopUnitBattleBase tb)
            {
                tb.BattleMsg("RESET");
            }

            PunTroopOperator_OtherClientAddCandidate(t);
        }

        /// <summary>
        /// Mirrors the add: clears the troop's back-reference and tells other clients to drop it.
        /// </summary>
        public void RemoveOperatorCandidate(Troop t)
        {
            if (null == t)
            {
                return;
            }

            t.TroopOperatorCandidate = null;
            m_hashTroopOperatorCandidate.Remove(t);
            PunTroopOperator_OtherClientRemoveCandidate(t);
        }

        /// <summary>
        /// Repeats the eligibility check before going remote, so an ineligible troop never triggers
        /// the RPC or the ownership transfer.
        /// </summary>
        public void AddOperator(Troop t)
        {
            if (null != Operator)
            {
                return;
            }

            if (null != t)
            {
                if (!CanOperateByTroop(t))
                {
                    return;
                }
            }

            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                // Without a PhotonView on the troop, nothing is boarded in multiplayer. When it
                // has one, the machine troop's ownership is handed to the operating troop's owner,
                // so that client drives the coroutine and Update.
                if (t.TryGetComponent<PhotonView>(out var view))
                {
                    PunTroopOperator_AllClientAddOperator(view.ViewID);
                    Singleton<SWSNetworkManager>.shared.TransferOwnership(mselfTU.ParentTroop,view.Owner);
                }
            }
            else
            {
                Internal_AddOperator(t);
            }
            // Runs only on the calling client, after either path. It caps the machine unit at the
            // operating troop's agent speed, using the machine troop's acceleration.
            mselfTU.SetMaxSpeed(t.Agent.speed,mselfTU.ParentTroop.Agent.acceleration);
        }

        /// <summary>
        /// Runs on every client in multiplayer through the RPC. It re-checks eligibility locally,
        /// so a client whose state differs can skip the boarding.
        /// </summary>
        protected void Internal_AddOperator(Troop t)
        {
            if (!CanOperateByTroop(t))
            {
                return;
            }

            if (Operator == t)
            {
                return;
            }

            // Boarding one troop cancels every other candidacy, so LateUpdate stops scanning.
            foreach (var tOp in m_hashTroopOperatorCandidate)
            {
                if (null != tOp)
                {
                    tOp.TroopOperatorCandidate = null;
                }
            }

            m_hashTroopOperatorCandidate.Clear();
            if (null != mselfTU.Agent)
            {
                // Re-syncs the agent with the transform before the machine starts moving with its
                // new crew.
                mselfTU.Agent.Warp(mselfTU.transform.position);
            }

            // Clears a previous operator troop whose seated units are all dead; a live one would
            // have failed the check above.
            if (null != Operator)
            {
                RemoveOperator();
            }

            t.EnterSpecialStatus("TroopOperator");

            // 驾驶员变成队伍的领航员
            if (null != mselfTU)
            {
                // Seats come from the config under the machine unit. If it is missing, the
                // previous seat list and OperatorCount are kept.
                var helper = mselfTU.GetComponentInChildren<OperatorPositionConfig>();
                m_config = helper;
                if (null != helper && helper.ListPosition != null)
                {
                    ListOperatorPosition = helper.ListPosition;
                    OperatorCount = ListOperatorPosition.Count;
                }

                if (mselfTU.ParentTroop)
                {
                    foreach (TroopUnit tu in mselfTU.ParentTroop.Units.EmptyIfNull())
                    {
                        tu.GroupID = t.GroupID;
                    }
                }

                // Restricts both agents to areas outside road blocks while operated. Any exception
                // here is swallowed and boarding continues.
                try
                {
                    mselfTU.Agent.areaMask = NavMeshExtensions.GetValidAreaMaskExcludeAllRoadBlockAreas();
                    this.mselfTU.ParentTroop.Agent.areaMask = NavMeshExtensions.GetValidAreaMaskExcludeAllRoadBlockAreas();
                }
                catch
                {
                }
            }

            // Set before the boarding loop, so the status and auto-fire messages refer to the new
            // operator troop.
            this.Operator = t;
            t.EscortTarget = mselfTU.ParentTroop;
            Share<MessageCenter>.shared.SendMessage("WM_TROOP_AVATAR_UPDATE", t);
            Share<MessageCenter>.shared.SendMessage("Ability_AutoFire_SetState", t, false);

            // 队伍原领航员上车
            for (int i = t.Units.Count - 1; i >= 0; i--)
            {
                var tu = t.Units[i];
                if (tu == null)
                {
                    continue;
                }

                if (!tu.IsUnitAlive)
                {
                    continue;
                }

                if (ListOperators.Count >= OperatorCount)
                {
                    //explicit onboard soldiers
                    if (null != tu.BattleMgr)
                    {
                        tu.BattleMgr.StartBattle();
                    }
                }
                else
                {
                    AddUnitOperator(tu);
                }
            }

            // Uses the unit count left after the boarding loop, then assigns each remaining unit
            // its escort slot at once.
            CreateEscortDestinationTransform(mselfTU.transform, t.Units.Count);
            UpdateEscortTroopDestination();

            // If the operating troop was selected, selection moves to the machine troop so the
            // player keeps commanding the combined group.
            if (Singleton<TroopMgr>.shared.TroopSelected == t)
            {
                t.Selected = true;
                Singleton<TroopMgr>.shared.TroopSelected = mselfTU.ParentTroop;
                mselfTU.ParentTroop.Selected = true;
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", mselfTU.ParentTroop);
            }
        }

        //保留这个字段的原因是为了能明确地识别指定单位，虽然m_parentTroop[0]和mselfTU是相同的对象，但是两者语义不同，mselfTU用来记录获取单位对象
        TroopUnit mselfTU;
        public ITroopUnitBattle Battle => mselfTU.BattleMgr.CurrentBattle;
        public bool HasOperators
        {
            //判断驾驶员是否已经存在，决定新驾驶员是否能够登陆
            get
            {
                foreach (var tu in ListOperators)
                {
                    if (null != tu && tu.IsUnitAlive)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The operator for which the readiness handler has already reissued the move command. It
        /// stops the handler from repeating for the same troop.
        /// </summary>
        private Troop m_lastOperator;
        /// <summary>
        /// Rebuilt every Update on the owning client. It is true once any operator has been
        /// parented to a seat.
        /// </summary>
        public bool AtLeastOneOperatorIsReady { get; private set; }
        /// <summary>
        /// First live operator in seat order, or null when none are alive.
        /// </summary>
        public TroopUnit OperatorCaptainUnit
        {
            get
            {
                foreach (var tu in ListOperators)
                {
                    if (tu.IsUnitAlive)
                    {
                        return tu;
                    }
                }

                return null;
            }
        }
        /// <summary>
        /// Registers in TroopMgr's machine registry, which the position lookups read and prune. It
        /// also starts the coroutine that finishes setup once the troop has units.
        /// </summary>
        protected void Awake()
        {
            m_parentTroop = GetComponent<Troop>();
            m_view = GetComponent<PhotonView>();
            if (null == m_parentTroop)
            {
                // 需要有troop
                Destroy(this);
                return;
            }

            this.m_parentTroop.TroopOperator = this;
            Singleton<TroopMgr>.shared.AllTroopNeedOperator.Add(this);
            // When readiness turns true for an operator other than the last one handled, a MOVE or
            // MOVEATTACK order is reissued at the machine's position so the machine resumes its
            // command with the crew seated. Other commands are left alone, and any exception is
            // swallowed.
            AtLeastOneOperatorIsReadyChanged.OnValueChanged += (pre, cur) =>
            {
                if (cur && mselfTU && mselfTU.ParentTroop && mselfTU.ParentTroop.Agent && m_lastOperator != Operator)
                {
                    m_lastOperator = Operator;
                    // 只有在行军状态下才要执行立即移动指令
                    try
                    {
                        if (mselfTU.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVE ||
                            mselfTU.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK)
                        {
                            //操作者安全离开位置重新执行命令
                            mselfTU.ParentTroop.ExecuteCommandToPostion(mselfTU.transform.position,
                                mselfTU.ParentTroop.TroopCommand.Command);
                        }
                    }
                    catch { }
                }
            };
            // 更新驾驶员位置和队列合物位置
            StartCoroutine(CoUpdateOperators());
        }

        /// <summary>
        /// Marks the machine troop as unable to enter buildings or carriers.
        /// </summary>
        void Start()
        {
            if (null != m_parentTroop)
            {
                m_parentTroop.AddProperty("CAN.NOT.ENTER.BUILDING");
                m_parentTroop.AddProperty("CAN.NOT.ENTER.CARRIER");
            }
        }

        /// <summary>
        /// Builds rings of escort slots around the machine, widening by gap on each pass. Each ring
        /// has a left and a right column running back from zLeft to zLeftEnd, filled alternately
        /// left then right. Unless EscortOnlyLeftRightSide is set, a back row between the columns'
        /// rear ends follows. With the defaults, the first ring has 14 side slots (length 3 gives 6
        /// steps of 0.5, so 7 rows) and 5 back slots.
        /// </summary>
        protected void CreateEscortDestinationTransform(Transform t, int count)
        { 
            // Grows the pool to the needed size. Extra transforms from a larger earlier troop stay
            // in place unused.
            while (m_listEscortDestination.Count < count)
            {
                GameObject tempObj = new GameObject();
                tempObj.transform.SetParent(m_EscortDestinationParent);
                tempObj.transform.localScale = Vector3.one;
                m_listEscortDestination.Add(tempObj.transform);
            }
            // Any exception ends the layout early. Slots not yet placed keep their previous local
            // positions.
            try
            {
                int index = 0;
                int orderIndex = -1;
                float gap = 0.45f;
                float xLeft = -1.5f;
                float zLeft = 1.5f;
                float zLeftEnd = -1.5f;
                if (null != m_config)
                {
                    if (null != m_config.EscortStartPostion_Left)
                    {
                        xLeft = m_config.EscortStartPostion_Left.localPosition.x;
                        zLeft = m_config.EscortStartPostion_Left.localPosition.z;
                    }
                    if (null != m_config.EscortEndPostion_Left)
                    {
                        zLeftEnd = m_config.EscortEndPostion_Left.localPosition.z;
                    }
                }
                while (index < count)
                {
                    orderIndex++;
                    Vector3 posLeft = new Vector3(xLeft - gap * orderIndex, 0, zLeft);
                    Vector3 posRight = new Vector3(-xLeft + gap * orderIndex, 0, zLeft);
                    Vector3 posLeftEnd = new Vector3(xLeft - gap * orderIndex, 0, zLeftEnd - gap * orderIndex);
                    Vector3 posRightEnd = new Vector3(-xLeft + gap * orderIndex, 0, zLeftEnd - gap * orderIndex);
                    float length = (posRightEnd - posRight).magnitude;
                    // The truncated count sets the row spacing. Length 3.45 on the second default
                    // ring gives 7 steps, each 3.45 / 7, about 0.49 apart.
                    int total = (int)(length / gap);
                    float perGap = length / total;
                    for (int i = 0; i <= total; i++)
                    {
                        if (index < count)
                        {
                            Transform trans1 = m_listEscortDestination[index];
                            m_listEscortDestination[index++].localPosition = posLeft - new Vector3(0, 0, i * perGap);
                            // Side slots face outward: -90 degrees on the left, 90 on the right.
                            // Back slots face 180.
                            trans1.localRotation = Quaternion.Euler(0, -90, 0);
                        }

                        if (index < count)
                        {
                            Transform trans1 = m_listEscortDestination[index];
                            m_listEscortDestination[index++].localPosition = posRight - new Vector3(0, 0, i * perGap);
                            trans1.localRotation = Quaternion.Euler(0, 90, 0);
                        }
                    }

                    if (index >= count)
                    {
                        break;
                    }

                    if (null == m_config || !m_config.EscortOnlyLeftRightSide)
                    {
                        // Back width in gaps minus one. With the defaults, width 3 gives
                        // (int)(6.67) - 1 = 5 slots.
                        total = (int)((posRightEnd - posLeftEnd).magnitude / gap) - 1;
                        if (total > 0)
                        {
                            // An odd count puts one slot at the center and pairs at whole gaps
                            // out. An even count shifts the pairs by half a gap so they straddle
                            // the center.
                            bool isOdd = total % 2 != 0;
                            var center = (posRightEnd + posLeftEnd) / 2.0f;
                            float extraGap = gap / 2.0f;
                            total = total / 2;
                            if (isOdd)
                            {
                                extraGap = 0;
                                m_listEscortDestination[index].localRotation = Quaternion.Euler(0, 180, 0);
                                m_listEscortDestination[index++].localPosition = center;
                            }

                            for (int i = 0; i < total; i++)
                            {
                                if (index < count)
                                {
                                    m_listEscortDestination[index].localRotation = Quaternion.Euler(0, 180, 0);
                                    m_listEscortDestination[index++].localPosition =
                                        center - new Vector3(extraGap + (i + 1) * gap, 0, 0);
                                }

                                if (index < count)
                                {
                                    m_listEscortDestination[index].localRotation = Quaternion.Euler(0, 180, 0);
                                    m_listEscortDestination[index++].localPosition =
                                        center + new Vector3(extraGap + (i + 1) * gap, 0, 0);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Waits until the troop has a unit, then does one-time setup on it. After that it loops
        /// every 0.1 seconds. On clients that do not own the view it only waits a frame and checks
        /// again.
        /// </summary>
        protected IEnumerator CoUpdateOperators()
        {
            while (m_parentTroop.Units.Count == 0)
            {
                yield return null;
            }

            mselfTU = m_parentTroop.Units[0];
            if (null != mselfTU)
            {
                m_orgMaxSpeed = mselfTU.Agent.speed;
                CurMaxAgentSpeed = m_orgMaxSpeed;
            }

            mselfTU.AddProperty(SiegeMachineNeedOperator);
            // When the machine unit dies, the crew is released first and the dead unit is then
            // dropped from its troop.
            mselfTU.OnUnitDeath += (v) =>
            {
                RemoveOperator();
                if (mselfTU != null && mselfTU.ParentTroop != null)
                {
                    mselfTU.ParentTroop.Units.Remove(mselfTU);
                }
            };

            GameObject emptyObject = new GameObject();
            emptyObject.transform.parent = mselfTU.transform;
            emptyObject.transform.localPosition = Vector3.zero;
            emptyObject.transform.localScale = Vector3.one;
            m_EscortDestinationParent = emptyObject.transform;

            // Moves whatever seat transforms the list holds at this point under the machine unit
            // so they travel with it.
            foreach (var transform in ListOperatorPosition)
            {
                transform.SetParent(m_parentTroop.Units[0].transform);
            }

            WaitForSeconds wait = new WaitForSeconds(0.1f);
            while (true)
            {
                if (!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view))
                {
                    yield return null;
                    continue;
                }

                // Walks backwards because entries may be removed, which keeps index i aligned with
                // seat i.
                for (int i = ListOperators.Count - 1; i >= 0; i--)
                {
                    TroopUnit tu = ListOperators[i];
                    if (!tu || !tu.IsUnitAlive)
                    {
                        // 驾驶员死亡
                        if (null != Operator && Operator.Units.Count > 0)
                        {
                            // A dead operator is replaced from the end of the operating troop, and
                            // the replacement takes the same index and so the same seat.
                            var tu1 = Operator.Units[Operator.Units.Count - 1];
                            AddUnitOperator(tu1, i);
                            if (tu1.BattleMgr.CurrentBattle is TroopUnitBattleBase battle)
                            {
                                battle.OnTroopSpecialStatusEnter("TroopOperator");
                            }
                        }
                        else
                        {
                            // With no replacement available, the seat slot is rotated to the end
                            // so the remaining operators keep their seats. If no operators are
                            // left and the operating troop is empty, the crew is released and that
                            // troop is destroyed.
                            ListOperators.RemoveAt(i);
                            var transform = ListOperatorPosition[i];
                            ListOperatorPosition.RemoveAt(i);
                            ListOperatorPosition.Add(transform);
                            if (ListOperators.Count == 0 && null != Operator)
                            {
                                var oldOperator = Operator;
                                if (Operator.Units.Count == 0)
                                {
                                    RemoveOperator(true);
                                    oldOperator.DestroyTroop(false);
                                }
                            }
                        }

                        UpdateSelfTUAgentSpeedBasedOnUnitOperatorCount();
                    }
                    else if (tu.InChargeOfThisView)
                    {
                        if (tu.Agent == null || !tu.Agent.enabled)
                        {
                            tu.UpdateRotation = false;
                            continue;
                        }

                        // 0.04 is a squared distance, that is 0.2 units horizontally. The agent is
                        // retargeted only when its goal has drifted that far from the seat.
                        if (GameUtility.HorizonOffset(tu.Agent.destination, ListOperatorPosition[i].transform.position).sqrMagnitude >= 0.04f)
                        {
                            tu.UpdateRotation = true;
                            tu.Agent.destination = ListOperatorPosition[i].transform.position;
                        }

                        // Within 0.2 units the unit is seated. Its tagged equipment is hidden the
                        // first time (while it still has no parent), its agent is disabled, and it
                        // is parented and snapped to the seat.
                        if (GameUtility.HorizonOffset(tu.transform.position, ListOperatorPosition[i].transform.position).sqrMagnitude <= 0.04f)
                        {
                            if (null == tu.transform.parent)
                            {
                                HandleOperatorEquip(tu, false);
                            }

                            tu.Agent.enabled = false;
                            tu.transform.parent = ListOperatorPosition[i];
                            tu.transform.position = ListOperatorPosition[i].transform.position;
                        }
                    }
                }  

                // Detaching each tick lets the formation keep its own rotation. It is turned only
                // when it lags the machine by more than DeltaAngle; with DeltaAngle 30, a
                // 45-degree turn realigns it and reassigns escort targets.
                if (DeltaAngle > 0)
                {
                    m_EscortDestinationParent.transform.parent = null;
                }
                if (DeltaAngle > 0 && null != mselfTU && null != mselfTU.transform)
                {
                    if (Vector3.Angle(m_EscortDestinationParent.transform.forward, mselfTU.transform.forward) > DeltaAngle)
                    {
                        m_EscortDestinationParent.transform.rotation = mselfTU.transform.rotation;
                        UpdateEscortTroopDestination();
                    }
                }

                yield return wait;
            }
        }

        /// <summary>
        /// Returns without change when there are no seats, no agent or no captured speed. Otherwise
        /// the result is applied to the unit's agent, the troop's agent and CurMaxAgentSpeed alike.
        /// </summary>
        protected void UpdateSelfTUAgentSpeedBasedOnUnitOperatorCount()
        {
            if (OperatorCount <= 0)
            {
                return;
            }

            if (null == mselfTU || null == mselfTU.Agent)
            {
                return;
            }

            if (m_orgMaxSpeed <= 0)
            {
                return;
            }

            var speed = m_orgMaxSpeed * (1 - (OperatorCount - ListOperators.Count) * AgentSpeedFalloffFactor);
            mselfTU.Agent.speed = speed;
            if (null != mselfTU.ParentTroop && null != mselfTU.ParentTroop.Agent)
            {
                mselfTU.ParentTroop.Agent.speed = speed;
            }

            CurMaxAgentSpeed = speed;
        }
        public float CurMaxAgentSpeed { get; set; }
        /// <summary>
        /// Gives unit k of the operating troop escort slot k. This needs at least as many slots as
        /// units, which boarding ensures. Offsets are stored relative to the machine unit, and
        /// active attacking is turned off so escorts stay in formation.
        /// </summary>
        protected void UpdateEscortTroopDestination()
        {
            // 队伍作为护卫队跟随驾驶员移动
            if (null == Operator)
            {
                return;
            }

            Operator.TroopCommand.Command = TroopCommandEnum.MOVEATTACK;
            Operator.TroopCommand.CommandParamW = transform.position;

            int index = 0;
            foreach (var u in Operator.Units)
            {
                u.UnitCommand = TroopCommandEnum.MOVEATTACK;
                u.TroopCommandFinished = false;
                u.UnitCommandParamW = m_listEscortDestination[index].position;
                u.DesiredAgentDestination = m_listEscortDestination[index].position;
                u.EscortDestination = m_listEscortDestination[index];
                u.PositionOffsetInTroop = m_listEscortDestination[index].position - mselfTU.transform.position;
                index++;
            }

            foreach (var u in Operator.Units)
            {
                if (u.BattleMgr.CurrentBattle is TroopUnitBattleBase battle)
                {
                    battle.PositiveAttackMode = false;
                }
            }

            // Keeps the operating troop's own agent on the machine's position, so it follows the
            // machine.
            Operator.Agent.Warp(mselfTU.transform.position);
        }

        /// <summary>
        /// The readiness flag is reset first, so any early return below leaves it false for this
        /// frame.
        /// </summary>
        protected void Update()
        {
            AtLeastOneOperatorIsReady = false;

            // Until CoUpdateOperators has picked up the machine unit, there is nothing to update.
            if (null == mselfTU && null != m_parentTroop && m_parentTroop.Units.Count == 0)
            {
                return;
            }

            if (null == m_parentTroop || m_parentTroop.Units.Count ==0 || null == m_parentTroop.Units[0] || !m_parentTroop.Units[0].IsUnitAlive)
            {
                // While the troop still has a possessed unit, possession is stopped instead of
                // removing the component. Update then carries on with the rest of this frame.
                if (null != m_parentTroop && m_parentTroop.HasPossessUnit)
                {
                    try
                    {
                        var unit = CurrentBaseT<PossessController>.current.PossessUnit;
                        CurrentBaseT<PossessController>.current.StopPossess(0);

                        if (null != unit)
                        {
                            unit.Agent.updateRotation = true;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    Singleton<TroopMgr>.shared.AllTroopNeedOperator.Remove(this);
                    // Pushes the final false readiness before the component is removed.
                    AtLeastOneOperatorIsReadyChanged.Value = AtLeastOneOperatorIsReady;
                    Destroy(this);
                    return;
                }
            }

            // A detached escort formation is dragged to the machine's position every frame. Its
            // rotation is handled by the coroutine.
            if (m_EscortDestinationParent.transform.parent == null)
            {
                m_EscortDestinationParent.transform.position = mselfTU.transform.position;
            }

            if (null != m_view && !Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view))
            {
                return;
            }

            try
            {
                // Escort targets are reassigned every frame while the machine is following a path.
                if (null != Operator && null != mselfTU.Agent && mselfTU.Agent.hasPath)
                {
                    UpdateEscortTroopDestination();
                }

                foreach (var tu in ListOperators)
                {
                    if (tu == null)
                    {
                        continue;
                    }

                    if (tu.Agent.hasPath)
                    {
                        continue;
                    }

                    var rotation = mselfTU.transform.rotation;
                    // Operators that have no path turn smoothly toward the machine's heading, at a
                    // rate of 2 per second scaled by the frame time.
                    tu.transform.rotation = Quaternion.Lerp(tu.transform.rotation, rotation, 2f * Time.deltaTime);
                }

                foreach (var tu in ListOperators)
                {
                    if (null != tu.transform.parent)
                    {
                        AtLeastOneOperatorIsReady = true;
                        break;
                    }
                }


                if (!AtLeastOneOperatorIsReady)
                {
                    if (ListOperators.Count == 0)
                    {
                        Operator = null;
                        m_lastOperator = null;
                    }

                    // With no operator seated, a moving machine is halted and its troop agent is
                    // pulled back onto it, so the machine does not travel uncrewed.
                    if (mselfTU != null && null != mselfTU.Agent && mselfTU.IsUnitAlive && mselfTU.Agent.hasPath)
                    {
                        // 驾驶员因跟不上队伍而停下的处理
                        mselfTU.TroopCommandFinished = true;
                        mselfTU.Agent.velocity = Vector3.zero;
                        mselfTU.Agent.ResetPath();
                        if (null != mselfTU.ParentTroop && null != mselfTU.ParentTroop.Agent)
                        {
                            mselfTU.ParentTroop.Agent.ResetPath();
                            mselfTU.ParentTroop.Agent.Warp(mselfTU.transform.position);
                        }
                    }
                }

                AtLeastOneOperatorIsReadyChanged.Value = AtLeastOneOperatorIsReady;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Boards the first candidate whose last unit has arrived. Arrival means within 2.5 units
        /// horizontally, or a settled path ending within 4 units of the machine with under 1 unit
        /// left. The loop breaks after boarding because boarding clears the set being enumerated.
        /// </summary>
        void LateUpdate()
        {
            if (!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view))
            {
                return;
            }

            if (null == Operator && m_hashTroopOperatorCandidate.Count > 0)
            {
                // 检测候选人中是否有靠近驾驶员座位的
                foreach (var t in m_hashTroopOperatorCandidate)
                {
                    if (null == t)
                    {
                        continue;
                    }

                    if (t.Units.Count == 0)
                    {
                        continue;
                    }

                    // 他的队长已经接近驾驶员岗位
                    TroopUnit tu = t.Units[t.Units.Count - 1];
                    if (null != tu)
                    {
                        if (!tu.IsUnitAlive)
                        {
                            continue;
                        }

                        bool pass = (GameUtility.HorizonOffset(tu.transform.position, mselfTU.transform.position).magnitude < 2.5f);
                        pass = pass | (GameUtility.HorizonOffset(tu.Agent.destination, mselfTU.transform.position).magnitude <= 4f &&
                                       tu.Agent.remainingDistance < 1f &&
                                       tu.Agent.hasPath && !tu.Agent.pathPending);
                        if (pass)
                        {
                            AddOperator(t);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Seating hides every tagged child of the unit and remembers them in the unit's list.
        /// Leaving the seat shows them again and empties the list. The unit's own transform is
        /// never hidden.
        /// </summary>
        protected void HandleOperatorEquip(TroopUnit tu, bool show)
        {
            if (null == tu)
            {
                return;
            }
            var ttu = tu;
            ttu.ListEquipForOperatingSiegeMachine ??= new List<Transform>();
            if (show)
            {
                foreach (var t in tu.ListEquipForOperatingSiegeMachine.EmptyIfNull())
                {
                    if (null != t && null != t.gameObject)
                    {
                        t.gameObject.SetActive(true);
                    }
                }

                ttu.ListEquipForOperatingSiegeMachine?.Clear();
            }
            else
            {
                tu.ListEquipForOperatingSiegeMachine.Clear();
                Transform[] childTransform = tu.gameObject.GetComponentsInChildren<Transform>();
                foreach (var t in childTransform)
                {
                    if (t == tu.transform)
                    {
                        continue;
                    }

                    if (t.gameObject.CompareTag("HideWhenOperatingSiegeMachine"))
                    {
                        tu.ListEquipForOperatingSiegeMachine.Add(t);
                        t.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters from the lookup registry. A detached escort formation has no parent to go
        /// with, so it is destroyed here; while still parented it stays in the machine unit's
        /// hierarchy.
        /// </summary>
        protected void OnDestroy()
        {
            Singleton<TroopMgr>.shared.AllTroopNeedOperator.Remove(this);
            if (null != m_EscortDestinationParent && m_EscortDestinationParent.transform.parent == null)
            {
                Destroy(m_EscortDestinationParent.gameObject);
            }
        }

        //PUN BEGIN
        public void PunTroopOperator_OtherClientAddCandidate(Troop t)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            m_view.RPC("Internal_PunTroopOperator_OtherClientAddCandidate", RpcTarget.Others,
                Singleton<SWSNetworkManager>.shared.GetViewID(t));
        }

        /// <summary>
        /// Receiving side of the candidate RPC. It mirrors the add without sending anything
        /// further.
        /// </summary>
        [PunRPC]
        public void Internal_PunTroopOperator_OtherClientAddCandidate(int troopViewID)
        {
            var t = Singleton<SWSNetworkManager>.shared.ComponentByViewID<Troop>(troopViewID);
            if (null == t)
            {
                return;
            }

            t.TroopOperatorCandidate = this;
            m_hashTroopOperatorCandidate.Add(t);             
        }

        public void PunTroopOperator_OtherClientRemoveCandidate(Troop t)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }         
            m_view.RPC("Internal_PunTroopOperator_OtherClientRemoveCandidate", RpcTarget.Others,
                Singleton<SWSNetworkManager>.shared.GetViewID(t));
        }

        [PunRPC]
        public void Internal_PunTroopOperator_OtherClientRemoveCandidate(int troopViewID)
        {
            var t = Singleton<SWSNetworkManager>.shared.ComponentByViewID<Troop>(troopViewID);
            if (null == t)
            {
                return;
            }

            t.TroopOperatorCandidate = null;
            m_hashTroopOperatorCandidate.Remove(t); 
        }

        /// <summary>
        /// In single player the flag is set directly. Otherwise RPC target All includes the sender.
        /// The RPC string must match the receiver's name exactly as written.
        /// </summary>
        public void PunTroopOperator_AllClientCanOperateStatus(bool canOperate)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunTroopOperator_AllClientCanOperateStatue(canOperate);
                return;
            }
            m_view.RPC("Internal_PunTroopOperator_AllClientCanOperateStatue", RpcTarget.All, canOperate);
        }

        [PunRPC]
        public void Internal_PunTroopOperator_AllClientCanOperateStatue(bool canOperate)
        {
            m_bCanOperate = canOperate;
        }

        /// <summary>
        /// Single player is handled in AddOperator by calling Internal_AddOperator directly, so
        /// this only sends in multiplayer.
        /// </summary>
        public void PunTroopOperator_AllClientAddOperator(int troopViewID)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            m_view.RPC("Internal_PunTroopOperator_AllClientAddOperator", RpcTarget.All, troopViewID);
        }

        /// <summary>
        /// Resolves the troop from its view ID on each client. Unknown IDs or views without a Troop
        /// are ignored.
        /// </summary>
        [PunRPC]
        public void Internal_PunTroopOperator_AllClientAddOperator(int troopViewID)
        {
            var view = PhotonView.Find(troopViewID);
            if (null == view)
            {
                return;
            }

            var t = view.GetComponent<Troop>();
            if (null == t)
            {
                return;
            }
            Internal_AddOperator(t);
        }

        public void PunTroopOperator_AllClientRemoveOperator()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            m_view.RPC("Internal_PunTroopOperator_AllClientRemoveOperator", RpcTarget.All);
        }

        /// <summary>
        /// Only the client whose operator troop is local deselects everything. Other clients
        /// release the crew without touching their selection.
        /// </summary>
        [PunRPC]
        public void Internal_PunTroopOperator_AllClientRemoveOperator()
        {
            if (null != Operator && Operator.IsLocalTroop)
            {
                Internal_RemoveOperator(true);             
            }
            else
            {
                Internal_RemoveOperator(false);
            }
        }
        //PUN END
    }
}
