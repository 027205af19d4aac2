// The field level's buildings with classes of their own: by the player's deploy point a market, where the
// squads near it buy the battle's goods, and the player's hospital, its door facing the field; to the east
// of its machines the player's arrow tower 10 before enemy archers, and the player's trebuchet 10 before an
// enemy wall with the enemy's road block on top of it (which drops onto the ground when the wall is brought
// down) and archers beside it.
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static readonly Vector3 FieldTurretPosition = new Vector3(65, 0, -7.5f);
        public static readonly Vector3 FieldTrebuchetPosition = new Vector3(85, 0, -7.5f);
        public static readonly Vector3 FieldWallPosition = new Vector3(85, 0, 2.5f);
        public static readonly Vector3 FieldMarketPosition = new Vector3(2.5f, 0, -12.5f);
        public static readonly Vector3 FieldHospitalPosition = new Vector3(10, 0, -15);

        static void FieldBuildings()
        {
            FieldSpawn("Market", "Market", FieldMarketPosition, SWSNetworkManager.shared.LocalPlayerGroupID);
            FieldSpawn("Hospital", "Hospital", FieldHospitalPosition, SWSNetworkManager.shared.LocalPlayerGroupID);

            FieldSpawn("PlayerTurret", "Turret", FieldTurretPosition, SWSNetworkManager.shared.LocalPlayerGroupID);
            FieldSpawn("EnemyBowBeforeTurret", "Bow", FieldTurretPosition + new Vector3(0, 0, 10), EnemyGroup);
            FieldSpawn("PlayerTrebuchet", "Trebuchet", FieldTrebuchetPosition, SWSNetworkManager.shared.LocalPlayerGroupID);
            var wall = Object.Instantiate(Resources.Load<GameObject>(Prefabs.WallPrefab));
            wall.name = "EnemyWall";
            wall.transform.position = FieldWallPosition;
            wall.GetComponent<TroopUnit>().GroupID = EnemyGroup;
            FieldSpawn("EnemyBowBesideWall", "Bow", FieldWallPosition + new Vector3(-5, 0, 0), EnemyGroup);
            var block = Object.Instantiate(Resources.Load<GameObject>(Prefabs.RoadBlockPrefab));
            block.name = "EnemyRoadBlock";
            block.transform.position = FieldWallPosition + Vector3.up * GameUtility.GridSize.y;
            block.GetComponent<TroopUnit>().GroupID = EnemyGroup;
        }
    }
}
