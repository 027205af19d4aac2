// The field level ("Field"): the battle scene with a troop of every type that has its own classes on
// each side, pair by pair within reach of each other, the player's ram before the enemy's gate, its other
// machines before archers, and the shield bearers who man the ram and the ballista.
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string FieldLevel = "Field";

        // The player's troops, one of each type, and the enemies across from them, one of each type too.
        public static readonly (string player, string enemy)[] FieldPairs =
        {
            ("Spear", "Flail"), ("Knight", "CrossBow"), ("KnightSpear", "HorseArcher"), ("Flail", "Spear"),
            ("Hunk", "TwoHandedSword"), ("TwoHandedSword", "ThrowingAxe"), ("TwoHandedHammer", "Knight"),
            ("ThrowingAxe", "HeavyArmor"), ("CrossBow", "Hunk"), ("HorseArcher", "KnightSpear"), ("Viking", "HunkStone"),
            ("HeavyArmor", "TwoHandedHammer"), ("HunkStone", "Viking"),
        };
        // The kinds only levels hold, in a row of their own well behind the player's line and deploy point: the
        // enemy kinds of their own (Prefabs/Units.Enemies.cs), each across from a second troop of a player's type,
        // and the second shield bearers (ShieldV2) across from flail men.
        public static readonly (string player, string enemy)[] FieldLevelKinds =
        {
            ("TwoHandedSword", "EnemyCrossBow"), ("Viking", "EnemyViking"), ("CrossBow", "EnemyHunk"), ("Flail", "EnemyArcher"),
            ("ShieldV2", "Flail"),
        };
        public static readonly Vector3 FieldGatePosition = new Vector3(45, 0, 5);
        // The player's other machines, beside the pairs, each 10 before archers it shoots at.
        public static readonly (string machine, float x)[] FieldMachines = { ("Ballista", 36), ("Cannon", -60), ("CatapultViking", -90) };

        static void RegisterField() => EngineHost.RegisterScene(FieldLevel, () =>
        {
            BuildBattle();
            for (int i = 0; i < FieldPairs.Length; i++)
            {
                float x = -30 + i * 4.5f;
                FieldSpawn("Player" + FieldPairs[i].player, FieldPairs[i].player, new Vector3(x, 0, -3), SWSNetworkManager.shared.LocalPlayerGroupID);
                FieldSpawn("Enemy" + FieldPairs[i].enemy, FieldPairs[i].enemy, new Vector3(x, 0, 3), EnemyGroup);
            }
            for (int i = 0; i < FieldLevelKinds.Length; i++)
            {
                float x = -50 + i * 8f;
                FieldSpawn("Player" + FieldLevelKinds[i].player, FieldLevelKinds[i].player, new Vector3(x, 0, -23), SWSNetworkManager.shared.LocalPlayerGroupID);
                FieldSpawn("Enemy" + FieldLevelKinds[i].enemy, FieldLevelKinds[i].enemy, new Vector3(x, 0, -17), EnemyGroup);
            }
            FieldSpawn("EnemyGate", "Gate", FieldGatePosition, EnemyGroup);
            FieldSpawn("PlayerRam", "Ram", FieldGatePosition + new Vector3(0, 0, -2.5f), SWSNetworkManager.shared.LocalPlayerGroupID);
            foreach (var (machine, x) in FieldMachines)
            {
                FieldSpawn("Player" + machine, machine, new Vector3(x, 0, -7), SWSNetworkManager.shared.LocalPlayerGroupID);
                FieldSpawn("EnemyBowBefore" + machine, "Bow", new Vector3(x, 0, 3), EnemyGroup);
            }
            // The shield bearers who man the ram and the ballista when sent to them.
            FieldSpawn("PlayerRamCrew", "Shield", FieldGatePosition + new Vector3(0, 0, -9), SWSNetworkManager.shared.LocalPlayerGroupID);
            FieldSpawn("PlayerBallistaCrew", "Shield", new Vector3(39, 0, -11), SWSNetworkManager.shared.LocalPlayerGroupID);
            FieldBuildings(); // the market, hospital, arrow tower, trebuchet and road block (Scenes/Battle.Field.Buildings.cs)
            // The ground a thrown raider lands on and stands up.
            GameObject.Find("Ground").AddComponent<ItemInfo>().UnitID = "Ground";
        });

        static void FieldSpawn(string name, string type, Vector3 position, int group)
        {
            var spawn = Build.Object<TroopSpawn>(name);
            spawn.transform.position = position;
            spawn.transform.rotation = Quaternion.LookRotation(group == EnemyGroup ? Vector3.back : Vector3.forward);
            spawn.Data = Resources.Load<TroopData>("Game/TroopData/Troop_" + type);
            spawn.GroupID = group;
            spawn.Test = true;
        }
    }
}
