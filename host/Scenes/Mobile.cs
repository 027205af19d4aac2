// The mobile prototype's scene "Mobile" (its own first scene: `dotnet run --project host -- Mobile`):
// the touch camera over the ground, the resource bar, and the troop cards built from
// StreamingAssets/Config/MobileUnit.sqlite, dragged onto the ground to deploy, with the matchmaking
// that puts the player in a room.
using LORVIRA.Mobile;
using LORVIRA.Mobile.Multiplayer;
using LORVIRA.Mobile.UI;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.Events;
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
            // The camera looks down on the ground from the south; it orbits the centre once the map is there.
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
            Build.Set(spawn, "OnMapLoad", new UnityEvent());
            Build.Set(spawn, "OnGameEnd", new UnityEvent());
            // The map editor the prototype plays its map in: the system objects it switches off and
            // the editor's container (its level loader comes with the map editor's scene parts).
            Build.Set(spawn, "systemPrefab", Build.Prefab(() =>
            {
                var system = Build.Object("System");
                foreach (var name in new[] { "CameraContainer", "CanvasContainer", "Tester" })
                    Build.Object(name, system.transform);
                return system;
            }));
            Build.Set(spawn, "editorPrefab", Build.Prefab(() => Build.Object("MapEditor")));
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
