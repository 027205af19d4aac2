/*
 * Scene-wide Photon helper that owns one PhotonView and relays game events as RPCs: fire-arrow
 * ground effects, message-center messages, ability cancels, game start and shared scene values.
 * Static wrappers go through the single `current` instance set up by Create. Most send nothing in
 * single-player or when no instance exists, while PunSendMessage and Pun_SetNetworkValue run the
 * handler locally in single-player. It also handles Photon ownership transfers, turning NavMesh
 * agents and battle logic on only on the client that now owns a troop or unit.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using Mivador.CommonInterface;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador
{
    [DisallowMultipleComponent]
    public sealed class NetworkSceneAssistCurrent : MonoBehaviour, IPunOwnershipCallbacks
    {
        public List<GameObject> ListPrefab;
        private readonly Dictionary<string, GameObject> m_dict = new Dictionary<string, GameObject>();
        public static NetworkSceneAssistCurrent current;
        private PhotonView m_view;

        /// <summary>
        /// Spawns the assist prefab through SWSNetworkManager only when no live instance is held,
        /// then registers it for Photon callbacks; any exception is swallowed and leaves `current`
        /// as it was.
        /// </summary>
        public static void Create()
        {
            //全局唯一
            try
            {
                //不存在
                if (null == current || null == current.gameObject)
                {
                    current = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(Resources.Load<GameObject>("Game/Units/NetworkSceneAssist"), Vector3.zero, Quaternion.identity).GetComponent<NetworkSceneAssistCurrent>();
                    PhotonNetwork.AddCallbackTarget(current);
                }
            }
            catch
            {
            }
        }

        private void Awake()
        {
            m_view = GetComponent<PhotonView>();
            // Keys are lower-cased names, so GetPrefab lookups ignore case; when two list entries
            // share a name, the later one wins.
            foreach (var o in ListPrefab)
            {
                if (null == o || string.IsNullOrEmpty(o.name))
                    continue;
                m_dict[o.name.ToLower()] = o;
            }
        }

        public void OnEnable()
        {
        }

        public void OnDisable()
        {
            // Callbacks are registered only in Create, so after a disable this object gets no
            // ownership callbacks unless it is registered again.
            PhotonNetwork.RemoveCallbackTarget(this);
        }

        private GameObject GetPrefab(string key)
        {
            if (!m_dict.TryGetValue(key.ToLower(), out var v))
                return null;
            return v;
        }

        /// <summary>
        /// True in single-player or when no assist instance exists; wrappers that check it then
        /// send nothing.
        /// </summary>
        private static bool Invalid => Singleton<SWSNetworkManager>.shared.IsSinglePlayer || null == current;

        public static void PunAbility_ArcherFireArrow_OthersCreateIgniteGroundAnimation(Vector3 pos, float duration)
        {
            if (Invalid)
                return;
            // Goes only to other clients; the caller's own effect is not created here.
            current.m_view.RPC(nameof(Internal_PunAbility_ArcherFireArrow_OthersCreateIgniteGroundAnimation), RpcTarget.Others, pos, duration);
        }

        [PunRPC]
        public void Internal_PunAbility_ArcherFireArrow_OthersCreateIgniteGroundAnimation(Vector3 pos, float duration)
        {
            // Runs on receiving clients and builds a visual copy of the ignite-ground effect at
            // the given position.
            var prefab = GetPrefab("IgniteGround");
            if (null == prefab)
                return;

            var newOBJ = Instantiate(prefab);
            newOBJ.transform.position = pos;

            //设置持续时间
            var helper = newOBJ.GetComponentInChildren<Ability_ArcherFireArrow_VisualEffectHelper>(true);
            if (null != helper)
            {
                helper.Duration = duration;
            }

            //触发着火
            var cfam = newOBJ.GetComponentInChildren<CatchFireActivateGameObject>();
            if (null != cfam)
            {
                cfam.TriggerName = "Arrow_FireV2";
            }

            //因为是别人发射的，所以关闭伤害
            var ccd = newOBJ.GetComponentInChildren<ColliderCauseDamage2Unit>(true);
            if (null != ccd)
            {
                ccd.gameObject.SetActive(false);
            }

            // The copy is destroyed 10 seconds after spawning, whatever duration was passed.
            Destroy(newOBJ, 10.0f);
        }

        public static void PunSendMessage(string msg, object w, object l)
        {
            try
            {
                // In single-player the handler runs directly; otherwise RpcTarget.All makes every
                // client, the sender included, run it. Exceptions, including a missing instance,
                // are swallowed.
                if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                {
                    current.Internal_NetworkAssist_PunSendMessage(msg, w, l);
                }
                else
                    current.m_view.RPC(nameof(Internal_NetworkAssist_PunSendMessage), RpcTarget.All, msg, w, l);
            }
            catch
            {
            }
        }

        [PunRPC]
        public void Internal_NetworkAssist_PunSendMessage(string msg, object w, object l)
        {
            try
            {
                Share<MessageCenter>.shared.SendMessage(msg, w, l);
            }
            catch
            {
            }
        }

        public static void PunAbility_OthersCancelAbility(Troop t, ITroopAbility ability)
        {
            if (Invalid) return;
            var view = t.ViewId;
            // Sends only when both the troop's view ID and the ability's network ID are positive;
            // the receiver also drops zero IDs.
            if (view > 0 && null != ability && ability.NetworkID > 0)
            {
                current.m_view.RPC(nameof(Internal_PunAbility_OthersCancelAbility), RpcTarget.Others, view, ability.NetworkID);
            }
        }

        [PunRPC]
        public void Internal_PunAbility_OthersCancelAbility(int troopViewID, byte abilityNetworkID)
        {
            if (troopViewID == 0 || abilityNetworkID == 0)
                return;
            // Resolves the troop from its view ID and the ability from its network ID, and stops
            // at the first missing piece.
            var view = PhotonView.Find(troopViewID);
            if (null == view)
                return;
            var troop = view.GetComponent<Troop>();
            if (null == troop)
                return;
            var ability = AbilityMgr.current.AbilityByNetworkID(abilityNetworkID);
            if (null == ability || string.IsNullOrEmpty(ability.AbilityID))
                return;
            // Every living unit of the troop is told to interrupt the ability; dead or null units
            // are skipped.
            foreach (var tu in troop.Units)
            {
                if (null == tu || false == tu.IsUnitAlive)
                    continue;
                tu.OnPunEventOthersInterruptAbility(ability);
            }
        }

        /// <summary>
        /// Sent only in multiplayer and only to others; each receiver raises
        /// "WM.NETWORK.GAME.START" through its own message center.
        /// </summary>
        public static void Network_GameStart()
        {
            if (null == current)
                return;
            if (false == SWSNetworkManager.shared.IsMultiPlayers)
                return;
            current.m_view.RPC(nameof(Internal_Network_GameStart), RpcTarget.Others);
        }

        /// <summary>
        /// Has no Invalid check. In multiplayer it uses RpcTarget.All, so every client, the sender
        /// included, stores the value in NetworkSceneVariableSet, where null values and empty keys
        /// are dropped.
        /// </summary>
        public static void Pun_SetNetworkValue(string key,object v)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                current.Internal_Pun_SetNetworkValue(key, v);
            }
            else
                current.m_view.RPC(nameof(Internal_Pun_SetNetworkValue), RpcTarget.All, key, v);
        }

        [PunRPC]
        public void Internal_Pun_SetNetworkValue(string key,object v)
        {
            NetworkSceneVariableSet.current.Set(key, v);
        }

        [PunRPC]
        public void Internal_Network_GameStart()
        {
            Share<MessageCenter>.shared.SendMessage("WM.NETWORK.GAME.START");
        }

        void IPunOwnershipCallbacks.OnOwnershipRequest(PhotonView targetView, Player requestingPlayer)
        {

        }

        void IPunOwnershipCallbacks.OnOwnershipTransfered(PhotonView targetView, Player previousOwner)
        {
            var t = targetView.GetComponent<Troop>();
            // Ownership is decided by comparing the view's new owner with the local player; a
            // Troop component takes precedence, and a TroopUnit is handled only while alive.
            var isOwner = targetView.Owner == SWSNetworkManager.shared.LocalPlayer;
            if (null != t)
            {
                OnTransferTroop(t, isOwner);
            }
            else
            {
                var tu = targetView.GetComponent<TroopUnit>();
                if (null != tu && tu.IsUnitAlive)
                {
                    OnTransferTroopUnit(tu, isOwner);
                }
            }
        }

        void IPunOwnershipCallbacks.OnOwnershipTransferFailed(PhotonView targetView, Player senderOfFailedRequest)
        {

        }

        /// <summary>
        /// The new owner warps the agent to the troop's current transform before enabling it, so
        /// navigation starts where the troop already stands; other clients turn off both agent and
        /// battle. A troop without a NavMeshAgent is left unchanged.
        /// </summary>
        private void OnTransferTroop(Troop t, bool isOwner)
        {
            var agent = t.GetComponent<NavMeshAgent>();
            if (null != agent)
            {
                if (isOwner)
                {
                    agent.Warp(t.transform.position);
                    agent.enabled = true;
                    t.BattleEnable = true;
                }
                else
                {
                    agent.enabled = false;
                    t.BattleEnable = false;
                }
            }
        }

        /// <summary>
        /// The agent's enabled state follows ownership and it is warped only for the owner; battle
        /// is force-started for the owner and stopped on other clients.
        /// </summary>
        private void OnTransferTroopUnit(TroopUnit tu, bool isOwner)
        {
            var agent = tu.GetComponent<NavMeshAgent>();
            var pos = tu.transform.position;
            if (null != agent)
            {
                agent.enabled = isOwner;
                if (isOwner)
                {
                    agent.Warp(pos);
                }
            }
            if (isOwner)
            {
                tu.BattleMgr?.ForceStartBattle();
            }
            else
            {
                tu.BattleMgr.StopBattle(true);
            }
        }
    }
}
