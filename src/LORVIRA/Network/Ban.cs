/*
 * Keeps the set of banned nicknames and syncs it over Photon. BanPlayer raises a base64 protobuf
 * event to all players. HandleBan, called from Chat.OnEvent, applies that event only when it comes
 * from the master client.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using ProtoBuf;
using Convert = System.Convert;

namespace LORVIRA.Network
{
    public static class Ban
    {
        public static IEnumerable<string> Players => players;
        public static void Clear() => players.Clear();
        public static void HandleBan(EventData ev)
        {
            // The payload must be a base64 string; anything else is ignored.
            if (!(ev.CustomData is string base64))
                return;
            var master = PhotonNetwork.MasterClient;
            // Only the master client's events count, so a ban sent by any other player changes no
            // list, the sender's included.
            if (master == null || ev.Sender != master.ActorNumber)
                return;

            using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
            {
                var message = Serializer.Deserialize<Message>(ms);
                if (message.Ban)
                    players.Add(message.PlayerName);
                else
                    players.Remove(message.PlayerName);
            }
        }
        public static void BanPlayer(string nickName, bool ban)
        {
            var banMessage = new Message
            {
                PlayerName = nickName,
                Ban = ban
            };
            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, banMessage);
                var customData = Convert.ToBase64String(ms.ToArray());
                var options = new RaiseEventOptions
                {
                    Receivers = ReceiverGroup.All
                };
                // ReceiverGroup.All includes the sender, so the master's own list is updated
                // through the same HandleBan path as everyone else's.
                PhotonNetwork.RaiseEvent(Chat.CodeBan, customData, options, SendOptions.SendReliable);
            }
        }
        public static bool IsPlayerBannnd(string nickName) => players.Contains(nickName);
        public static string GetBannedWarning()
        {
            var suffix = LocalizeUtil.Suffix;
            return LocalizeUtil.GetLocalized("UI_Element", suffix, "KeyText", "Message_Ban");
        }

        /// <summary>
        /// Static and keyed by nickname; Chat empties it when it is destroyed.
        /// </summary>
        static readonly HashSet<string> players = new HashSet<string>();

        [ProtoContract]
        class Message
        {
            [ProtoMember(1)]
            public string PlayerName;
            [ProtoMember(2)]
            public bool Ban;
        }
    }
}
