// The siege machines with classes of their own: the ram (Game/Units/Ram) that beats on gates and walls,
// manned like the catapult; the ballista (Game/Units/Ballista), a manned bolt thrower; the cannon
// (Game/Units/Cannon) and the Viking catapult (Game/Units/CatapultViking), which need no crew, the
// latter throwing raiders who land as soldiers of its troop.
using Mivador;
using Mivador.AnimationEvent;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterMachines()
        {
            Network("Game/Units/Ram", Ram);
            Network("Game/Units/Ballista", Ballista);
            Network("Game/Units/Cannon", Cannon);
            Network("Game/Units/CatapultViking", CatapultViking);
            RegisterBuildingUnits();
        }

        // A machine (and the siege tower): a slow body that is not knocked down.
        static GameObject Machine<TUnit>(string name, int hp, float damage) where TUnit : TroopUnit
        {
            var go = Body<TUnit>(name, HeroKeys.HeroType.Undefine, false, hp, damage);
            var unit = go.GetComponent<TroopUnit>();
            unit.TroopUnitType = TroopUnit.TroopUnitTypeEnum.SIEGE;
            unit.IsSupportKnockDown = false;
            var agent = go.GetComponent<NavMeshAgent>();
            agent.agentTypeID = 0;
            agent.speed = 1.5f;
            agent.radius = 0.8f;
            return go;
        }

        // The seats a troop on foot mans a machine from (the machine's troop gets its operator from them).
        static void Seats(GameObject go, params Vector3[] seats)
        {
            var config = Build.Object<OperatorPositionConfig>("Seats", go.transform);
            for (int i = 0; i < seats.Length; i++)
            {
                var seat = Build.Object("Seat" + i, config.transform).transform;
                seat.localPosition = seats[i];
                config.ListPosition.Add(seat);
            }
        }

        // A machine that shoots: its radar reaches as far as it shoots, and its fire point.
        static Transform Shooter(GameObject go, float range, float height)
        {
            go.transform.Find("Radar").GetComponent<TroopUnitDetectTargetsBase>().DetectRange = new Vector2(0, range);
            var fire = Build.Object("FirePos", go.transform).transform;
            fire.localPosition = new Vector3(0, height, 0.5f);
            return fire;
        }

        // The ram: it turns squarely to the gate or wall within 3 and beats on it; its radar finds
        // buildings as well as troops within that reach, and two of its crew push it from behind.
        static GameObject Ram()
        {
            var go = Machine<TroopUnitRam>("Ram", 600, 60);
            var radar = go.transform.Find("Radar").GetComponent<TroopUnitDetectTargetsBase>();
            radar.DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            radar.DetectRange = new Vector2(0, 3);
            Seats(go, new Vector3(-0.8f, 0, -1.5f), new Vector3(0.8f, 0, -1.5f));
            go.GetComponent<TroopUnitRam>().Battle_Ram = Build.Object<TroopUnitBattle_Ram>("Battle", go.transform.Find("BattleMgr"));
            return go;
        }

        // The ballista: manned from two seats, it turns to an enemy 8 to 12 away and shoots a bolt
        // flat ahead that passes through up to three; its clip lets the bolt go and reloads.
        static GameObject Ballista()
        {
            var go = Machine<TroopUnitBallista>("Ballista", 400, 100);
            go.AddComponent<CatapultAnimationEvent>();
            Seats(go, new Vector3(-1, 0, -1), new Vector3(1, 0, -1));
            var battle = Build.Object<TroopUnitBattle_Ballista>("Battle", go.transform.Find("BattleMgr"));
            battle.FirePos = Shooter(go, 12, 1f);
            battle.PrefabArrow = BallistaBolt;
            battle.AttackInterval = 3;
            var animator = go.GetComponent<Animator>();
            EngineHost.AddClipEvent(animator, "Attack", "OnFireEvent", 0.3f);
            EngineHost.AddClipEvent(animator, "Attack", "OnReloadEvent", 0.8f);
            return go;
        }

        // The cannon: it fires a shell in an arc at an enemy within 12, which bursts where it lands.
        static GameObject Cannon()
        {
            var go = Machine<TroopUnit>("Cannon", 400, 60);
            var battle = Build.Object<TroopUnitBattle_Cannon>("Battle", go.transform.Find("BattleMgr"));
            battle.FirePos = Shooter(go, 12, 1.2f);
            battle.PrefabArrow = CannonBall;
            battle.AttackInterval = 3;
            return go;
        }

        // The Viking catapult: it throws a loaded raider in an arc; its clip lets him go and loads the next.
        static GameObject CatapultViking()
        {
            var go = Machine<TroopUnit>("CatapultViking", 500, 0);
            go.AddComponent<CatapultAnimationEvent>();
            var battle = Build.Object<TroopUnitBattle_CatapultViking>("Battle", go.transform.Find("BattleMgr"));
            battle.FirePos = Shooter(go, 12, 3f);
            battle.PrefabArrow = VikingShell;
            battle.FakePrefabArrow = Build.Prefab(() => Build.Object("VikingLoaded"));
            battle.DestroyFake = true;
            battle.AttackInterval = 3;
            var animator = go.GetComponent<Animator>();
            EngineHost.AddClipEvent(animator, "Attack", "OnFireEvent", 0.5f);
            EngineHost.AddClipEvent(animator, "Attack", "OnReloadEvent", 1.5f);
            return go;
        }

        static GameObject s_BallistaBolt, s_CannonBall, s_VikingShell;

        // The ballista's bolt: it flies without falling; its head hurts what it passes through.
        static GameObject BallistaBolt => s_BallistaBolt != null ? s_BallistaBolt : s_BallistaBolt = Build.Prefab(() =>
        {
            var go = Build.Object("BallistaBolt");
            go.layer = Layers.Attack;
            go.AddComponent<Rigidbody>().useGravity = false;
            go.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 1.2f);
            var head = Build.Object<BoxCollider>("Head", go.transform);
            head.gameObject.layer = Layers.Attack;
            head.isTrigger = true;
            head.size = new Vector3(0.8f, 0.8f, 0.8f);
            go.AddComponent<CrossBowArrow>().DamagePart = head.gameObject;
            return go;
        });

        // The cannon's shell: a ball that bursts on what it touches, hurting all around.
        static GameObject CannonBall => s_CannonBall != null ? s_CannonBall : s_CannonBall = Build.Prefab(() =>
        {
            var ball = Shot<SphereCollider>("CannonBall");
            var go = ball.gameObject;
            ball.radius = 0.2f;
            var shell = go.AddComponent<WeaponCannon>();
            shell.VisualEffect = Build.Object("Burst", go.transform);
            shell.VisualEffect.SetActive(false);
            return go;
        });

        // The thrown raider: on the ground he stands up as a raider of the catapult's troop; on
        // anything else he breaks apart.
        static GameObject VikingShell => s_VikingShell != null ? s_VikingShell : s_VikingShell = Build.Prefab(() =>
        {
            var ball = Shot<SphereCollider>("VikingShell");
            var go = ball.gameObject;
            ball.radius = 0.4f;
            go.AddComponent<Animator>();
            go.AddComponent<ItemInfo>().UnitID = "Unit_Viking_Shell";
            var shell = go.AddComponent<UnitVikingShell>();
            shell.PrefabUnitReplaced = Resources.Load<GameObject>("Game/Units/Unit_Viking");
            shell.Effect = Build.Prefab(() => Build.Object("VikingShellBurst"));
            return go;
        });
    }
}
