// The field's obstacles and fire: the troop abilities that cut trees and push rocks (Game/Ability/...),
// a grove of trees to cut or burn, a rock on a ledge to push over its edge, the fire of burning trees
// and soldiers, and the burn, dust, stump and rubble they leave (art is blank).
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string CutTreeAbility = "Game/Ability/Interactive_CutTree";
        public const string PushRockAbility = "Game/Ability/Interactive_PushRock";
        // The grid the field is laid out on.
        const float Cell = 2.5f;

        static void RegisterWorld()
        {
            EngineHost.RegisterPrefab(CutTreeAbility, () =>
            {
                var ability = Build.Object<InteractiveAbilityCutTreeV2>("Ability_CutTree");
                ability.TheAbilityID = "Ability_CutTree";
                ability.DataMaxCount = -1;
                ability.dustPrefab = Effect("Dust");
                return ability.gameObject;
            });
            EngineHost.RegisterPrefab(PushRockAbility, () =>
            {
                var ability = Build.Object<InteractiveAbilityPushRock>("Ability_PushRock");
                ability.TheAbilityID = "Ability_PushRock";
                ability.DataMaxCount = -1;
                ability.sweatPrefab = Effect("Sweat");
                return ability.gameObject;
            });
        }

        static readonly Dictionary<string, GameObject> s_Effects = new Dictionary<string, GameObject>();

        // A visual effect: nothing but its object (debris keeps a body, as it flies).
        static GameObject Effect(string name, bool body = false)
        {
            if (s_Effects.TryGetValue(name, out var effect) && effect != null) return effect;
            return s_Effects[name] = Build.Prefab(() =>
            {
                var go = Build.Object(name);
                if (body) go.AddComponent<Rigidbody>();
                return go;
            });
        }

        // How trees burn: they catch at once, keep setting their neighbours alight, and burn 5 ticks.
        static FireModel s_TreeFire;
        static FireModel TreeFire => s_TreeFire != null ? s_TreeFire : s_TreeFire = Fire(true, 50);
        // How soldiers burn: the heat of a fire builds up in them until they catch, then they burn a while.
        static FireModel s_UnitFire;
        static FireModel UnitFire => s_UnitFire != null ? s_UnitFire : s_UnitFire = Fire(false, 60);

        static FireModel Fire(bool keepSetting, int fuel)
        {
            var model = ScriptableObject.CreateInstance<FireModel>();
            model.name = keepSetting ? "TreeFire" : "UnitFire";
            model.FIREPREFAB = Effect("Fire");
            model.SMOKEPREFAB = Effect("Smoke");
            model.KEEPSETTING = keepSetting;
            model.STARTINGFULE = fuel;
            model.MAXFULEPERSET = fuel;
            return model;
        }

        // A soldier's part in fire: his hit volume is what burning things around him reach, and a
        // burning soldier panics.
        public static void Flammable(GameObject unit)
        {
            var hit = unit.transform.Find("HitVolume").gameObject;
            var fire = hit.AddComponent<OnFire>();
            fire.fireModelData = UnitFire;
            fire.fireSetType = FireModel.FireSetType.TROOPUNIT;
            fire.unitHealthType = FireModel.UnitHealthType.TROOPUNIT;
            hit.AddComponent<TroopUnitFireChaosYCVer>();
        }

        // A grove: trees one cell apart along +z from the position, each with four places around it to
        // stand and chop from. A troop told to cut the grove chops each tree until it falls; the grove
        // is gone when its last tree is. Fire spreads from tree to tree and burns them down.
        public static InteractiveObjCutTreeV2 Grove(string name, Vector3 position, int trees)
        {
            var root = Build.Object(name);
            root.transform.position = position;
            var mark = Build.Object("Mark", root.transform);
            mark.SetActive(false);
            var obstacle = Build.Object<InteractiveObj_CutableTree_Obstacle>("Trees", root.transform);
            for (int i = 0; i < trees; i++)
                Tree("Tree" + i, obstacle.transform, new Vector3(0, 0, i * Cell));
            var grove = root.AddComponent<InteractiveObjCutTreeV2>();
            grove.markObj = mark;
            grove.TroopUnitType = TroopUnit.TroopUnitTypeEnum.NONE;
            return grove;
        }

        static void Tree(string name, Transform parent, Vector3 localPosition)
        {
            var tree = Build.Object(name, parent);
            tree.transform.localPosition = localPosition;
            tree.AddComponent<UnitHealthDefault>().UnitHP = 100;
            tree.AddComponent<Animator>();
            tree.AddComponent<Rigidbody>().isKinematic = true;
            var dust = tree.AddComponent<InteractiveObjCutableTreeDustController>();
            dust.dustPrefab = Effect("Dust");
            dust.treeRootPrefab = Effect("Stump");

            // The trunk: what the cursor and falling things meet.
            var trunk = Build.Object<CapsuleCollider>("Trunk", tree.transform);
            trunk.gameObject.layer = Layers.Reveal;
            trunk.radius = 0.4f;
            trunk.height = 6f;
            trunk.transform.localPosition = new Vector3(0, 3f, 0);

            // Its fire reaches the trees beside it.
            var fire = tree.AddComponent<OnFire>();
            fire.fireModelData = TreeFire;
            fire.fireSetType = FireModel.FireSetType.ONFIREEASILY;
            fire.unitHealthType = FireModel.UnitHealthType.IUNITHEATH;
            var heat = tree.AddComponent<SphereCollider>();
            heat.isTrigger = true;
            heat.radius = 2f;
            var burn = Build.Object<TreeFireEffectController>("Burn", tree.transform);
            burn.gameObject.AddComponent<MeshRenderer>();
            var burnDown = burn.gameObject.AddComponent<InteractiveObjCutableTreeDestroyAfterBurn>();
            burnDown.onfire = fire;
            burnDown.treeFireCtrl = burn;

            // Where choppers stand.
            var spots = Build.Object<InteractiveObj_Reachable>("Spots", tree.transform);
            foreach (var offset in new[] { Vector3.left, Vector3.right, Vector3.back, Vector3.forward })
                Build.Object("Spot", spots.transform).transform.localPosition = offset;
        }

        // A ledge of the given size whose top is one cell up, with a rock at the edge the push goes to
        // (a unit axis): three soldiers on its far side push it one cell that way. Over the edge it
        // falls and rolls on, crushing soldiers in its way. A possessed soldier can climb the ledge.
        public static InteractiveObjPushRock RockOnLedge(string name, Vector3 ledgeCenter, Vector3 ledgeSize, Vector3 push)
        {
            var ledge = Build.Object<BoxCollider>(name + "Ledge");
            ledge.gameObject.layer = Layers.Ground;
            ledge.transform.position = ledgeCenter + new Vector3(0, Cell / 2, 0);
            ledge.size = new Vector3(ledgeSize.x, Cell, ledgeSize.z);

            // A possessed soldier climbs up at the middle of its west face with E, and down with Q.
            var climb = Build.Object<PossessNavMeshLinkAssist>("Climb", ledge.transform);
            climb.LowerPoint = Build.Object("Foot", climb.transform).transform;
            climb.LowerPoint.position = ledgeCenter + new Vector3(-ledgeSize.x / 2 - Cell / 2, 0, 0);
            climb.HigherPoint = Build.Object("Top", climb.transform).transform;
            climb.HigherPoint.position = ledgeCenter + new Vector3(-ledgeSize.x / 2 + Cell / 2, Cell, 0);

            var edge = Vector3.Scale(push, ledgeSize) / 2;
            var rockAt = ledgeCenter + edge - push * (Cell / 2) + Vector3.up * Cell;
            var root = Build.Object(name);
            root.transform.position = rockAt;
            var pick = root.AddComponent<BoxCollider>();
            root.layer = Layers.Reveal;
            pick.isTrigger = true;
            pick.size = new Vector3(2.3f, 2.3f, 2.3f);
            pick.center = new Vector3(0, 1.15f, 0);
            var mark = Build.Object("Mark", root.transform);
            mark.SetActive(false);
            var smoke = Build.Object("PushSmoke", root.transform);
            Build.Object<ParticleSystem>("Dust", smoke.transform);

            // The rock itself, which leaves the root when the level starts and is followed by it.
            var rock = Build.Object("Rock", root.transform);
            rock.transform.localPosition = new Vector3(0, 1.15f, 0);
            var body = rock.AddComponent<Rigidbody>();
            body.isKinematic = true;
            body.mass = 500;
            rock.AddComponent<SphereCollider>().radius = 1.15f;
            Build.Object<ShakeRock>("Mesh", rock.transform);
            var stop = rock.AddComponent<InteractiveObjPushRockStopController>();
            stop.shakeRock = rock.GetComponentInChildren<ShakeRock>();
            stop.destroyPrefab = Effect("Rubble", true);
            var crush = Build.Object<RockAttacker>("Crush", rock.transform);
            var reach = crush.gameObject.AddComponent<SphereCollider>();
            reach.isTrigger = true;
            reach.radius = 1.3f;
            crush.rockRig = body;
            crush.stopController = stop;
            var obstacle = Build.Object<NavMeshObstacle>("Obstacle", rock.transform);
            obstacle.size = new Vector3(Cell, Cell, Cell);

            // The pushing spots: one group on the far side, facing the way of the push.
            var checks = Build.Object<InteractiveObjRockCheckPositions>("PushSides", root.transform);
            var side = Build.Object("Side", checks.transform);
            side.transform.localPosition = -push * 1.6f;
            side.transform.rotation = Quaternion.LookRotation(push);
            foreach (var x in new[] { -0.8f, 0f, 0.8f })
                Build.Object("Spot", side.transform).transform.localPosition = new Vector3(x, 0, 0);

            var rockPush = root.AddComponent<InteractiveObjPushRock>();
            rockPush.ROCKOBJ = rock;
            rockPush.pushSmokeObj = smoke;
            rockPush.rockController = stop;
            rockPush.markObj = mark;
            rockPush.TroopUnitType = TroopUnit.TroopUnitTypeEnum.NONE;
            stop.pushRock = rockPush;
            return rockPush;
        }
    }
}
