// The troop and unit prefabs the battle code instantiates by Resources path: the troop template that
// carries a formation (Game/Troop/Assist/...), and one plain soldier body per kind of fighting
// (melee, ranged, artillery) under the unit and hero names the troop data gives (Game/Units/...).
using System.Collections.Generic;
using Mivador;
using Mivador.AnimationEvent;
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
            EngineHost.RegisterPrefab("Game/Units/Unit_Bow", () => Archer("Unit_Bow", false));
            EngineHost.RegisterPrefab("Game/Units/Hero_Bow", () => Archer("Hero_Bow", true));
            EngineHost.RegisterPrefab("Game/CursorData/CursorDataProvider", BuildCursorDataProvider);
            EngineHost.RegisterPrefab("SoundEffect/UnitSoundPlayer", () => Build.Object<UnitPlaySound>("UnitSoundPlayer").gameObject);
            EngineHost.RegisterPrefab("Game/Effect/UI/AbilityHold_Range_Indicator_When_SelectTroop", BuildHoldRangeIndicator);
            // The scene-wide values and relays of a battle (coins per player, network calls).
            EngineHost.RegisterPrefab("Game/Units/NetworkSceneVariableSet", () => Build.Object<NetworkSceneVariableSet>("NetworkSceneVariableSet").gameObject);
            EngineHost.RegisterPrefab("Game/Units/NetworkSceneAssist", () =>
            {
                var go = Build.Object("NetworkSceneAssist");
                go.AddComponent<PhotonView>();
                go.AddComponent<NetworkSceneAssistCurrent>().ListPrefab = new List<GameObject>();
                return go;
            });
        }

        // The ring a selected troop shows around the place it holds: a scaled ring, or a small mark
        // for the smallest radius.
        static GameObject BuildHoldRangeIndicator()
        {
            var go = Build.Object("AbilityHold_Range_Indicator_When_SelectTroop");
            Build.Set(go.AddComponent<AbilityHold_Range_Indicator_When_SelectTroop>(), "ListRenders", new List<Renderer>());
            var rings = go.AddComponent<GameObjectActiveSwitch>();
            rings.ListObjects.Add(Build.Object("Ring", go.transform));
            rings.ListObjects.Add(Build.Object("Small", go.transform));
            return go;
        }

        // The cursors a unit shows over the ground and its targets, one set for each kind of unit
        // (the cursor images are art, so blank), and the map editor's.
        static GameObject BuildCursorDataProvider()
        {
            var go = Build.Object("CursorDataProvider");
            foreach (var type in new[] { TroopUnit.TroopUnitTypeEnum.MELEE, TroopUnit.TroopUnitTypeEnum.RANGE, TroopUnit.TroopUnitTypeEnum.SIEGE })
                Build.Object<TroopUnitCursorData>(type.ToString(), go.transform).UnitType = type;
            Build.Object<MapEditCursorData>("Editor", go.transform);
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

        // An archer: draws (the left-hand aim) and looses arrows from its fire point.
        static GameObject Archer(string name, bool hero)
        {
            var go = Body<TroopUnitArcher>(name, HeroKeys.HeroType.Bow, hero, hero ? 300 : 80, hero ? 30 : 20);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.RANGE;
            var aim = go.AddComponent<ArcherAnimationEvent>();
            aim.IKLeftHand = Build.Object("LeftHand", go.transform).transform;
            aim.IKRightHand = Build.Object("RightHand", go.transform).transform;
            var battle = Build.Object<TroopUnitBattle_Archer>("Battle", go.transform.Find("BattleMgr"));
            battle.FirePos = Build.Object("FirePos", go.transform).transform;
            battle.FirePos.localPosition = new Vector3(0, 1.4f, 0.3f);
            battle.PrefabArrow = Arrow;
            return go;
        }

        static GameObject s_Arrow;

        // The arrow: a body that flies under gravity (slowed by the wind), its shaft collider, and
        // what it leaves stuck in the ground.
        static GameObject Arrow => s_Arrow != null ? s_Arrow : s_Arrow = Build.Prefab(() =>
        {
            var go = Build.Object("Arrow");
            go.layer = Layers.Attack;
            var body = go.AddComponent<Rigidbody>();
            var shaft = go.AddComponent<BoxCollider>();
            shaft.size = new Vector3(0.05f, 0.05f, 0.6f);
            go.AddComponent<WindageSim>();
            var arrow = go.AddComponent<WeaponArrow>();
            arrow.ArrowRigidbody = body;
            arrow.ArrowCollider = shaft;
            arrow.PrefabArrowDeathBody = Build.Prefab(() => Build.Object("ArrowInGround"));
            return go;
        });
    }
}
