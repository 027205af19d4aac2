// The battle scene ("Battle", and "Battle2" for the second level): the camera rig, the managers a level
// holds, the battle input state machine with its select/move/interact parts, the path indicator,
// the ground, the player's troop spawner with its deploy button, and the enemy troops placed in the
// level.
using LORVIRA;
using Mivador;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string Battle = "Battle";
        public const string Battle2 = "Battle2";

        // Where the player's troops deploy, and where the level's enemies stand.
        public static readonly Vector3 DeployPosition = new Vector3(0, 0, -10);
        public static readonly Vector3 EnemyPosition = new Vector3(0, 0, 10);
        public static readonly Vector3 CatapultPosition = new Vector3(-5, 0, 0);
        public const int EnemyGroup = 1;

        static void RegisterBattle()
        {
            EngineHost.RegisterScene(Battle, BuildBattle);
            EngineHost.RegisterScene(Battle2, BuildBattle);
        }

        static void BuildBattle()
        {
            CameraRig();
            Audio();

            var managers = Build.Object("Managers");
            managers.AddComponent<GameServiceMgr>();
            managers.AddComponent<TroopTeamMgr>();
            HeroTroopData(managers);
            managers.AddComponent<AbilityMgr>();
            managers.AddComponent<TroopHotKeyMgr>();

            BattleInput();

            var ground = Build.Object<BoxCollider>("Ground");
            ground.gameObject.layer = Layers.Ground;
            ground.size = new Vector3(200, 1, 200);
            ground.center = new Vector3(0, -0.5f, 0);

            // The player's troops: from the save slot when there is one, else the level's own list.
            var spawner = Build.Object<TroopSpawnTester>("TroopSpawner");
            spawner.transform.position = DeployPosition;
            foreach (var type in new[] { HeroKeys.HeroType.Shield, HeroKeys.HeroType.Bow })
                spawner.ListTroopData.Add(Resources.Load<TroopData>("Game/TroopData/Troop_" + type));

            // The level's enemies.
            var enemy = Build.Object<TroopSpawn>("EnemySpawn");
            enemy.transform.position = EnemyPosition;
            enemy.Data = Resources.Load<TroopData>("Game/TroopData/Troop_Spear");
            enemy.GroupID = EnemyGroup;
            enemy.Test = true;

            // The player's catapult, waiting for a troop to man it.
            var catapult = Build.Object<TroopSpawn>("CatapultSpawn");
            catapult.transform.position = CatapultPosition;
            catapult.Data = Resources.Load<TroopData>("Game/TroopData/Troop_Catapult");
            catapult.Test = true;

            // The canvas over the battlefield for marks and counts above units.
            var world = Build.Object<Canvas>("WorldCanvas");
            world.gameObject.AddComponent<WorldCanvasCurrent>();

            var canvas = Build.Canvas("Canvas").transform;
            SceneSwitcher(canvas);
            var deploy = Build.Button("Deploy", canvas);
            var btn = deploy.gameObject.AddComponent<BtnGamePrepareDeploy>();
            deploy.onClick.AddListener(btn.OnDeploy);
            Build.Set(btn, "troop_spawner", spawner);

            // What the other parts of a level add, each in its own file.
            BattleAbilities(canvas);
            BattleWorld(canvas);
            BattleHud(canvas);
            BattleScripts(canvas);
            BattlePossess(canvas);
            BattleOptions(canvas);
            PreSelectionLevel(canvas); // the pre-selection build's levels (Scenes/PreSelection.cs)
            // Where its result goes (Scenes/Battle.LevelEnd.cs).
            LevelEnd();
        }

        // The troop of each hero type, by its key.
        static void HeroTroopData(GameObject managers)
        {
            var troopData = managers.AddComponent<TroopDataMgr>();
            foreach (var type in System.Linq.Enumerable.Concat(new[] { HeroKeys.HeroType.Shield, HeroKeys.HeroType.Bow }, Prefabs.OwnClassTypes))
                troopData.ListData.Add(new TroopDataMgr.TroopDataMgrItem { Key = HeroKeys.GetKeyByType(type), Data = Resources.Load<TroopData>("Game/TroopData/Troop_" + type) });
        }

        // Abilities, siege and buildings (Scenes/BattleAbilities.cs).
        static partial void BattleAbilities(Transform canvas);
        // Obstacles and fire, possession, the camera's states (Scenes/BattleWorld.cs).
        static partial void BattleWorld(Transform canvas);
        // Results, shop, HUD, tutorials (Scenes/BattleHud.cs).
        static partial void BattleHud(Transform canvas);
        // Level scripts: visual-scripting units and PlayMaker actions (Scenes/BattleScripts.cs).
        static partial void BattleScripts(Transform canvas);
        // The possess panel and mouse sensitivity, the camera's transition (Scenes/Battle.Possess.cs).
        static partial void BattlePossess(Transform canvas);
        // The interaction mode and bullet time, custom skins (Scenes/Battle.Options.cs).
        static partial void BattleOptions(Transform canvas);

        // The battle camera: the rig pans its ground point, the camera looks down at it.
        static void CameraRig()
        {
            var rig = Build.Object("CameraRig");
            rig.AddComponent<PossessController>();
            var camera = Build.Camera();
            camera.transform.SetParent(rig.transform, false);
            var controller = rig.AddComponent<CameraController>();
            controller.Cam = camera.GetComponent<Camera>();
            controller.TargetPos = rig.transform;
            rig.AddComponent<PlatformSpecificController>();
        }

        // The battle input: the state machine and its states, with the select, move and interact
        // parts the states call, and the path indicator under the cursor.
        static void BattleInput()
        {
            var fsm = Build.Object("BattleFSM");
            fsm.AddComponent<NoneSelectBehaviour>();
            fsm.AddComponent<SelectBehaviour>();
            fsm.AddComponent<ActiveAbilityBehaviour>();
            fsm.AddComponent<ConstructBehaviour>();
            var controller = fsm.AddComponent<BattleFSMController>();
            controller.BattleUserMove = fsm.AddComponent<BattleUserMove>();
            // A right click near enemies orders an attack, elsewhere a move.
            controller.BattleUserMove.EnableSmartMoveMode = true;
            controller.BattleUserSelect = fsm.AddComponent<BattleUserSelect>();
            controller.BattleUserInteractive = fsm.AddComponent<BattleUserInteractive>();
            Build.Set(controller.BattleUserSelect, "selectionAnim", Build.Object<Animator>("SelectionEffect", fsm.transform));

            var indicator = Build.Object<PathIndicator>("PathIndicator");
            indicator.RootIndicator = Build.Object("Grids", indicator.transform).transform;
            indicator.RootGridDrictorArrow = Build.Object("Arrows", indicator.transform).transform;
            for (int i = 0; i < 9; i++) indicator.ListGrids.Add(Build.Object<SpriteRenderer>("Grid" + i, indicator.RootIndicator).gameObject);
            for (int i = 0; i < 5; i++) indicator.GridDirectionArrow.Add(Build.Object<SpriteRenderer>("Arrow" + i, indicator.RootGridDrictorArrow).gameObject);
        }
    }
}
