/*
 * Per-group player resources, currently only coins, kept as networked scene values under
 * "PlayerResource_Group_" followed by the group ID. Each public call reads the group's item,
 * changes one field and writes the whole item back. A negative group ID stands for the local
 * player's group.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using Mivador.Core;
using ProtoBuf;
namespace Mivador
{
    public class InGamePlayerResourcesMgr
    {
        /// <summary>
        /// Protobuf-encoded resource record, registered with Photon as custom type 1 so it can be
        /// sent as a network value.
        /// </summary>
        [ProtoBuf.ProtoContract]
        public class PlayerResourceItem
        {
            [ProtoBuf.ProtoMember(1)]
            public int Coin;
            static PlayerResourceItem()
            {
                ExitGames.Client.Photon.PhotonPeer.RegisterType(typeof(PlayerResourceItem), 1, Serialize, Deserialize);
            }
            static byte[] Serialize(object customObject)
            {
                return ProtoBufUtil.ToBinary<PlayerResourceItem>(customObject as PlayerResourceItem);
            }
            static object Deserialize(byte[] serializedCustomObject)
            {
                return ProtoBufUtil.FromBinary<PlayerResourceItem>(serializedCustomObject);
            }
        }
        public static readonly string PlayerResourceKeyPrefix = "PlayerResource_Group_";
        static System.Collections.Generic.Dictionary<EnumResourceType, System.Action<int>> _dictOnValueChange;
        public enum EnumResourceType
        {
            Coin,
        }
        static string GetPlayerKey(int playerGroupID)
        {
            return PlayerResourceKeyPrefix + playerGroupID;
        }
        static void SetPlayerResource(PlayerResourceItem item, int playerGroupID = -1)
        {
            if (playerGroupID < 0)
            {
                playerGroupID = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            }
            if (null != item)
            {
                NetworkSceneAssistCurrent.current.Internal_Pun_SetNetworkValue(GetPlayerKey(playerGroupID), item);
            }
        }
        /// <summary>
        /// A group with no stored record reads as a fresh item with zero coins. That default is not
        /// stored until a setter writes it.
        /// </summary>
        static PlayerResourceItem GetPlayerResource(int playerGroupID = -1)
        {
            if (playerGroupID < 0)
            {
                playerGroupID = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            }
            var item = NetworkSceneVariableSet.current.TryGet<PlayerResourceItem>(GetPlayerKey(playerGroupID));
            if (item == null)
            {
                item = new PlayerResourceItem();
            }
            return item;
        }

        public static int GetPlayerResource(EnumResourceType resourceType, int playerGroupID = -1)
        {
            var item = GetPlayerResource(playerGroupID);
            switch (resourceType)
            {
                case EnumResourceType.Coin:
                    return item.Coin;
            }
            // Resource types without a case read as 0.
            return 0;
        }
        /// <summary>
        /// Adds val to the current amount, so a negative val spends; for example, 10 coins plus 5
        /// stores 15. The read and the write are separate calls.
        /// </summary>
        public static void PlayerGainResource(int playerGroupID, EnumResourceType resourceType, int val)
        {
            var item = GetPlayerResource(playerGroupID);
            switch (resourceType)
            {
                case EnumResourceType.Coin:
                    item.Coin += val; break;
            }
            SetPlayerResource(item, playerGroupID);
        }

        /// <summary>
        /// Overwrites the amount outright, unlike PlayerGainResource.
        /// </summary>
        public static void SetPlayerResource(EnumResourceType resourceType, int val, int playerGroupID = -1)
        {
            var item = GetPlayerResource(playerGroupID);
            switch (resourceType)
            {
                case EnumResourceType.Coin:
                    item.Coin = val; break;
            }
            SetPlayerResource(item, playerGroupID);
        }
    }
}
