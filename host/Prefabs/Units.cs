// The troop and unit prefabs the battle code instantiates by Resources path: the troop template that
// carries a formation (Game/Troop/Assist/...), and one plain soldier body per kind of fighting
// (melee, ranged, artillery) under the unit and hero names the troop data gives (Game/Units/...).
using Mivador;
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string TroopTemplate = "Game/Troop/Assist/Troop-Bolt-Template";

        static void RegisterUnits()
        {
            EngineHost.RegisterPrefab(TroopTemplate, BuildTroop);
            EngineHost.RegisterPrefab("Game/Troop/Assist/Troop-PlayMaker-Template", BuildTroop);
            foreach (var key in new[] { HeroKeys.HeroType.Shield, HeroKeys.HeroType.Spear, HeroKeys.HeroType.Knight })
            {
                var k = key;
                EngineHost.RegisterPrefab("Game/Units/Unit_" + k, () => Melee("Unit_" + k, k, false));
                EngineHost.RegisterPrefab("Game/Units/Hero_" + k, () => Melee("Hero_" + k, k, true));
            }
            EngineHost.RegisterPrefab("Game/CursorData/CursorDataProvider", BuildCursorDataProvider);
            EngineHost.RegisterPrefab("SoundEffect/UnitSoundPlayer", () => Build.Object<UnitPlaySound>("UnitSoundPlayer").gameObject);
        }

        // The cursors a unit shows over the ground and its targets, one set for each kind of unit
        // (the cursor images are art, so blank).
        static GameObject BuildCursorDataProvider()
        {
            var go = Build.Object("CursorDataProvider");
            foreach (var type in new[] { TroopUnit.TroopUnitTypeEnum.MELEE, TroopUnit.TroopUnitTypeEnum.RANGE, TroopUnit.TroopUnitTypeEnum.SIEGE })
                Build.Object<TroopUnitCursorData>(type.ToString(), go.transform).UnitType = type;
            return go;
        }

        // The troop: the formation anchor with its own agent, a radar for the enemies around it, and
        // a view for the network.
        static GameObject BuildTroop()
        {
            var go = Build.Object("Troop");
            go.AddComponent<PhotonView>();
            var agent = go.AddComponent<NavMeshAgent>();
            agent.speed = 3f;
            agent.radius = 0.4f;
            go.AddComponent<Troop>();
            Build.Object<TroopRadar>("Radar", go.transform);
            return go;
        }

        // A soldier: agent, body (kinematic until knocked down), hit volume on "Reveal" that picking
        // and weapons find, health, animator, and the battle component under its manager.
        static GameObject Body<TUnit>(string name, HeroKeys.HeroType key, bool hero, int hp, float damage) where TUnit : TroopUnit
        {
            var go = Build.Object(name);
            go.layer = Layers.Reveal;
            go.AddComponent<PhotonView>();
            var agent = go.AddComponent<NavMeshAgent>();
            agent.speed = 3f;
            agent.radius = 0.3f;
            go.AddComponent<Rigidbody>().isKinematic = true;
            var body = go.AddComponent<CapsuleCollider>();
            body.radius = 0.3f;
            body.height = 1.8f;
            body.enabled = false;
            go.AddComponent<Animator>();
            go.AddComponent<ItemInfo>();
            go.AddComponent<UnitEventHandlerDefault>();
            go.AddComponent<UnitHealthDefault>().UnitHP = hp;
            go.AddComponent<UnitPathFinding>();
            var unit = go.AddComponent<TUnit>();
            Build.Set(unit, "_troopUnitKey", key);
            unit.DefaultDamage = damage;

            var hit = Build.Object<CapsuleCollider>("HitVolume", go.transform);
            hit.gameObject.layer = Layers.Reveal;
            hit.isTrigger = true;
            hit.radius = 0.3f;
            hit.height = 1.8f;
            hit.transform.localPosition = new Vector3(0, 0.9f, 0);
            hit.gameObject.AddComponent<TroopUnitRevealBase>();

            var radar = Build.Object<TroopUnitDetectTargetsBase>("Radar", go.transform);
            radar.DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;
            Build.Object<TroopUnitActionMgr>("Actions", go.transform);
            Build.Object<TroopUnitBattleMgr>("BattleMgr", go.transform);
            return go;
        }

        static GameObject Melee(string name, HeroKeys.HeroType key, bool hero)
        {
            var go = Body<TroopUnitMelee>(name, key, hero, hero ? 400 : 100, hero ? 40 : 25);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.MELEE;
            Build.Object<TroopUnitBattle_Shield>("Battle", go.transform.Find("BattleMgr"));
            return go;
        }
    }
}
