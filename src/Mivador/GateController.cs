/*
 * Drives a gate owned by a TroopUnit: units crossing its navmesh link call OnMeshLink or
 * PossessorOpenDoor, which release the agent from the link and, for a living owner and a unit of
 * the same team, open the door through a Photon RPC or directly in single player. Opening hides
 * the nav obstacles and, on the controlling client, starts a coroutine that polls a box probe and
 * closes the door once no moving friendly unit is inside. Closing restores the obstacles. The gate
 * registers with GateLinkMgr, which toggles its link object, and an owner property can retire the
 * gate for good.
 */
using Photon.Pun;
using Photon.Realtime;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Mivador
{
    public class GateController : MonoBehaviour,INavMeshLinkMsgReceiver,IGateLink,IOnPhotonViewControllerChange,IPhotonViewCallback
    {
        public enum GateModeEnum
        {
            Auto,
            Manual,
        }

        /// <summary>
        /// The open and close RPCs check these eases' IsFinished state to decide whether the
        /// animation must be replayed.
        /// </summary>
        LORVIRA.LORVIRAEase m_closingDoor = new LORVIRA.LORVIRAEase();
        LORVIRA.LORVIRAEase m_openingDoor = new LORVIRA.LORVIRAEase();
        bool _AutoCloseDoor = true;
        protected Coroutine _last;
        /// <summary>
        /// Turning auto-close off stops a running detection coroutine at once; turning it back on
        /// only affects the next detection start.
        /// </summary>
        public bool AutoCloseDoor
        {
            get => _AutoCloseDoor;
            set
            {
                _AutoCloseDoor = value;
                if (!value && _last != null)
                {
                    StopCoroutine(_last);
                    _last = null;
                }
            }
        }

        /// <summary>
        /// 启用时收到 mesh 后开关门
        /// </summary>
        [NonSerialized]
        public GateModeEnum GateMode = GateModeEnum.Auto;

        [Header("大门不再使用后,视觉反馈")]
        public List<GameObject> ListDoorNotUsedAnyLonger = new List<GameObject>();
        public GameObject LinkGameObject;
        /// <summary>
        /// Last state requested through SetLinkStat; requests are ignored while the door is open.
        /// </summary>
        bool linkStat = true;

        /// <summary>
        /// Metal/Wood
        /// </summary>
        [Header("Metal/Wood")]
        [SerializeField]
        string gateMaterial= "Metal";

        [Header("大门障碍，可以为空")]
        public GameObject NavObstacle;
        public List<GameObject> AdditionalNavObstacle;
        /// <summary>
        /// 所有权最初
        /// </summary>
        protected TroopUnit _tu;
        public Animator Anim;
        protected TroopUnit _tuLastOneTryPassingThrough;
        protected bool DoorNotUsedAnyLonger;
        public BoxCollider UnitProbe;
        /// <summary>
        /// Manual mode takes the gate out of GateLinkMgr and hides the link object; any other mode
        /// registers it again unless the gate has been retired. A dead or missing owner leaves
        /// everything as is, and GateMode itself is not assigned here.
        /// </summary>
        public void OnGateModeToggleChanged(GateModeEnum mode)
        {
            //死亡时不允许操作
            if (null == _tu || !_tu.IsUnitAlive)
                return;
            //关闭大门状态？ 禁用连接关卡
            if (GateModeEnum.Manual == mode)
            {
                Singleton<GateLinkMgr>.shared.UnRegister(this);
                LinkGameObject?.SetActive(false);
                return;
            }
            //除非特别说明，否则都启用连接
            if(!DoorNotUsedAnyLonger)
            {
                Singleton<GateLinkMgr>.shared.Register(this);
                LinkGameObject?.SetActive(true);
            }
        }
        /// <summary>
        /// 通过Mesh 的单位列表； OnMeshLink
        /// </summary>
        /// <param name="tu"></param>
        public void OnMeshLink(TroopUnit tu)
        {
            // The position is captured before CompleteOffMeshLink and restored with Warp, so the
            // agent leaves link traversal while staying where it stood.
            var tmpPos = tu.transform.position;
            var tmpDestination = tu.Agent.destination;
            //临时保存信息 警基于传送问题
            tu.Agent.CompleteOffMeshLink();
            tu.Agent.isStopped = false;
            tu.Agent.Warp(tmpPos);
            //鼠标5秒锁定后，关闭人物检测 不连接所有
            if (GateModeEnum.Manual == GateMode)
                return;
            // Only a unit on the owner's team opens the gate; others are released from the link
            // but the door stays shut.
            if (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(_tu.GroupID))
                return;
            //死亡时不允许操作
            if (!_tu.IsUnitAlive)
                return;
            _tuLastOneTryPassingThrough = tu;
            // The destination is re-issued 0.2 s later through CoroutineUtil rather than on this
            // component.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoResetDestination(tu), EnumLifeTime.LIFETIME_SCENE);
            // An owner carrying the DoorNotUsedAnyLonger property retires the gate instead of
            // opening it.
            if (_tu.ContainProperty("DoorNotUsedAnyLonger"))
                SetDoorNotUsedAnyLonger();
            else
                OpenDoor();
        }

        /// <summary>
        /// Same checks as OnMeshLink, without re-issuing the unit's destination afterwards.
        /// </summary>
        public void PossessorOpenDoor(TroopUnit tu)
        {
            var tmpPos = tu.transform.position;
            tu.Agent.CompleteOffMeshLink();
            tu.Agent.isStopped = false;
            tu.Agent.Warp(tmpPos);

            //鼠标5秒锁定后，关闭人物检测 不连接所有
            if (GateModeEnum.Manual == GateMode)
                return;
            if (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(_tu.GroupID))
                return;
            //死亡时不允许操作
            if (!_tu.IsUnitAlive)
                return;
            _tuLastOneTryPassingThrough = tu;
            if (_tu.ContainProperty("DoorNotUsedAnyLonger"))
                SetDoorNotUsedAnyLonger();
            else
                OpenDoor();
        }

        IEnumerator CoResetDestination(TroopUnit tu)
        {
            yield return new WaitForSeconds(0.2f);
            // The unit may have died or lost its agent or troop during the delay; then nothing is
            // re-issued.
            if (null == tu
                || !tu.IsUnitAlive
                || null == tu.Agent
                || null == tu.ParentTroop
                )
                yield break;

            // Any exception while re-issuing the path is swallowed, so the coroutine just ends.
            try
            {
                tu.SetDestination(tu.ParentTroop.Destination); //呆板 与门无关 与人物行进状态有关
                tu.OnUnitNavigation?.Invoke();
            }
            catch (Exception) { }
        }

        public bool IsDoorOpen { get; protected set; }
        /// <summary>
        /// -1 when the gate has no owning unit.
        /// </summary>
        public int GroupID
        {
            get
            {
                if (_tu == null)
                    return -1;
                return _tu.GroupID;
            }
        }

        /// <summary>
        /// The gate counts as active while closed, and linking is allowed only for gates on the
        /// local player's team.
        /// </summary>
        public bool Active => !IsDoorOpen;
        public bool AllowLink => TroopTeamMgr.InSameTeam(GroupID, Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);

        /// <summary>
        /// Only the client controlling the owner's view sends the retire RPC; single player applies
        /// it locally.
        /// </summary>
        public void PunSetDoorNotUsedAnyLonge(RpcTarget target = RpcTarget.All)
        {
            if (!_tu.InChargeOfThisView)
                return;
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRPCSetDoorNotUsedAnyLonge();
                return;
            }
            GetComponent<PhotonView>().RPC("PunRPCSetDoorNotUsedAnyLonge", target);
        }
        [PunRPC]
        public void PunRPCSetDoorNotUsedAnyLonge()
        {
            // Retiring runs once: it stops the animator, removes the link and nav obstacles, and
            // makes each listed object's TroopUnitDropItemsAfterDeath drop its items with a
            // forward vector scaled by a random 1 to 2.
            if (DoorNotUsedAnyLonger)
                return;
            DoorNotUsedAnyLonger = true;
            Anim.enabled = false;
            LinkGameObject?.SetActive(false);
            Singleton<GateLinkMgr>.shared.UnRegister(this);
            foreach (GameObject xMeta in ListDoorNotUsedAnyLonger)
            {
                TroopUnitDropItemsAfterDeath TUDrop = xMeta.GetComponentInChildren<TroopUnitDropItemsAfterDeath>();
                if (null != TUDrop)
                    TUDrop.DropItem(transform.forward * UnityEngine.Random.Range(1f, 2f));
            }
            if (null != NavObstacle)
                NavObstacle.SetActive(false);
            foreach (var go in AdditionalNavObstacle)
            {
                if (go != null)
                    go.SetActive(false);
            }
        }

        /// <summary>
        /// Caches the owning unit, fills in the Animator and probe from children or parents when
        /// unassigned, and registers with GateLinkMgr.
        /// </summary>
        protected void Awake()
        {
            _tu = GetComponentInParent<TroopUnit>();

            Anim = Anim ?? GetComponentInChildren<Animator>() ?? GetComponentInParent<Animator>();
            UnitProbe = UnitProbe ?? GetComponentInChildren<BoxCollider>(true) ?? GetComponentInParent<BoxCollider>();
            Singleton<GateLinkMgr>.shared.Register(this);
            if (null != _tu)
            {
                // On the owner's death the gate object is hidden and unregistered, and its
                // obstacles are destroyed after 0.01 s so they no longer block navigation.
                _tu.OnUnitDeath += (Vector3 pos) =>
                {
                    gameObject.SetActive(false);
                    Singleton<GateLinkMgr>.shared.UnRegister(this);
                    if (null != NavObstacle)
                    {
                        Destroy(NavObstacle, 0.01F);
                        NavObstacle = null;
                    }
                    foreach (var v in AdditionalNavObstacle)
                    {
                        if (v != null)
                        {
                            Destroy(v, 0.01F);
                        }
                    }
                    AdditionalNavObstacle.Clear();
                };
            }

            foreach (var xx in GetComponentsInChildren<NavMeshLink>(true).EmptyIfNull())
            {
                if(xx!=null)
                {                   
                    // Raises the cost of every child NavMeshLink, inactive ones too, so
                    // pathfinding prefers other routes when they exist.
                    xx.costModifier = 5;
                }
            }           
        }

        protected void OnDestroy()
        {
            Singleton<GateLinkMgr>.shared.UnRegister(this);
        }



        protected void SetDoorNotUsedAnyLonger()
        {
            PunSetDoorNotUsedAnyLonge();
        }
        /// <summary>
        /// In multiplayer the view ID of the last living unit to pass is sent along so each client
        /// can restore _tuLastOneTryPassingThrough; 0 means none, including when reading the ID
        /// throws.
        /// </summary>
        public void PunOpenDoor(RpcTarget target = RpcTarget.All)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRpcOpenDoor(0);
                return;
            }
            int tmpViewID = 0;
            try
            {
                if (_tuLastOneTryPassingThrough != null && _tuLastOneTryPassingThrough.IsUnitAlive)
                    tmpViewID = _tuLastOneTryPassingThrough.m_view.ViewID;
            }
            catch (Exception) { }

            GetComponent<PhotonView>().RPC("PunRpcOpenDoor", target, tmpViewID);
        }
        [Photon.Pun.PunRPC]
        public void PunRpcOpenDoor(int tuLastOneTryPassingThroughViewID)
        {
            // Resolves that unit from the view ID; an unknown view keeps the previous value.
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                try
                {
                    if (tuLastOneTryPassingThroughViewID > 0)
                    {
                        var XPhotonView = PhotonView.Find(tuLastOneTryPassingThroughViewID);
                        if (null != XPhotonView)
                            _tuLastOneTryPassingThrough = XPhotonView.gameObject.GetComponent<TroopUnit>();
                    }
                }
                catch (Exception) { }
            }

            try
            {
                if (null != _tu)
                {
                    if (!_tu.IsUnitAlive)
                        return;
                }
            }
            catch (Exception e)
            {
            }

            // A door already open is left alone, so repeated link events do not restart the
            // animation or detection.
            if (IsDoorOpen)
                return;


            // Both triggers are cleared so a trigger queued earlier cannot fire after this one.
            Anim.ResetTrigger("OpenDoor");
            Anim.ResetTrigger("CloseDoor");

            IsDoorOpen = true;
            if (null != NavObstacle)
                NavObstacle.SetActive(false);
            foreach (var go in AdditionalNavObstacle)
            {
                if (go != null)
                    go.SetActive(false);
            }

            // Animation, easing, detection and sound are skipped only when the animator is already
            // in OpenDoor and the closing ease has finished; detection starts only on the client
            // controlling the owner's view.
            if (!Anim.GetCurrentAnimatorStateInfo(0).IsName("OpenDoor") || !m_closingDoor.IsFinished)
            {
                Anim.SetTrigger("OpenDoor");
                m_closingDoor.Cancel();
                m_openingDoor.StartEasing(0.5F);
                if (_tu.InChargeOfThisView)
                    StartCloseDoorDetection();
                PlaySound("Open");
            }
        }

        /// <summary>
        /// Restarts close detection for an open door, as when this client becomes controller.
        /// </summary>
        public void CloseDoorIfNecessary()
        {
            if (!IsDoorOpen)
                return;

            StartCloseDoorDetection();
        }
        protected void OpenDoor()
        {
            PunOpenDoor();
        }
        public void PunCloseDoor(RpcTarget target = RpcTarget.All)
        {
            // Only the controlling client decides to close; the others follow through the RPC.
            if (!_tu.InChargeOfThisView)
                return;

            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRpcCloseDoor();
                return;
            }
            GetComponent<PhotonView>().RPC("PunRpcCloseDoor", target);
        }

        [Photon.Pun.PunRPC]
        public void PunRpcCloseDoor()
        {
            // The remembered passer is cleared even when the door stays open or the owner is dead.
            _tuLastOneTryPassingThrough = null;
            try
            {
                if (null != _tu)
                {
                    if (!_tu.IsUnitAlive)
                        return;
                }
            }
            catch (Exception e)
            {
            }

            if (!IsDoorOpen)
                return;

            Anim.ResetTrigger("OpenDoor");
            Anim.ResetTrigger("CloseDoor");

            IsDoorOpen = false;

            // Mirror of opening: obstacles return before the CloseDoor trigger, and the replay is
            // skipped only when already in CloseDoor with the opening ease finished.
            if (!Anim.GetCurrentAnimatorStateInfo(0).IsName("CloseDoor") || !m_openingDoor.IsFinished)
            {
                m_openingDoor.Cancel();
                m_closingDoor.StartEasing(0.5F);
                if (null != NavObstacle)
                    NavObstacle.SetActive(true);
                foreach (var go in AdditionalNavObstacle)
                {
                    if (go != null)
                        go.SetActive(true);
                }
                Anim.SetTrigger("CloseDoor");
                PlaySound("Close");
            }
        }
        protected void CloseDoor()
        {
            PunCloseDoor();
        }
        /// <summary>
        /// Any running detection is stopped first, so at most one CoDetectUnit runs per gate; with
        /// AutoCloseDoor off none is started.
        /// </summary>
        protected void StartCloseDoorDetection()
        {
            if (!_tu.InChargeOfThisView)
                return;

            if (_last != null)
            {
                StopCoroutine(_last);
                _last = null;
            }
            if (AutoCloseDoor)
                _last = StartCoroutine(CoDetectUnit(3F));
        }

        /// <summary>
        /// When control of the view moves to this client, it takes over close detection for an open
        /// door of a living owner.
        /// </summary>
        public void OnControllerChange(Player newOwner, Player previousOwner)
        {
            if (newOwner == PhotonNetwork.LocalPlayer)
            {
                if (null == _tu)
                    return;

                if (!_tu.IsUnitAlive)
                    return;

                CloseDoorIfNecessary();
            }
        }

        /// <summary>
        /// Registers for Photon view callbacks such as OnControllerChange; skipped when the gate
        /// has no owning unit.
        /// </summary>
        public void PhotonViewAddCallbackTarget()
        {
            if (null == _tu)
                return;
            var photonView = GetComponent<PhotonView>();
            if (null != photonView)
                photonView.AddCallbackTarget(this);
        }

        protected IEnumerator CoDetectUnit(float interval)
        {
            yield return new WaitForSeconds(0.1F); // why some time we got unit in jo's hand...
            // The probe's world box is computed once, so moving the gate while the door is open
            // does not move the check.
            Vector3 center = UnitProbe.transform.TransformPoint(UnitProbe.center);
            Vector3 halfExtents = Vector3.Scale(UnitProbe.size, UnitProbe.transform.lossyScale) / 2F;

            int mask = LayerMask.GetMask("Reveal");
            float timer = 0F;
            // Every interval seconds the box is scanned on the Reveal layer. The door closes when
            // no living friendly unit is found moving (controlled here: a path with over 0.5
            // remaining; remote: network speed above 0.1) and the last passer is not inside. timer
            // resets on a moving unit, not on the last passer, and Manual mode waits frame by
            // frame without advancing it.
            while (true)
            {
                if (!IsDoorOpen)
                    yield break;
                if (GateModeEnum.Manual == GateMode)//鼠标1秒锁定后，关闭人物检测
                {
                    yield return null;
                    continue;
                }
                Collider[] getX = Physics.OverlapBox(center, halfExtents, UnitProbe.transform.rotation, mask);
                bool reLoop = false;
                if (ICollectionExtension.IsNullOrEmpty(getX))
                {
                    reLoop = true;
                }
                else
                {
                    reLoop = true;
                    foreach (var v in getX)
                    {
                        TroopUnit tu = v.transform.GetComponentInParent<TroopUnit>();
                        if (null == tu)
                            continue;
                        if (!tu.IsUnitAlive)
                            continue;
                        if (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(_tu.GroupID))
                            continue;

                        if (tu.InChargeOfThisView)
                        {
                            float fTmpRemainDis = 0f;
                            try
                            {
                                if (null != tu.Agent && tu.Agent.enabled)
                                    fTmpRemainDis = tu.Agent.remainingDistance;
                            }
                            catch (Exception e)
                            {

                            }
                            if (tu.AgentHasPath && fTmpRemainDis > 0.5F)
                            {
                                timer = 0F;
                                reLoop = false;
                                break;
                            }
                        }
                        else
                        {
                            UnitPathFinding currPathFindingRef = tu.UnitPathFindingRef;
                            if (null != currPathFindingRef && currPathFindingRef.NetworkSpeed > 0.1F)
                            {
                                timer = 0F;
                                reLoop = false;
                                break;
                            }
                        }


                        if (_tuLastOneTryPassingThrough == tu)
                        {
                            reLoop = false;
                            break;
                        }
                    }
                }
                // With interval 3 and only the last passer standing in the box, timer reads 0, 3,
                // then 6, so the door closes on the third check, about 6.1 s after detection
                // started.
                if (reLoop || timer > 5F)//连续五秒钟内没有进出 多数为防止单位在内因为特殊情况误关闭大门；
                {
                    CloseDoor();
                    _last = null;
                    yield break;
                }
                yield return new WaitForSeconds(interval);
                timer += interval;
            }
        }

        /// <summary>
        /// Ignored while the door is open, so the link object keeps the state it had when opening.
        /// </summary>
        public void SetLinkStat(bool active)
        {
            if (IsDoorOpen)
                return;

            linkStat = active;
            LinkGameObject?.SetActive(linkStat);
        }
        /// <summary>
        /// Builds the cue name from material and action: Metal and Open give
        /// Unit_Construction_Gate_Metal_Open, played on this object with Unit_Construction as the
        /// first tag.
        /// </summary>
        public void PlaySound(string action)
        {
            string meterialTag = "Unit_Construction";//Gate
            string seTag = meterialTag + "_Gate_" + gateMaterial + "_" + action;
            AudioMgr.CriPlay3DSound(gameObject, meterialTag, seTag);
        }
        
        /// <summary>
        /// Wood gates use the Kick cue; any other material uses Swing.
        /// </summary>
        public void PlayHitSound()
        {
            string action = "Swing";
            if (gateMaterial == "Wood")
            {
                action = "Kick";
            }
            PlaySound(action);
        }   
    }
}
