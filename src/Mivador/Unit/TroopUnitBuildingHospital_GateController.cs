/*
 * Drives a hospital gate from a notifier-backed open flag. Its changes call open or close, which
 * go out as RPCs in multiplayer or run directly in single-player, playing the door animation and
 * toggling the dynamic obstacles. Units crossing a nav-mesh link report through OnMeshLink, which
 * picks the opening direction and, for owning troops, opens the door and sends their units back to
 * the gate. Update closes the door once no child building has an owner, or every owner is reduced
 * to its building unit, but only 5 seconds after the last opening.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBuildingHospital_GateController : MonoBehaviour, INavMeshLinkMsgReceiver
    {
        [SerializeField] private Animator m_animator;
        [SerializeField] private GameObject m_dynamicObstacles;
        private bool m_isDoorOpen = false;
        private TroopUnit _tu;
        /// <summary>
        /// The link is active while the door is closed and allowed only for troops on the local
        /// player's team.
        /// </summary>
        public bool Active => !m_isDoorOpen;
        public bool AllowLink => TroopTeamMgr.InSameTeam(_tu.GroupID, Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);

        /// <summary>
        /// Restarted on every opening and on any trigger entry while the hospital is empty;
        /// TryCloseDoor measures its 5-second delay from here.
        /// </summary>
        private float m_lastDoorOpenTime;
        private IBuildingFunction[] Buildings;
        private readonly MivadorValueChangedNotifyBool m_DoorOpenNotifier = new MivadorValueChangedNotifyBool();

        private void Awake()
        {
            Buildings = GetComponentsInChildren<IBuildingFunction>();
            _tu = GetComponent<TroopUnit>();

            m_DoorOpenNotifier.OnValueChanged += OnDoorStatusChanged;
        }

        /// <summary>
        /// True when no child building has an owner, including when there are no child buildings.
        /// </summary>
        private bool IsOwnerNull()
        {
            foreach (var item in Buildings)
            {
                if (null != item.Owner)
                {
                    return false;
                }
            }
            return true;
        }

        public enum DoorOpenModeEnum
        {
            Outwards,
            Inwards,
        }

        private DoorOpenModeEnum m_openDoorMode;
        /// <summary>
        /// Every owned building's troop must hold exactly one unit, and that unit's own
        /// IBuildingFunction must be the building itself. Unowned buildings are skipped, so with no
        /// owners this returns true.
        /// </summary>
        private bool AllUnitsEnterHospital()
        {
            foreach (var item in Buildings)
            {
                if (null == item.Owner)
                {
                    continue;
                }
                if (item.Owner.Units.Count != 1 || item.Owner.Units[0].GetComponent<IBuildingFunction>() != item)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsOneOfOwner(Troop t)
        {
            foreach (var item in Buildings)
            {
                if (null != item.Owner && item.Owner == t)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Something entering while the hospital is empty pushes back the close, holding the door
        /// open while it passes.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (IsOwnerNull())
            {
                m_lastDoorOpenTime = Time.time;
            }
        }

        /// <summary>
        /// Acts only while the door flag is set; either close condition still waits for the delay
        /// in TryCloseDoor.
        /// </summary>
        private void Update()
        {
            if (!m_DoorOpenNotifier.Value)
            {
                return;
            }
            if (IsOwnerNull())
            {
                TryCloseDoor();
            }
            else if (AllUnitsEnterHospital())
            {
                TryCloseDoor();
            }
        }

        private void TryCloseDoor()
        {
            // Example: opened at time 10, the door closes on the first Update after 15 in which a
            // close condition holds.
            if (Time.time - m_lastDoorOpenTime > 5)
            {
                m_DoorOpenNotifier.Value = false;
            }
        }

        private void OnDoorStatusChanged(bool pre, bool shouldOpenDoor)
        {
            if (shouldOpenDoor)
            {
                PunOpenDoor();
                // The timestamp is taken after sending the open request, so the 5-second hold
                // counts from this opening.
                m_lastDoorOpenTime = Time.time;
            }
            else
            {
                PunCloseDoor();
            }
        }

        #region Network Part

        /// <summary>
        /// In single-player the RPC body runs locally; otherwise it goes to the target, which
        /// defaults to All and so includes this client. The current direction is sent as an int.
        /// </summary>
        public void PunOpenDoor(RpcTarget target = RpcTarget.All)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRpcHospitalOpenDoor((int)m_openDoorMode);
            }
            else
            {
                GetComponent<PhotonView>().RPC("PunRpcHospitalOpenDoor", target, (int)m_openDoorMode);
            }
        }

        [PunRPC]
        public void PunRpcHospitalOpenDoor(int openDoorMode)
        {
            // The guard stops repeated open calls from re-triggering the animation. Disabling the
            // obstacles lets agents path through the doorway.
            if (m_isDoorOpen)
            {
                return;
            }
            m_isDoorOpen = true;
            m_animator.SetTrigger(openDoorMode == (int)DoorOpenModeEnum.Outwards ? "OpenDoor" : "OpenDoorInwards");
            if (null != m_dynamicObstacles)
            {
                m_dynamicObstacles.SetActive(false);
            }
        }

        public void PunCloseDoor(RpcTarget target = RpcTarget.All)
        {
            // Only the client in charge of the view can close the door; opening has no such check.
            if (_tu.InChargeOfThisView == false)
            {
                return;
            }
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRpcHospitalCloseDoor((int)m_openDoorMode);
            }
            else
            {
                GetComponent<PhotonView>().RPC("PunRpcHospitalCloseDoor", target, (int)m_openDoorMode);
            }
        }

        [PunRPC]
        public void PunRpcHospitalCloseDoor(int doorMode)
        {
            if (!m_isDoorOpen)
            {
                return;
            }
            m_isDoorOpen = false;
            m_animator.SetTrigger(doorMode == (int)DoorOpenModeEnum.Outwards ? "CloseDoor" : "CloseDoorInwards");
            if (null != m_dynamicObstacles)
            {
                m_dynamicObstacles.SetActive(true);
            }
        }
        #endregion

        /// <summary>
        /// Clears the flag straight away, without the 5-second delay in TryCloseDoor.
        /// </summary>
        protected void CloseDoor()
        {
            m_DoorOpenNotifier.Value = false;
        }

        /// <summary>
        /// Waits 0.2 s, then points every unit's agent at the gate, skipping missing units and
        /// units without an agent.
        /// </summary>
        private IEnumerator CoResetDestination(Troop t)
        {
            if (null == t || null == t.Units)
            {
                yield break;
            }
            yield return new WaitForSeconds(0.2f);
            foreach (var item in t.Units)
            {
                if (item != null && null != item.Agent)
                {
                    item.Agent.SetDestination(transform.position);
                }
            }
        }

        #region Implements of INavMeshLinkMsgReceiver

        /// <summary>
        /// The link is completed by hand and the agent warped to its current position, so the unit
        /// resumes pathing from where it stands.
        /// </summary>
        void INavMeshLinkMsgReceiver.OnMeshLink(TroopUnit tu)
        {
            Vector3 pos = tu.transform.position;
            Vector3 destination = tu.Agent.destination;
            tu.Agent.CompleteOffMeshLink();
            tu.Agent.isStopped = false;
            tu.Agent.Warp(pos);

            var hospital_grid_index = GameUtility.Position2GridIndex(transform.position);
            var u_grid_index = GameUtility.Position2GridIndex(pos);
            // A unit on the hospital's own grid cell is leaving, so the door opens outwards for
            // any troop. For one entering, the direction changes only while the door is closed, so
            // an open door closes with the animation matching how it opened.
            if (u_grid_index == hospital_grid_index)//从内部出来
            {
                m_openDoorMode = DoorOpenModeEnum.Outwards;
                m_DoorOpenNotifier.Value = true;
            }
            else if (!m_DoorOpenNotifier.Value)
            {
                m_openDoorMode = DoorOpenModeEnum.Inwards;
            }

            // Troops that do not own one of the buildings stop here, so an entering non-owner
            // never opens the door.
            if (!IsOneOfOwner(tu.ParentTroop))
            {
                return;
            }
            Singleton<CoroutineUtil>.shared.StartCoroutine(
                CoResetDestination(tu.ParentTroop), EnumLifeTime.LIFETIME_SCENE);
            if (!m_DoorOpenNotifier.Value)
            {
                m_DoorOpenNotifier.Value = true;
            }
        }
        #endregion
    }
}
