// The soldiers of each troop type that has its own classes (Game/Units/Unit_<type> and Hero_<type>, and
// the level-only kinds Viking, HeavyArmor, HunkStone and ShieldV2): each body is its type's TroopUnit with its
// battle component, the weapon reaches its swings check, its relays for the clips' events, and the
// events those clips carry (the times are where the code's own waits put the blow).
using Mivador;
using Mivador.AnimationEvent;
using Mivador.HunkStone;
using Mivador.Unit;
using Mivador.Weapon;
using UnityEngine;
using UnityEngine.AI;
using Type = Mivador.Unit.HeroKeys.HeroType;

namespace Host
{
    public static partial class Prefabs
    {
        // The hero types with soldier classes of their own (Shield and Bow are in Units.cs).
        public static readonly Type[] OwnClassTypes =
        {
            Type.Spear, Type.Knight, Type.KnightSpear, Type.Flail, Type.Hunk, Type.TwoHandedSword,
            Type.TwoHandedHammer, Type.ThrowingAxe, Type.CrossBow, Type.HorseArcher,
        };

        static void RegisterInfantry()
        {
            foreach (var type in OwnClassTypes)
            {
                var t = type;
                Network("Game/Units/Unit_" + t, () => Soldier("Unit_" + t, t, false));
                Network("Game/Units/Hero_" + t, () => Soldier("Hero_" + t, t, true));
            }
            foreach (var name in new[] { "Viking", "HeavyArmor", "HunkStone", "ShieldV2" })
            {
                var n = name;
                Network("Game/Units/Unit_" + n, () => LevelSoldier("Unit_" + n, n));
            }
            RegisterEnemies(); // (Units.Enemies.cs)
        }

        static GameObject Soldier(string name, Type type, bool hero)
        {
            int hp = hero ? 400 : 100;
            float damage = hero ? 40 : 25;
            switch (type)
            {
                case Type.Spear:
                {
                    var go = Fighter<TroopUnitSpearMan, TroopUnitBattle_SpearMan>(name, type, hero, hp, damage);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_SpearMan>();
                    battle.SpearHead = Build.Object("SpearHead", go.transform).transform;
                    battle.SpearHead.localPosition = new Vector3(0, 1.2f, 1.5f);
                    Build.Set(battle, "MeeleWeaponDetection", Reach(go, "Spear", 1.5f, 0.5f));
                    Build.Set(battle, "KickMeeleWeaponDetection", Reach(go, "Kick", 0.7f, 0.5f));
                    return go;
                }
                case Type.Knight:
                {
                    var go = Rider<TroopUnitKnight, TroopUnitBattle_Knight>(name, type, hero, hp, damage);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_Knight>();
                    battle.Walk = new Vector3(2.5f, 5, 6);
                    battle.Rush = new Vector2(6, 8);
                    battle.Brake = new Vector3(1.5f, 12, 2);
                    Build.Set(battle, "MeeleWeaponDetection", new[] { Reach(go, "SwordLeft", 1f, 0.8f), Reach(go, "SwordRight", 1f, 0.8f) });
                    Swing(go, "PossessAttack"); // a possessed rider's swing
                    // The radar a charge strikes what it rides into with (on only while charging).
                    var charge = Build.Object<SphereCollider>("ChargeRadar", battle.transform);
                    charge.isTrigger = true;
                    charge.radius = 1.5f;
                    battle.RaderAlternative = charge.gameObject.AddComponent<TroopUnitRadarWhenMoveAttack>();
                    charge.gameObject.SetActive(false);
                    return go;
                }
                case Type.KnightSpear:
                {
                    var go = Rider<TroopUnitKnightSpearMan, TroopUnitBattle_KnightSpearMan>(name, type, hero, hp, damage);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_KnightSpearMan>();
                    battle.SpearHead = Build.Object("SpearHead", go.transform).transform;
                    battle.SpearHead.localPosition = new Vector3(0, 1.8f, 2.5f);
                    Build.Set(battle, "MeeleWeaponDetection_Jab", Reach(go, "Jab", 2f, 0.6f));
                    Build.Set(battle, "MeeleWeaponDetection_Lunge", Reach(go, "Lunge", 2.5f, 0.8f));
                    battle.Walk = new Vector3(2.5f, 5, 6);
                    battle.Rush = new Vector2(6, 8);
                    battle.Brake = new Vector3(1.5f, 12, 2);
                    Swing(go, "PrepareAimAttack"); // a possessed rider's aimed jab
                    // The lowered lance: a trigger ahead that strikes what the charge runs into.
                    var lance = Build.Object<BoxCollider>("LegionLance", go.transform);
                    lance.isTrigger = true;
                    lance.size = new Vector3(1f, 1f, 1f);
                    lance.center = new Vector3(0, 1, 2f);
                    Build.Set(lance.gameObject.AddComponent<LegionModeAttackModule>(), "m_trigger", lance);
                    return go;
                }
                case Type.Flail:
                {
                    var go = Fighter<TroopUnitFlail, TroopUnitBattle_Flail>(name, type, hero, hp, damage);
                    Build.Set(go.GetComponentInChildren<TroopUnitBattle_Flail>(), "MeeleWeaponDetection", new[] { Reach(go, "Flail", 1.2f, 1f) });
                    return go;
                }
                case Type.Hunk:
                {
                    // The brute strikes the ground where its attack clip's event (AttackDamage) falls.
                    var go = Fighter<TroopUnitHunk, TroopUnitBattle_Hunk>(name, type, hero, hp * 3, damage * 2);
                    go.transform.localScale = Vector3.one * 1.5f;
                    go.AddComponent<HunkAnimationEvent>();
                    var smash = Smash(go, "Quake", true);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_Hunk>();
                    battle.DamageCenter = smash.T_SpawnPos;
                    Build.Set(battle, "MeeleWeaponDetection", Reach(go, "Fists", 1.2f, 1f));
                    EngineHost.AddClipEvent(go.GetComponent<Animator>(), "Attack", "AttackDamage", 1.2f);
                    return go;
                }
                case Type.TwoHandedSword:
                {
                    var go = Fighter<TroopUnitTwoHandedSword, TroopUnitBattle_TwoHandedSword>(name, type, hero, hp, damage);
                    // One reach for each of a possessed swordsman's three strokes.
                    var blade = Reach(go, "Greatsword", 1.2f, 1f);
                    Build.Set(go.GetComponentInChildren<TroopUnitBattle_TwoHandedSword>(), "MeeleWeaponDetection", new[] { blade, blade, blade });
                    Slash(go);
                    return go;
                }
                case Type.TwoHandedHammer:
                {
                    var go = Fighter<TroopUnitTwoHandedHammer, TroopUnitBattle_TwoHandedHammer>(name, type, hero, hp, damage * 1.5f);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_TwoHandedHammer>();
                    var hammer = Reach(go, "Hammer", 1.2f, 1f);
                    Build.Set(battle, "MeeleWeaponDetection", new[] { hammer, hammer }); // a possessed swing's and smash's
                    Build.Set(battle, "smash_event", Smash(go, "HammerSmash", false));
                    // The glow on the hammer hand, which the smash ability lights.
                    Build.Object<EffectOnRightHand_TwoHandedHammer>("RightHandEffect", go.transform);
                    return go;
                }
                case Type.ThrowingAxe:
                {
                    var go = Fighter<TroopUnitThrowingAxe, TroopUnitBattle_ThrowingAxe>(name, type, hero, hp, damage);
                    var axes = go.AddComponent<ThrowingAxeAnimationEvent>();
                    axes.Axe = Build.Object("Axe", go.transform);
                    axes.BackAxe1 = Build.Object("BackAxe1", go.transform);
                    axes.BackAxe2 = Build.Object("BackAxe2", go.transform);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_ThrowingAxe>();
                    battle.PreafabAxe = ThrowingAxe;
                    battle.Axe = axes.Axe;
                    Build.Set(battle, "MeeleWeaponDetection", Reach(go, "Handaxe", 0.9f, 0.8f));
                    Build.Set(battle, "throwing_axe_animation_event", axes);
                    // The throw clip draws back and holds steady (where a possessed aim stops), lets the axe go from the
                    // hand, takes the next one up and is done, past the second a possessed throw waits before the next.
                    var animator = go.GetComponent<Animator>();
                    EngineHost.AddClipEvent(animator, "Throw", "PreAttack", 0.1f);
                    EngineHost.AddClipEvent(animator, "Throw", "Steady", 0.2f);
                    EngineHost.AddClipEvent(animator, "Throw", "OnThrowHideAxe", 0.3f);
                    EngineHost.AddClipEvent(animator, "Throw", "OnThrowShowAxe", 0.6f);
                    EngineHost.AddClipEvent(animator, "Throw", "AfterAttack", 1.3f);
                    EngineHost.AddClipEvent(animator, "Throw", "OnThrowEnd", 1.4f);
                    return go;
                }
                case Type.CrossBow:
                {
                    var go = Body<TroopUnitCrossBow>(name, type, hero, hero ? 300 : 80, hero ? 30 : 20);
                    go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.RANGE;
                    Sight(go, 12);
                    var steady = SteadyDraw(go);
                    var aim = go.AddComponent<CrossBowAnimationEvent>();
                    aim.IKLeftHand = Build.Object("LeftHand", go.transform).transform;
                    aim.IKRightHand = Build.Object("RightHand", go.transform).transform;
                    var battle = Build.Object<TroopUnitBattle_CrossBow>("Battle", go.transform.Find("BattleMgr"));
                    battle.FirePos = Build.Object("FirePos", go.transform).transform;
                    battle.FirePos.localPosition = new Vector3(0, 1.4f, 0.3f);
                    battle.PrefabArrow = Bolt;
                    Build.Set(battle, "MeeleWeaponDetection", Reach(go, "Kick", 0.7f, 0.5f));
                    Build.Set(battle, "steady_attack_event", steady);
                    EngineHost.AddClipEvent(go.GetComponent<Animator>(), "Attack", "BowFireEnd", 0.9f);
                    return go;
                }
                default: // HorseArcher
                {
                    var go = Body<TroopUnitArcher>(name, type, hero, hero ? 300 : 80, hero ? 30 : 20);
                    go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.RANGE;
                    Sight(go, 8); // its ShootRange
                    Horse(go);
                    var steady = SteadyDraw(go);
                    var aim = go.AddComponent<ArcherAnimationEvent>();
                    aim.IKLeftHand = Build.Object("LeftHand", go.transform).transform;
                    aim.IKRightHand = Build.Object("RightHand", go.transform).transform;
                    var battle = Build.Object<TroopUnitBattle_HorseArcher>("Battle", go.transform.Find("BattleMgr"));
                    battle.Walk = new Vector3(2.5f, 5, 6);
                    battle.Rush = new Vector2(5, 8);
                    battle.Brake = new Vector3(1.5f, 12, 2);
                    battle.FirePos = Build.Object("FirePos", go.transform).transform;
                    battle.FirePos.localPosition = new Vector3(0, 2.2f, 0.3f);
                    battle.PrefabArrow = Arrow;
                    Build.Set(battle, "cross_hair_firepos_fix", Vector3.zero); // an aimed arrow starts at the bow
                    Build.Set(battle, "steady_attack_event", steady);
                    return go;
                }
            }
        }

        // The kinds only levels place (no hero, no tavern): the raider, the armoured guard, the stone thrower and the
        // second shield bearer.
        static GameObject LevelSoldier(string name, string kind)
        {
            switch (kind)
            {
                case "Viking":
                {
                    var go = Fighter<TroopUnitViking, TroopUnitBattle_Viking>(name, Type.Undefine, false, 120, 25);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_Viking>();
                    Build.Set(battle, "MeeleWeaponDetection", new[] { Reach(go, "Axe", 1f, 0.8f) });
                    // How far it looks for a foe to rush: its loop keeps only targets this near (its
                    // radar's cached list is cut to them), so the code's 2 lets it strike only when struck.
                    battle.DetectDistance = 6f;
                    return go;
                }
                case "HeavyArmor":
                {
                    var go = Fighter<TroopUnitHeavyArmor, TroopUnitBattle_HeavyArmor>(name, Type.Undefine, false, 200, 25);
                    go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.HEAVY;
                    Build.Set(go.GetComponentInChildren<TroopUnitBattle_HeavyArmor>(), "MeeleWeaponDetection", Reach(go, "Sword", 1f, 0.8f));
                    return go;
                }
                case "ShieldV2":
                {
                    // The shield bearer of the second version: its shield body, sword strokes and a shield bash.
                    var go = Fighter<TroopUnitShield, TroopUnitBattle_Shield_PlayerV2>(name, Type.Shield, false, 100, 25);
                    var battle = go.GetComponentInChildren<TroopUnitBattle_Shield_PlayerV2>();
                    Build.Set(battle, "MeeleWeaponDetection_Sword", new[] { Reach(go, "Sword", 1f, 0.8f) });
                    Build.Set(battle, "MeeleWeaponDetection_Shield", Reach(go, "ShieldBash", 0.7f, 0.6f));
                    Swing(go, "ShieldStrikeBack"); // a possessed bearer's shield bash
                    return go;
                }
                default: // HunkStone: its throw clip picks a stone up (Throw) and lets it fly (Throw2).
                {
                    var go = Fighter<TroopUnitHunkStone, TroopUnitBattle_HunkStone>(name, Type.Undefine, false, 300, 50);
                    go.transform.localScale = Vector3.one * 1.5f;
                    var thrower = go.AddComponent<HunkStoneAnimationEvent>();
                    thrower.ThrowPos1 = Build.Object("ThrowPos", go.transform).transform;
                    thrower.ThrowPos1.localPosition = new Vector3(0, 2.5f, 0.5f);
                    go.GetComponentInChildren<TroopUnitBattle_HunkStone>().PrefabStone = Boulder;
                    var animator = go.GetComponent<Animator>();
                    EngineHost.AddClipEvent(animator, "Attack", "Throw", 0.6f);
                    EngineHost.AddClipEvent(animator, "Attack", "Throw2", 1.2f);
                    return go;
                }
            }
        }

        // A soldier on foot who fights close: its body, the steady-attack relay most swings and possessed
        // attacks listen to (with its events on the swing clip), and its battle component.
        static GameObject Fighter<TUnit, TBattle>(string name, Type type, bool hero, int hp, float damage) where TUnit : TroopUnit where TBattle : TroopUnitBattleBase
        {
            var go = Body<TUnit>(name, type, hero, hp, damage);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.MELEE;
            var steady = go.AddComponent<UnitAnimationSteadyAttackEvent>();
            Swing(go, "Attack");
            var battle = Build.Object<TBattle>("Battle", go.transform.Find("BattleMgr"));
            if (typeof(TBattle).GetField("steady_attack_event", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                Build.Set(battle, "steady_attack_event", steady);
            return go;
        }

        // The relay's events on the clip of a swing (the state its trigger starts): drawn back, held steady (where a
        // held button stops it), the blow at the reach's detection delay, and done past the possessed cool downs the
        // blow starts (0.5 s; the flail's 1 s is waited out by the next swing, if the button is still held).
        static void Swing(GameObject go, string state)
        {
            var animator = go.GetComponent<Animator>();
            EngineHost.AddClipEvent(animator, state, "PreAttack", 0.05f);
            EngineHost.AddClipEvent(animator, state, "Steady", 0.15f);
            EngineHost.AddClipEvent(animator, state, "Attack", 0.3f);
            EngineHost.AddClipEvent(animator, state, "AfterAttack", 0.9f);
        }

        // A fighter on horseback: the rider's agent takes the horse's size and pace.
        static GameObject Rider<TUnit, TBattle>(string name, Type type, bool hero, int hp, float damage) where TUnit : TroopUnit where TBattle : TroopUnitBattleBase
        {
            var go = Fighter<TUnit, TBattle>(name, type, hero, hp, damage);
            Horse(go);
            return go;
        }

        // The horse: the rider's seat on it, the horse's spine relay, and the scaler that sizes rider and
        // horse together (the rider's agent has the horse's size and pace).
        static void Horse(GameObject go)
        {
            var agent = go.GetComponent<NavMeshAgent>();
            agent.speed = 5f;
            agent.radius = 0.6f;
            var horse = Build.Object("Horse", go.transform);
            horse.AddComponent<MountSystemBase>().RideOffset = new Vector3(0, 1, 0);
            go.AddComponent<HorseAnimationEvent>();
            var rider = Build.Object("Rider", go.transform);
            var scaler = go.AddComponent<UnitScaler_Horseman>();
            scaler.ListTargetTrans.Add(rider.transform);
            scaler.ListTargetTrans.Add(horse.transform);
        }

        // A weapon's reach ahead of the soldier, on the "Reveal" layer the swings check.
        static TroopUnitWeaponDetection Reach(GameObject go, string name, float ahead, float radius)
        {
            var reach = Build.Object<TroopUnitWeaponDetection>(name, go.transform);
            reach.transform.localPosition = new Vector3(0, 1, ahead);
            reach.WeaponType = TroopUnit.TroopUnitTypeEnum.MELEE;
            reach.DetectionRadius = radius;
            reach.WeaponDetectionDelay = 0.3f;
            return reach;
        }

        // How far a soldier who shoots sees its foes (a player's own take their range from the troop preferences;
        // the level's and the enemy's keep this): as far as it shoots, else the radar's 2.5 keeps it from shooting
        // at all but the nearest.
        static void Sight(GameObject go, float range) =>
            go.transform.Find("Radar").GetComponent<TroopUnitDetectTargetsBase>().DetectRange = new Vector2(0, range);

        // The smash: a relay its clip calls (ShowSmash), the point it strikes and the burst it leaves.
        static UnitAnimationSmash Smash(GameObject go, string effect, bool always)
        {
            var smash = go.AddComponent<UnitAnimationSmash>();
            smash.T_SpawnPos = Build.Object("SmashPos", go.transform).transform;
            smash.T_SpawnPos.localPosition = new Vector3(0, 0, 1.2f);
            smash.SmashEffectPrefab = Build.Prefab(() => Build.Object(effect));
            smash.ShowEvenWithoutAbilityTwoHandedHammerSmash = always;
            return smash;
        }

        // The blade's trail, shown and hidden by the swing clip's events.
        static void Slash(GameObject go)
        {
            var slash = go.AddComponent<UnitAnimationSlash>();
            slash.Slash = Build.Object("Slash", go.transform);
            slash.Slash.SetActive(false);
            var animator = go.GetComponent<Animator>();
            EngineHost.AddClipEvent(animator, "Attack", "ShowSlash", 0.1f);
            EngineHost.AddClipEvent(animator, "Attack", "HideSlash", 0.4f);
        }

        static GameObject s_Bolt, s_ThrowingAxe, s_Boulder;

        // The crossbow's bolt: an arrow's body, shorter and heavier.
        static GameObject Bolt => s_Bolt != null ? s_Bolt : s_Bolt = Build.Prefab(() =>
        {
            var shaft = Shot<BoxCollider>("Bolt");
            var go = shaft.gameObject;
            shaft.size = new Vector3(0.05f, 0.05f, 0.4f);
            var bolt = go.AddComponent<WeaponArrow>();
            bolt.ArrowRigidbody = go.GetComponent<Rigidbody>();
            bolt.ArrowCollider = shaft;
            bolt.PrefabArrowDeathBody = Build.Prefab(() => Build.Object("BoltInGround"));
            return go;
        });

        // The thrown axe: it flies, hits the first enemy it touches and drops.
        static GameObject ThrowingAxe => s_ThrowingAxe != null ? s_ThrowingAxe : s_ThrowingAxe = Build.Prefab(() =>
        {
            var go = Build.Object("ThrownAxe");
            go.layer = Layers.Attack;
            go.AddComponent<Rigidbody>();
            go.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.3f, 0.4f);
            go.AddComponent<WeaponThrowingAxe>();
            // The axe it drops where it hits (the weapon drops nothing without it); no soldier holds it.
            Build.Object<TroopUnitDropItemsAfterDeath>("Axe", go.transform).IgnoreNullTroopUnit = true;
            return go;
        });

        // The stone thrower's boulder: it bursts where it lands, hurting all around, and fades.
        static GameObject Boulder => s_Boulder != null ? s_Boulder : s_Boulder = Build.Prefab(() =>
        {
            var go = Build.Object("Boulder");
            go.layer = Layers.Attack;
            go.AddComponent<Rigidbody>();
            go.AddComponent<SphereCollider>().radius = 0.4f;
            var stone = go.AddComponent<WeaponHunkStone>();
            stone.Damage = 100;
            stone.DamageRadius = 2f;
            go.AddComponent<PhysicalObjectFade>();
            return go;
        });
    }
}
