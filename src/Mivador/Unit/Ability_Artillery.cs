/*
 * Abstract base for manually aimed artillery commands. OnTrigger halts the troop's pathing and
 * switches the camera into Operator state. Only if that switch succeeds does it create the command
 * UI once under the battle canvas, show it after a short delay, and then call the subclass hook
 * Initialize with the captain. CleanUp runs on destroy and on game-end or scene-reset messages; it
 * leaves Operator mode if needed and destroys the UI, and subclasses extend it to remove their own
 * aim controllers.
 */
using Mivador.UI;
using LORVIRA.UI;
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public abstract class Ability_Artillery : TroopAbilityBase
    {
        [SerializeField]
        LORVIRA.UI.ArtilleryCommandUI prefab;    // 指令UI预制体

        [SerializeField]
        LORVIRA.UI.ArtilleryCommandUI mobilePrefab;  // 指令UI预制体(Mobile)

        protected LORVIRA.UI.ArtilleryCommandUI ui;

        public override string Description { get => LocalizedDataDescription(); set => base.Description = value; }
        public override TroopAbilityTypeEnum AbilityType
        {
            get => TroopAbilityTypeEnum.AdvancedCommand;
            set => base.AbilityType = value;
        }

        protected override void Awake()
        {
            base.Awake();

            // Both messages route to the same teardown, and OnDestroy unregisters them so the
            // shared message center keeps no handler to a destroyed ability.
            Share<MessageCenter>.shared.Register("WM.GAME.END", OnResetScene);

            Share<MessageCenter>.shared.Register("WM.GAME.RESETSCENE", OnResetScene);
        }

        protected override void OnDestroy()
        {
            CleanUp();
            base.OnDestroy();

            Share<MessageCenter>.shared.UnRegister("WM.GAME.END", OnResetScene);

            Share<MessageCenter>.shared.UnRegister("WM.GAME.RESETSCENE", OnResetScene);
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            // 增加摄像机状态判断,确认状态变更成功
            t.Agent.ResetPath();
            t.CaptainUnit.AgentResetPath();
            if (CurrentBaseT<PlatformSpecificController>.current.StartCameraState(PlatformSpecificController.CameraControllerState.Operator))
            {
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.TOGGLEPORTRAIT", false);
                Singleton<MivadorTimeScaleMgr>.shared.Remove("SlowDown_TroopSelect");
                // CleanUp destroys the UI object without clearing the field, and Unity's
                // overloaded equality then reports it as null, so the next trigger instantiates a
                // fresh UI; with no canvas found it is created at the scene root.
                if (ui == null)
                {
                    Transform ViewParent = null;
                    var UIManager = FindObjectOfType<BattleUICanvasController>();
                    if (UIManager)
                    {
                        var canvas = UIManager.GetComponentInChildren<Canvas>();
                        if (canvas)
                        {
                            ViewParent = canvas.transform;
                        }
                    }
                    ui = MonoBehaviour.Instantiate(prefab, ViewParent);
                }

                // Initialize runs only after the delay and only when the captain has a
                // TroopUnitBattleRange child, so subclasses can rely on ui having been shown.
                StartCoroutine(CoShowArtilleryUI(t, 0.2f));

                Share<MessageCenter>.shared.SendMessage("Ability_AutoFire_SetState", t, false);
            }

            if (TutorialEnabled && (int)TutorialManager.CurrentTutorial <= 303)
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.ICON_ARTILLERY_MANUAL_SELECT);
            }
        }

        /// <summary>
        /// 延迟显示UI
        /// </summary>
        IEnumerator CoShowArtilleryUI(Troop t, float delay)
        {
            yield return new WaitForSeconds(delay);
            var unit = t.CaptainUnit.GetComponentInChildren<TroopUnitBattleRange>();
            if (unit)
            {
                ui.Show(t, unit.Artillery);
                Initialize(t.CaptainUnit);
            }
        }

        void OnResetScene(object w, object l)
        {
            CleanUp();
        }
        protected virtual void Initialize(TroopUnit unit) { }
        protected virtual void CleanUp()
        {
            if (!ui)
            {
                return;
            }
            // Operator mode is exited only while the UI is active and the camera still reports
            // Operator state; otherwise the camera is left as it is.
            if (ui.gameObject.activeSelf && CurrentBaseT<PlatformSpecificController>.current != null && CurrentBaseT<PlatformSpecificController>.current.CurrentCameraControllerState == PlatformSpecificController.CameraControllerState.Operator)
            {
                CurrentBaseT<PlatformSpecificController>.current.ExitOpratorMode();
            }
            Destroy(ui.gameObject);
        }
    }
}
