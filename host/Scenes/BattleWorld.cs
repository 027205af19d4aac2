// What a level holds for the camera, possession and the field: the rig's pan point, focus point and
// unit tracker with the level's pan limits and start view, the possess state of the battle input,
// the possessed soldier's combat states and troop command keys, the possess UI (message, crosshair,
// command dialog and menu), the game speed control, and the obstacles and fire of the field.
using LORVIRA;
using Mivador.Core;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    public static partial class Scenes
    {
        // The level's pan limits: the ground's extent.
        public static readonly Vector2 CameraRangeX = new Vector2(-100, 100);
        public static readonly Vector2 CameraRangeZ = new Vector2(-100, 100);

        static partial void BattleWorld(Transform canvas)
        {
            CameraParts(canvas);
            PossessParts(canvas);
            Field();
        }

        // The field: a grove beside the player's deploy point to clear, a rock on a ledge behind the
        // enemy's place to push down on them, and a grove far off that is burning as the level starts.
        public static readonly Vector3 WoodsPosition = new Vector3(-10, 0, -12.5f);
        public static readonly Vector3 LedgePosition = new Vector3(0, 0, 17.5f);
        public static readonly Vector3 PinesPosition = new Vector3(30, 0, -5);

        static void Field()
        {
            // The troops' abilities to clear the field, in the level's list of abilities.
            var abilities = Object.FindObjectOfType<Mivador.Unit.AbilityMgr>();
            foreach (var path in new[] { Prefabs.CutTreeAbility, Prefabs.PushRockAbility })
                abilities.ListAllAbilities.Add(Resources.Load<GameObject>(path).GetComponent<Mivador.Unit.TroopAbilityBase>());

            var woods = Prefabs.Grove("Woods", WoodsPosition, 3);
            var boulder = Prefabs.RockOnLedge("Boulder", LedgePosition, new Vector3(7.5f, 0, 7.5f), Vector3.back);
            var pines = Prefabs.Grove("Pines", PinesPosition, 3);
            // They are units of the level (TroopUnits that arrows hit): in a match a hit goes over the
            // network through their view, which holds the level's own id, as a level's views do.
            int id = 0;
            foreach (var unit in new Mivador.Unit.TroopUnit[] { woods, boulder, pines })
                unit.gameObject.AddComponent<Photon.Pun.PhotonView>().ViewID = ++id;
            pines.GetComponentInChildren<OnFire>().fireStart = true;
        }

        // The rig pans its ground point (Assist); the focus point follows it, and the camera looks at the
        // unit tracker, which follows the focus point or a tracked soldier. The camera starts on the
        // player's deploy point.
        static void CameraParts(Transform canvas)
        {
            var controller = Object.FindObjectOfType<CameraController>();
            var rig = controller.transform;
            controller.Assist = Build.Object("Assist", rig).transform;
            controller.CameraFocusPoint = Build.Object("FocusPoint", rig).transform;
            controller.CameraUnitTracker = Build.Object<CameraUnitTracker>("UnitTracker", rig);
            controller.TargetPos = Build.Object("CameraStart", rig).transform;
            controller.TargetPos.position = DeployPosition;
            controller.MoveRangeX = CameraRangeX;
            controller.MoveRangeZ = CameraRangeZ;

            // What possession aims with: the point the crosshair marks, ahead of the camera, and the
            // aiming camera (on while a bow is drawn).
            var possess = rig.GetComponent<PossessController>();
            possess.AimCrosshair = Build.Object("AimCrosshair", controller.Cam.transform).transform;
            possess.AimCrosshair.localPosition = new Vector3(0, 0, 30);
            possess.Possess3rdPersonCameraZoom = Build.Object<Camera>("AimCamera", rig);
            possess.Possess3rdPersonCameraZoom.enabled = false;

            // The possessed soldier's hits shake the camera.
            var shake = rig.gameObject.AddComponent<PossessCameraEffect>();
            Build.Set(shake, "ImpulseSource", Build.Object<Cinemachine.CinemachineImpulseSource>("Impulse", rig));
            Build.Set(shake, "NoiseSource", Build.Object<Cinemachine.CinemachineImpulseSource>("Noise", rig));

            // Ctrl and the wheel change the game speed, Z puts it back; the speed shows for a while.
            var speed = Build.UI<TimeScaleControl>("GameSpeed", canvas);
            speed.TimeScaleFixClamp = new Vector2(0.5f, 2f);
            Build.Set(speed, "timeScaleFixText", Build.Text("Text", speed.transform));
            Build.Set(speed, "textPresentingTime", 1.5f);
        }

        // The possess state of the battle input, and what it drives: the soldier's combat states, the
        // troop command key (R calls the other troops), and the possess UI.
        static void PossessParts(Transform canvas)
        {
            var fsm = Object.FindObjectOfType<BattleFSMController>().gameObject;
            fsm.AddComponent<PossessBehaviour>();

            var combat = Build.Object("PossessCombat");
            combat.AddComponent<CombatIdleBehaviour>();
            combat.AddComponent<CombatMeelePrepareBehaviour>();
            combat.AddComponent<CombatAttackMeeleBehaviour>();
            combat.AddComponent<CombatRangePrepareBehaviour>();
            combat.AddComponent<CombatRangeAttackBehaviour>();
            combat.AddComponent<CombatHitBehaviour>();
            combat.AddComponent<PossessCombatFSMController>();

            var ui = Build.UI("Possess", canvas).transform;
            var control = Build.UI<UI_BattleUI_PossessControl>("Control", ui);
            Build.Set(control, "possess_message", Hidden(Build.Text("Message", control.transform)));
            Build.Set(control, "default_delay_sec", 2f);

            Crosshair(ui);

            var dialog = Build.UI<UI_BattleUI_PossessDialog>("Dialog", ui);
            Build.Set(dialog, "dialog_UI_text", Hidden(Build.Text("Text", dialog.transform)));
            Build.Set(dialog, "default_delay_sec", 3f);
            var menu = Build.UI<UI_BattleUI_PossessCommand>("Command", ui);
            Build.Set(menu, "movement_menu", Inactive(Build.UI("Movement", menu.transform)));
            Build.Set(menu, "troop_type_menu", Inactive(Build.UI("TroopTypes", menu.transform)));

            var commands = combat.AddComponent<TroopCommandHotKeyMgr>();
            Build.Set(commands, "possess_command", menu);
            Build.Set(commands, "possess_dialog", dialog);
        }

        // The crosshair: a dot that only takes colours, four bars that spread with the aim, and a hit
        // mark that flashes on a hit or a kill.
        static void Crosshair(Transform ui)
        {
            var crosshair = Build.UI<UI_BattleUI_CrosshairController>("Crosshair", ui);
            crosshair.CrosshairColor = new Color(1, 1, 1, 0);
            UI_BattleUI_Crosshair Part(string name, Vector3 min, Vector3 max)
            {
                var part = Build.Image(name, crosshair.transform).gameObject.AddComponent<UI_BattleUI_Crosshair>();
                part.MinOffset = min;
                part.MaxOffset = max;
                return part;
            }
            Build.Set(crosshair, "StaticCrosshairParts", new[] { Part("Dot", Vector3.zero, Vector3.zero) });
            Build.Set(crosshair, "DynamicCrosshairParts", new[]
            {
                Part("Left", new Vector3(-8, 0, 0), new Vector3(-40, 0, 0)),
                Part("Right", new Vector3(8, 0, 0), new Vector3(40, 0, 0)),
                Part("Top", new Vector3(0, 8, 0), new Vector3(0, 40, 0)),
                Part("Bottom", new Vector3(0, -8, 0), new Vector3(0, -40, 0)),
            });
            Build.Set(crosshair, "FeedbackCrosshairParts", new[] { Part("Hit", new Vector3(0, 0, 0), new Vector3(0, 0, 0)) });
        }

        static Text Hidden(Text text)
        {
            text.enabled = false;
            return text;
        }

        static GameObject Inactive(GameObject go)
        {
            go.SetActive(false);
            return go;
        }
    }
}
