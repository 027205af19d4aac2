/*
 * Drives an on-screen cursor for the node map. It follows the mouse or steps between map nodes
 * with W, A, S and D, and it snaps to selectable world objects beneath it. Each frame, Update
 * takes the mouse position if the mouse moved, otherwise it tries a keyboard node step. It then
 * raycasts from the cursor into the Selectable layer to set Attach and handles left clicks. While
 * Attach is set, the cursor is drawn at the attached object's screen position instead of at
 * CursorPos. A refused click or blocked step sets a short shake time that drives the animator's
 * Shake flag.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// Cursor positions are kept relative to the screen center, so CursorPos (0,0) is the middle of
    /// the screen. RangeX and RangeY bound it, by default to a 1920 by 1080 area.
    /// </summary>
    public class UI_MapNodeVirtualCursor : CurrentBaseT<UI_MapNodeVirtualCursor>
    {
        public float MouseTolerance = 5;
        public float MovingSpeed = 1;
        public Vector2 RangeX = new Vector2(-960, 960);
        public Vector2 RangeY = new Vector2(-540, 540);
        public RectTransform RTCursor;
        public GraphicRaycaster CanvasRayCaster;
        public Animator CursorAnimator;

        float shakeTime;
        Vector2 CursorPos;
        Vector2 MousePosRec;
        IVirtualCursorInteraction Attach;

        /// <summary>
        /// With an object attached, its world AttachPos is projected by Camera.main and shifted by
        /// half the screen. For example, a point projecting to (1200,700) on a 1920x1080 screen
        /// gives (240,160).
        /// </summary>
        Vector2 AttachPos
        {
            get
            {
                if (Attach == null)
                {
                    return CursorPos;
                }
                else
                {
                    return (Vector2)Camera.main.WorldToScreenPoint(Attach.AttachPos) - ScreenSize / 2;
                }
            }
        }
        /// <summary>
        /// Refreshed at the start of each Update, so it is zero until the first frame runs.
        /// </summary>
        Vector2 ScreenSize;

        public Canvas canvas;

        #region Unity_Functions

        /// <summary>
        /// Starts from the cursor's placed position and records the mouse, so that a still mouse
        /// does not pull the cursor away.
        /// </summary>
        protected void Awake()
        {
            base.Awake();
            CursorPos = RTCursor.anchoredPosition;
            canvas = GetComponentInParent<Canvas>();
            MousePosRec = Input.mousePosition;
        }
        #endregion
        public void ToggleCursorVisible(bool visible)
        {
            RTCursor.gameObject.SetActive(visible);
        }
        /// <summary>
        /// Mouse movement takes priority over keys for the frame. The raycast runs after the move,
        /// so a click in the same frame uses the freshly attached object. Shake time counts down in
        /// unscaled time, independent of Time.timeScale.
        /// </summary>
        private void Update()
        {
            ScreenSize = new Vector2(Screen.width, Screen.height);

            if (Input.GetAxisRaw("Mouse X") != 0 || Input.GetAxisRaw("Mouse Y") != 0)
            {
                SetCursorToMouse();
            }
            else
            {
                MoveCursorDir(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
            }

            CursorRaycastDetect();
            if (Input.GetMouseButtonDown(0))
            {
                OnCursorClick(0);
            }

            if (shakeTime > 0)
            {
                shakeTime -= Time.unscaledDeltaTime;
            }
            if (CursorAnimator != null)
            {
                CursorAnimator.SetBool("Shake", shakeTime > 0);
            }
        }

        /// <summary>
        /// Screen coordinates have their origin at the lower left, so setOffset subtracts half the
        /// screen size to get centered coordinates; pass false when pos is already centered.
        /// </summary>
        public void MoveCursorToPos(Vector2 pos, bool setOffset = true)
        {
            if (setOffset)
            {
                pos -= ScreenSize / 2;
            }
            CursorPos = pos;
            SetCursorToPos(pos);
        }
        public void MoveCursorDir(Vector2 dir)
        {
            MoveCursorAlongNode();
        }

        /// <summary>
        /// Movement smaller than MouseTolerance from the recorded position is ignored. Once a move
        /// passes that threshold, the record is set far off-screen, so every later mouse move is
        /// followed until a key step records the mouse again.
        /// </summary>
        public void SetCursorToMouse()
        {
            if (Vector2.Distance(MousePosRec,Input.mousePosition) < MouseTolerance)
            {
                return;
            }
            MousePosRec = new Vector2(-2000, -2000);
            MoveCursorToPos(Input.mousePosition);
        }

        /// <summary>
        /// Clamps in centered pixels, then divides by the canvas scale factor to get anchored
        /// units. For example, pos (1000,0) clamps to (960,0) and with a scale of 2 becomes
        /// (480,0). While attached, the clamped value is replaced by AttachPos, which is not
        /// clamped.
        /// </summary>
        public void SetCursorToPos(Vector2 pos)
        {
            pos.x = Mathf.Clamp(pos.x, RangeX.x, RangeX.y);
            pos.y = Mathf.Clamp(pos.y, RangeY.x, RangeY.y);
            float Scale = 1f;
            if (canvas != null)
            {
                Scale = canvas.scaleFactor;
            }
            if (Attach != null)
            {
                pos = AttachPos;
            }
            RTCursor.anchoredPosition = pos / Scale;
        }

        /// <summary>
        /// Casts from CursorPos converted back to screen coordinates. A hit on an inactive
        /// interaction keeps the previous Attach; only a miss clears it.
        /// </summary>
        public void CursorRaycastDetect()
        {
            //3DWorld
            if (Physics.Raycast(Camera.main.ScreenPointToRay(CursorPos + ScreenSize / 2), out RaycastHit result, Mathf.Infinity, LayerMask.GetMask("Selectable")))
            {
                var obj = result.collider.GetComponentInParent<IVirtualCursorInteraction>();
                if (obj != null && obj.IsActive)
                {
                    Attach = obj;
                }
            }
            else
            {
                Attach = null;
            }
        }

        /// <summary>
        /// With checkRayCast true, a click over UI on CanvasRayCaster is ignored. A click the
        /// attached object refuses sets a 0.3 second shake; an accepted click stops the shake.
        /// </summary>
        public void OnCursorClick(int button, bool checkRayCast = true)
        {
            if (IsPointerOverUIObject() & checkRayCast)
            {
                return;
            }

            if (button == 0 && Attach != null)
            {
                if (!Attach.OnClick())
                {
                    shakeTime = 0.3f;
                }
                else
                {
                    shakeTime = 0f;
                }
            }
        }

        /// <summary>
        /// Tests the real mouse position, not the virtual cursor, and counts any raycast hit on
        /// this canvas as over UI.
        /// </summary>
        bool IsPointerOverUIObject()
        {
            if (CanvasRayCaster == null)
            {
                return false;
            }
            //背景如果有UI会影响到鼠标，所以需要碰撞检测鼠标是否删除在UI上
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.pressPosition = Input.mousePosition;
            eventData.position = Input.mousePosition;
            List<RaycastResult> list = new List<RaycastResult>();
            CanvasRayCaster.Raycast(eventData, list);
            return list.Count > 0;
        }

        /// <summary>
        /// Only key-down presses count, so holding a key moves one node. The first press with no
        /// current node jumps to the selector's current node. When several keys are pressed
        /// together, the order W, A, S, D decides the direction. A missing or unrevealed neighbor
        /// is refused. In the Move state, a neighbor outside the route is also refused if the
        /// current node is locked for the selected piece's team. A refused step re-snaps to the
        /// current node and shakes.
        /// </summary>
        public void MoveCursorAlongNode()
        {
            bool KeyUp = Input.GetKeyDown(KeyCode.W);
            bool KeyRight = Input.GetKeyDown(KeyCode.D);
            bool KeyDown = Input.GetKeyDown(KeyCode.S);
            bool KeyLeft = Input.GetKeyDown(KeyCode.A);
            if ((KeyUp | KeyRight | KeyDown | KeyLeft) && _CurrentNode == null)
            {
                MoveCursorToNode(MapNodeSelector.current.CurrentNode);
                return;
            }
            bool pressKey = false;

            MapNode targetNode = null;
            if (KeyUp)
            {
                targetNode = _CurrentNode.NodeN;
            }
            else if (KeyLeft)
            {
                targetNode = _CurrentNode.NodeW;
            }
            else if (KeyDown)
            {
                targetNode = _CurrentNode.NodeS;
            }
            else if (KeyRight)
            {
                targetNode = _CurrentNode.NodeE;
            }

            pressKey = targetNode != null;
            
            if (KeyUp | KeyRight | KeyDown | KeyLeft)
            {
                MousePosRec = Input.mousePosition;
                if (pressKey)
                {
                    pressKey &= targetNode.Revealed;
                    if (!MapNodeSelector.current.ListRouteNode.Contains(targetNode) && MapNodeSelector.current.CurrentState == MapNodeSelector.CursorState.Move)
                        pressKey &= !_CurrentNode.NodeLocked(MapNodeSelector.current.CurrentChesspiece.ChessTeam);
                }

                if (pressKey)
                {
                    shakeTime = 0;
                    MoveCursorToNode(targetNode);
                }
                else
                {
                    MoveCursorToNode(_CurrentNode);
                    shakeTime = 0.3f;
                }
            }
        }

        MapNode _CurrentNode;

        /// <summary>
        /// Attaches to the node and clicks it with the UI check skipped, so each keyboard step acts
        /// as a click on the node it reaches.
        /// </summary>
        public void MoveCursorToNode(MapNode node)
        {
            _CurrentNode = node;
            Attach = node;
            MoveCursorToPos(AttachPos, false);
            OnCursorClick(0, false);
        }

        /// <summary>
        /// Sets the node that keyboard steps start from, without moving, attaching or clicking.
        /// </summary>
        public void SetCurrentNode(MapNode node)
        {
            _CurrentNode = node;
        }

    }
}
