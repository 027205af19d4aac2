// Stand-in for Photon's cloud: the local master that this process connects to. It keeps the rooms made in this process; nothing is opened.
using System.Collections.Generic;

namespace Photon.Realtime
{
    internal static class LocalMaster
    {
        static readonly List<Room> s_rooms = new List<Room>();

        internal static Room Find(string name)
        {
            return s_rooms.Find(r => r.Name == name);
        }

        internal static Room Create(string name, RoomOptions options = null)
        {
            var room = new Room(name, false, options);
            s_rooms.Add(room);
            return room;
        }

        /// <summary>The first open, visible room with a free place.</summary>
        internal static Room FindRandom()
        {
            return s_rooms.Find(r => r.IsOpen && r.IsVisible && !IsFull(r));
        }

        internal static bool IsFull(Room room)
        {
            return room.MaxPlayers > 0 && room.PlayerCount >= room.MaxPlayers;
        }

        /// <summary>A player enters: it gets the room's next actor number; the first is master client.</summary>
        internal static void AddPlayer(Room room, Player player)
        {
            player.ActorNumber = ++room.LastActorNumber;
            player.RoomReference = room;
            room.Players[player.ActorNumber] = player;
            if (room.MasterClientId == 0)
            {
                room.MasterClientId = player.ActorNumber;
            }
        }

        /// <summary>A player leaves; a room left empty is closed.</summary>
        internal static void RemovePlayer(Room room, Player player)
        {
            room.Players.Remove(player.ActorNumber);
            player.RoomReference = null;
            player.ActorNumber = -1;
            if (room.Players.Count == 0)
            {
                s_rooms.Remove(room);
            }
        }

        /// <summary>The rooms the lobby lists.</summary>
        internal static List<RoomInfo> RoomList()
        {
            var list = new List<RoomInfo>();
            foreach (var room in s_rooms)
            {
                if (room.IsVisible)
                {
                    list.Add(new RoomInfo(room));
                }
            }
            return list;
        }
    }
}
