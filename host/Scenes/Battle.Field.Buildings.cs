// The field level's buildings by the player's deploy point: a market, where the squads near it buy
// the battle's goods.
using Mivador;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static readonly Vector3 FieldMarketPosition = new Vector3(2.5f, 0, -12.5f);

        static void FieldBuildings()
        {
            FieldSpawn("Market", "Market", FieldMarketPosition, SWSNetworkManager.shared.LocalPlayerGroupID);
        }
    }
}
