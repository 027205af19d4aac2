// The mobile prototype's scene "Mobile" (its own first scene: `dotnet run --project host -- Mobile`):
// the touch camera over the ground, the resource bar, and the troop cards built from
// StreamingAssets/Config/MobileUnit.sqlite, dragged onto the ground to deploy, with the matchmaking
// that puts the player in a room; the sandbox's map editor it loads its map in, where the master of the
// room puts the flag man the army deploys around. (The prototype has no equipment manager, so the
// editor's custom-unit list waits for one until the map load gives up on it, some 17 s.)
using LORVIRA.Mobile;
using LORVIRA.Mobile.Multiplayer;
using LORVIRA.Mobile.UI;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string Mobile = "Mobile";

        static void RegisterMobile()
        {
            EngineHost.RegisterScene(Mobile, BuildMobile);
            // The troop AI the roster names (its graph is not here).
            EngineHost.RegisterPrefab("AI/MobileTroopAI", () => Build.Object("MobileTroopAI"));
        }

        static void BuildMobile()
        {
            // The camera looks down on the ground from the south; it orbits the centre once the flag man is there.
            var cam = Build.Camera();
            cam.transform.position = new Vector3(0, 20, -20);
            cam.transform.rotation = Quaternion.Euler(45, 0, 0);
            var touch = cam.AddComponent<TouchCameraController>();
            Build.Set(touch, "center", Build.Object("CameraCenter").transform);
            var dim = Build.Object("Dim", cam.transform);
            dim.SetActive(false);
            Build.Set(touch, "dimEffect", dim.transform);

            var ground = Build.Object<BoxCollider>("Ground");
            ground.size = new Vector3(200, 1, 200);
            ground.center = new Vector3(0, -0.5f, 0);
            ground.gameObject.layer = Layers.Ground;

            var managers = Build.Object("Managers");
            managers.AddComponent<GameServiceMgr>();
            managers.AddComponent<TroopTeamMgr>();
            managers.AddComponent<TroopDataMgr>();
            managers.AddComponent<AbilityMgr>();

            var canvas = Build.Canvas("Canvas").transform;
            var world = Build.Object<Canvas>("WorldCanvas");

            var bar = Build.UI<Slider>("Resources", canvas);
            bar.gameObject.AddComponent<MilitarySpendingUI>();
            Build.Text("Count", bar.transform);

            var cards = Build.UI<HorizontalLayoutGroup>("Troops", canvas);
            cards.spacing = 10;
            ((RectTransform)cards.transform).sizeDelta = new Vector2(500, 100);
            var spawn = cards.gameObject.AddComponent<TroopSpawnUI>();
            cards.gameObject.AddComponent<MobileNetworkMgr>();
            Build.Set(spawn, "prefab", Build.Prefab(TroopCard).GetComponent<RectTransform>());
            Build.Set(spawn, "delayPrefab", Build.Prefab(() =>
            {
                var delay = Build.Object<TroopSpawnDelayUI>("SpawnDelay");
                Build.Set(delay, "mask", Build.Image("Mask", delay.transform));
                return delay.gameObject;
            }).GetComponent<TroopSpawnDelayUI>());
            Build.Set(spawn, "worldCanvas", world.gameObject.AddComponent<RectTransform>());
            Build.Set(spawn, "rayMask", (LayerMask)(1 << Layers.Ground));
            // The map editor the prototype plays its map in, and the sandbox's system objects it switches
            // off; the map it loads into the editor (the plain template), and the flag man's route on it.
            Build.Set(spawn, "systemPrefab", Build.Prefab(() =>
            {
                var system = Build.Object("System");
                foreach (var name in new[] { "CameraContainer", "CanvasContainer", "Tester" })
                    Build.Object(name, system.transform);
                return system;
            }));
            Build.Set(spawn, "editorPrefab", Build.Prefab(MobileMapEditor));
            Build.Set(spawn, "mapData", Resources.Load<TestMapSaveData>("MapTemplate/Template_Plain"));
            var route = Build.Object<FlagmanPath>("FlagmanPath");
            Build.Set(route, "waypoints", new[] { FlagManStart, new Vector3Int(6, 1, 6) });
        }

        // The cell the flag man starts on.
        public static readonly Vector3Int FlagManStart = new Vector3Int(1, 1, 1);

        // The sandbox's map editor and level loader, which deploys when the map is loaded (and stays), with
        // its start panel, whose load button waits for what the prototype names; the container (the first
        // to carry settings across scenes) takes the map the prototype gives it.
        static GameObject MobileMapEditor()
        {
            var container = Build.Object<CrossSceneEnvironmentVariables>("Editor");
            var loader = MapEditor(container.transform, null);
            loader.gameObject.AddComponent<BtnGamePrepareDeploy>().HideAfterDeploy = false;
            var canvas = Build.UI<Canvas>("Canvas", container.transform).transform;
            SandboxInit(canvas, loader, loader.MapGenerator, Build.Object("Editing", canvas));
            canvas.Find("SandboxInit/Load").gameObject.AddComponent<SelectableValidator>();
            return container.gameObject;
        }

        // A troop card: its portrait dragged onto the ground, and its cost.
        static GameObject TroopCard()
        {
            var card = Build.UI("Card", null);
            var drag = card.AddComponent<DragAndDrop>();
            Build.Set(drag, "dragTarget", (RectTransform)Build.Image("Icon", card.transform).transform);
            card.AddComponent<TroopDispatchUI>();
            Build.Text("Cost", card.transform).gameObject.AddComponent<TroopResCostUI>();
            return card;
        }
    }
}
