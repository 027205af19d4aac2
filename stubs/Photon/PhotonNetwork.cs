// Stand-in for Photon PUN 2: PhotonNetwork, run in one process against an offline room or the local master; nothing is opened.
using System;
using IEnumerator = System.Collections.IEnumerator;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Pun
{
    public enum RpcTarget
    {
        All = 0,
        Others = 1,
        AllViaServer = 5,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute
    {
    }

    public struct PhotonMessageInfo
    {
        public readonly Player Sender;
        public readonly PhotonView photonView;

        internal PhotonMessageInfo(Player sender, PhotonView view)
        {
            Sender = sender;
            photonView = view;
        }
    }

    public class ServerSettings
    {
        public AppSettings AppSettings = new AppSettings();
        public string DevRegion;
    }

    /// <summary>
    /// Offline mode answers at once, as PUN does: setting it connects, a join or create enters an
    /// offline room with this player as actor 1 and master client. Otherwise the client talks to the
    /// local master: each request is answered on a following frame, when the engine's frame hook
    /// dispatches the queue. RPCs and events whose receivers include this client come back to it.
    /// </summary>
    public static class PhotonNetwork
    {
        const int MAX_VIEW_IDS = 1000;

        static bool s_offlineMode;
        static Room s_offlineModeRoom;
        static AsyncOperation s_levelLoading;
        static float s_levelLoadingProgress;
        static int s_lastUsedViewSubId;

        static int s_connection;
        static readonly List<KeyValuePair<int, Action>> s_queue = new List<KeyValuePair<int, Action>>();
        static readonly List<object> s_callbackTargets = new List<object>();
        static readonly Dictionary<int, PhotonView> s_photonViewList = new Dictionary<int, PhotonView>();
        static readonly List<GameObject> s_instantiated = new List<GameObject>();
        static readonly Dictionary<Type, List<MethodInfo>> s_rpcMethods = new Dictionary<Type, List<MethodInfo>>();

        static PhotonNetwork()
        {
            EngineHost.Frame += Dispatch;
        }

        public static LoadBalancingClient NetworkingClient { get; } = new LoadBalancingClient();

        public static ServerSettings PhotonServerSettings { get; } = new ServerSettings();

        public static DefaultPool PrefabPool { get; } = new DefaultPool();

        public static string GameVersion { get; set; }

        #region State

        public static bool OfflineMode
        {
            get { return s_offlineMode; }
            set
            {
                if (value == s_offlineMode)
                {
                    return;
                }
                if (value && IsConnected)
                {
                    Debug.LogError("Can't start OFFLINE mode while connected!");
                    return;
                }
                s_offlineMode = value;
                if (s_offlineMode)
                {
                    LocalPlayer.ActorNumber = -1;
                    ForEachCallbacks(c => c.OnConnectedToMaster());
                }
                else
                {
                    if (s_offlineModeRoom != null)
                    {
                        LeftRoomCleanup(s_offlineModeRoom);
                    }
                    s_offlineModeRoom = null;
                }
            }
        }

        public static bool IsConnected
        {
            get { return OfflineMode || NetworkingClient.IsConnected; }
        }

        public static bool IsConnectedAndReady
        {
            get { return OfflineMode || NetworkingClient.IsConnectedAndReady; }
        }

        public static ClientState NetworkClientState
        {
            get
            {
                if (OfflineMode)
                {
                    return s_offlineModeRoom != null ? ClientState.Joined : ClientState.ConnectedToMasterServer;
                }
                return NetworkingClient.State;
            }
        }

        public static bool InRoom
        {
            get { return NetworkClientState == ClientState.Joined; }
        }

        public static bool InLobby
        {
            get { return NetworkingClient.InLobby; }
        }

        public static ServerConnection Server
        {
            get { return NetworkingClient.Server; }
        }

        /// <summary>The address the settings named; kept, never opened.</summary>
        public static string ServerAddress
        {
            get { return NetworkingClient.ServerAddress; }
        }

        public static Room CurrentRoom
        {
            get { return OfflineMode ? s_offlineModeRoom : NetworkingClient.CurrentRoom; }
        }

        public static Player LocalPlayer
        {
            get { return NetworkingClient.LocalPlayer; }
        }

        public static string NickName
        {
            get { return LocalPlayer.NickName; }
            set { LocalPlayer.NickName = value; }
        }

        public static bool IsMasterClient
        {
            get
            {
                if (OfflineMode)
                {
                    return true;
                }
                Room room = CurrentRoom;
                return room != null && room.MasterClientId == LocalPlayer.ActorNumber;
            }
        }

        public static Player MasterClient
        {
            get
            {
                if (OfflineMode)
                {
                    return LocalPlayer;
                }
                Room room = CurrentRoom;
                return room != null ? room.GetPlayer(room.MasterClientId) : null;
            }
        }

        /// <summary>The players of the room by actor number; empty outside a room.</summary>
        public static Player[] PlayerList
        {
            get
            {
                Room room = CurrentRoom;
                if (room == null)
                {
                    return new Player[0];
                }
                return room.Players.Values.OrderBy(p => p.ActorNumber).ToArray();
            }
        }

        /// <summary>Clients on the local master: this one while it is connected to it.</summary>
        public static int CountOfPlayers
        {
            get { return !OfflineMode && NetworkingClient.IsConnectedAndReady ? 1 : 0; }
        }

        /// <summary>Round trip to the master, which is in this process.</summary>
        public static int GetPing()
        {
            // Fixed at zero in this stub; PUN returns the measured round-trip time in
            // milliseconds.
            return 0;
        }

        public static float LevelLoadingProgress
        {
            get
            {
                if (s_levelLoading != null)
                {
                    s_levelLoadingProgress = s_levelLoading.progress;
                }
                else if (s_levelLoadingProgress > 0f)
                {
                    s_levelLoadingProgress = 1f;
                }
                return s_levelLoadingProgress;
            }
        }

        #endregion

        #region Connection and matchmaking

        public static bool ConnectUsingSettings()
        {
            return ConnectUsingSettings(PhotonServerSettings.AppSettings);
        }

        /// <summary>Connects to the local master; OnConnectedToMaster follows on a later frame.</summary>
        public static bool ConnectUsingSettings(AppSettings appSettings)
        {
            LoadBalancingClient client = NetworkingClient;
            if (client.IsConnected)
            {
                Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + client.State);
                return false;
            }
            if (OfflineMode)
            {
                OfflineMode = false;
                Debug.LogWarning("ConnectUsingSettings() disabled the offline mode. No longer offline.");
            }
            client.AppSettings = appSettings;
            client.ServerAddress = appSettings.Port != 0 ? appSettings.Server + ":" + appSettings.Port : appSettings.Server;
            client.State = ClientState.ConnectingToMasterServer;
            Enqueue(() =>
            {
                client.State = ClientState.ConnectedToMasterServer;
                client.Server = ServerConnection.MasterServer;
                LocalPlayer.UserId = client.AuthValues != null && !string.IsNullOrEmpty(client.AuthValues.UserId)
                    ? client.AuthValues.UserId : Guid.NewGuid().ToString();
                ForEachCallbacks(c => c.OnConnectedToMaster());
            });
            return true;
        }

        public static void Disconnect()
        {
            LoadBalancingClient client = NetworkingClient;
            if (OfflineMode)
            {
                OfflineMode = false;
                client.State = ClientState.Disconnected;
                ForEachCallbacks(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
                return;
            }
            if (!client.IsConnected)
            {
                return;
            }
            // Answers still on their way are dropped with the connection.
            s_connection++;
            client.State = ClientState.Disconnecting;
            Enqueue(() =>
            {
                if (client.CurrentRoom != null)
                {
                    LeftRoomCleanup(client.CurrentRoom);
                    client.CurrentRoom = null;
                }
                client.InLobby = false;
                client.State = ClientState.Disconnected;
                client.Server = ServerConnection.NameServer;
                ForEachCallbacks(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
            });
        }

        /// <summary>In the lobby the client gets OnJoinedLobby, then the list of rooms.</summary>
        public static bool JoinLobby()
        {
            LoadBalancingClient client = NetworkingClient;
            if (OfflineMode || client.Server != ServerConnection.MasterServer || !client.IsConnectedAndReady)
            {
                return false;
            }
            client.State = ClientState.JoiningLobby;
            Enqueue(() =>
            {
                client.InLobby = true;
                client.State = ClientState.JoinedLobby;
                ForEachCallbacks(c => c.OnJoinedLobby());
                List<RoomInfo> list = LocalMaster.RoomList();
                ForEachCallbacks(c => c.OnRoomListUpdate(list));
            });
            return true;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null)
        {
            if (OfflineMode)
            {
                return EnterOfflineRoom("CreateRoom", roomName, roomOptions);
            }
            return SendToMaster("CreateRoom", () =>
            {
                string name = string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName;
                if (LocalMaster.Find(name) != null)
                {
                    ReturnToMaster();
                    ForEachCallbacks(c => c.OnCreateRoomFailed(ErrorCode.GameIdAlreadyExists, "A game with the specified id already exist."));
                    return;
                }
                // Only OnJoinedRoom follows, from EnterRoom; PUN calls OnCreatedRoom before
                // OnJoinedRoom when the room was created.
                EnterRoom(LocalMaster.Create(name, roomOptions));
            });
        }

        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            if (OfflineMode)
            {
                return EnterOfflineRoom("JoinOrCreateRoom", roomName, roomOptions);
            }
            return SendToMaster("JoinOrCreateRoom", () =>
            {
                Room room = LocalMaster.Find(roomName);
                if (room == null)
                {
                    EnterRoom(LocalMaster.Create(roomName, roomOptions));
                }
                else
                {
                    JoinExisting(room);
                }
            });
        }

        public static bool JoinRoom(string roomName)
        {
            if (OfflineMode)
            {
                return EnterOfflineRoom("JoinRoom", roomName);
            }
            return SendToMaster("JoinRoom", () =>
            {
                Room room = LocalMaster.Find(roomName);
                if (room == null)
                {
                    ReturnToMaster();
                    ForEachCallbacks(c => c.OnJoinRoomFailed(ErrorCode.GameDoesNotExist, "Game does not exist"));
                    return;
                }
                JoinExisting(room);
            });
        }

        public static bool JoinRandomRoom()
        {
            if (OfflineMode)
            {
                return EnterOfflineRoom("JoinRandomRoom", "offline room");
            }
            return SendToMaster("JoinRandomRoom", () =>
            {
                Room room = LocalMaster.FindRandom();
                if (room == null)
                {
                    ReturnToMaster();
                    ForEachCallbacks(c => c.OnJoinRandomFailed(ErrorCode.NoRandomMatchFound, "No match found"));
                    return;
                }
                EnterRoom(room);
            });
        }

        /// <summary>
        /// Leaves the room; the objects this client instantiated in it are destroyed. Online the
        /// client is back on the master, with OnConnectedToMaster, two frames later.
        /// </summary>
        public static bool LeaveRoom()
        {
            if (OfflineMode)
            {
                if (s_offlineModeRoom != null)
                {
                    LeftRoomCleanup(s_offlineModeRoom);
                    s_offlineModeRoom = null;
                    // Only OnConnectedToMaster is called here; PUN also calls OnLeftRoom when the
                    // offline room is left.
                    ForEachCallbacks(c => c.OnConnectedToMaster());
                }
                return true;
            }
            LoadBalancingClient client = NetworkingClient;
            if (client.State != ClientState.Joined)
            {
                Debug.LogWarning("PhotonNetwork.CurrentRoom is null. You don't have to call LeaveRoom() when you're not in one. State: " + client.State);
                return false;
            }
            client.State = ClientState.Leaving;
            // No OnLeftRoom is ever raised on this path; PUN calls OnLeftRoom once the room is
            // left, before the client is back on the master.
            Enqueue(() =>
            {
                LeftRoomCleanup(client.CurrentRoom);
                client.CurrentRoom = null;
                client.Server = ServerConnection.MasterServer;
                client.State = ClientState.ConnectingToMasterServer;
                Enqueue(() =>
                {
                    client.State = ClientState.ConnectedToMasterServer;
                    ForEachCallbacks(c => c.OnConnectedToMaster());
                });
            });
            return true;
        }

        public static bool SetPlayerCustomProperties(Hashtable customProperties)
        {
            // A null table is passed on unchanged; in PUN, null means removing all of the local
            // player's custom properties.
            return LocalPlayer.SetCustomProperties(customProperties);
        }

        static bool EnterOfflineRoom(string operation, string roomName, RoomOptions options = null)
        {
            if (s_offlineModeRoom != null)
            {
                Debug.LogError(operation + " failed. In offline mode you still have to leave a room to enter another.");
                return false;
            }
            s_offlineModeRoom = new Room(roomName, true, options);
            LocalMaster.AddPlayer(s_offlineModeRoom, LocalPlayer);
            // Only OnJoinedRoom is called; PUN calls OnCreatedRoom before it when the offline room
            // comes from a create call.
            ForEachCallbacks(c => c.OnJoinedRoom());
            return true;
        }

        static bool SendToMaster(string operation, Action answer)
        {
            LoadBalancingClient client = NetworkingClient;
            if (client.Server != ServerConnection.MasterServer || !client.IsConnectedAndReady)
            {
                Debug.LogError(operation + " failed. Client is on " + client.Server + " (must be Master Server for matchmaking) and state " + client.State
                    + ". Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
                return false;
            }
            client.State = ClientState.Joining;
            Enqueue(answer);
            return true;
        }

        static void ReturnToMaster()
        {
            LoadBalancingClient client = NetworkingClient;
            client.State = client.InLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMasterServer;
        }

        static void JoinExisting(Room room)
        {
            if (!room.IsOpen)
            {
                ReturnToMaster();
                ForEachCallbacks(c => c.OnJoinRoomFailed(ErrorCode.GameClosed, "Game closed"));
            }
            else if (LocalMaster.IsFull(room))
            {
                ReturnToMaster();
                ForEachCallbacks(c => c.OnJoinRoomFailed(ErrorCode.GameFull, "Game full"));
            }
            else
            {
                EnterRoom(room);
            }
        }

        static void EnterRoom(Room room)
        {
            LoadBalancingClient client = NetworkingClient;
            client.InLobby = false;
            LocalMaster.AddPlayer(room, LocalPlayer);
            client.CurrentRoom = room;
            client.Server = ServerConnection.GameServer;
            client.State = ClientState.Joined;
            ForEachCallbacks(c => c.OnJoinedRoom());
        }

        #endregion

        #region Properties

        internal static Hashtable StringKeysOnly(Hashtable table)
        {
            var ret = new Hashtable();
            foreach (var pair in table)
            {
                if (pair.Key is string)
                {
                    ret[pair.Key] = pair.Value;
                }
            }
            return ret;
        }

        internal static void MergeProperties(Hashtable target, Hashtable changes)
        {
            foreach (var pair in changes)
            {
                if (pair.Value == null)
                {
                    target.Remove(pair.Key);
                }
                else
                {
                    target[pair.Key] = pair.Value;
                }
            }
        }

        internal static bool SetPlayerProperties(Player player, Hashtable props)
        {
            return ChangeInRoom(player.RoomReference, () =>
            {
                MergeProperties(player.CustomProperties, props);
                ForEachCallbacks(c => c.OnPlayerPropertiesUpdate(player, props));
            });
        }

        internal static bool SetRoomProperties(Room room, Hashtable props)
        {
            return ChangeInRoom(room, () =>
            {
                MergeProperties(room.CustomProperties, props);
                ForEachCallbacks(c => c.OnRoomPropertiesUpdate(props));
            });
        }

        /// <summary>An offline room changes at once; the master hands a change back to the clients in the room.</summary>
        static bool ChangeInRoom(Room room, Action change)
        {
            if (room.IsOffline)
            {
                change();
                return true;
            }
            if (NetworkingClient.CurrentRoom != room || NetworkingClient.State != ClientState.Joined)
            {
                return false;
            }
            Enqueue(() =>
            {
                if (NetworkingClient.CurrentRoom == room)
                {
                    change();
                }
            });
            return true;
        }

        #endregion

        #region Callbacks and the frame loop

        public static void AddCallbackTarget(object target)
        {
            if (target != null && !s_callbackTargets.Contains(target))
            {
                s_callbackTargets.Add(target);
            }
        }

        public static void RemoveCallbackTarget(object target)
        {
            s_callbackTargets.Remove(target);
        }

        /// <summary>Calls every registered target of the kind; those registered during the call wait for the next.</summary>
        internal static void ForEachTarget<T>(Action<T> call) where T : class
        {
            foreach (object target in s_callbackTargets.ToArray())
            {
                if (target is UnityEngine.Object o && o == null)
                {
                    continue;
                }
                if (target is T t)
                {
                    call(t);
                }
            }
        }

        static void ForEachCallbacks(Action<MonoBehaviourPunCallbacks> call)
        {
            ForEachTarget(call);
        }

        /// <summary>Work the master answers on a following frame.</summary>
        static void Enqueue(Action action)
        {
            s_queue.Add(new KeyValuePair<int, Action>(s_connection, action));
        }

        /// <summary>
        /// Once a frame (the engine's frame hook): runs the work queued before this frame, but for
        /// answers of a connection since closed. While a level loads the queue waits, as PUN pauses
        /// its message queue. What a failing callback leaves waits for the next frame.
        /// </summary>
        internal static void Dispatch()
        {
            if (s_levelLoading != null)
            {
                if (!s_levelLoading.isDone)
                {
                    return;
                }
                s_levelLoading = null;
            }
            if (s_queue.Count == 0)
            {
                return;
            }
            KeyValuePair<int, Action>[] batch = s_queue.ToArray();
            s_queue.Clear();
            for (int i = 0; i < batch.Length; i++)
            {
                if (batch[i].Key != s_connection)
                {
                    continue;
                }
                try
                {
                    batch[i].Value();
                }
                catch (Exception e)
                {
                    s_queue.InsertRange(0, batch.Skip(i + 1));
                    EngineLoop.Report(e);
                    return;
                }
            }
        }

        #endregion

        #region Scenes

        public static void LoadLevel(string levelName)
        {
            s_levelLoadingProgress = 0f;
            s_levelLoading = SceneManager.LoadSceneAsync(levelName);
        }

        #endregion

        #region Views, instantiation and RPCs

        public static PhotonView GetPhotonView(int viewID)
        {
            s_photonViewList.TryGetValue(viewID, out PhotonView view);
            return view != null ? view : null;
        }

        internal static void RegisterPhotonView(PhotonView view)
        {
            if (s_photonViewList.TryGetValue(view.ViewID, out PhotonView listed) && listed != view && listed != null)
            {
                Debug.LogError("PhotonView ID duplicate found: " + view.ViewID + ". New: " + view.name + " old: " + listed.name + ".");
            }
            s_photonViewList[view.ViewID] = view;
        }

        internal static void LocalCleanPhotonView(PhotonView view)
        {
            if (s_photonViewList.TryGetValue(view.ViewID, out PhotonView listed) && ReferenceEquals(listed, view))
            {
                s_photonViewList.Remove(view.ViewID);
            }
        }

        public static bool AllocateViewID(PhotonView view)
        {
            if (view.ViewID != 0)
            {
                Debug.LogError("AllocateViewID() can't be used for PhotonViews that already have a viewID. This view is: " + view.name);
                return false;
            }
            view.ViewID = AllocateViewID(LocalPlayer.ActorNumber);
            return true;
        }

        /// <summary>The next free id of the owner's range (owner × 1000 + 1..999).</summary>
        static int AllocateViewID(int ownerId)
        {
            int subId = s_lastUsedViewSubId;
            int offset = ownerId * MAX_VIEW_IDS;
            for (int i = 1; i < MAX_VIEW_IDS; i++)
            {
                subId = (subId + 1) % MAX_VIEW_IDS;
                if (subId == 0)
                {
                    continue;
                }
                int viewId = subId + offset;
                if (GetPhotonView(viewId) == null)
                {
                    s_lastUsedViewSubId = subId;
                    return viewId;
                }
            }
            throw new Exception(string.Format("AllocateViewID() failed. User {0} is out of viewIDs, as all are in use.", ownerId));
        }

        /// <summary>
        /// Builds the prefab through the prefab pool (Resources), gives its views ids and the data,
        /// activates it and calls OnPhotonInstantiate on the root's callbacks.
        /// </summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group = 0, object[] data = null)
        {
            if (CurrentRoom == null)
            {
                Debug.LogError("Can not Instantiate before the client joined/created a room. State: " + NetworkClientState);
                return null;
            }
            GameObject go = PrefabPool.Instantiate(prefabName, position, rotation);
            if (go == null)
            {
                return null;
            }
            PhotonView[] views = go.GetComponentsInChildren<PhotonView>(true);
            if (views.Length == 0)
            {
                Debug.LogError("PhotonNetwork.Instantiate() can only instantiate objects with a PhotonView component. This prefab does not have one: " + prefabName);
                PrefabPool.Destroy(go);
                return null;
            }
            // The group argument is never used in this stub; PUN also gives it to each view as its
            // interest group.
            foreach (PhotonView view in views)
            {
                view.ResetViewID();
                view.InstantiationData = data;
                view.ViewID = AllocateViewID(LocalPlayer.ActorNumber);
            }
            s_instantiated.Add(go);
            go.SetActive(true);
            var info = new PhotonMessageInfo(LocalPlayer, views[0]);
            foreach (IPunInstantiateMagicCallback callback in go.GetComponents<IPunInstantiateMagicCallback>())
            {
                callback.OnPhotonInstantiate(info);
            }
            return go;
        }

        /// <summary>Destroys the view's object; in a room only its owner (or the master client for the room's objects) may.</summary>
        public static void Destroy(PhotonView targetView)
        {
            if (targetView == null)
            {
                Debug.LogError("Destroy(targetPhotonView) failed, cause targetPhotonView is null.");
                return;
            }
            GameObject go = targetView.gameObject;
            if (InRoom && !targetView.IsMine)
            {
                Debug.LogError("Failed to 'network-remove' GameObject. Client is neither owner nor MasterClient: " + go.name);
                return;
            }
            foreach (PhotonView view in go.GetComponentsInChildren<PhotonView>(true))
            {
                LocalCleanPhotonView(view);
            }
            s_instantiated.Remove(go);
            PrefabPool.Destroy(go);
        }

        /// <summary>This player leaves the room; the objects this client instantiated in it go.</summary>
        static void LeftRoomCleanup(Room room)
        {
            LocalMaster.RemovePlayer(room, LocalPlayer);
            foreach (GameObject go in s_instantiated)
            {
                if (go != null)
                {
                    PrefabPool.Destroy(go);
                }
            }
            s_instantiated.Clear();
        }

        internal static void TransferOwnership(PhotonView view, int newOwnerId)
        {
            Player previousOwner = view.Owner;
            Player previousController = view.Controller;
            view.OwnerActorNr = newOwnerId;
            if (!InRoom)
            {
                return;
            }
            Deliver(() =>
            {
                ForEachTarget<IPunOwnershipCallbacks>(c => c.OnOwnershipTransfered(view, previousOwner));
                Player controller = view.Controller;
                if (controller != previousController)
                {
                    view.ControllerChanged(controller, previousController);
                }
            });
        }

        /// <summary>At once in offline mode; otherwise what comes back through the master, on a following frame.</summary>
        static void Deliver(Action action)
        {
            if (OfflineMode)
            {
                action();
            }
            else
            {
                Enqueue(action);
            }
        }

        /// <summary>
        /// Runs the RPC here when its target includes this client: All at once, AllViaServer when
        /// the master hands it back. Others has no one else to reach.
        /// </summary>
        internal static void RPC(PhotonView view, string methodName, RpcTarget target, object[] parameters)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                Debug.LogError("RPC method name cannot be null or empty.");
                return;
            }
            if (!IsConnected)
            {
                Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!");
                return;
            }
            if (CurrentRoom == null)
            {
                Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all.");
                return;
            }
            if (view.ViewID < 1)
            {
                Debug.LogError("Illegal view ID:" + view.ViewID + " method: " + methodName + " GO:" + view.gameObject.name);
            }
            if (target == RpcTarget.Others)
            {
                return;
            }
            Player sender = LocalPlayer;
            object[] args = (object[])PhotonPeer.Transfer(parameters ?? new object[0]);
            if (target == RpcTarget.All)
            {
                ExecuteRpc(view, methodName, args, sender);
            }
            else
            {
                Deliver(() => ExecuteRpc(view, methodName, args, sender));
            }
        }

        static void ExecuteRpc(PhotonView view, string methodName, object[] args, Player sender)
        {
            if (view == null)
            {
                Debug.LogWarning("Received RPC \"" + methodName + "\" for a PhotonView that does not exist any more.");
                return;
            }
            var info = new PhotonMessageInfo(sender, view);
            int found = 0;
            foreach (MonoBehaviour mb in view.GetComponents<MonoBehaviour>())
            {
                if (mb == null)
                {
                    continue;
                }
                foreach (MethodInfo method in RpcMethods(mb.GetType()))
                {
                    if (method.Name != methodName)
                    {
                        continue;
                    }
                    object[] callArgs = MatchArguments(method.GetParameters(), args, info);
                    if (callArgs == null)
                    {
                        continue;
                    }
                    found++;
                    object result = method.Invoke(mb, callArgs);
                    if (result is IEnumerator routine)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
            if (found == 0)
            {
                Debug.LogError("PhotonView with ID " + view.ViewID + " has no (non-static) method \"" + methodName + "\" marked with the [PunRPC] property that takes "
                    + args.Length + " argument(s): " + string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name)));
            }
        }

        /// <summary>The arguments for the method, with a trailing PhotonMessageInfo when it takes one; null when they do not fit.</summary>
        static object[] MatchArguments(ParameterInfo[] ps, object[] args, PhotonMessageInfo info)
        {
            bool withInfo = ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo);
            if (ps.Length != args.Length && !withInfo)
            {
                return null;
            }
            var callArgs = new object[ps.Length];
            for (int i = 0; i < args.Length; i++)
            {
                Type type = ps[i].ParameterType;
                object arg = args[i];
                if (arg != null && !type.IsInstanceOfType(arg))
                {
                    if (!type.IsEnum || Enum.GetUnderlyingType(type) != arg.GetType())
                    {
                        return null;
                    }
                    arg = Enum.ToObject(type, arg);
                }
                callArgs[i] = arg;
            }
            if (withInfo)
            {
                callArgs[ps.Length - 1] = info;
            }
            return callArgs;
        }

        /// <summary>The [PunRPC] methods of a type and its bases, an overridden method once.</summary>
        static List<MethodInfo> RpcMethods(Type type)
        {
            if (s_rpcMethods.TryGetValue(type, out List<MethodInfo> list))
            {
                return list;
            }
            list = new List<MethodInfo>();
            var seen = new HashSet<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.IsDefined(typeof(PunRPC), true) && seen.Add(m.GetBaseDefinition()))
                    {
                        list.Add(m);
                    }
                }
            }
            s_rpcMethods[type] = list;
            return list;
        }

        #endregion

        #region Events

        /// <summary>
        /// An event whose receivers include this client comes back to the IOnEventCallback targets:
        /// at once offline, on a following frame through the master.
        /// </summary>
        public static bool RaiseEvent(byte eventCode, object eventContent, RaiseEventOptions raiseEventOptions, SendOptions sendOptions)
        {
            if (!OfflineMode && (!InRoom || eventCode >= 200))
            {
                Debug.LogWarning("RaiseEvent(" + eventCode + ") failed. Your event is not being sent! Check if your are in a Room and the eventCode must be less than 200 (0..199).");
                return false;
            }
            RaiseEventOptions options = raiseEventOptions ?? RaiseEventOptions.Default;
            // Only Receivers is checked in this stub, so anything not aimed at Others comes back
            // here; PUN delivers only to the receivers the options name, such as the master client
            // alone or a list of target actors.
            if (options.Receivers == ReceiverGroup.Others)
            {
                return true;
            }
            var ev = new EventData { Code = eventCode, Sender = LocalPlayer.ActorNumber, CustomData = PhotonPeer.Transfer(eventContent) };
            Deliver(() => ForEachTarget<IOnEventCallback>(c => c.OnEvent(ev)));
            return true;
        }

        #endregion
    }
}
