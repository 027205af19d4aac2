// The buildings with classes of their own that fight or fall: the trebuchet (Game/Units/Trebuchet), a
// machine that stands where it is built and throws a stone in a high arc at enemies and their buildings
// within 12; the arrow tower (Game/Building/Turret), whose shooters at its top loose arrows at enemies in
// reach; the road block (Game/Building/RoadBlock), one cell high, that drops when the building under it is
// gone; and the gate a troop builds (Game/Building/Gate_ConstructVersion, by AbilityGateConstruct), which
// falls with what lies under it and goes once broken.
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using Mivador.Weapon;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string TrebuchetPrefab = "Game/Units/Trebuchet";
        public const string TurretPrefab = "Game/Building/Turret";
        public const string RoadBlockPrefab = "Game/Building/RoadBlock";
        public const string BuiltGatePrefab = "Game/Building/Gate_ConstructVersion";

        static void RegisterBuildingUnits()
        {
            Network(TrebuchetPrefab, Trebuchet);
            Network(TurretPrefab, Turret);
            Network(RoadBlockPrefab, RoadBlock);
            Network(BuiltGatePrefab, BuiltGate);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityGateConstruct", GateConstruct);
        }

        // A machine that stays where it stands: its own agent does not move (the arrow tower's troop, a
        // building's, does not move either; the trebuchet's battle starts only in a troop that does).
        static GameObject Standing<TUnit>(string name, int hp, float damage) where TUnit : TroopUnitBuilding
        {
            var go = Machine<TUnit>(name, hp, damage);
            go.GetComponent<NavMeshAgent>().speed = 0;
            go.GetComponent<TUnit>().BuildingRadius = 1.25f;
            return go;
        }

        // The trebuchet: it turns to the nearest enemy (soldier or building) within 12 and throws a stone
        // high, which hurts all within 2 where it comes down.
        static GameObject Trebuchet()
        {
            var go = Standing<TroopUnitTrebuchet>("Trebuchet", 600, 100);
            go.transform.Find("Radar").GetComponent<TroopUnitDetectTargetsBase>().DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            var battle = Build.Object<TroopUnitBattle_Trebuchet>("Battle", go.transform.Find("BattleMgr"));
            battle.FirePos = Shooter(go, 12, 4f);
            battle.PrefabArrow = TrebuchetStone;
            battle.AttackInterval = 5;
            return go;
        }

        static GameObject s_TrebuchetStone;

        // The trebuchet's stone: a ball that bursts on the ground, setting those it hurts alight.
        static GameObject TrebuchetStone => s_TrebuchetStone != null ? s_TrebuchetStone : s_TrebuchetStone = Build.Prefab(() =>
        {
            var ball = Shot<SphereCollider>("TrebuchetStone");
            var go = ball.gameObject;
            ball.radius = 0.4f;
            go.AddComponent<WeaponTrebuchet>().PrefabParticle = Effect("Burning");
            return go;
        });

        // The arrow tower: five high, a shooter at each side of its top; it looses an arrow at a random enemy
        // within 12 every two seconds.
        static GameObject Turret()
        {
            var go = Standing<TroopUnitTurret>("Turret", 500, 20);
            var turret = go.GetComponent<TroopUnitTurret>();
            turret.BuildingHeight = 5;
            var obstacle = Build.Object<NavMeshObstacle>("Obstacle", go.transform);
            obstacle.size = new Vector3(2.5f, 5, 2.5f);
            turret.Obstacle = obstacle.gameObject;
            Build.Set(turret, "_ListAttackerPosition", AttackerPositions(go.transform));
            go.GetComponent<ItemInfo>().ListProperties.Add("Turret");
            go.transform.Find("Radar").GetComponent<TroopUnitDetectTargetsBase>().DetectRange = new Vector2(0, 12);
            var battle = Build.Object<TroopUnitBattle_Turret>("Battle", go.transform.Find("BattleMgr"));
            battle.PrefabArrow = Arrow;
            battle.FirePosRoot = Build.Object("Shooters", go.transform).transform;
            foreach (var side in new[] { Vector3.forward, Vector3.right, Vector3.back, Vector3.left })
            {
                var shooter = Build.Object("Shooter", battle.FirePosRoot).transform;
                shooter.localPosition = side + Vector3.up * 5;
                shooter.localRotation = Quaternion.LookRotation(side);
            }
            return go;
        }

        // Where attackers stand around a building of one cell: before each of its faces.
        static List<Transform> AttackerPositions(Transform building)
        {
            var list = new List<Transform>();
            foreach (var side in new[] { Vector3.forward, Vector3.right, Vector3.back, Vector3.left })
            {
                var at = Build.Object("AttackPos", building).transform;
                at.localPosition = side * 2.5f;
                list.Add(at);
            }
            return list;
        }

        // The road block: a building of one cell that blocks the way; stacked on a building that falls, it
        // drops by that building's height.
        static GameObject RoadBlock()
        {
            var block = BuildingBody<TroopUnitRoadBlock>("RoadBlock", 150, new Vector3(2.5f, 2.5f, 2.5f));
            var obstacle = Build.Object<NavMeshObstacle>("Obstacle", block.transform);
            obstacle.size = new Vector3(2.5f, 2.5f, 2.5f);
            block.Obstacle = obstacle.gameObject;
            Build.Set(block, "_ListAttackerPosition", AttackerPositions(block.transform));
            block.GetComponent<ItemInfo>().ListProperties.Add("RoadBlock");
            return block.gameObject;
        }

        // The gate a troop builds: the gate with its door, which falls with what lies under it and is gone
        // once broken.
        static GameObject BuiltGate() => Gate<TroopUnitBuildingGate_ConstructVersion>("Gate_ConstructVersion");

        // Builds a gate in ten seconds where the troop is sent, facing the way the preview is turned.
        static GameObject GateConstruct()
        {
            var a = Ability<TroopAbilityConstructBase>("AbilityGateConstruct", "Ability_GateConstruct");
            a.DataMaxCount = 1;
            Construction(a, "Gate", 10, () => Build.Object("Preview"), Resources.Load<GameObject>(BuiltGatePrefab));
            return a.gameObject;
        }
    }
}
