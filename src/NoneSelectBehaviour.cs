/*
 * Runs the battle state machine's no-selection state. Entering re-enables troop selection, which
 * the ability state turns off. Each update moves to Select when the user picks a troop or presses
 * a troop hotkey, and exiting clears the hover highlight.
 */
using Mivador.Unit;
using Mivador.Core;
using UnityEngine;

public class NoneSelectBehaviour : MonoBehaviour, IFSMBehaviour<BattleFSMController.BattleStateType>
{
    private BattleFSMController.BattleStateType state_type;
    public BattleFSMController.BattleStateType StateType
    {
        get { return state_type; }
    }

    /// <summary>
    /// 状态机进入时的初始动作
    /// </summary>
    public void OnStateEnter()
    {
        BattleFSMController.current.FSMDebugLog("Entering NoneSelect Behaviour");
        BattleFSMController.current.BattleUserSelect.IgnoreTroopSelection = false;
    }
    /// <summary>
    /// 状态机进入后的更新
    /// </summary>
    public void OnStateUpdate()
    {
        // A return value of 1 from UserSelect or UserHotkeyInput counts as a selection. Any other
        // value keeps this state.
        if (BattleFSMController.current.BattleUserSelect.UserSelect() == 1)
        {
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
        else if (TroopHotKeyMgr.current.UserHotkeyInput() == 1)
        {
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
    }
    /// <summary>
    /// 状态退出时的动作
    /// </summary>
    public void OnStateExit()
    {
        BattleFSMController.current.FSMDebugLog("Exit NoneSelect Behaviour");
        BattleFSMController.current.BattleUserSelect.ClearHoverHighLight();
    }
}
