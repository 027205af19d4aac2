/*
 * Shows a status line: NetworkLobby's LastInfo in red when it is set, otherwise the current Photon
 * client state as localized text in white. ReadableClientState builds a ClientState-to-text table
 * once in Awake through SWSNetworkManager.Localized, and Update rewrites the label every frame
 * from that table.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class Network_UpdateClientState : MonoBehaviour
    {
        /// <summary>
        /// May be left unassigned. Awake falls back to a Text on the same object, and UpdateInfo
        /// does nothing if there is still none.
        /// </summary>
        [SerializeField, Header("Can be null")]
        private Text TextNetworkStatus;
        /// <summary>
        /// Strings are looked up once at construction, and later calls return the stored text.
        /// </summary>
        public class ReadableClientState
        {
            private Dictionary<ClientState, string> m_dictClientState = new Dictionary<ClientState, string>();
            public ReadableClientState()
            {
                var r = Singleton<SWSNetworkManager>.shared;
                m_dictClientState[ClientState.PeerCreated] = r.Localized("ClientState.PeerCreated");
                m_dictClientState[ClientState.Authenticating] = r.Localized("ClientState.Authenticating");
                m_dictClientState[ClientState.Authenticated] = r.Localized("ClientState.Authenticated");
                m_dictClientState[ClientState.JoiningLobby] = r.Localized("ClientState.JoiningLobby");
                m_dictClientState[ClientState.JoinedLobby] = r.Localized("ClientState.JoinedLobby");
                m_dictClientState[ClientState.DisconnectingFromMasterServer] = r.Localized("ClientState.DisconnectingFromMasterServer");
                m_dictClientState[ClientState.ConnectingToGameServer] = r.Localized("ClientState.ConnectingToGameServer");
                m_dictClientState[ClientState.ConnectedToGameServer] = r.Localized("ClientState.ConnectedToGameServer");
                m_dictClientState[ClientState.Joining] = r.Localized("ClientState.Joining");
                m_dictClientState[ClientState.Joined] = r.Localized("ClientState.Joined");
                m_dictClientState[ClientState.Leaving] = r.Localized("ClientState.Leaving");
                m_dictClientState[ClientState.DisconnectingFromGameServer] = r.Localized("ClientState.DisconnectingFromGameServer");
                m_dictClientState[ClientState.ConnectingToMasterServer] = r.Localized("ClientState.ConnectingToMasterServer");
                m_dictClientState[ClientState.Disconnecting] = r.Localized("ClientState.Disconnecting");
                m_dictClientState[ClientState.Disconnected] = r.Localized("ClientState.Disconnected");
                m_dictClientState[ClientState.ConnectedToMasterServer] = r.Localized("ClientState.ConnectedToMasterServer");
                m_dictClientState[ClientState.ConnectingToNameServer] = r.Localized("ClientState.ConnectingToNameServer");
                m_dictClientState[ClientState.ConnectedToNameServer] = r.Localized("ClientState.ConnectedToNameServer");
                m_dictClientState[ClientState.DisconnectingFromNameServer] = r.Localized("ClientState.DisconnectingFromNameServer");
                m_dictClientState[ClientState.ConnectWithFallbackProtocol] = r.Localized("ClientState.ConnectWithFallbackProtocol");
            }
            /// <summary>
            /// A state with no entry gives an empty string, which blanks the label.
            /// </summary>
            public string GetReadableState(ClientState state)
            {
                if (m_dictClientState.TryGetValue(state, out var value))
                {
                    return value;
                }
                return "";
            }
        }
        /// <summary>
        /// Built in Awake rather than serialized by Unity.
        /// </summary>
        [NonSerialized]
        private ReadableClientState m_rcs;
        private NetworkLobby m_networklobby;
        private void Awake()
        {
            m_rcs = new ReadableClientState();
            if (null == TextNetworkStatus)
            {
                TextNetworkStatus = GetComponent<Text>();
            }
            // Can be null when there is no parent lobby; Update then only shows the client state.
            m_networklobby = GetComponentInParent<NetworkLobby>();
        }
        private void Update()
        {
            // A non-empty lobby message takes priority over the connection state.
            if (m_networklobby != null && !string.IsNullOrEmpty(m_networklobby.LastInfo))
            {
                UpdateInfo(m_networklobby.LastInfo, Color.red);
            }
            else
            {
                UpdateInfo(m_rcs.GetReadableState(PhotonNetwork.NetworkClientState), Color.white);
            }
        }
        protected void UpdateInfo(string info, Color c)
        {
            if (null == TextNetworkStatus) return;
            TextNetworkStatus.color = c;
            TextNetworkStatus.text = info;
        }
    }
}
