// The castle of the siege level ("Siege", Level 3 of the first campaign: take the castle), behind the
// enemy's wall: its main gate beside the wall (open for a while at the start, kept open once the wall
// is broken or the city entered, made firm when the wall falls), the city behind it (a player's troop
// entering it opens the keep's gate), the keep (destroyed, the castle is taken and the game ends) with
// its gate the waves come out of, and the keep's hall (a player's troop in it wins). The player's
// supplies are what the level protects: losing them loses it. A barricade before the gate goes and the
// deploy zone hides when the battle starts (the zone comes back on a reset).
using Mivador;
using Mivador.BattleScene;
using Mivador.LevelDesign;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static readonly Vector3 MainGatePosition = new Vector3(7.5f, 0, 0);
        public static readonly Vector3 CityPosition = new Vector3(7.5f, 0, 5);
        public static readonly Vector3 KeepGatePosition = new Vector3(10, 0, 20);
        public static readonly Vector3 KeepPosition = new Vector3(10, 0, 25);
        public static readonly Vector3 KeepHallPosition = new Vector3(20, 0, 25);
        public static readonly Vector3 SuppliesPosition = new Vector3(5, 0, -17.5f);

        static void CastleSetPieces()
        {
            var castle = Build.Object("Castle");
            castle.AddComponent<GameSuccessFailure>();
            castle.AddComponent<SetTimeScaleOnGameStart>();
            // The castle's side is a party of the battle.
            castle.AddComponent<GameWinLost_RegisterGroupToMgr>().ConditionTroopTeam = EnemyGroup;

            var main = Gate("MainGate", MainGatePosition);
            var open = main.gameObject.AddComponent<BattleSceneMainGateOpen>();
            open.Anim = main.GateAnim;
            open.Gate = main;
            main.gameObject.AddComponent<MainGateAfterWallBreak>();

            var city = Build.Object<BoxCollider>("City", castle.transform);
            city.transform.position = CityPosition;
            city.isTrigger = true;
            city.size = new Vector3(10, 4, 5);
            city.gameObject.AddComponent<BattleScenePlayerEnterCity>().Msg = "City";

            var keepGate = Gate("KeepGate", KeepGatePosition);
            var inner = keepGate.gameObject.AddComponent<InnerGate>();
            inner.WallBreak = true;
            inner.ListArea.Add("City");

            // The keep: taken when it falls.
            var keep = Prefabs.BuildingBody<TroopUnitBuilding>("Keep", 500, new Vector3(5, 5, 5));
            keep.transform.position = KeepPosition;
            keep.GroupID = EnemyGroup;
            keep.TroopUnitType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            keep.gameObject.AddComponent<CastleHPMonitor>();
            // Its fall loses the castle's side the level (the player's wins it).
            var fallen = Build.Object<GameWinLost_Building>("KeepFallen", keep.transform);
            fallen.IsWin = false;
            fallen.ConditionTroopTeam = EnemyGroup;
            // Its footprint for the troops that come at it (as the wall's).
            Prefabs.StillAgent(keep.gameObject, 2.5f);

            // The waves: a troop out of the keep's gate to the city square half a minute into the
            // battle and another a minute in; from a minute and a half on, a growing garrison in the keep.
            var waves = Build.Object<GameTroopSpawn>("Waves", castle.transform);
            waves.transform.position = KeepGatePosition + new Vector3(0, 0, 1);
            waves.DoorAnimator = keepGate.GateAnim;
            var square = Build.Object("Square", castle.transform).transform;
            square.position = CityPosition;
            foreach (var at in new[] { 30f, 60f })
                waves.ListData.Add(new GameTroopSpawnData { Timer = at, Data = Resources.Load<TroopData>("Game/TroopData/Troop_Spear"), Destination = square, UnitCountOverride = 6 });
            var garrison = Build.Object<GamePeriodicTroopSpawn>("Garrison", castle.transform);
            garrison.transform.position = KeepPosition + new Vector3(0, 0, 5);
            garrison.Delay = 90;
            garrison.Interval = 30;
            garrison.ListData.Add(new GamePeriodicTroopSpawn.GamePeriodicTroopSpawnData { Data = Resources.Load<TroopData>("Game/TroopData/Troop_Spear"), UnitCount = 4, UnitCountIncrement = new Vector2Int(1, 2) });

            // The keep's hall: a player's troop that reaches it wins.
            var hall = Build.Object<BoxCollider>("KeepHall", castle.transform);
            hall.transform.position = KeepHallPosition;
            hall.isTrigger = true;
            hall.size = new Vector3(4, 4, 4);
            hall.gameObject.AddComponent<TroopEnterTriggerDetect>().triggerInfo = new ItemTriggerInfo(hall.gameObject, "KeepHall", 0, 0, KeepHallPosition, hall.size);
            var entered = Build.Object<GameWinLost_TroopEnterTrigger>("HallTaken", castle.transform);
            entered.TargetTriggerID = "KeepHall";
            entered.MinumTroopCount = 1;

            // The player's supplies, which the enemy goes for and whose loss loses the level.
            var supplies = Prefabs.BuildingBody<TroopUnitBuilding>("Supplies", 200, new Vector3(2.5f, 2, 2.5f));
            supplies.transform.position = SuppliesPosition;
            supplies.TroopUnitType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            Build.Object<GameWinLost_Building>("SuppliesLost", supplies.transform).IsWin = false;
            castle.AddComponent<PlayerProtectionTargetList>().ListTargets.Add(supplies);

            var barricade = Build.Object<BattleSceneDestroyAfterGameStart>("Barricade");
            barricade.transform.position = MainGatePosition + new Vector3(0, 0, -2.5f);
            var zone = Build.Object<BattleSceneDisableAfterGameStart>("DeployZone");
            zone.transform.position = DeployPosition;
            Build.Object<BattleSceneEnableAfterGameReset>("DeployZoneBack", castle.transform).ControlObjects.Add(zone.gameObject);

            // Its postern, with the state machine of its guard (Scenes/Siege.Postern.cs).
            Postern(castle.transform);
        }

        // A gate of the castle (the enemy's).
        static TroopUnitBuildingGate Gate(string name, Vector3 position)
        {
            var gate = Object.Instantiate(Resources.Load<GameObject>(Prefabs.GatePrefab)).GetComponent<TroopUnitBuildingGate>();
            gate.name = name;
            gate.transform.position = position;
            gate.GroupID = EnemyGroup;
            return gate;
        }
    }
}
