// The troop abilities the game loads by Resources path (Game/Ability/<name>, the names troop data,
// the item costs and a hero's saved abilities give), with the level data each reads, and the
// objects they place: target pickers, projectiles, construction sites and what they build.
using System;
using System.Collections.Generic;
using Mivador;
using Mivador.Building;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string AbilityPath = "Game/Ability/";

        // Every ability a troop or a hero can carry, by the name the game looks it up with.
        public static readonly string[] AbilityNames =
        {
            "Ability_HealthPack", "AbilityRace", "AbilityToughness", "AbilityGrenade",
            "AbilityTrap", "AbilityMine", "AbilityLadderConstructV2", "TroopAbilityTent",
            "Ability_GateModeToggle", "Ability_GateManuallyControl", "AbilitySchiltron", "TroopAbilityAutoFireToggle",
            "AbilitySiegeTower",
        };

        public const string BuildingTroopTemplate = "Game/Troop/Assist/Troop-Building-Template";
        public const string WallPrefab = "Game/Building/Wall";
        public const string GatePrefab = "Game/Building/Gate";
        public const string SiegeTowerPrefab = "Game/Units/SiegeTower";

        static void RegisterAbilities()
        {
            EngineHost.RegisterPrefab(AbilityPath + "Ability_HealthPack", HealthPack);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityRace", Race);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityToughness", Toughness);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityGrenade", Grenade);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityTrap", Trap);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityMine", Mine);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityLadderConstructV2", LadderConstruct);
            // The ladder gear's siege unit: a plain model, the shape the equipment panel reads it for.
            EngineHost.RegisterPrefab("Game/Units/Ladder", () => Build.Object("Ladder"));
            EngineHost.RegisterPrefab(AbilityPath + "AbilitySiegeTower", SiegeTowerConstruct);
            Network(SiegeTowerPrefab, SiegeTower);
            EngineHost.RegisterPrefab(AbilityPath + "TroopAbilityTent", Tent);
            EngineHost.RegisterPrefab(AbilityPath + "AbilitySchiltron", Schiltron);
            EngineHost.RegisterPrefab(AbilityPath + "TroopAbilityAutoFireToggle", AutoFireToggle);
            EngineHost.RegisterPrefab(AbilityPath + "Ability_GateModeToggle", GateModeToggle);
            EngineHost.RegisterPrefab(AbilityPath + "Ability_GateManuallyControl", GateManuallyControl);
            EngineHost.RegisterPrefab(BuildingTroopTemplate, BuildingTroop);
            EngineHost.RegisterPrefab(WallPrefab, Wall);
            EngineHost.RegisterPrefab(GatePrefab, Gate);
            // Where a siege tower would stand against a wall, shown while one is sent at it.
            EngineHost.RegisterPrefab(AbilityPath + "SemiTrans_SiegeTower_Attcher", () => Build.Object("SemiTrans_SiegeTower_Attcher"));
            // The tip that turns with a construction preview (Shift+Q/E).
            EngineHost.RegisterPrefab("UI/Construction/Construction_Orientation_Tip", () => Build.Object("Construction_Orientation_Tip"));
        }

        public static Sprite BlankSprite() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

        // An ability object: its component, the ID its texts and records go by, and its icon.
        public static T Ability<T>(string name, string id) where T : TroopAbilityBase
        {
            var ability = Build.Object<T>(name);
            ability.TheAbilityID = id;
            ability.DataUIIcon = BlankSprite();
            return ability;
        }

        // Per-level data under the key every hero type falls back to.
        public static List<TroopAbilityUpgradableT<TData>.InternalData<TData>> Levels<TData>(params TData[] levels)
        {
            var data = new TroopAbilityUpgradableT<TData>.InternalData<TData>();
            data.ArrayData.AddRange(levels);
            return new List<TroopAbilityUpgradableT<TData>.InternalData<TData>> { data };
        }

        // An ability whose values are given level by level.
        static GameObject Leveled<T, TData>(string name, string id, params TData[] levels) where T : TroopAbilityUpgradableT<TData>
        {
            var a = Ability<T>(name, id);
            a.ListData = Levels(levels);
            return a.gameObject;
        }

        // Heals every soldier of the troop at once; twice a battle, then a pause.
        static GameObject HealthPack() => Leveled<Ability_HealthPack, Ability_HealthPack.Data>("Ability_HealthPack", "Ability_HealthPack",
            new Ability_HealthPack.Data { CD = 20, MaxCount = 2 }, new Ability_HealthPack.Data { CD = 15, MaxCount = 3 });

        // The troop runs half again as fast for a few seconds.
        static GameObject Race()
        {
            var a = Ability<TroopAbilityRace>("AbilityRace", "Ability_Race");
            a.ListData = Levels(new TroopAbilityRace.Data { EffectValue = 50, EffectDuration = 5, CD = 15 });
            return Skill(a, -1, 0);
        }

        // The ground point an ability is aimed at, under the mouse (inactive until the ability shows it).
        static SelectTargetIndicator TargetPicker(Transform ability)
        {
            var picker = Build.Object<SelectTargetIndicator>("PosIndicator", ability);
            picker._PosIndicator = Build.Object("Pos", picker.transform);
            picker.gameObject.SetActive(false);
            return picker;
        }

        // The captain throws a grenade at a point within eight metres (and not more than three
        // above him); it bursts where it lands, hurting enemies around.
        static GameObject Grenade()
        {
            var a = Ability<AbilityGrenade>("AbilityGrenade", "Ability_Grenade");
            a.PosIndicator = TargetPicker(a.transform).gameObject;
            a.ListData = Levels(new AbilityGrenade.Data
            {
                PrefabGrenade = GrenadeBody,
                KnockDownRatio = 0.5f, CD = 10, SelectorRangeRadius = 8,
                CenterDamageRadius = 1.5f, CenterDamage = 60, OuterDamageRadius = 3, OuterDamage = 30, MaxCount = 3,
            });
            return a.gameObject;
        }

        static GameObject s_GrenadeBody;

        // The thrown grenade: a body under gravity whose trigger bursts on the ground, and the blast
        // it leaves there.
        static GameObject GrenadeBody => s_GrenadeBody != null ? s_GrenadeBody : s_GrenadeBody = Build.Prefab(() =>
        {
            var go = Build.Object("Grenade");
            go.AddComponent<Rigidbody>();
            var shell = go.AddComponent<SphereCollider>();
            shell.radius = 0.1f;
            shell.isTrigger = true;
            var grenade = go.AddComponent<AbilityGrenade_ColliderCauseDamage2Unit>();
            grenade.VisualEffect = Build.Object("Blast", go.transform);
            grenade.VisualEffect.SetActive(false);
            return go;
        });

        // ---- construction ----

        // What a construction ability places: the see-through preview that follows the mouse, the
        // site the troop walks to and builds on (with its timer), and the cancel ability the troop
        // holds meanwhile; the site leaves the real structure (or what more it is given to make)
        // when the time is up.
        static void Construction(TroopAbilityConstructBase a, string name, float duration, Func<GameObject> preview, GameObject real, Action<BuildConstructing> more = null)
        {
            a.DataDuration = duration;
            a.PrefabSemiTransparentBuilding = Build.Prefab(() =>
            {
                var go = preview();
                go.name = name + "_Preview";
                go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Transparent/Diffuse"));
                return go;
            });
            a.PrefabReadyConstruct = Build.Prefab(() =>
            {
                var site = Build.Object<BuildConstructing>(name + "_Site");
                site.ConstructAnimationGameObject = Constructing;
                site.PrefabRealConstruct = real;
                site.Duration = duration;
                // Ready to be placed (the state a finished site is in).
                site.State = 2;
                more?.Invoke(site);
                return site.gameObject;
            });
            var cancel = Build.Object<TroopAbilityCancelConstruct>("Cancel", a.transform);
            cancel.TheAbilityID = "Ability_CancelConstruct";
            cancel.DataUIIcon = BlankSprite();
            a.GameObjectCancelConstruct = cancel.gameObject;
        }

        static GameObject s_Constructing;

        // The work going on at a site, with the dial that shows how far it has come.
        static GameObject Constructing => s_Constructing != null ? s_Constructing : s_Constructing = Build.Prefab(() =>
        {
            var go = Build.Object("Constructing");
            var timer = Build.UI<TimerDisplay>("Timer", go.transform);
            timer.BackGround = Build.Image("Dial", timer.transform);
            timer.WatchHand = Build.UI("Hand", timer.transform).transform;
            return go;
        });

        // The rings of a trap's preview: where it goes off, and how far it reaches.
        static GameObject TrapPreview()
        {
            var go = Build.Object("Preview");
            Build.Object("FuzeShower", go.transform);
            Build.Object("RangeShower", go.transform);
            return go;
        }

        // A device buried on a cell: it goes off once when an enemy soldier steps on it, and acts on
        // every enemy within its range (the ability sizes both).
        static GameObject TrapBody(string name, float fuseDelay)
        {
            var go = Build.Object(name);
            go.AddComponent<PhotonView>();
            go.AddComponent<UnitHealthDefault>().UnitHP = 50;
            var trap = go.AddComponent<TrapBase>();
            trap.TroopUnitType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            trap.fuzeType = TrapBase.FuzeType.DELAYFUZE;
            trap.fuseDelay = fuseDelay;
            trap.discreteDamage = false;
            trap.exploseEffectObj = Build.Prefab(() => Build.Object(name + "_Burst"));
            var body = Build.Object<SphereCollider>("Reveal", go.transform);
            body.gameObject.layer = Layers.Reveal;
            body.isTrigger = true;
            body.radius = 0.3f;
            body.gameObject.AddComponent<TroopUnitRevealBase>();
            var fuze = Build.Object<SphereCollider>("TrapFuze", go.transform);
            fuze.isTrigger = true;
            fuze.gameObject.AddComponent<TrapFuze>()._trapBase = trap;
            var range = Build.Object<SphereCollider>("TrapEffectRange", go.transform);
            range.isTrigger = true;
            range.gameObject.AddComponent<TrapEffectRange>()._trapBase = trap;
            Build.Object("FuzeShower", go.transform);
            Build.Object("RangeShower", go.transform);
            return go;
        }

        // Builds a trap in three seconds that knocks the enemies around it down for three.
        static GameObject Trap()
        {
            var a = Ability<AbilityTrap>("AbilityTrap", "Ability_Trap");
            Construction(a, "Trap", 3, TrapPreview, Build.Prefab(() => TrapBody("Trap", 0.2f)));
            a.ListData = TrapLevels();
            return a.gameObject;
        }

        // The trap's levels (the camp's trap has them too).
        public static List<BuildConstructingUpgradableT<AbilityTrap.AbilityTrapData>.InternalData<AbilityTrap.AbilityTrapData>> TrapLevels()
        {
            var data = new BuildConstructingUpgradableT<AbilityTrap.AbilityTrapData>.InternalData<AbilityTrap.AbilityTrapData>();
            data.ArrayData.Add(new AbilityTrap.AbilityTrapData { FuzeRadius = 0.5f, StunRadius = 2.5f, StunEffectDuration = 3, MaxCount = 2, LifeTime = -1 });
            return new List<BuildConstructingUpgradableT<AbilityTrap.AbilityTrapData>.InternalData<AbilityTrap.AbilityTrapData>> { data };
        }

        // Buries a mine in three seconds that blasts the enemies around it.
        static GameObject Mine()
        {
            var a = Ability<AbilityMine>("AbilityMine", "Ability_Mine");
            Construction(a, "Mine", 3, TrapPreview, Build.Prefab(() => TrapBody("Mine", 0.2f)));
            a.ListData = MineLevels();
            return a.gameObject;
        }

        // The mine's levels (the camp's mine has them too).
        public static List<BuildConstructingUpgradableT<AbilityMine.AbilityMineData>.InternalData<AbilityMine.AbilityMineData>> MineLevels()
        {
            var data = new BuildConstructingUpgradableT<AbilityMine.AbilityMineData>.InternalData<AbilityMine.AbilityMineData>();
            data.ArrayData.Add(new AbilityMine.AbilityMineData { FuzeRadius = 0.5f, ExplosionRadius = 2.5f, ExplosionDamage = 80, MaxCount = 2 });
            return new List<BuildConstructingUpgradableT<AbilityMine.AbilityMineData>.InternalData<AbilityMine.AbilityMineData>> { data };
        }

        // ---- ladders ----

        // Builds a ladder in two seconds, which the captain then carries: sent against a wall, he
        // sets it up there (on the wall's ladder point nearest where the troop is sent).
        static GameObject LadderConstruct()
        {
            var a = Ability<AbilityLadderConstructV2>("AbilityLadderConstructV2", "Ability_Ladder");
            a.DataMaxCount = 2;
            var boot = Build.Prefab(() =>
            {
                var go = Build.Object<LadderBootLoader>("LadderBoot");
                go.CalPathAgentHelper = Build.Object<NavMeshAgent>("PathAgent", go.transform);
                go.FakeLadder = CarriedLadder;
                return go.gameObject;
            });
            Construction(a, "Ladder", 2, () => Build.Object("Preview"), boot);
            return a.gameObject;
        }

        static GameObject s_CarriedLadder;

        // The ladder on the captain's shoulder, with the ability to drop it, and what it becomes
        // set against a wall from below (or from above).
        static GameObject CarriedLadder => s_CarriedLadder != null ? s_CarriedLadder : s_CarriedLadder = Build.Prefab(() =>
        {
            var go = Build.Object<LadderWhenCarrying>("CarriedLadder");
            go.gameObject.AddComponent<PhotonView>();
            go.Discard = Build.Object<TroopAbilityDiscardLadder>("Discard", go.transform);
            go.Discard.TheAbilityID = "Ability_DiscardLadder";
            go.Discard.DataUIIcon = BlankSprite();
            go.SemiLadder = Build.Prefab(() => Build.Object("LadderPreview"));
            go.RealLadder = Build.Prefab(() =>
            {
                var ladder = Build.Object<LadderSimple>("Ladder");
                ladder.t_HighPos = Build.Object("High", ladder.transform).transform;
                ladder.t_LowPos = Build.Object("Low", ladder.transform).transform;
                Build.Object<NavMeshLink>("Link", ladder.transform);
                return ladder.gameObject;
            });
            go.RealLadderReverse = Build.Prefab(() =>
            {
                var ladder = Build.Object<LadderSimpleReverse>("LadderReverse");
                ladder.t_HighPos = Build.Object("High", ladder.transform).transform;
                ladder.t_LowPos = Build.Object("Low", ladder.transform).transform;
                Build.Object<NavMeshLink>("Link", ladder.transform);
                return ladder.gameObject;
            });
            return go.gameObject;
        });

        // ---- siege towers ----

        // Builds a siege tower in five seconds where the troop is sent; the tower is a troop of its
        // own, and the builders board it as soon as it stands.
        static GameObject SiegeTowerConstruct()
        {
            var a = Ability<TroopAbilityConstructBase>("AbilitySiegeTower", "Ability_SiegeTower");
            a.DataMaxCount = 1;
            Construction(a, "SiegeTower", 5, () => Build.Object("Preview"), null, site =>
            {
                site.PrefabCarrier = Resources.Load<GameObject>(SiegeTowerPrefab);
                site.Data = Resources.Load<TroopData>("Game/TroopData/Troop_SiegeTower");
            });
            return a.gameObject;
        }

        // A siege tower: a carrier as high as a wall. A troop boards it at its back (a seat on its
        // deck for each of twelve soldiers); pushed against a wall's ladder point it lowers its
        // bridge onto the wall and lets them out on top; its abilities unload the passengers at its
        // foot, or raise the bridge again.
        static GameObject SiegeTower()
        {
            var go = Machine<TroopUnitSiegeTowerForAbility>("SiegeTower", 600, 0);
            var tower = go.GetComponent<TroopUnitSiegeTowerForAbility>();
            tower.TroopUnitType = TroopUnit.TroopUnitTypeEnum.CARRIER;
            go.GetComponent<NavMeshAgent>().radius = 1.2f;
            // The whole tower is what the mouse and missiles hit.
            var hit = go.transform.Find("HitVolume").GetComponent<CapsuleCollider>();
            hit.radius = 1.2f;
            hit.height = 5;
            hit.transform.localPosition = new Vector3(0, 2.5f, 0);
            Build.Object<TroopUnitBattle_SiegeTower>("Battle", go.transform.Find("BattleMgr"));

            tower.PlatformPos = Build.Object("Deck", go.transform).transform;
            tower.PlatformPos.localPosition = new Vector3(0, 2.5f, 0);
            var seats = Build.Object("Seats", tower.PlatformPos).transform;
            tower.ListOffsetInfo.Add(new TroopUnitSiegeTowerForAbility.OffsetInfoClass { root = seats, XZ = new Vector2Int(4, 3), Gap = new Vector2(0.6f, 0.6f) });
            tower.unloadPosition = Build.Object("Boarding", go.transform).transform;
            tower.unloadPosition.localPosition = new Vector3(0, 0, -1.5f);
            tower.topDeployPoint = Build.Object("TopDeployPoint", go.transform).transform;
            tower.topDeployPoint.localPosition = new Vector3(0, 2.5f, 0.8f);
            // One cell ahead, on top of the wall the tower stands against.
            tower.deployDestiny = Build.Object("DeployDestiny", go.transform).transform;
            tower.deployDestiny.localPosition = new Vector3(0, 2.5f, 2.5f);
            tower.bridgeController = Build.Object<SiegeTowerBridgeController>("Bridge", go.transform);
            tower.bridgeController.transform.localPosition = new Vector3(0, 2.5f, 1.25f);
            // The ground over the lowered bridge, and the deck's own while it is raised.
            tower.navMeshsObj = Build.Object("BridgeSurface", go.transform);
            tower.navMeshsObj.SetActive(false);
            tower.retratNavMeshObj = Build.Object("DeckSurface", go.transform);
            tower.FallDetectionBounds = new Bounds(new Vector3(0, 2.5f, 1.25f), new Vector3(2.5f, 1, 5));

            // Troops are loaded at its marker.
            var marker = go.AddComponent<TroopAbilitySiegeTowerInteractiveObjMarker>();
            marker._tu = tower;
            tower.abilityMarker = marker;

            var unload = Build.Object<TroopUnitSiegeTowerUnloadPassenger>("Unload", go.transform);
            unload.TheAbilityID = "Ability_SiegeTowerUnload";
            unload.DataUIIcon = BlankSprite();
            unload.DataMaxCount = -1;
            unload._tu = tower;
            tower.SiegeTowerAbilites.Add(unload);
            var retract = Build.Object<SiegeTowerAbilityRetractBridge>("RetractBridge", go.transform);
            retract.TheAbilityID = "Ability_SiegeTowerRetractBridge";
            retract.DataUIIcon = BlankSprite();
            retract.DataMaxCount = -1;
            retract._tu = tower;
            tower.subSiegeTowerAbility = retract;
            return go;
        }

        // ---- walls and gates ----

        // The troop of a building: it does not move, so its units stay under it.
        static GameObject BuildingTroop()
        {
            var go = BuildTroop();
            go.GetComponent<Troop>()._TroopEnabled = false;
            go.GetComponent<Troop>().RowCol = Vector2Int.one;
            go.GetComponent<NavMeshAgent>().speed = 0;
            return go;
        }

        // A building unit: its view, health, the block the mouse and missiles hit, and the model
        // for each share of its health.
        internal static T BuildingBody<T>(string name, int hp, Vector3 size) where T : TroopUnitBuilding
        {
            var go = Build.Object(name);
            go.AddComponent<PhotonView>();
            go.AddComponent<ItemInfo>();
            go.AddComponent<UnitHealthDefault>().UnitHP = hp;
            var block = go.AddComponent<BoxCollider>();
            block.size = size;
            block.center = new Vector3(0, size.y / 2, 0);
            var building = go.AddComponent<T>();
            building.BuildingHeight = size.y;
            building.BuildingRadius = Mathf.Min(size.x, size.z) / 2;
            return building;
        }

        // A building's agent: it does not move; its radius is the footprint the troops coming at it keep to.
        public static void StillAgent(GameObject go, float radius)
        {
            var agent = go.AddComponent<NavMeshAgent>();
            agent.speed = 0;
            agent.radius = radius;
        }

        // A wall block of one cell, with a walk on top and a ladder point on its front (the -z
        // face): from the ground before it up to its top edge. Brought down, it shows its ruin,
        // which lets go of what leans on it and drops who stands on it.
        static GameObject Wall()
        {
            var wall = BuildingBody<TroopUnitBuildingWall>("Wall", 200, new Vector3(2.5f, 2.5f, 2.5f));
            wall.TroopUnitType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            StillAgent(wall.gameObject, 1.25f);
            wall.AttackPosForward = Build.Object("AttackPosForward", wall.transform);
            wall.AttackPosForward.transform.localPosition = new Vector3(0, 0, -2.5f);
            var intact = Build.Object("Intact", wall.transform);
            var ruin = Build.Object("Ruin", wall.transform);
            var fall = Build.Object<UnitFallWhenGroundBroken>("Collapse", ruin.transform);
            fall.FallDetectionBounds = new Bounds(new Vector3(0, 2.5f, 0), new Vector3(2.5f, 1, 2.5f));
            fall.FallDetectionMask = 1 << Layers.Reveal;
            ruin.SetActive(false);
            wall.ListReplacement.Add(new TroopUnitBuildingReplacement { HealthPercentMax = 1, HealthPercentMin = 0, Building = intact });
            wall.ListReplacement.Add(new TroopUnitBuildingReplacement { HealthPercentMax = 0, HealthPercentMin = -100, Building = ruin });

            // Its top is ground troops stand on (where a ladder or a siege tower's bridge leads);
            // its foot is not.
            var grid = Build.Object<MultiMapGridInfoDataV2>("GridInfo", wall.transform);
            var top = Build.Object<MapGridInfoData>("Top", grid.transform);
            top.transform.localPosition = new Vector3(0, 2.5f, 0);
            grid.ListDataAdditional.Add(top);
            grid.ListDataNotWalkable.Add(Build.Object<MapGridInfoData>("Foot", grid.transform));

            var point = Build.Object<BuildingAttacher>("LadderPoint", wall.transform);
            point.transform.localPosition = new Vector3(0, 0, -1.25f);
            point.transform.localRotation = Quaternion.Euler(0, 180, 0);
            point.BottomAttachTransform = Build.Object("Bottom", point.transform).transform;
            point.BottomAttachTransform.localPosition = new Vector3(0, 0, 1.25f);
            point.TopAttachTransform = Build.Object("Top", point.transform).transform;
            point.TopAttachTransform.localPosition = new Vector3(0, 2.5f, 0);
            return wall.gameObject;
        }

        // A gate: a building unit whose door the gate controller opens and shuts (the door's
        // obstacle goes away while it is open, and it cannot be hurt).
        static GameObject Gate() => Gate<TroopUnitBuildingGate>("Gate");

        static GameObject Gate<T>(string name) where T : TroopUnitBuildingGate
        {
            var gate = BuildingBody<T>(name, 300, new Vector3(2.5f, 2.5f, 1));
            gate.TroopUnitType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            StillAgent(gate.gameObject, 1.25f);
            gate.gameObject.layer = Layers.Reveal;
            gate.GateAnim = gate.gameObject.AddComponent<Animator>();
            var controller = Build.Object<GateController>("Door", gate.transform);
            controller.Anim = gate.GateAnim;
            controller.UnitProbe = controller.gameObject.AddComponent<BoxCollider>();
            controller.UnitProbe.isTrigger = true;
            controller.UnitProbe.size = new Vector3(2.5f, 2, 3);
            controller.NavObstacle = Build.Object<NavMeshObstacle>("Obstacle", gate.transform).gameObject;
            return gate.gameObject;
        }

        // The gate troop's abilities: auto or by hand, and (by hand) open or shut.
        static GameObject GateModeToggle()
        {
            var a = Ability<Ability_GateModeToggle>("Ability_GateModeToggle", "Ability_GateModeToggle");
            a.DataMaxCount = -1;
            a.DataUIIconToggleOn = a.DataUIIconToggleOff = a.DataUIIcon;
            return a.gameObject;
        }

        static GameObject GateManuallyControl()
        {
            var a = Ability<Ability_GateManuallyControl>("Ability_GateManuallyControl", "Ability_GateManuallyControl");
            a.DataMaxCount = -1;
            a.DataUIIconOpenDoor = a.DataUIIconCloseDoor = a.DataUIIcon;
            return a.gameObject;
        }

        // The troop pitches a tent where it is headed and withdraws into it; ten seconds after the
        // first soldier is in, it comes out whole again.
        static GameObject Tent()
        {
            var a = Ability<TroopAbilityTent>("TroopAbilityTent", "Ability_Tent");
            a.DataMaxCount = 1;
            a.PrefabTent = Build.Prefab(() =>
            {
                var tent = BuildingBody<TroopUnitBuildingTent>("Tent", 150, new Vector3(2, 2, 2));
                tent.DeathBody = Build.Object("Ruin", tent.transform);
                tent.DeathBody.SetActive(false);
                return tent.gameObject;
            });
            return a.gameObject;
        }

        // Spearmen close ranks into a ring (on, and off again).
        static GameObject Schiltron()
        {
            var a = Ability<AbilitySchiltron>("AbilitySchiltron", "Ability_Schiltron");
            a.DataMaxCount = -1;
            a.DataUIIconOn = a.DataUIIconOff = a.DataUIIcon;
            return a.gameObject;
        }

        // A war machine shoots at the enemies in its reach by itself (on, and off again).
        static GameObject AutoFireToggle()
        {
            var a = Ability<TroopAbilityAutoFireToggle>("TroopAbilityAutoFireToggle", TroopAbilityAutoFireToggle.AUTOFIRETOGGLE_ABILITY_ID);
            a.DataMaxCount = -1;
            Build.Set(a, "AutoFiringOnIcon", a.DataUIIcon);
            Build.Set(a, "AutoFiringOffIcon", a.DataUIIcon);
            return a.gameObject;
        }

        // Hits do not break the captain's swings.
        static GameObject Toughness()
        {
            var a = Ability<AbilityToughness>("AbilityToughness", "Ability_Toughness");
            a.CaptainOnly = true;
            return a.gameObject;
        }
    }
}
