/*
 * Runs the battle state in which the player directly controls a possessed unit. Entering locks the
 * cursor unless the game has finished, resets the combat state machine and subscribes to the
 * crosshair-ready message; exiting frees the cursor and undoes that setup. Each update reads
 * movement and view axes, runs troop hotkeys and mesh-link checks, and tries an up/down mesh-link
 * move. Unless that move succeeds, it then drives movement, camera angle and mouse combat. Touch
 * view buttons record a tracked finger, and that finger's per-frame motion becomes the view delta.
 */
using Cinemachine;
using Mivador;
using Mivador.Core;
using Mivador.UI;
using Rewired;
using Rewired.ComponentControls;
using LORVIRA;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

public class PossessBehaviour : MonoBehaviour, IFSMBehaviour<BattleFSMController.BattleStateType>
{
    private Mivador.Core.BattleFSMController.BattleStateType state_type = Mivador.Core.BattleFSMController.BattleStateType.Possess;

    /// <summary>
    /// Smoothed movement axes from GetAxis. input_vector_raw holds the unsmoothed GetAxisRaw
    /// values, and both are passed to Movement together.
    /// </summary>
    private Vector2 input_vector = Vector2.zero;

    private Vector2 input_vector_raw = Vector2.zero;

    /// <summary>
    /// View delta handed to UpdateCameraAngle each frame. It comes from the mouse axes or from
    /// tracked finger motion, and is zeroed when the view touch is released.
    /// </summary>
    private Vector2 input_view_vector = Vector2.zero;

    private Vector2 lastViewPosition;

    [SerializeField]
    private float viewSpeed = 2f;

    private Vector2 lastFingerPosition;

    private bool crosshairReady;

    [SerializeField]
    private RectTransform viewButton;

    [SerializeField]
    private ViewButton[] viewButtons;

    /// <summary>
    /// Holds the buttons subscribed in Awake so that OnDestroy unsubscribes exactly those.
    /// </summary>
    private readonly List<TouchButton> touchButtons = new List<TouchButton>();

    private LORVIRA.PossessController possess_controller;

    /// <summary>
    /// Reset to 0 whenever aiming starts or is stopped by releasing the button. It only grows while
    /// aiming is forced off because it is no longer allowed.
    /// </summary>
    protected float m_QuitAimModeTimer;

    /// <summary>
    /// Finger used for view dragging. Null means no view touch is active, and camera-view updates
    /// then do nothing.
    /// </summary>
    private int? fingerId;

    /// <summary>
    /// View button that the tracked finger went down on. The parameterless HandleCameraView returns
    /// early while this is null.
    /// </summary>
    private RectTransform viewTransform;

    public Mivador.Core.BattleFSMController.BattleStateType StateType
    {
        get { return state_type; }
    }

    /// <summary>
    /// Caches the current PossessController on first use. The Unity object check fetches it again
    /// if the cached one was destroyed.
    /// </summary>
    private LORVIRA.PossessController PossessController
    {
        get
        {
            if (!possess_controller)
            {
                possess_controller = CurrentBaseT<LORVIRA.PossessController>.current;
            }
            return possess_controller;
        }
    }

    private void Awake()
    {
        // Entries whose transform has no TouchButton are skipped and never subscribed.
        for (int i = 0; i < viewButtons.Length; i++)
        {
            TouchButton touchButton = viewButtons[i].Transform.GetComponent<TouchButton>();
            if (touchButton)
            {
                touchButton.ButtonUpEvent += OnViewButtonUp;
                touchButton.ButtonDownEvent += OnViewButtonDown;
                touchButtons.Add(touchButton);
            }
        }
    }

    private void OnDestroy()
    {
        foreach (TouchButton touchButton in touchButtons)
        {
            touchButton.ButtonUpEvent -= OnViewButtonUp;
            touchButton.ButtonDownEvent -= OnViewButtonDown;
        }
    }

    private void SetCrosshairReady(object w, object a)
    {
        crosshairReady = true;
    }

    public void OnStateEnter()
    {
        CurrentBaseT<BattleFSMController>.current.FSMDebugLog("Entering Possess Behaviour");
        // The cursor is left free once the game has finished.
        if (!CurrentBaseT<GameServiceMgr>.current.GameFinishStatus)
        {
            CurrentBaseT<PlatformSpecificController>.current.LockCursor();
        }
        if (CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit != null)
        {
            CurrentBaseT<BattleFSMController>.current.BattleUserSelect.ClearHoverHighLight(CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit);
        }
        CurrentBaseT<TroopCommandHotKeyMgr>.current.PossessCommandInitiate();
        CurrentBaseT<PossessCombatFSMController>.current.ResetController();
        Share<MessageCenter>.shared.Register("WM.CROSSHAIR.READY", new Action<object, object>(SetCrosshairReady));
    }

    public void OnStateUpdate()
    {
        Player player = null;
        if (player != null)
        {
            input_vector.x = player.GetAxis("Horizontal");
            input_vector_raw.x = player.GetAxisRaw("Horizontal");
            input_vector.y = player.GetAxis("Vertical");
            input_vector_raw.y = player.GetAxisRaw("Vertical");
            HandleCameraView();
            HandleCameraView(player, "View", viewButton);
        }
        else
        {
            input_vector.x = Input.GetAxis("Horizontal");
            input_vector_raw.x = Input.GetAxisRaw("Horizontal");
            input_vector.y = Input.GetAxis("Vertical");
            input_vector_raw.y = Input.GetAxisRaw("Vertical");
            input_view_vector.x = Input.GetAxis("Mouse X");
            input_view_vector.y = Input.GetAxis("Mouse Y");
        }
        PossessController.UpdateAttackInputVector();
        CurrentBaseT<TroopCommandHotKeyMgr>.current.CheckTroopHotkeyInput();
        CurrentBaseT<TroopCommandHotKeyMgr>.current.CheckCommandInput();
        PossessController.UpdateMeshLinkData();
        // With no player the null-conditional yields null, so the E key decides. A successful
        // mesh-link move returns before movement, camera and combat, so that frame applies no
        // walking input.
        if ((player?.GetButtonDown("Up") ?? Input.GetKeyDown(KeyCode.E)) && PossessController.MoveAcrossMeshLink(true))
        {
            return;
        }
        if ((player?.GetButtonDown("Down") ?? Input.GetKeyDown(KeyCode.Q)) && PossessController.MoveAcrossMeshLink(false))
        {
            return;
        }
        PossessController.Movement(input_vector, input_vector_raw);
        PossessController.UpdateCameraAngle(input_view_vector);
        HandleCombatForMouse();
    }

    private void HandleCombatForMouse()
    {
        // The right button controls aiming. A press while aiming is not allowed shows the reason,
        // but only if the possess UI exists. Holding the button calls ToggleAim every frame, and
        // releasing it while aiming stops aiming.
        bool aimHeld = Input.GetMouseButton(1);
        if (Input.GetMouseButtonDown(1) && !PossessController.CanAiming() && CurrentBaseT<UI_BattleUI_PossessControl>.current != null)
        {
            PossessController.ShowCanNotAimReason2Player();
        }
        if (aimHeld)
        {
            ToggleAim();
        }
        if (PossessController.IsAiming && !aimHeld)
        {
            m_QuitAimModeTimer = 0f;
            PossessController.StopAiming();
        }
        bool attackHeld = Input.GetMouseButton(0);
        // Edge trigger: Attack fires once per left-button press. The flag is cleared on attack and
        // set again only after release, so holding the button does not repeat the attack.
        if (PossessController.IsAttackInputReleased && attackHeld)
        {
            PossessController.IsAttackInputReleased = false;
            PossessController.Attack();
        }
        if (!PossessController.IsAttackInputReleased && !attackHeld)
        {
            PossessController.IsAttackInputReleased = true;
        }
    }

    /// <summary>
    /// Runs on every frame that aim is held. If aiming is allowed it starts and updates aiming. If
    /// aiming becomes disallowed mid-aim, it stops aiming, tells the player why and adds the frame
    /// time to the quit timer.
    /// </summary>
    private void ToggleAim()
    {
        if (PossessController.CanAiming())
        {
            m_QuitAimModeTimer = 0f;
            PossessController.StartAiming();
            PossessController.Aiming();
            return;
        }
        if (PossessController.IsAiming && !PossessController.CanAiming())
        {
            m_QuitAimModeTimer += Time.deltaTime;
            PossessController.StopAiming();
            PossessController.ShowCanNotAimReason2Player();
        }
    }

    /// <summary>
    /// Static, so one setting applies to every instance. In touch combat it keeps aim active
    /// without holding Action.
    /// </summary>
    public static bool AutoFire { get; set; }

    /// <summary>
    /// Touch counterpart of the mouse handling. The can't-aim notice runs first, then the method
    /// returns while an attack is in progress. Holding Action or AutoFire aims, both together fire
    /// PossessAttack(true), and an Attack press fires PossessAttack(false).
    /// </summary>
    private void HandleCombatForTouch(Player player)
    {
        if ((player?.GetButtonDown("Action") ?? false) && !PossessController.CanAiming() && CurrentBaseT<UI_BattleUI_PossessControl>.current != null)
        {
            PossessController.ShowCanNotAimReason2Player();
        }
        if (CurrentBaseT<LORVIRA.PossessController>.current.IsAttack)
        {
            return;
        }
        bool actionHeld = player.GetButton("Action");
        if (actionHeld || AutoFire)
        {
            ToggleAim();
        }
        else if (PossessController.IsAiming)
        {
            m_QuitAimModeTimer = 0f;
            PossessController.StopAiming();
        }
        if (actionHeld && AutoFire)
        {
            PossessController.PossessAttack(true);
        }
        if (player.GetButtonDown("Attack"))
        {
            PossessController.IsAttackInputReleased = true;
            PossessController.PossessAttack(false);
        }
    }

    /// <summary>
    /// A press looks for a touch inside rect to pick the finger. While held, that finger's movement
    /// since the last frame becomes the view delta. On release, the finger and the delta are
    /// cleared.
    /// </summary>
    private void HandleCameraView(Player player, string buttonName, RectTransform rect)
    {
        if (player.GetButtonDown(buttonName))
        {
            FindTouchOnViewButton(rect);
            lastViewPosition = rect.anchoredPosition;
            return;
        }
        if (player.GetButton(buttonName))
        {
            Vector2 position = rect.anchoredPosition;
            if (Input.touchCount > 0 && fingerId.HasValue)
            {
                // If the tracked finger has lifted, the method returns and the view delta keeps
                // its previous value.
                IEnumerable<Touch> touches = Input.touches.Where(m => m.fingerId == fingerId.Value);
                if (!touches.Any())
                {
                    return;
                }
                Touch touch = touches.First();
                input_view_vector = viewSpeed * Time.deltaTime * (touch.position - lastFingerPosition);
                lastFingerPosition = touch.position;
            }
            lastViewPosition = position;
            return;
        }
        if (player.GetButtonUp(buttonName))
        {
            fingerId = null;
            input_view_vector = Vector2.zero;
        }
    }

    /// <summary>
    /// Same finger-delta step as the held branch above, but it uses the button chosen by
    /// OnViewButtonDown.
    /// </summary>
    private void HandleCameraView()
    {
        if (!viewTransform || !fingerId.HasValue || Input.touchCount == 0)
        {
            return;
        }
        IEnumerable<Touch> touches = Input.touches.Where(m => m.fingerId == fingerId.Value);
        if (touches.Any())
        {
            Touch touch = touches.First();
            input_view_vector = viewSpeed * Time.deltaTime * (touch.position - lastFingerPosition);
            lastFingerPosition = touch.position;
            lastViewPosition = viewTransform.anchoredPosition;
        }
    }

    /// <summary>
    /// The first touch that has not ended and lies inside rect wins. Its position is stored so the
    /// first delta is measured from the press point. On false, fingerId is left unchanged.
    /// </summary>
    private bool FindTouchOnViewButton(RectTransform rect)
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended && RectTransformUtility.RectangleContainsScreenPoint(rect, touch.position))
            {
                fingerId = touch.fingerId;
                lastFingerPosition = touch.position;
                lastViewPosition = rect.anchoredPosition;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Every active view button is tested, so if several contain a touch, the last match sets both
    /// viewTransform and fingerId.
    /// </summary>
    private void OnViewButtonDown()
    {
        for (int i = 0; i < viewButtons.Length; i++)
        {
            RectTransform buttonTransform = viewButtons[i].Transform;
            if (buttonTransform.gameObject.activeInHierarchy && FindTouchOnViewButton(buttonTransform))
            {
                viewTransform = buttonTransform;
            }
        }
    }

    private void OnViewButtonUp()
    {
        fingerId = null;
        viewTransform = null;
        input_view_vector = Vector2.zero;
    }

    /// <summary>
    /// Reverses OnStateEnter. The cursor is freed even when entering left it free because the game
    /// had finished.
    /// </summary>
    public void OnStateExit()
    {
        CurrentBaseT<BattleFSMController>.current.FSMDebugLog("Exit Possess Behaviour");
        CurrentBaseT<PlatformSpecificController>.current.FreeCursor();
        CurrentBaseT<TroopCommandHotKeyMgr>.current.CloseCommandMenu();
        CurrentBaseT<TroopCommandHotKeyMgr>.current.StopAllMovingCoroutine();
        PossessController.ClearMeshLinkData();
        CurrentBaseT<PossessCombatFSMController>.current.ResetController();
        Share<MessageCenter>.shared.UnRegister("WM.CROSSHAIR.READY", new Action<object, object>(SetCrosshairReady));
    }

    /// <summary>
    /// Serialized entry for a view button. Transform is the rect used for touch hit tests and for
    /// finding its TouchButton.
    /// </summary>
    [Serializable]
    private class ViewButton
    {
        public string Name;

        public RectTransform Transform;
    }
}
