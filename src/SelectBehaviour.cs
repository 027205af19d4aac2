/*
 * Battle state in which the player has troops selected. Entering re-enables troop selection, shows
 * the path indicator and may report the select-troop tutorial step. Each update drops to
 * NoneSelect when selection or interaction returns 0, or when no troop remains selected. Otherwise
 * it hides the indicator over UI, or shows it and issues moves. A completed move also leads back
 * to NoneSelect. Tutorial messages are sent only after the tutorial-start message has arrived.
 */
using Mivador;
using Mivador.Core;
using Mivador.UI;
using UnityEngine;
using Mivador.Unit;

public class SelectBehaviour : MonoBehaviour, IFSMBehaviour<BattleFSMController.BattleStateType>
{
    BattleFSMController.BattleStateType state_type = BattleFSMController.BattleStateType.Select;

    private bool enable_tutorial_message;

    public BattleFSMController.BattleStateType StateType
    {
        get { return state_type; }
    }

    public void OnStateEnter()
    {
        CurrentBaseT<BattleFSMController>.current.FSMDebugLog("Entering Select Behaviour");
        CurrentBaseT<BattleFSMController>.current.BattleUserSelect.IgnoreTroopSelection = false;
        Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", true, Singleton<TroopMgr>.shared.TroopSelected);
        // Sent while the current tutorial value is at or before MOUSE_SELECT_TROOP, so later
        // tutorials do not receive it again.
        if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_SELECT_TROOP)
        {
            Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_SELECT_TROOP, null);
        }
    }

    public void OnStateUpdate()
    {
        BattleFSMController battleFsm = CurrentBaseT<BattleFSMController>.current;
        // A selection result of 0 ends the state before hotkeys or interaction run.
        if (battleFsm.BattleUserSelect.UserSelect() == 0)
        {
            battleFsm.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
            return;
        }
        CurrentBaseT<TroopHotKeyMgr>.current.UserHotkeyInput();
        switch (battleFsm.BattleUserInteractive.UserInteractive(Singleton<TroopMgr>.shared.TroopSelected))
        {
            case 0:
                battleFsm.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
                return;
            default:
                // Over UI the indicator is hidden, the cursor is reset and no move is issued that
                // frame.
                if (battleFsm.IsPointerOverUIElement())
                {
                    Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", false, null);
                    GameUtility.ResetToDefaultCursor();
                }
                else
                {
                    Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", true, Singleton<TroopMgr>.shared.TroopSelected);
                    // A result of 0 is treated as a finished move: the tutorial step is reported,
                    // the state returns to NoneSelect and the cursor is reset.
                    if (battleFsm.BattleUserMove.UserMove(Singleton<TroopMgr>.shared.TroopSelected) == 0)
                    {
                        if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_MOVE_TROOP)
                        {
                            Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_MOVE_TROOP, null);
                        }
                        battleFsm.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
                        GameUtility.ResetToDefaultCursor();
                        return;
                    }
                    battleFsm.BattleUserMove.UpdateCursor();
                }
                // Checked after every non-zero interaction, including frames spent over UI.
                if (Singleton<TroopMgr>.shared.TroopSelected == null)
                {
                    battleFsm.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
                }
                return;
        }
    }

    public void OnStateExit()
    {
        CurrentBaseT<BattleFSMController>.current.FSMDebugLog("Exit Select Behaviour");
        Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", false, null);
        CurrentBaseT<BattleFSMController>.current.BattleUserSelect.ClearHoverHighLight();
        GameUtility.ResetToDefaultCursor();
    }

    /// <summary>
    /// Dispatched through the OnMessage attribute once Awake registers this object. Nothing here
    /// clears the flag again.
    /// </summary>
    [OnMessage("WM_TUTORIAL_START_RECEIVE_MESSAGE")]
    private void OnTutorialStart(object w = null, object l = null)
    {
        enable_tutorial_message = true;
    }

    private void Awake()
    {
        Share<MessageCenter>.shared.Register(this, true);
    }

    private void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }
}
