/*
 * Runs the battle state machine's construction state, where the selected troop's construct ability
 * places a build through a transparent preview. Entry records the selected troop, locks the camera
 * under this component's instance id and shows the path indicator. Exit cancels any unfinished
 * construction, clears the ability and troop and unlocks the camera. Each update first toggles the
 * path indicator and preview depending on whether the pointer is over UI, lets the ability report
 * confirm or failure, then handles cancel input and troop changes.
 */
using Mivador;
using Mivador.Unit;
using Mivador.Core;
using UnityEngine;

public class ConstructBehaviour : MonoBehaviour, IFSMBehaviour<BattleFSMController.BattleStateType>
{
    public string CriCueName_OnCancel = "UI_Common_Cancel_2D";
    public string CriCueSheet_OnCancel = "UI_Common";
    public string CriCueName_OnConfirm = "UI_Common_Confirm_2D";
    public string CriCueSheet_OnConfirm = "UI_Common";
    private Troop trigger_ability_troop;
    private BattleFSMController.BattleStateType state_type = BattleFSMController.BattleStateType.Construct;
    public BattleFSMController.BattleStateType StateType
    {
        get { return state_type; }
    }
    [HideInInspector]
    public TroopAbilityConstructBase ConstructAbility;

    /// <summary>
    /// 状态机进入时的初始动作
    /// </summary>
    public void OnStateEnter()
    {
        BattleFSMController.current.FSMDebugLog("Entering Construct Behaviour");

        trigger_ability_troop = TroopMgr.shared.TroopSelected;

        if (LORVIRA.CameraController.current)
            LORVIRA.CameraController.current.Lock(GetInstanceID());

        Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", true, TroopMgr.shared.TroopSelected);
    }

    private void HandleConfirm()
    {
        // Clearing the ability before switching means that OnStateExit's fallback finds nothing to
        // cancel for a confirmed build.
        ConstructAbility = null;
        if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy)
        {
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
        }
        else if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        AudioMgr.CriPlayUISound(CriCueSheet_OnConfirm, CriCueName_OnConfirm);
    }

    private void HandleCancel()
    {
        // The cancel sound plays only when there is a construction to cancel, but the switch to
        // Select happens either way.
        if (ConstructAbility != null)
        {
            ConstructAbility.CancelConstruction();
            AudioMgr.CriPlayUISound(CriCueSheet_OnCancel, CriCueName_OnCancel);
        }
        BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
    }

    /// <summary>
    /// 状态机进入后的更新
    /// </summary>
    public void OnStateUpdate()
    {
        if (ConstructAbility != null)
        {
            // 有施工指示物
            if (BattleFSMController.current.IsPointerOverUIElement())
            {
                // 开启UI交互--隐藏路径指示器
                Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", false, null);
                // 隐藏透明物体
                ConstructAbility.SwitchTransparentObject(false);
            }
            else
            {
                // 非UI交互--显示路径指示器
                Share<MessageCenter>.shared.SendMessage("WM_SHOW_PATH_INDICATOR", true, TroopMgr.shared.TroopSelected);
                // 显示透明物体
                ConstructAbility.SwitchTransparentObject(true);

                // Any result other than 0 or 1 falls through to the cancel and selection checks
                // below.
                switch (ConstructAbility.CheckConstruction())
                {
                    // 有交互并且能施工
                    case 0:
                        HandleConfirm();
                        return;
                    // 有交互但无法施工
                    case 1:
                        BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
                        return;
                }
            }
        }

        // 不管有没有施工成功 -- 取消
        if (Input.GetMouseButtonDown(1) || Input.touchCount >= 2)
        {
            // This is a separate if, not part of the chain below, so after a cancel the Escape,
            // hotkey and selection checks still run in the same frame. Two or more touches also
            // count as a cancel.
            HandleCancel();
        }

        // 取消事件公用
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ConstructAbility != null)
            {
                ConstructAbility.CancelConstruction();
                AudioMgr.CriPlayUISound(CriCueSheet_OnCancel, CriCueName_OnCancel);
            }
            // Escape cancels any construction and drops the selection entirely, unlike a right
            // click, which returns to Select.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
        }
        else if (TroopHotKeyMgr.current.UserHotkeyInput() == 1)
        {
            // A hotkey result of 1 means the user picked a troop by hotkey, so the state returns
            // to Select without a sound.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
        else if (TroopMgr.shared.TroopSelected == null)
        {
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
        }
        else if (TroopMgr.shared.TroopSelected != trigger_ability_troop)
        {
            // A different troop was selected, so construction is left for the Select state. Unlike
            // a cancel, this path plays no sound.
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
    }
    /// <summary>
    /// 状态退出时的动作
    /// </summary>
    public void OnStateExit()
    {
        BattleFSMController.current.FSMDebugLog("Exit Construct Behaviour");

        if (ConstructAbility != null)
        {
            ConstructAbility.CancelConstruction();  // 兜底，确保施工能力被关闭。
        }
        ConstructAbility = null;
        trigger_ability_troop = null;
        if (LORVIRA.CameraController.current)
            LORVIRA.CameraController.current.Unlock(GetInstanceID());
    }
}
