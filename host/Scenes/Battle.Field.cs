// The field level ("Field"): the battle scene with a troop of every type that has its own classes on
// each side, pair by pair within reach of each other, and the player's ram before the enemy's gate.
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
        // The enemy kinds of their own (Prefabs/Units.Enemies.cs), each across from a second troop of a player's
        // type, in a row of their own well behind the player's line and deploy point.
        public static readonly (string player, string enemy)[] FieldEnemyKinds =
        {
            ("TwoHandedSword", "EnemyCrossBow"), ("Viking", "EnemyViking"), ("HeavyArmor", "EnemyHunk"), ("Flail", "EnemyArcher"),
        };
        public static readonly Vector3 FieldGatePosition = new Vector3(45, 0, 5);

        static void RegisterField() => EngineHost.RegisterScene(FieldLevel, () =>
        {
            BuildBattle();
            for (int i = 0; i < FieldPairs.Length; i++)
            {
                float x = -30 + i * 4.5f;
                FieldSpawn("Player" + FieldPairs[i].player, FieldPairs[i].player, new Vector3(x, 0, -3), SWSNetworkManager.shared.LocalPlayerGroupID);
                FieldSpawn("Enemy" + FieldPairs[i].enemy, FieldPairs[i].enemy, new Vector3(x, 0, 3), EnemyGroup);
            }
            for (int i = 0; i < FieldEnemyKinds.Length; i++)
            {
                float x = -48 + i * 9f;
                FieldSpawn("Player" + FieldEnemyKinds[i].player, FieldEnemyKinds[i].player, new Vector3(x, 0, -23), SWSNetworkManager.shared.LocalPlayerGroupID);
                FieldSpawn("Enemy" + FieldEnemyKinds[i].enemy, FieldEnemyKinds[i].enemy, new Vector3(x, 0, -17), EnemyGroup);
            }
            FieldSpawn("EnemyGate", "Gate", FieldGatePosition, EnemyGroup);
            FieldSpawn("PlayerRam", "Ram", FieldGatePosition + new Vector3(0, 0, -2.5f), SWSNetworkManager.shared.LocalPlayerGroupID);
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
