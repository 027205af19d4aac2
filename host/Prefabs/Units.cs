// The troop and unit prefabs the battle code instantiates by Resources path: the troop template that
// carries a formation (Game/Troop/Assist/...), and the soldier bodies of the shield bearers, archers,
// catapult and the mobile prototype's flag man under the unit and hero names the troop data gives
// (Game/Units/...); the other types are in Units.Infantry.cs and Units.Machines.cs.
using Mivador;
using Mivador.AnimationEvent;
using Mivador.Weapon;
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
            Network(TroopTemplate, BuildTroop);
            Network("Game/Troop/Assist/Troop-PlayMaker-Template", BuildTroop);
            foreach (var key in new[] { HeroKeys.HeroType.Shield })
            {
                var k = key;
                Network("Game/Units/Unit_" + k, () => Melee("Unit_" + k, k, false));
                Network("Game/Units/Hero_" + k, () => Melee("Hero_" + k, k, true));
            }
            Network("Game/Units/Unit_Bow", () => Archer("Unit_Bow", false));
            Network("Game/Units/Hero_Bow", () => Archer("Hero_Bow", true));
            Network("Game/Units/Catapult", Catapult);
            RegisterInfantry();
            RegisterMachines();
            Network("Game/Units/FlagMan", FlagMan);
            EngineHost.RegisterPrefab("Game/CursorData/CursorDataProvider", BuildCursorDataProvider);
            EngineHost.RegisterPrefab("SoundEffect/UnitSoundPlayer", () => Build.Object<UnitPlaySound>("UnitSoundPlayer").gameObject);
            EngineHost.RegisterPrefab("Game/Effect/UI/AbilityHold_Range_Indicator_When_SelectTroop", BuildHoldRangeIndicator);
            // The scene-wide values and relays of a battle (coins per player, network calls).
            EngineHost.RegisterPrefab("Game/Units/NetworkSceneVariableSet", () => Build.Object<NetworkSceneVariableSet>("NetworkSceneVariableSet").gameObject);
            Network("Game/Units/NetworkSceneAssist", () =>
            {
                var go = Build.Object("NetworkSceneAssist");
                go.AddComponent<PhotonView>();
                go.AddComponent<NetworkSceneAssistCurrent>();
                return go;
            });
        }

        // A prefab the code instantiates over the network in multiplayer (PhotonNetwork.Instantiate by
        // its Resources path, which it carries, as remote clients load it by that address).
        static void Network(string path, System.Func<GameObject> build) => EngineHost.RegisterPrefab(path, () =>
        {
            var go = build();
            go.AddComponent<NetworkLocation>().Location = path;
            return go;
        });

        // The ring a selected troop shows around the place it holds: a scaled ring, or a small mark
        // for the smallest radius.
        static GameObject BuildHoldRangeIndicator()
        {
            var go = Build.Object("AbilityHold_Range_Indicator_When_SelectTroop");
            go.AddComponent<AbilityHold_Range_Indicator_When_SelectTroop>();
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
        // a view for the network (the enemy archers' troop is of its own kind).
        static GameObject BuildTroop() => BuildTroop<Troop>();
        static GameObject BuildTroop<TTroop>() where TTroop : Troop
        {
            var go = Build.Object("Troop");
            go.AddComponent<PhotonView>();
            var agent = go.AddComponent<NavMeshAgent>();
            agent.speed = 3f;
            agent.radius = 0.4f;
            go.AddComponent<TTroop>();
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
            agent.agentTypeID = ProjectSettings.CommonAgent;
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
            unit.IsSupportKnockDown = true;
            // What killing it earns (the troop data gives the same to troops it builds itself).
            unit.UnitKillCoin = hero ? 20 : 2;
            unit.UnitKillExp = hero ? 50 : 5;

            var hit = Build.Object<CapsuleCollider>("HitVolume", go.transform);
            hit.gameObject.layer = Layers.Reveal;
            hit.isTrigger = true;
            hit.radius = 0.3f;
            hit.height = 1.8f;
            hit.transform.localPosition = new Vector3(0, 0.9f, 0);
            hit.gameObject.AddComponent<TroopUnitRevealBase>();
            // Its skinned mesh (blank: nothing is drawn), which burning and panic effects attach to.
            Build.Object<SkinnedMeshRenderer>("Mesh", go.transform);

            var radar = Build.Object<TroopUnitDetectTargetsBase>("Radar", go.transform);
            radar.DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;
            Build.Object<TroopUnitActionMgr>("Actions", go.transform);
            Build.Object<TroopUnitBattleMgr>("BattleMgr", go.transform);
            // The coins its death pays pop up over the one who killed it.
            var coins = Build.Object<TroopUnitPopMsgOnGiveRes>("CoinBubble", go.transform);
            coins.ResType = InGamePlayerResourcesMgr.EnumResourceType.Coin;
            coins.PopNotification = false;
            Flammable(go);
            Marks(go);
            return go;
        }

        static GameObject Melee(string name, HeroKeys.HeroType key, bool hero)
        {
            var go = Body<TroopUnitShield>(name, key, hero, hero ? 400 : 100, hero ? 40 : 25);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.MELEE;
            ShieldInHand(go.GetComponent<TroopUnitShield>());
            var battle = Build.Object<TroopUnitBattle_Shield>("Battle", go.transform.Find("BattleMgr"));
            // The sword's reach, which a possessed soldier's swing checks.
            var sword = Build.Object<TroopUnitWeaponDetection>("Sword", go.transform);
            sword.transform.localPosition = new Vector3(0, 1, 0.8f);
            sword.WeaponType = TroopUnit.TroopUnitTypeEnum.MELEE;
            sword.DetectionRadius = 0.8f;
            sword.WeaponDetectionDelay = 0.3f;
            Build.Set(battle, "MeeleWeaponDetection", sword);
            return go;
        }

        // The flag man the mobile prototype's army follows: he carries the flag and fights close.
        static GameObject FlagMan()
        {
            var go = Body<TroopUnit_FlagMan>("FlagMan", HeroKeys.HeroType.Undefine, true, 300, 20);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.MELEE;
            Build.Object<TroopUnitBattle_FlagMan>("Battle", go.transform.Find("BattleMgr"));
            return go;
        }

        // An archer: draws (the left-hand aim), holds steady and looses arrows from its fire point.
        static GameObject Archer(string name, bool hero)
        {
            var go = Body<TroopUnitArcher>(name, HeroKeys.HeroType.Bow, hero, hero ? 300 : 80, hero ? 30 : 20);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.RANGE;
            Sight(go, 12);
            var steady = SteadyDraw(go);
            var aim = go.AddComponent<ArcherAnimationEvent>();
            aim.IKLeftHand = Build.Object("LeftHand", go.transform).transform;
            aim.IKRightHand = Build.Object("RightHand", go.transform).transform;
            var battle = Build.Object<TroopUnitBattle_Archer>("Battle", go.transform.Find("BattleMgr"));
            Build.Set(battle, "steady_attack_event", steady);
            // The kick a possessed archer gives in place of a shot.
            Build.Set(battle, "MeeleWeaponDetection", Reach(go, "Kick", 0.7f, 0.5f));
            battle.FirePos = Build.Object("FirePos", go.transform).transform;
            battle.FirePos.localPosition = new Vector3(0, 1.4f, 0.3f);
            battle.PrefabArrow = Arrow;
            // An aimed arrow starts at the bow, not offset from it in FirePos's space.
            Build.Set(battle, "cross_hair_firepos_fix", Vector3.zero);
            return go;
        }

        // The relay of a bowman's draw clip, which a possessed archer's (or horse archer's, or crossbowman's) aim waits on: drawn,
        // held steady (where it stops while the aim is held), and done after the shot and its cool down (0.3 s at most).
        static UnitAnimationSteadyAttackEvent SteadyDraw(GameObject go)
        {
            var animator = go.GetComponent<Animator>();
            EngineHost.AddClipEvent(animator, "Attack", "PreAttack", 0.2f);
            EngineHost.AddClipEvent(animator, "Attack", "Steady", 0.6f);
            EngineHost.AddClipEvent(animator, "Attack", "AfterAttack", 1.0f);
            return go.AddComponent<UnitAnimationSteadyAttackEvent>();
        }

        // A catapult: a machine (its own troop of one) that a troop on foot mans from two seats; it
        // throws stones of its ammo at enemies 8 to 12 away, one loaded stone at a time.
        static GameObject Catapult()
        {
            var go = Machine<TroopUnitCatapult>("Catapult", 500, 60);
            go.AddComponent<CatapultAnimationEvent>();
            AmmoTarget(go);
            Seats(go, new Vector3(-1, 0, -1), new Vector3(1, 0, -1));
            var battle = Build.Object<TroopUnitBattle_Catapult>("Battle", go.transform.Find("BattleMgr"));
            battle.FirePos = Shooter(go, 12, 3f);
            var stone = Stone;
            var ammo = typeof(TroopUnitBattleArtillery).GetNestedType("AmmoConfig", System.Reflection.BindingFlags.NonPublic);
            var config = System.Activator.CreateInstance(ammo);
            Build.Set(config, "Prefab", stone);
            Build.Set(config, "Fake", Build.Prefab(() => Build.Object("StoneLoaded")));
            Build.Set(config, "Count", 3);
            Build.Set(config, "Damage", 60);
            Build.Set(config, "DamageRadius", 2f);
            // And burning stones, the second ammo its command bar switches to.
            var fire = System.Activator.CreateInstance(ammo);
            Build.Set(fire, "Prefab", FireStone);
            Build.Set(fire, "Fake", Build.Prefab(() => Build.Object("FireStoneLoaded")));
            Build.Set(fire, "Count", 2);
            Build.Set(fire, "Damage", 60);
            var configs = System.Array.CreateInstance(ammo, 2);
            configs.SetValue(config, 0);
            configs.SetValue(fire, 1);
            Build.Set(battle, "ammoConfigurations", configs);
            battle.PrefabArrow = stone;
            Build.Set(battle, "fireRequestPrefab", Build.Prefab(() => Build.UI<UnityEngine.UI.Text>("FireRequest", null).gameObject).GetComponent<UnityEngine.UI.Text>());
            Build.Set(battle, "fireTargetPrefab", Build.Prefab(() => Build.Object<SpriteRenderer>("FireTarget").gameObject));
            return go;
        }

        // A shot's body on the attack layer: it flies under gravity, slowed by the wind, and touches by its collider.
        static T Shot<T>(string name) where T : Collider
        {
            var go = Build.Object(name);
            go.layer = Layers.Attack;
            go.AddComponent<Rigidbody>();
            go.AddComponent<WindageSim>();
            return go.AddComponent<T>();
        }

        static GameObject s_Stone;

        // The stone: a ball that bursts on the first thing it touches and hurts all around it.
        static GameObject Stone => s_Stone != null ? s_Stone : s_Stone = Build.Prefab(() =>
        {
            var ball = Shot<SphereCollider>("Stone");
            var go = ball.gameObject;
            ball.radius = 0.3f;
            ball.isTrigger = true;
            var weapon = go.AddComponent<WeaponCatapult>();
            weapon.VisualEffect = Build.Object("Burst", go.transform);
            weapon.VisualEffect.SetActive(false);
            weapon.PrefabParticle = Build.Prefab(() => Build.Object("Burning"));
            return go;
        });

        static GameObject s_Arrow;

        // The arrow: a body that flies under gravity (slowed by the wind), its shaft collider, and
        // what it leaves stuck in the ground.
        static GameObject Arrow => s_Arrow != null ? s_Arrow : s_Arrow = Build.Prefab(() =>
        {
            var shaft = Shot<BoxCollider>("Arrow");
            var go = shaft.gameObject;
            shaft.size = new Vector3(0.05f, 0.05f, 0.6f);
            var arrow = go.AddComponent<WeaponArrow>();
            arrow.ArrowRigidbody = go.GetComponent<Rigidbody>();
            arrow.ArrowCollider = shaft;
            arrow.PrefabArrowDeathBody = Build.Prefab(() => Build.Object("ArrowInGround"));
            return go;
        });
    }
}
