// The field level's buildings by the player's deploy point: a market, where the squads near it buy
// the battle's goods, and the player's hospital, its door facing the field.
using Mivador;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static readonly Vector3 FieldMarketPosition = new Vector3(2.5f, 0, -12.5f);
        public static readonly Vector3 FieldHospitalPosition = new Vector3(10, 0, -15);

        static void FieldBuildings()
        {
            FieldSpawn("Market", "Market", FieldMarketPosition, SWSNetworkManager.shared.LocalPlayerGroupID);
            FieldSpawn("Hospital", "Hospital", FieldHospitalPosition, SWSNetworkManager.shared.LocalPlayerGroupID);
        }
    }
}
