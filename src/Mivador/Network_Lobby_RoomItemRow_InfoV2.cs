/*
 * Holds one lobby room row: the Photon room, its displayed columns, its password hash and whether
 * the room list still contains it.
 */
using Photon.Realtime;

namespace Mivador
{
    public class Network_Lobby_RoomItemRow_InfoV2
    {
        public RoomInfo RoomInfo;
        public string Creator;
        public Network_MapInfo_Json MapInfo;
        public int PlayerCount, MaxPlayerCount;
        public string PswMd5;
        /// <summary>
        /// Any stored hash marks the room as locked; a null or empty value means it is open.
        /// </summary>
        public bool IsRoomLocked => !string.IsNullOrEmpty(PswMd5);
        public bool Existing = true;

        public bool CanJoinRoom()
        {
            return NetworkLobby.CanJoinRoom(RoomInfo);
        }
    }
}
