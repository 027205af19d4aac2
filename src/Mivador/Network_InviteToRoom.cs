/*
 * Joins the room named by a pending invite and hands the result to the room page. TryJoinRoom
 * shows this object, requests the join and clears the room ID so it is used only once. On success
 * the room's "SceneID" sets the map and NextPage is shown; on failure the client disconnects.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
namespace Mivador
{
    public class Network_InviteToRoom : MonoBehaviourPunCallbacks
    {
        public GameObject NextPage;

        public void TryJoinRoom()
        {
            if (Singleton<SWSNetworkManager>.shared.IsInviteRoomIDValid)
            {
                gameObject.SetActive(true);
                PhotonNetwork.JoinRoom(Singleton<SWSNetworkManager>.shared.InviteInfo.RoomID);
                Singleton<SWSNetworkManager>.shared.InviteInfo.RoomID = string.Empty;
            }


        }

        public override void OnJoinedRoom()
        {
            var comRoom = NextPage.GetComponent<Network_Room>();
            comRoom.ShouldCreateRoom = false;

            var curRoom = PhotonNetwork.CurrentRoom;
            curRoom.CustomProperties.TryGetValue("SceneID", out var mapName);
            comRoom.MapInfo = Share<MapInfoMgr>.shared[(string)mapName];
            Singleton<SWSNetworkManager>.shared.CurMapInfo = comRoom.MapInfo;

            gameObject.SetActive(false);
            NextPage.SetActive(true);

            // Called directly because NextPage was inactive when this callback was dispatched.
            comRoom.OnJoinedRoom();
            gameObject.SetActive(false);
        }

        public override void OnJoinRoomFailed(short returnCode, string message)
        {
            gameObject.SetActive(false);
            // If NetworkLobby's retry flag is set, this disconnect leads to a reconnect.
            PhotonNetwork.Disconnect();
        }

        public override void OnDisconnected(DisconnectCause cause)
        {
            gameObject.SetActive(false);
        }
    }
}
