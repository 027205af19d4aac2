// Stand-in for Photon Realtime: players, rooms, settings, states and the client that PhotonNetwork drives.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Pun;

namespace Photon.Realtime
{
    public class Player
    {
        internal Player(string nickName, int actorNumber, bool isLocal)
        {
            NickName = nickName;
            ActorNumber = actorNumber;
            IsLocal = isLocal;
        }

        internal Room RoomReference;

        public int ActorNumber { get; internal set; }

        public bool IsLocal { get; }

        /// <summary>
        /// Setting the name only stores it here, even for the local player in a room; Photon
        /// Realtime also sends a local player's new name to the others in the room.
        /// </summary>
        public string NickName { get; set; }

        public string UserId { get; internal set; }

        public object TagObject;

        public Hashtable CustomProperties { get; } = new Hashtable();

        public bool IsMasterClient
        {
            get { return RoomReference != null && RoomReference.MasterClientId == ActorNumber; }
        }

        /// <summary>
        /// Outside a room the values are kept at once. In an offline room they are kept and
        /// OnPlayerPropertiesUpdate is called at once; in a room of the local master both happen
        /// when the master hands the change back, on a following frame. A null value removes its key.
        /// </summary>
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            if (propertiesToSet == null || propertiesToSet.Count == 0)
            {
                return false;
            }
            Hashtable props = PhotonNetwork.StringKeysOnly(propertiesToSet);
            if (RoomReference == null)
            {
                PhotonNetwork.MergeProperties(CustomProperties, props);
                return true;
            }
            return PhotonNetwork.SetPlayerProperties(this, props);
        }

        public override string ToString()
        {
            return string.Format("#{0:00} '{1}'", ActorNumber, NickName);
        }
    }

    public class RoomInfo
    {
        internal RoomInfo(string name)
        {
            Name = name;
        }

        /// <summary>A copy as the lobby lists it.</summary>
        internal RoomInfo(Room room)
        {
            Name = room.Name;
            playerCount = room.PlayerCount;
            MaxPlayers = room.MaxPlayers;
            IsOpen = room.IsOpen;
            IsVisible = room.IsVisible;
            foreach (var pair in room.CustomProperties)
            {
                CustomProperties[pair.Key] = pair.Value;
            }
        }

        int playerCount;

        public bool RemovedFromList;

        public string Name { get; }

        public Hashtable CustomProperties { get; } = new Hashtable();

        public virtual int PlayerCount { get { return playerCount; } }

        /// <summary>0 means no limit.</summary>
        public int MaxPlayers { get; internal set; }

        public bool IsOpen { get; set; } = true;

        public bool IsVisible { get; internal set; } = true;
    }

    public class Room : RoomInfo
    {
        internal Room(string name, bool offline, RoomOptions options = null) : base(name)
        {
            IsOffline = offline;
            if (options != null)
            {
                MaxPlayers = options.MaxPlayers;
                if (options.CustomRoomProperties != null)
                {
                    foreach (var pair in PhotonNetwork.StringKeysOnly(options.CustomRoomProperties))
                    {
                        CustomProperties[pair.Key] = pair.Value;
                    }
                }
            }
        }

        internal readonly bool IsOffline;

        internal int MasterClientId;

        internal int LastActorNumber;

        public Dictionary<int, Player> Players { get; } = new Dictionary<int, Player>();

        public override int PlayerCount { get { return Players.Count; } }

        internal Player GetPlayer(int actorNumber)
        {
            return Players.TryGetValue(actorNumber, out Player p) ? p : null;
        }

        /// <summary>
        /// In an offline room the values are kept and OnRoomPropertiesUpdate is called at once; in a
        /// room of the local master both happen on a following frame. A null value removes its key.
        /// </summary>
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            if (propertiesToSet == null || propertiesToSet.Count == 0)
            {
                return false;
            }
            return PhotonNetwork.SetRoomProperties(this, PhotonNetwork.StringKeysOnly(propertiesToSet));
        }
    }

    public class RoomOptions
    {
        public byte MaxPlayers;

        public Hashtable CustomRoomProperties;

        public string[] CustomRoomPropertiesForLobby;
    }

    public class TypedLobby
    {
        public static readonly TypedLobby Default = new TypedLobby();
    }

    /// <summary>Where to connect. The values are kept; nothing is opened.</summary>
    public class AppSettings
    {
        public string AppIdRealtime;
        public string FixedRegion;
        public bool UseNameServer = true;
        public string Server;
        public int Port;
    }

    public enum CustomAuthenticationType : byte
    {
        Custom = 0,
        Steam = 1,
    }

    public class AuthenticationValues
    {
        public CustomAuthenticationType AuthType { get; set; }

        public string UserId { get; set; }

        /// <summary>The parameters would go to the authentication service, which does not run here.</summary>
        public void AddAuthParameter(string key, string value)
        {
        }
    }

    public enum DisconnectCause
    {
        None,
        MaxCcuReached,
        DisconnectByClientLogic,
    }

    public enum ClientState
    {
        PeerCreated,
        Authenticating,
        Authenticated,
        JoiningLobby,
        JoinedLobby,
        DisconnectingFromMasterServer,
        ConnectingToGameServer,
        ConnectedToGameServer,
        Joining,
        Joined,
        Leaving,
        DisconnectingFromGameServer,
        ConnectingToMasterServer,
        Disconnecting,
        Disconnected,
        ConnectedToMasterServer,
        ConnectingToNameServer,
        ConnectedToNameServer,
        DisconnectingFromNameServer,
        ConnectWithFallbackProtocol,
    }

    public enum ServerConnection
    {
        MasterServer,
        GameServer,
        NameServer,
    }

    public enum ReceiverGroup : byte
    {
        Others = 0,
        All = 1,
    }

    public class RaiseEventOptions
    {
        public static readonly RaiseEventOptions Default = new RaiseEventOptions();

        public ReceiverGroup Receivers;
    }

    public static class EventCode
    {
        public const byte Leave = 254;
    }

    public static class ErrorCode
    {
        public const int GameIdAlreadyExists = 32766;
        public const int GameDoesNotExist = 32758;
        public const int NoRandomMatchFound = 32760;
        public const int GameClosed = 32764;
        public const int GameFull = 32765;
    }

    public interface IOnEventCallback
    {
        void OnEvent(EventData photonEvent);
    }

    /// <summary>The client's side of the connection: its state, its player and its room.</summary>
    public class LoadBalancingClient
    {
        public AuthenticationValues AuthValues { get; set; }

        internal ClientState State = ClientState.PeerCreated;
        internal ServerConnection Server = ServerConnection.NameServer;
        internal string ServerAddress;
        internal AppSettings AppSettings;
        internal bool InLobby;
        internal Room CurrentRoom;
        internal readonly Player LocalPlayer = new Player(string.Empty, -1, true);

        internal bool IsConnected
        {
            get { return State != ClientState.PeerCreated && State != ClientState.Disconnected; }
        }

        /// <summary>
        /// Only these three states count as ready in this stub. Photon Realtime counts every state
        /// that is not connecting, disconnecting, authenticating, joining or leaving, so it also
        /// treats states such as ConnectedToNameServer, ConnectedToGameServer or Authenticated as
        /// ready.
        /// </summary>
        internal bool IsConnectedAndReady
        {
            get
            {
                return State == ClientState.ConnectedToMasterServer || State == ClientState.JoinedLobby
                    || State == ClientState.Joined;
            }
        }
    }
}
