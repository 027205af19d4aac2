// Stand-in for Photon PUN 2: PhotonView, the callbacks base and interfaces, the prefab pool and the transform view.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    public interface IPhotonViewCallback
    {
    }

    public interface IOnPhotonViewControllerChange : IPhotonViewCallback
    {
        void OnControllerChange(Player newController, Player previousController);
    }

    public interface IPunInstantiateMagicCallback
    {
        void OnPhotonInstantiate(PhotonMessageInfo info);
    }

    public interface IPunOwnershipCallbacks
    {
        void OnOwnershipRequest(PhotonView targetView, Player requestingPlayer);

        void OnOwnershipTransfered(PhotonView targetView, Player previousOwner);

        void OnOwnershipTransferFailed(PhotonView targetView, Player senderOfFailedRequest);
    }

    /// <summary>
    /// A networked object's identity. Its id is registered when set; its owner is the actor whose
    /// range the id is in (id / 1000), 0 for the room's objects, which the master client controls.
    /// </summary>
    public class PhotonView : MonoBehaviour
    {
        [NonSerialized] int m_viewID;
        [NonSerialized] internal int OwnerActorNr;
        [NonSerialized] List<IPhotonViewCallback> m_callbacks;

        [NonSerialized] public object[] InstantiationData;

        public int ViewID
        {
            get { return m_viewID; }
            set
            {
                if (value != 0 && m_viewID != 0)
                {
                    Debug.LogWarning("Changing a ViewID while it's in use is not possible (except setting it to 0 (not being used). Current ViewID: " + m_viewID);
                    return;
                }
                if (value == 0 && m_viewID != 0)
                {
                    PhotonNetwork.LocalCleanPhotonView(this);
                }
                m_viewID = value;
                OwnerActorNr = value / 1000;
                if (value != 0)
                {
                    PhotonNetwork.RegisterPhotonView(this);
                }
            }
        }

        /// <summary>A fresh copy from the pool starts without an id.</summary>
        internal void ResetViewID()
        {
            m_viewID = 0;
            OwnerActorNr = 0;
        }

        public Player Owner
        {
            get
            {
                Room room = PhotonNetwork.CurrentRoom;
                return room != null ? room.GetPlayer(OwnerActorNr) : null;
            }
        }

        internal Player Controller
        {
            get
            {
                Room room = PhotonNetwork.CurrentRoom;
                return room != null ? room.GetPlayer(ControllerActorNr) : null;
            }
        }

        int ControllerActorNr
        {
            get
            {
                if (OwnerActorNr != 0)
                {
                    return OwnerActorNr;
                }
                Room room = PhotonNetwork.CurrentRoom;
                return room != null ? room.MasterClientId : 0;
            }
        }

        public bool IsMine
        {
            get { return PhotonNetwork.OfflineMode || ControllerActorNr == PhotonNetwork.LocalPlayer.ActorNumber; }
        }

        public static PhotonView Find(int viewID)
        {
            return PhotonNetwork.GetPhotonView(viewID);
        }

        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            PhotonNetwork.RPC(this, methodName, target, parameters);
        }

        public void TransferOwnership(Player newOwner)
        {
            if (newOwner == null)
            {
                Debug.LogWarning("TransferOwnership() to null is not possible.");
                return;
            }
            PhotonNetwork.TransferOwnership(this, newOwner.ActorNumber);
        }

        public void AddCallbackTarget(IPhotonViewCallback obj)
        {
            if (m_callbacks == null)
            {
                m_callbacks = new List<IPhotonViewCallback>();
            }
            if (!m_callbacks.Contains(obj))
            {
                m_callbacks.Add(obj);
            }
        }

        internal void ControllerChanged(Player newController, Player previousController)
        {
            if (m_callbacks == null)
            {
                return;
            }
            foreach (IPhotonViewCallback callback in m_callbacks.ToArray())
            {
                if (callback is UnityEngine.Object o && o == null)
                {
                    continue;
                }
                if (callback is IOnPhotonViewControllerChange change)
                {
                    change.OnControllerChange(newController, previousController);
                }
            }
        }

        void OnDestroy()
        {
            PhotonNetwork.LocalCleanPhotonView(this);
        }
    }

    /// <summary>
    /// Base of the scripts that get PhotonNetwork's callbacks: registered while enabled.
    /// </summary>
    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnEnable()
        {
            PhotonNetwork.AddCallbackTarget(this);
        }

        public virtual void OnDisable()
        {
            PhotonNetwork.RemoveCallbackTarget(this);
        }

        public virtual void OnConnectedToMaster()
        {
        }

        public virtual void OnDisconnected(DisconnectCause cause)
        {
        }

        public virtual void OnJoinedLobby()
        {
        }

        public virtual void OnLeftLobby()
        {
        }

        public virtual void OnRoomListUpdate(List<RoomInfo> roomList)
        {
        }

        public virtual void OnJoinedRoom()
        {
        }

        public virtual void OnJoinRoomFailed(short returnCode, string message)
        {
        }

        public virtual void OnCreateRoomFailed(short returnCode, string message)
        {
        }

        public virtual void OnJoinRandomFailed(short returnCode, string message)
        {
        }

        public virtual void OnPlayerEnteredRoom(Player newPlayer)
        {
        }

        public virtual void OnPlayerLeftRoom(Player otherPlayer)
        {
        }

        public virtual void OnMasterClientSwitched(Player newMasterClient)
        {
        }

        public virtual void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
        {
        }

        public virtual void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps)
        {
        }
    }

    /// <summary>Builds network prefabs from the cache or from Resources.</summary>
    public class DefaultPool
    {
        public readonly Dictionary<string, GameObject> ResourceCache = new Dictionary<string, GameObject>();

        /// <summary>An inactive copy, so that its views get their ids before it wakes.</summary>
        internal GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation)
        {
            if (!ResourceCache.TryGetValue(prefabId, out GameObject res))
            {
                res = Resources.Load<GameObject>(prefabId);
                if (res == null)
                {
                    Debug.LogError("DefaultPool failed to load \"" + prefabId + "\". Make sure it's in a \"Resources\" folder.");
                    return null;
                }
                ResourceCache.Add(prefabId, res);
            }
            bool wasActive = res.activeSelf;
            if (wasActive)
            {
                res.SetActive(false);
            }
            GameObject instance = UnityEngine.Object.Instantiate(res, position, rotation);
            if (wasActive)
            {
                res.SetActive(true);
            }
            return instance;
        }

        internal void Destroy(GameObject gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    /// <summary>Keeps a transform in step across clients; with no other client it has nothing to do.</summary>
    public class PhotonTransformView : MonoBehaviour
    {
    }
}
