/*
 * Runs the battle state machine's active-ability state, where the player aims an ability through
 * an indicator and then confirms or cancels it. On entry it records the selected troop, blocks
 * troop selection and locks the camera under this component's instance id. On exit it cancels any
 * indicator, clears both references and unlocks the camera with the same id. Each update checks
 * inputs and troop changes in a fixed order of priority, so it requests at most one state switch
 * per frame.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;
using Mivador.Core;

public class ActiveAbilityBehaviour : MonoBehaviour, IFSMBehaviour<BattleFSMController.BattleStateType>
{
    public string CriCueName_OnCancel = "UI_Common_Cancel_2D";
    public string CriCueSheet_OnCancel = "UI_Common";
    /// <summary>
    /// Troop that was selected when the state was entered. Each update compares it with the current
    /// selection to detect a change of troop or a troop that has lost all its units.
    /// </summary>
    private Troop trigger_ability_troop;
    private BattleFSMController.BattleStateType state_type = BattleFSMController.BattleStateType.ActiveAbility;
    public BattleFSMController.BattleStateType StateType
    {
        get { return state_type; }
    }
    public static TroopAbilityBase CurrentAbility { get; set; }
    /// <summary>
    /// Aiming indicator for the ability, assigned from outside this class. It may be null, so every
    /// call on it is guarded. Its OnConfirm result decides whether a left click is accepted.
    /// </summary>
    public IIndicatorAction IndicatorAction;

    /// <summary>
    /// 状态机进入时的初始动作
    /// </summary>
    public void OnStateEnter()
    {
        BattleFSMController.current.FSMDebugLog("Entering Active Ability Behaviour");
        
        trigger_ability_troop = TroopMgr.shared.TroopSelected;
        BattleFSMController.current.BattleUserSelect.IgnoreTroopSelection = true;

        if (LORVIRA.CameraController.current)
            LORVIRA.CameraController.current.Lock(GetInstanceID());
    }

    /// <summary>
    /// If the interaction mode is neither Strategy nor RTS, no switch is requested and this state
    /// stays active.
    /// </summary>
    private void HandleConfirm()
    {
        // After a confirm, Strategy mode returns to no selection, while RTS mode keeps the troop
        // selected.
        if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy)
        {
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
        }
        else if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
    }

    private void HandleCancel()
    {
        IndicatorAction?.OnCancel();

        AudioMgr.CriPlayUISound(CriCueSheet_OnCancel, CriCueName_OnCancel);
        Cancel();
    }

    /// <summary>
    /// Raises IgnoreMoveInput on the battle move handler before returning to Select. Because it is
    /// static, it can be called without an instance of this behaviour.
    /// </summary>
    public static void Cancel()
    {
        BattleFSMController.current.BattleUserMove.IgnoreMoveInput = true;
        BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
    }

    /// <summary>
    /// 状态机进入后的更新
    /// </summary>
    public void OnStateUpdate()
    {
        // OnConfirm is called only when the left button went down and an indicator exists. If it
        // returns false, the click is not consumed and the remaining branches are still tested in
        // order.
        if (Input.GetMouseButtonDown(0) && IndicatorAction != null && IndicatorAction.OnConfirm())
        {
            HandleConfirm();
        }
        else if (Input.GetMouseButtonDown(1))
        {
            HandleCancel();
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 技能指示器取消
            IndicatorAction?.OnCancel();

            AudioMgr.CriPlayUISound(CriCueSheet_OnCancel, CriCueName_OnCancel);
            // Escape drops the selection entirely by going to NoneSelect, whereas a right click
            // returns to Select.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
        }
        else if (TroopHotKeyMgr.current.UserHotkeyInput() == 1)
        {
            AudioMgr.CriPlayUISound(CriCueSheet_OnCancel, CriCueName_OnCancel);
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
        else if (TroopMgr.shared.TroopSelected == null || trigger_ability_troop == null || trigger_ability_troop.Units.Count == 0)
        {
            // Leaves when nothing is selected, when the triggering troop reference is gone, or
            // when that troop has no units left.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
        }
        else if (TroopMgr.shared.TroopSelected != trigger_ability_troop)
        {
            AudioMgr.CriPlayUISound(CriCueSheet_OnCancel, CriCueName_OnCancel);
            // A different troop was selected while aiming, so the ability is abandoned with the
            // cancel sound.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
    }
    /// <summary>
    /// 状态退出时的动作
    /// </summary>
    public void OnStateExit()
    {
        BattleFSMController.current.FSMDebugLog("Exit Active Ability Behaviour");
        IndicatorAction?.OnCancel();   // 兜底
        // Clearing both references means the next entry starts fresh and re-reads the selected
        // troop.
        IndicatorAction = null;
        trigger_ability_troop = null;
        if (LORVIRA.CameraController.current)
            LORVIRA.CameraController.current.Unlock(GetInstanceID());
    }
}
