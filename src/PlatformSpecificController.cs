/*
 * Turns desktop mouse and keyboard input into camera actions. Each frame, Update passes the state
 * on top of a stack of CameraControllerState values to UpdateCameraState. Reset seeds the stack
 * with Strategy. Entering possession pushes Possess over Strategy, and Operator and Chat are
 * pushed and popped on top in the same way. Operator switches run through CoSwitchState, which
 * holds Unknown on top for a delay, and no input is handled in that state. Movement is passed to
 * the current CameraController, and wheel zoom also goes to a NodeMapCameraController. Tutorial
 * steps are reported through MessageCenter once the tutorial-start message has arrived.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Campaign;
using Mivador.UI;
using Mivador.Unit;
using LORVIRA;
using UnityEngine;

[RequireComponent(typeof(PossessController))]
public class PlatformSpecificController : CurrentBaseT<PlatformSpecificController>
{
    /// <summary>
    /// The top entry is the active state and an empty stack reads as Unknown. Entries below are
    /// what becomes active again when the top is popped; for example, after a Possess entry the
    /// stack holds Strategy under Possess.
    /// </summary>
    private readonly Stack<CameraControllerState> stack_camerastatemachine = new Stack<CameraControllerState>();

    public CameraControllerState CurrentCameraControllerState
    {
        get
        {
            if (stack_camerastatemachine.Count <= 0)
            {
                return CameraControllerState.Unknown;
            }
            return stack_camerastatemachine.Peek();
        }
    }

    public float ZoomDuration = 1.0f;
    [Header("是否需要沿鼠标反向拖动")] public bool InverseDragDirection = true;
    [Header("是否启用鼠标屏幕边缘滚动")] public bool EnablePanViewByMouse = true;
    [Header("是否启用键盘缩放")] public bool EnableZoomByKeyboard = true;
    /// <summary>
    /// Because it is not serialized, the inspector neither shows nor saves this flag, so every
    /// instance starts with true.
    /// </summary>
    [System.NonSerialized]
    [Header("是否启用鼠标滚轮缩放")] public bool EnableZoomByMouseWheel = true;
    [Header("是否启用键盘视角旋转")] public bool EnableRotateByKeyboard = true;

    /// <summary>
    /// Yaw in degrees that mouse rotation measures from during a drag. Keyboard rotation also
    /// writes it, so a drag in progress continues from the yaw the keys produced.
    /// </summary>
    private float _lastCameraAngle;
    private bool isRotating = false;

    /// <summary>
    /// Stays -1 until a right-button rotation starts and is then set to 1; the release check in
    /// UpdateCameraState only ends a rotation when it is 1.
    /// </summary>
    private int rotation_key = -1;

    [Header("强制鼠标限位")] public bool ForceCursorConfinedInEditor = false;

    /// <summary>
    /// Keeps the running mouse-rotation enumerator so UpdateCameraState can stop it later; that
    /// coroutine has no exit of its own.
    /// </summary>
    private IEnumerator current_rotation;

    private void Start()
    {
        // Keeps the cursor inside the game window, so edge panning can detect the screen border.
        Cursor.lockState = CursorLockMode.Confined;
    }

    public enum CameraControllerState
    {
        Strategy = 0,
        Possess = 1,
        Operator = 2,
        Artillery = 3,
        Chat = 4,
        Unknown = 5

    }

    /// <summary>
    /// When true, UpdateCameraState returns at once, which disables the state hotkeys and all
    /// camera movement.
    /// </summary>
    public bool IgnoreCameraControlInput = false;

    /// <summary>
    /// Registration with MessageCenter happens before the touch check, so a disabled instance still
    /// receives focus and tutorial messages. Reset is skipped in that case, which leaves the stack
    /// empty and the state Unknown.
    /// </summary>
    private void Awake()
    {
        base.Awake();
        MessageCenter.shared.Register(this);
        if (FindObjectOfType<LORVIRA.Mobile.TouchCameraController>())
        {
            enabled = false;
            return;
        }
        Reset();
    }

    private void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
        base.OnDestroy();
    }

    private bool _registerHotKey = true;

    [OnMessage(MessageDefine.WM_SYS_FOCUS_TROOP)]
    private void OnMsgFocusOnTroop(object w, object l)
    {
        Troop troop = w as Troop;
        if (null == troop) { return; }
        TroopUnit captain_unit = troop.CaptainUnit;
        if (null == captain_unit) { return; }
        // Either camera can supply the ray direction, but the move below still needs a
        // CameraController and returns without one.
        if (CurrentBaseT<CameraController>.current == null && null == Camera.main) { return; }
        Vector3 ray_dir = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.transform.forward : Camera.main.transform.forward;
        Ray ray = new Ray(captain_unit.transform.position, ray_dir);
        RaycastHit hit;
        Vector3 focus_target = captain_unit.transform.position;
        if (focus_target.y < 0) { ray_dir = -ray_dir; }
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerMask.GetMask("Assist")))
        {
            focus_target = hit.point;
        }
        // Focus targets always lie on the y = 0 plane, whatever the hit height was.
        focus_target.y = 0;
        if (CurrentBaseT<CameraController>.current == null) { return; }
        CurrentBaseT<CameraController>.current.SetCameraPos(focus_target, false);
        // 进入肩射视角
        if (CurrentBaseT<CameraController>.current.CurrentCameraType == CameraController.CameraType.ShoulderSurfingCamera)
        {
            if (CurrentBaseT<CameraController>.current.isTrackingTroopUnit)
            {
                CurrentBaseT<CameraController>.current.StopTrackingTroopUnit();
            }
            CurrentBaseT<CameraController>.current.StartTrackingTroopUnit(captain_unit.transform);
        }
    }

    /// <summary>
    /// Stays false until the tutorial-start message arrives and is never cleared here. Until then
    /// no input path sends WM_TUTORIAL_COMPLETE.
    /// </summary>
    private bool enable_tutorial_message = false;

    [OnMessage(MessageDefine.WM_TUTORIAL_START_RECEIVE_MESSAGE)]
    private void OnTutorialStart(object w = null, object l = null)
    {
        enable_tutorial_message = true;
    }

    /// <summary>
    /// Returns true when the wheel zoomed, and the caller then skips all other input for that
    /// frame. The step is minus the scroll sign times unscaledDeltaTime / ZoomDuration: scrolling
    /// up with dt 0.016 and ZoomDuration 1 gives -0.016. Only the sign of the scroll is used, not
    /// its size.
    /// </summary>
    private bool ZoomViewByMouse()
    {
        if (!EnableZoomByMouseWheel) { return false; }
        if (UI_CanvasPointingDetect.IsPointerOverUIObject()) { return false; }
        if (!Screen.safeArea.Contains(Input.mousePosition)) { return false; }
        // With LeftControl held the wheel is left to ChangeTimeScale, so this returns false and
        // the time scale changes instead.
        if (Input.mouseScrollDelta.y != 0 && !Input.GetKey(KeyCode.LeftControl)) // 把左ctrl用于改变场景Timescale
        {
            if (CurrentBaseT<CameraController>.current != null)
            {
                CurrentBaseT<CameraController>.current.CameraZoomWithDelay(-Mathf.Sign(Input.mouseScrollDelta.y)*
                    Time.unscaledDeltaTime / ZoomDuration);
                if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ZOOM) // 1. camera basics or 2. unit selecting
                {
                    MessageCenter.shared.SendMessage(MessageDefine.WM_TUTORIAL_COMPLETE, TutorialManager.TutorialType.MOUSE_ZOOM);
                }
            }

            // ui 战役界面
            if (CurrentBaseT<NodeMapCameraController>.current != null) {
                CurrentBaseT<NodeMapCameraController>.current.CameraZoomWithDelay(-Mathf.Sign(Input.mouseScrollDelta.y)*
                    Time.unscaledDeltaTime / ZoomDuration);
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads touches[0] and touches[1], so at least two active touches must exist, or the indexing
    /// throws. Only the sign of the distance change sets the zoom direction.
    /// </summary>
    private bool ZoomViewByTouch()
    {
        if (!CurrentBaseT<CameraController>.current) { return false; }
        if (UI_CanvasPointingDetect.IsPointerOverUIObject()) { return false; }
        Vector2 touch_dir = Input.touches[1].position - Input.touches[0].position;
        float delta = initialTouchDistance - touch_dir.magnitude;
        if (!Mathf.Approximately(delta, 0.0f))
        {
            CurrentBaseT<CameraController>.current.CameraZoomWithDelay(-Mathf.Sign(delta)*Time.unscaledDeltaTime/ZoomDuration);
            if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ZOOM) // 1. camera basics or 2. unit selecting
            {
                MessageCenter.shared.SendMessage(MessageDefine.WM_TUTORIAL_COMPLETE, TutorialManager.TutorialType.MOUSE_ZOOM);
            }

            if (CurrentBaseT<NodeMapCameraController>.current != null) {
                CurrentBaseT<NodeMapCameraController>.current.CameraZoomWithDelay(-Mathf.Sign(delta)*
                                                                               Time.unscaledDeltaTime / ZoomDuration);
            }
            return true;
        }
        return false;
    }

    private bool ZoomViewByKeyBoard()
    {
        if (!EnableZoomByKeyboard) { return false; }
        if (UI_CanvasPointingDetect.IsPointerOverUIObject()) { return false; }
        int direction = 0;
        if (Input.GetKey(KeyCode.I)) { direction--; }
        if (Input.GetKey(KeyCode.K)) { direction++; }
        if (direction != 0)
        {
            CurrentBaseT<CameraController>.current.CameraZoomWithDelay(direction * KeyboardZoomSpeed * Time.unscaledDeltaTime / ZoomDuration);
            if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ZOOM) // 1. camera basics or 2. unit selecting
            {
                MessageCenter.shared.SendMessage(MessageDefine.WM_TUTORIAL_COMPLETE, TutorialManager.TutorialType.MOUSE_ZOOM);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts from the focus point's yaw and the cursor position, then each frame sets the yaw as
    /// an absolute value rather than adding steps: start + (dx × 2 / Screen.width) × 360. Dragging
    /// half the screen width gives one full turn. The loop never ends by itself, so it must be
    /// stopped with StopCoroutine, and isRotating must be cleared.
    /// </summary>
    private IEnumerator RotateViewByMouse()
    {
        // isRotating is set before the first yield, so it is already true by the time
        // StartCoroutine returns.
        if (isRotating) { yield break; }

        if (CurrentBaseT<CameraController>.current == null) { yield break; }

        isRotating = true;
        _lastCameraAngle = CurrentBaseT<CameraController>.current.CameraFocusPoint.localEulerAngles.y;
        last_mouse_pos = Input.mousePosition;
        for (; ; )
        {
            float deltaAngle = (Input.mousePosition.x - last_mouse_pos.x)*2/Screen.width;
            CurrentBaseT<CameraController>.current.RotateCamera(_lastCameraAngle + deltaAngle*360f);
            yield return null;
        }
    }

    /// <summary>
    /// Needs two touches. The yaw turns by the signed angle between the current vector from the
    /// first touch to the second and initalTouchDir.
    /// </summary>
    private IEnumerator RotateViewByTouch()
    {
        if (isRotating) { yield break; }
        if (CurrentBaseT<CameraController>.current == null) { yield break; }

        isRotating = true;
        _lastCameraAngle = CurrentBaseT<CameraController>.current.Cam.transform.localEulerAngles.y;
        for (; ; )
        {
            Vector2 focusPoint = Input.touches[0].position;
            float signedTheta = Vector2.SignedAngle(Input.touches[1].position - focusPoint, initalTouchDir);
            CurrentBaseT<CameraController>.current.RotateCamera(_lastCameraAngle - signedTheta);
            yield return null;
        }
    }

    /// <summary>
    /// KeyboardZoomSpeed scales the per-second zoom step, and KeyboardRotateSpeed is in degrees per
    /// second.
    /// </summary>
    private float KeyboardZoomSpeed = 0.35f;
    private float KeyboardRotateSpeed = 150.0f;

    /// <summary>
    /// J gives -1 and L gives +1. The new yaw is the camera's current yaw plus 150 × direction ×
    /// unscaledDeltaTime; for example, L held with dt 0.02 adds 3°. Because last_mouse_pos is reset
    /// too, a mouse rotation in progress measures from here.
    /// </summary>
    private void RotateViewByKeyboard()
    {
        if (!EnableRotateByKeyboard) { return; }
        int direction = 0;
        if (Input.GetKey(KeyCode.J)) { direction--; }
        if (Input.GetKey(KeyCode.L)) { direction++; }
        if (direction != 0)
        {
            if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA) // 1. camera basics
            {
                MessageCenter.shared.SendMessage(MessageDefine.WM_TUTORIAL_COMPLETE, TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA);
            }
            last_mouse_pos = Input.mousePosition;
            _lastCameraAngle = CurrentBaseT<CameraController>.current.Cam.transform.localEulerAngles.y + KeyboardRotateSpeed * direction * Time.unscaledDeltaTime;
            CurrentBaseT<CameraController>.current.RotateCamera(_lastCameraAngle);
        }
    }

    /// <summary>
    /// Mouse axis movement is mapped onto the XZ plane, reversed when InverseDragDirection is set,
    /// and rotated by Assist so that the drag follows the camera's heading. It is then scaled by
    /// TranslateSpeed's magnitude and unscaled frame time. It does not touch the pan acceleration
    /// timer.
    /// </summary>
    private void DragViewByMouse()
    {
        Vector3 deltaPos = new Vector3(Input.GetAxis("Mouse X"), 0, Input.GetAxis("Mouse Y"));
        if (InverseDragDirection) { deltaPos *= (-1); }
        float speed = CurrentBaseT<CameraController>.current.TranslateSpeed.magnitude;
        deltaPos = CurrentBaseT<CameraController>.current.Assist.rotation * deltaPos * Time.unscaledDeltaTime * speed;
        CurrentBaseT<CameraController>.current.SetCameraPos(CurrentBaseT<CameraController>.current.Assist.position + deltaPos, true);
    }

    private Vector3 last_mouse_pos;

    /// <summary>
    /// 通过鼠标拖动平移视角
    /// </summary>
    private bool PanViewByMouse()
    {
        // Panning comes from direction keys or from the cursor resting on a screen edge, and axis
        // input wins over the edge direction. Returns true only when the camera actually moved.
        // Possess blocks panning but does not reset the acceleration timer.
        bool isAvailable = false;
        bool useKeyboard = false;
        Vector3 deltaPos = Vector3.zero;
        Vector3 curMousePos = Input.mousePosition;

        // 游戏失去焦点或镜头不存在，返回
        if (!Application.isFocused) { return false; }
        if (CurrentBaseT<CameraController>.current == null) { return false; }

        // 根据镜头位置信息修正鼠标可用状态
        if (EnablePanViewByMouse)
        {
            if (Application.isEditor)
            {
                // In the editor only positions inside the safe area count; in builds a margin
                // outside the window is allowed.
                if (!Screen.safeArea.Contains(curMousePos)) { return false; }
            }
            else
            {
                // Two centimetres expressed in pixels. At 96 dpi that is 96 × 2 / 2.54 ≈ 75.6 px
                // beyond each side; if Screen.dpi reports 0, the margin is 0.
                float MaxOffset = Screen.dpi * 2 / 2.54f;
                if (curMousePos.x <= -MaxOffset || curMousePos.x >= Screen.width + MaxOffset) { return false; }
                if (curMousePos.y <= -MaxOffset || curMousePos.y >= Screen.height + MaxOffset) { return false; }
            }
            isAvailable = IsMouseNearScreenEdge(curMousePos);
        }

        float wasd_h = Input.GetAxisRaw("Horizontal");
        float wasd_v = Input.GetAxisRaw("Vertical");
        // Any of these keys makes panning active even with the cursor away from an edge, and it
        // also completes the keyboard-pan tutorial step.
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.W) ||
            Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) ||
            Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow))
        {
            isAvailable = true;
            useKeyboard = true; // 遇到老玩家时，取消掉教学提示，并跳过这一课。
            if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.KEYBOARD_PAN_CAMERA) // 0. keyboard pan camera
            {
                MessageCenter.shared.SendMessage(MessageDefine.WM_TUTORIAL_COMPLETE, TutorialManager.TutorialType.KEYBOARD_PAN_CAMERA);
            }
        }
        // 镜头无更新，返回
        if (!isAvailable)
        {
            // Resetting the timer makes the next pan start again from zero speed.
            _panViewAccelerationTimer = 0;
            return false;
        }

        // Possess模式下禁用镜头平移
        if (CurrentCameraControllerState == CameraControllerState.Possess) { return false; }

        // 计算delta
        if (wasd_h != 0 || wasd_v != 0)
        {
            deltaPos = new Vector3(wasd_h, 0, wasd_v);
            // Only a key press stops troop-unit tracking; edge panning does not stop it.
            if (useKeyboard && CurrentBaseT<CameraController>.current.isTrackingTroopUnit)
            {
                CurrentBaseT<CameraController>.current.StopTrackingTroopUnit();
            }
        }
        else if (EnablePanViewByMouse)
        {
            deltaPos = GetDeltaAlongScreenEdge(curMousePos);
        }
        float speed = CurrentBaseT<CameraController>.current.TranslateSpeed.magnitude;
        PanCamera(deltaPos, speed);
        return true;
    }

    /// <summary>
    /// Counts as an edge when within 0.5% of the width or height. At 1920 × 1080, x ≤ 9.6 or x ≥
    /// 1910.4 qualifies, and so does a cursor outside the window.
    /// </summary>
    private bool IsMouseNearScreenEdge(Vector3 mousePos)
    {
        float normalized_x = mousePos.x / Screen.width;
        float normalized_y = mousePos.y / Screen.height;
        return normalized_x <= 0.005f || normalized_x >= 0.995f || normalized_y <= 0.005f || normalized_y >= 0.995f;
    }

    /// <summary>
    /// Gives the normalised direction from the screen centre to the cursor, with screen y mapped to
    /// world z. At 1920 × 1080 a cursor at (1915, 540) gives (955, 0, 0), which becomes (1, 0, 0);
    /// a corner gives a diagonal.
    /// </summary>
    private Vector3 GetDeltaAlongScreenEdge(Vector3 mousePos)
    {
        Vector3 deltaPos = Vector3.zero;
        deltaPos.x = mousePos.x - Screen.width * 0.5f;
        deltaPos.z = mousePos.y - Screen.height * 0.5f;
        return Vector3.Normalize(deltaPos);
    }

    /// <summary>
    /// The timer builds up while panning continues, and speed rises linearly up to full. With a
    /// duration of 0.5 s and a timer of 0.25 s, speed is half. Lerp clamps its t, so speed stays at
    /// full after the duration. A duration of zero or less gives full speed at once.
    /// </summary>
    private void PanCamera(Vector3 deltaPos, float speed)
    {
        _panViewAccelerationTimer += Time.unscaledDeltaTime;
        if (CurrentBaseT<CameraController>.current.TranslateSpeedAccelerationDuration > 0)
        {
            speed = Mathf.Lerp(0f, speed,
                _panViewAccelerationTimer/CurrentBaseT<CameraController>.current.TranslateSpeedAccelerationDuration);
        }

        deltaPos = CurrentBaseT<CameraController>.current.Assist.rotation*
                   deltaPos*Time.unscaledDeltaTime*speed;

        CurrentBaseT<CameraController>.current.SetCameraPos(CurrentBaseT<CameraController>.current.Assist.position + deltaPos, true);
    }

    /// <summary>
    /// Edge panning for any given screen position at a speed chosen by the caller. It shares the
    /// acceleration timer with PanViewByMouse.
    /// </summary>
    public void PanCameraNearScreenEdge(Vector3 position, float speed)
    {
        bool isAvailable = IsMouseNearScreenEdge(position);
        if (!isAvailable)
        {
            _panViewAccelerationTimer = 0;
            return;
        }
        Vector3 deltaPos = GetDeltaAlongScreenEdge(position);
        PanCamera(deltaPos, speed);
    }

    private float _panViewAccelerationTimer;

    /// <summary>
    /// StartCameraState(Strategy) does nothing and returns true, so the push leaves Strategy as the
    /// only entry.
    /// </summary>
    public void Reset()
    {
        stack_camerastatemachine.Clear();
        StartCameraState(CameraControllerState.Strategy);
        stack_camerastatemachine.Push(CameraControllerState.Strategy);
    }

    /// <summary>
    /// Returns whether the switch may go ahead. For Possess it starts possession but leaves pushing
    /// to the caller. Operator is allowed only from Strategy and is pushed after the Unknown hold.
    /// Chat is pushed at once, unless the state is already Chat or Unknown. Any other state returns
    /// true with no action.
    /// </summary>
    public bool StartCameraState(CameraControllerState target_state)
    {
        switch (target_state)
        {
            case CameraControllerState.Possess:
                if (TroopMgr.shared.TroopSelected == null) {
                    Debug.LogWarning("Fail to possess, None troop selected");
                    return false;
                }
                
                // Requires the selected troop to have at least one entry in Units.
                TroopUnit unit = TroopMgr.shared.TroopSelected.Units[0];
                if (unit != null) {
                    if (CurrentBaseT<PossessController>.current.StartPossess(unit))
                    {
                        MessageCenter.shared.SendMessage(MessageDefine.WM_SYS_FOCUS_TROOP, TroopMgr.shared.TroopSelected);
                        CurrentBaseT<CameraController>.current.QuickSwitchCamera(CameraController.CameraType.ShoulderSurfingCamera);
                        CurrentBaseT<CameraController>.current.StartTrackingTroopUnit(unit.transform);
                        return true;
                    }
                    return false;
                } else {
                    Debug.LogWarning("Fail to possess, Invalid possess target");
                    return false;
                }
            case CameraControllerState.Operator:
                if (CurrentCameraControllerState != CameraControllerState.Strategy) { return false; }
                CurrentBaseT<CameraController>.current.ZoomAsOperator();
                // A previous switch coroutine is stopped before the new hold begins.
                if (switchRoutine != null)
                {
                    StopCoroutine(switchRoutine);
                }

                switchRoutine = StartCoroutine(CoSwitchState(() =>
                {
                    stack_camerastatemachine.Push(target_state);
                }));
                return true;
            case CameraControllerState.Chat:
                if (CurrentCameraControllerState == CameraControllerState.Chat || CurrentCameraControllerState == CameraControllerState.Unknown)
                {
                    return false;
                }
                stack_camerastatemachine.Push(target_state);
                return true;
            default:
                return true;
        }
    }

    private Coroutine switchRoutine;
    /// <summary>
    /// While Unknown is on top, UpdateCameraState has no case for it, so input is ignored.
    /// WaitForSeconds counts scaled time, so the default 0.5 s stretches or shrinks with the time
    /// scale.
    /// </summary>
    private IEnumerator CoSwitchState(System.Action callback, float delay = 0.5f)
    {
       stack_camerastatemachine.Push(CameraControllerState.Unknown);
       yield return new WaitForSeconds(delay);
       stack_camerastatemachine.Pop();
       callback.Invoke();
       switchRoutine = null;
    }

    public KeyCode AdditionalExitPossessShortcut;

    /// <summary>
    /// F and P always exit. AdditionalExitPossessShortcut adds one more key, and None means none is
    /// added.
    /// </summary>
    public bool ExitPossessShortcutPressed() {
        if (Input.GetKeyDown(KeyCode.F) || Input.GetKeyDown(KeyCode.P))
        {
            return true;
        }

        if (AdditionalExitPossessShortcut != KeyCode.None)
        {
            if (Input.GetKeyDown(AdditionalExitPossessShortcut))
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// The first switch handles state changes triggered by hotkeys, and a successful change returns
    /// so no camera input runs that frame. For Strategy, ExitCameraState(Strategy) pops nothing and
    /// returns true, so pushing Possess leaves the stack as [Strategy, Possess].
    /// </summary>
    public void UpdateCameraState(CameraControllerState target_state)
    {
        if (IgnoreCameraControlInput || GamePauseMgr.GamePaused) { return; }
        switch (target_state)
        {
            case CameraControllerState.Strategy:
                if (Input.GetKeyDown(KeyCode.F) || Input.GetKeyDown(KeyCode.P)) {
                    if (StartCameraState(CameraControllerState.Possess)) {
                        if (ExitCameraState(CameraControllerState.Strategy)) {
                            stack_camerastatemachine.Push(CameraControllerState.Possess);
                        }
                        return;
                    }
                }
                break;
            case CameraControllerState.Possess:
                if (ExitPossessShortcutPressed()) {
                    // Try to exit possess state
                    if(ExitCameraState(CameraControllerState.Possess)) {
                        CurrentBaseT<CameraController>.current.QuickSwitchCamera(CameraController.CameraType.Invalid);
                        return;
                    } else {
                        Debug.LogError("Exit Possess CameraController state failed!");
                    }
                }
                break;
        }
        // The second switch handles camera input for each state. Early breaks give priority in
        // order: zoom, then middle-button drag, then a time-scale change, then Escape.
        switch (target_state)
        {
            case CameraControllerState.Strategy:
                if (ZoomViewByMouse()) { break; }
                if (ZoomViewByKeyBoard()) { break; }
                if (isRotating)
                {
                    if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA) // 1. camera basics
                    {
                        MessageCenter.shared.SendMessage(MessageDefine.WM_TUTORIAL_COMPLETE, TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA);
                    }
                    bool end_rotate = false;
                    // A rotation ends when the right button is released after a mouse start, or
                    // when the pointer is over UI.
                    if (!Input.GetMouseButton(1) && rotation_key == 1)
                    {
                        end_rotate = true;
                    }

                    if (UI_CanvasPointingDetect.IsPointerOverUIObject())
                    {
                        end_rotate = true;
                    }

                    if (end_rotate)
                    {
                        if (current_rotation != null)
                        {
                            StopCoroutine(current_rotation);
                        }
                        isRotating = false;
                    }
                }

                if (Input.GetKey(KeyCode.J) || Input.GetKey(KeyCode.L))
                {
                    RotateViewByKeyboard(); 
                }
                // The rotation coroutine starts only while none is running, which keeps a single
                // one active.
                if (!isRotating && Input.GetMouseButton(1))
                {
                    current_rotation = RotateViewByMouse();
                    StartCoroutine(current_rotation);
                    rotation_key = 1;
                }

                // A middle-button press cancels pending zoom. While it is held, dragging replaces
                // panning and skips the O switch, time-scale changes and Escape for that frame.
                if (Input.GetMouseButtonDown(2))
                {
                    CurrentBaseT<CameraController>.current.CameraZoomCancel();
                }
                if (Input.GetMouseButton(2))
                {
                    DragViewByMouse(); break;
                }
                PanViewByMouse();
                if (Input.GetKeyDown(KeyCode.O)) // quick switch camera view
                {
                    CurrentBaseT<CameraController>.current.QuickSwitchCamera(LORVIRA.CameraController.CameraType.Invalid);
                }
                if(ChangeTimeScale()) { break; }

                // Deslect Selected Troop
                if (Input.GetKeyDown(KeyCode.Escape) && TroopMgr.shared.TroopSelected != null) {
                    TroopMgr.shared.DeSelectCurrentTroop();
                }

                break;
            case CameraControllerState.Possess:
                // While possessing, only time-scale input is handled here; exiting was checked in
                // the first switch.
                ChangeTimeScale();
                break;
            case CameraControllerState.Operator:
                if(ChangeTimeScale()) {break;}
                if (!ZoomViewByMouse()) {
                    ZoomViewByKeyBoard();
                }
                PanViewByMouse();
                break;
        }
    }

    /// <summary>
    /// LeftControl plus the wheel steps the time scale by the sign of the scroll, and Z resets it.
    /// Returns true when either was used.
    /// </summary>
    private bool ChangeTimeScale() {
        // 放大缩小场景timescale
        if (Input.GetKey(KeyCode.LeftControl) && Input.mouseScrollDelta.y != 0)
        {
            CurrentBaseT<TimeScaleControl>.current.ChangeScaleFix(Mathf.Sign(Input.mouseScrollDelta.y));
            return true;
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            CurrentBaseT<TimeScaleControl>.current.ResetTimeScaleManually();
            return true;
        }
        return false;
    }

    private float initialTouchDistance = 0;
    private Vector2 initalTouchDir;

    /// <summary>
    /// Refuses unless target_state is the current top. Exiting Possess clamps pitch to the
    /// shoulder-camera range, syncs the tracker's rotation, pops, re-enters the state below and
    /// then stops possession. The pop has already happened even when StopPossess fails and false is
    /// returned. States with no case, such as Strategy, pop nothing and return true.
    /// </summary>
    public bool ExitCameraState(CameraControllerState target_state)
    {
        if (target_state != CurrentCameraControllerState)
        {
            return false;
        }
        switch (target_state)
        {
            case CameraControllerState.Possess:
                CurrentBaseT<CameraController>.current.CurrentAngleX = Mathf.Clamp(CurrentBaseT<CameraController>.current.LimitedLocalEulerAngle.x,
                        CurrentBaseT<CameraController>.current.ShoulderSurfingCameraAngleClamp.x, CurrentBaseT<CameraController>.current.ShoulderSurfingCameraAngleClamp.y);
                Quaternion rot = Quaternion.Euler(new Vector3(CurrentBaseT<CameraController>.current.CurrentAngleX,
                    CurrentBaseT<CameraController>.current.Cam.transform.eulerAngles.y, 0));
                CurrentBaseT<CameraController>.current.CameraUnitTracker.ForceSynchronizeRotation(rot);
                stack_camerastatemachine.Pop();
                StartCameraState(CurrentCameraControllerState);
                if (CurrentBaseT<PossessController>.current.StopPossess())
                {
                    
                    return true;
                }
                return false;
            case CameraControllerState.Operator:
                stack_camerastatemachine.Pop();
                return true;
            case CameraControllerState.Chat:
                stack_camerastatemachine.Pop();
                return true;
        }
        return true;
    }

    public void ExitOpratorMode()
    {
        // If a pending switch had already put Unknown on top, it is popped so that the real state
        // shows again. Then a new hold runs, and after it Operator is popped. If the cancelled
        // switch was an entry, Operator was never pushed, so the exit finds Strategy and returns
        // false.
        CurrentBaseT<CameraController>.current.RestoreZoom();
        if (switchRoutine != null)
        {
            StopCoroutine(switchRoutine);
            if (stack_camerastatemachine.Peek() == CameraControllerState.Unknown) {
                stack_camerastatemachine.Pop();
            }
        }

        switchRoutine = StartCoroutine(CoSwitchState(() =>
        {
            ExitCameraState(CameraControllerState.Operator);
        }));

    }

    public void LockCursor() {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    /// <summary>
    /// FreeCursor keeps the cursor confined to the window rather than fully free, which matches
    /// Start.
    /// </summary>
    public void FreeCursor() {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.Confined;
    }

    private void Update()
    {
        // Camera input is suspended while the game is paused, controls are locked or the game has
        // finished.
        if (MivadorTimeScaleMgr.shared.GamePause || GamePauseMgr.ControlLocked || CurrentBaseT<GameServiceMgr>.current.GameFinishStatus) { return; }
        UpdateCameraState(CurrentCameraControllerState);
    }

    /// <summary>
    /// Toggles possession, like F and P, but bypasses the pause and ignore checks. If nothing is
    /// selected but a troop is possessed, that troop is selected for the duration of the call.
    /// Successful branches return before the deselect step, so it runs only after a failed switch
    /// or a swallowed exception.
    /// </summary>
    public void SwitchPossessMode()
    {
        bool swap_tmp_troop = false;
        if (!TroopMgr.shared.TroopSelected && CurrentBaseT<PossessController>.current.PossessUnitTroop)
        {
            swap_tmp_troop = true;
            TroopMgr.shared.TroopSelected = CurrentBaseT<PossessController>.current.PossessUnitTroop;
        }
        try
        {
            switch (CurrentCameraControllerState)
            {
                case CameraControllerState.Strategy:
                    if (StartCameraState(CameraControllerState.Possess))
                    {
                        if (ExitCameraState(CameraControllerState.Strategy))
                        {
                            stack_camerastatemachine.Push(CameraControllerState.Possess);
                        }
                        return;
                    }
                    break;
                case CameraControllerState.Possess:
                    if (ExitCameraState(CameraControllerState.Possess))
                    {
                        CurrentBaseT<CameraController>.current.QuickSwitchCamera(LORVIRA.CameraController.CameraType.Invalid);
                        return;
                    }
                    break;
            }
        } catch {}
     
        if (swap_tmp_troop)
        {
            TroopMgr.shared.DeSelectCurrentTroop();
        }
    }
}
