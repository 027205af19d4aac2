/*
 * Connects to a Photon server whose address and port come from Photon.txt in StreamingAssets, then
 * handles joining rooms for mobile multiplayer. Start runs CoConnect. Once the client is connected
 * and ready, CoJoinRandomRoom asks to join any room, and OnJoinRandomFailed creates a GUID-named
 * room when no match exists. OnJoinedRoom switches SWSNetworkManager to multiplayer, publishes the
 * local group ID and a random nickname as player custom properties, and rebuilds the scene's
 * network assist. Destroying the component or quitting the application disconnects.
 */
using System.Collections;
using ExitGames.Client.Photon;
using Mivador;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Networking;

namespace LORVIRA.Mobile.Multiplayer {
[DisallowMultipleComponent]
public class MobileNetworkMgr : MonoBehaviourPunCallbacks
{
    void Start() {
        StartCoroutine(CoConnect());
    }

    private IEnumerator CoConnect() {
        var path = System.IO.Path.Combine(Application.streamingAssetsPath, "Photon.txt");
        // Fails if Photon.txt is missing from StreamingAssets; the connection is never attempted
        // then.
        string json;
        // A path containing "://" is a URL rather than a file path, so it is fetched with
        // UnityWebRequest; on any request error the coroutine logs and ends without connecting.
        if (path.Contains("://")) {
            using (var request = UnityWebRequest.Get(path)) {
                yield return request.SendWebRequest();
                if (!string.IsNullOrEmpty(request.error)) {
                    Debug.LogError($"Failed to read {path}: {request.error}");
                    yield break;
                }
                json = request.downloadHandler.text;
            }
        }
        else {
            json = System.IO.File.ReadAllText(path);
        }
        // The parsed Server and Port are passed as the connection settings, with UseNameServer set
        // to true.
        var model = JsonUtility.FromJson<CustomPhotonServerInfo>(json);
        PhotonNetwork.ConnectUsingSettings(new AppSettings {
            Server = model.Server,
            Port = model.Port,
            UseNameServer = true
        });
    }

    public void Register(SelectableValidator validator) {
        if (validator) {
            // The registered predicate reports true only while this client is inside a Photon
            // room.
            validator.Register(() => PhotonNetwork.InRoom);
        }
    }

    public override void OnConnectedToMaster() {
        Debug.Log($"Connected to {PhotonNetwork.Server}: {PhotonNetwork.ServerAddress}");
    }

    public IEnumerator CoJoinRandomRoom() {
        while (!PhotonNetwork.IsConnectedAndReady) yield return null;
        var result = PhotonNetwork.JoinRandomRoom();
        Debug.Log($"Join Random Room: {result}");
    }

    public override void OnJoinedRoom() {
        ChangeNickName();
        Debug.Log($"Joined room: {PhotonNetwork.CurrentRoom.Name}");
        Singleton<SWSNetworkManager>.shared.PlayMode = SWSNetworkManager.NetworkPlayMode.MultiPlayers;
        // Publishes the local group ID as a custom property of the local player, so other clients
        // in the room can read it.
        Singleton<SWSNetworkManager>.shared.WritePlayerGroupID2CustomProperties(PhotonNetwork.LocalPlayer, Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);
        // The scene's network assist was made before the room, as a local copy: make it again as the room's.
        if (NetworkSceneAssistCurrent.current != null) DestroyImmediate(NetworkSceneAssistCurrent.current.gameObject);
        NetworkSceneAssistCurrent.Create();
    }

    private void ChangeNickName() {
        // Random.Range with int bounds excludes the maximum, so names run P0 to P255, e.g. P17;
        // two players can draw the same name. It is stored as the custom property "NickName", not
        // through PhotonNetwork.NickName.
        var nickName = $"P{UnityEngine.Random.Range(0, 256)}";
        var hashtable = new ExitGames.Client.Photon.Hashtable();
        hashtable.Add("NickName", nickName);
        var result = PhotonNetwork.SetPlayerCustomProperties(hashtable);
        if (result == false) Debug.LogError($"Failed to set nick name: {nickName}");
    }

    public override void OnJoinRandomFailed(short returnCode, string message) {
        // Only the no-match case creates a room, and the GUID name makes a clash with an existing
        // room unlikely; every other code is just logged.
        if (returnCode == ErrorCode.NoRandomMatchFound) {
            PhotonNetwork.CreateRoom(System.Guid.NewGuid().ToString());
        }
        else {
            Debug.LogError($"Failed to join random room. Code: {returnCode}. Error: {message}");
        }
    }

    public override void OnDisconnected(DisconnectCause cause) {
        Debug.LogError($"Disconnected from server: {cause}");
    }

    public override void OnPlayerEnteredRoom(Player newPlayer) {
        Debug.Log($"Enter Room: {newPlayer}");
    }

    public override void OnPlayerLeftRoom(Player otherPlayer) {
        Debug.Log($"Left Room: {otherPlayer}");
    }

    void OnDestroy() {
        // Disconnecting here and in OnApplicationQuit covers both a scene change and an app exit.
        PhotonNetwork.Disconnect();
    }

    void OnApplicationQuit() {
        PhotonNetwork.Disconnect();
    }
}
}
