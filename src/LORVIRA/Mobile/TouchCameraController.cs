/*
 * Orbits a camera around a center transform and lets the player pan, rotate and zoom by touch, or
 * with the mouse in the editor. Start loads the drag mode and tuning values from the settings
 * database. Once a center is known, Update gathers input: two touches pinch-zoom and twist the
 * yaw, and other input goes to the drag handler the mode selected. Every handler only changes the
 * shared state (angles, radius, orthoSize, center) and reports whether it changed anything.
 * TransformCamera then rebuilds the camera pose from that state. A spawned flagman re-centers the
 * orbit on its grid cell.
 */
using System.Data.Common;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace LORVIRA.Mobile {
[DisallowMultipleComponent]
[RequireComponent(typeof(Camera))]
public class TouchCameraController : MonoBehaviour
{
    [SerializeField] private Transform center;

    [SerializeField] private float rotateSpeed = 3f;
    [SerializeField] private float initialAngleY = 90f;
    [SerializeField] private float rotateAngleMax = 40f;

    [SerializeField] private float moveSpeed = 1f;

    [SerializeField] private float orthoZoomSpeed = 0.5f;

    // Touch smoothing
    [SerializeField]
    private float jerkDelay = 0.1f;

    [SerializeField] private bool editorDebugMapLoad;

    private enum Mode {
        Move,
        Rotate
    }

    /// <summary>
    /// Update ignores all input until InitRotation or InitCenterPosition sets this.
    /// </summary>
    private bool mapLoaded = false;

    private float lastPinchDistance;
    /// <summary>
    /// Orbit distance from center to camera, kept within MinRadius to MaxRadius (15 to 40).
    /// </summary>
    private float radius;

    /// <summary>
    /// Working orthographic size; it reaches the camera only in TransformCamera.
    /// </summary>
    private float orthoSize;

    private Vector2 lastTouchVector;
    private Vector3 lastMousePos;

    /// <summary>
    /// Euler angles of the direction from center to camera; pitch (x) is clamped in TransformCamera
    /// and yaw (y) in RotateY.
    /// </summary>
    private Vector3 angles;

    /// <summary>
    /// One-finger and mouse drags are ignored until this time; each two-finger gesture pushes it
    /// jerkDelay ahead, so the finger left on screen after a pinch does not pan straight away.
    /// </summary>
    private float nextDragTime;

    private const float MinRadius = 15f;
    private const float MaxRadius = 40f;

    private const float MinOrthoSize = 5f;
    private const float MaxOrthoSize = 15f;

    [SerializeField] private Transform dimEffect;

    private Camera camera;

    private async void Start()
    {
        // Disabling stops Update, but the rest of Start still runs.
        if (!center) enabled = false;
        TroopUnit_FlagMan.OnFlagmanSpawned += FocusTroopUnit;
        camera = GetComponent<Camera>();
        orthoSize = camera.orthographicSize;
        // Hides the dim overlay at start.
        OnMessageDim(false, null);
        if (dimEffect) UpdateDimEffect();

        // The dim handler is registered only after the settings query completes, so a dim message
        // sent earlier is not received.
        await InitModeAsync();
        Mivador.Share<Mivador.MessageCenter>.shared.Register("WM.YSY.DIMSCREEN", OnMessageDim);
    }

    void OnDestroy() {
        TroopUnit_FlagMan.OnFlagmanSpawned -= FocusTroopUnit;
        Mivador.Share<Mivador.MessageCenter>.shared.UnRegister("WM.YSY.DIMSCREEN", OnMessageDim);
    }

    /// <summary>
    /// Drag handler picked by InitModeAsync: MouseMove (editor) or TouchMove for Move, and Rotate
    /// for Rotate; it stays null, with no dragging, if the mode setting is missing or unreadable.
    /// </summary>
    private Func<bool> handleMouseDrag;

    private void Update() {
        // While a UI element is selected, the camera takes no input, so operating a control does
        // not move the view.
        if (!mapLoaded || EventSystem.current.currentSelectedGameObject) return;
        var dirty = false;
        if (Application.isEditor) {
            dirty = MouseZoom();
        }
        if (Input.touchCount == 2) {
            var zoomed = Zoom();
            if (zoomed && dimEffect) UpdateDimEffect();

            // The non-short-circuit | makes RotateY run even when the zoom already changed
            // something, so both gestures apply in the same frame.
            var touchDirty = zoomed | RotateY();
            if (touchDirty) {
                dirty = true;
                nextDragTime = Time.time + jerkDelay;
            }
        }
        else if ((Time.time > nextDragTime) && (handleMouseDrag != null)) dirty |= handleMouseDrag();

        if (dirty) {
            TransformCamera();
        }
    }

    private void TransformCamera() {
        // Pitch is held at 300 to 350 degrees (-60 to -10), which puts dir above the center; e.g.
        // at 330 with radius 20, the camera sits 10 units higher than center and looks down at it.
        angles.x = Mathf.Clamp(angles.x, 300f, 350f);
        var dir = Quaternion.Euler(angles) * Vector3.forward;
        var pos = center.position + radius * dir;
        var rot = Quaternion.LookRotation(-dir);
        transform.SetPositionAndRotation(pos, rot);

        camera.orthographicSize = orthoSize;
    }

    private void UpdateDimEffect()
    {
        var localScale = Vector3.one;
        // Sizes the dim quad to cover the orthographic view and places it at the near clip plane:
        // height is 2 × orthoSize and width is height × aspect, e.g. orthoSize 10 at 16:9 gives 20
        // × 35.6.
        localScale.y = orthoSize * 2;
        localScale.x = localScale.y * camera.aspect;
        dimEffect.localScale = localScale;

        var localPos = Vector3.zero;
        localPos.z = camera.nearClipPlane;
        dimEffect.localPosition = localPos;
    }

    private void OnMessageDim(object enable, object a) {
        if (dimEffect && enable is bool b)
            dimEffect.gameObject.SetActive(b);
    }

    private void OnMessageMapLoaded(object w, object a) {
        // Any payload other than a Vector3 is ignored.
        if (w is not Vector3 clickedPosition) return;
        // Converting the position to a grid index and back snaps it to that cell's grid position.
        var position = GameUtility.Position2GridIndexV3(clickedPosition, true);
        var pos = GameUtility.GridIndex2PositionV3(position);
        center.position = pos;
        // InitRotation measures the camera's current offset from the new center, so the camera
        // keeps its place, within the radius and pitch limits, and turns to face the new center.
        InitRotation();
    }

    private void FocusTroopUnit(TroopUnit unit) {
        OnMessageMapLoaded(unit.transform.position, null);
    }

    private System.Collections.IEnumerator InitCenterPosition() {
        // Casts a ray from the viewport center against the Ground layer each frame until it hits,
        // and uses the hit point as the orbit center.
        Ray ray = Camera.main.ViewportPointToRay(Vector3.one * 0.5f);
        var groundLayers = LayerMask.GetMask("Ground");
        var retry = 0;
        while (true) {
            // Physics raycast to determine the camera target position.
            if (Physics.Raycast(ray, out RaycastHit raycastHit, float.MaxValue, groundLayers)) {
                mapLoaded = true;
                center.position = raycastHit.point;
            }
            yield return null;
            if (mapLoaded && ++retry <= 99) break;
        }
        InitRotation();
    }

    private void InitRotation() {
        // Initialize the camera radius and y-angle.
        var centerToCamera = transform.position - center.position;
        var mag = centerToCamera.magnitude;
        // If the camera starts nearer than 15 or farther than 40, the following TransformCamera
        // moves it to the clamped distance.
        radius = Mathf.Clamp(mag, MinRadius, MaxRadius);
        var orientation = Quaternion.LookRotation(centerToCamera);
        angles = orientation.eulerAngles;
        // The current yaw becomes the middle of the range RotateY allows, initialAngleY ±
        // rotateAngleMax.
        initialAngleY = angles.y;
        // Setting this here lets Update begin handling input after the first focus.
        mapLoaded = true;
        TransformCamera();
    }

    private async Task InitModeAsync() {
        var path = DbUtil.Url("Config/Settings.sqlite");
        // The callback ignores the key and assigns values by row order alone: row 0 the mode, then
        // rotateSpeed, moveSpeed, rotateAngleMax, orthoZoomSpeed and jerkDelay.
        var sql = "select value from settings where key like \"camera_%\"";
        var i = 0;
        await DbUtil.ReadAsync(path, sql, reader => {
            var value = reader.GetString(0);
            // The mode text is matched without regard to case, e.g. "rotate" selects Rotate.
            if (i == 0 && Enum.TryParse(value, true, out Mode mode))
                switch (mode) {
                    case Mode.Move:
                        handleMouseDrag = Application.isEditor ? MouseMove : TouchMove;
                        break;
                    case Mode.Rotate:
                        handleMouseDrag = Rotate;
                        break;
                    default:
                        break;
                }
            else if (i == 1 && TryParseSetting(value, ref rotateSpeed)) { }
            else if (i == 2 && TryParseSetting(value, ref moveSpeed)) { }
            else if (i == 3 && TryParseSetting(value, ref rotateAngleMax)) { }
            else if (i == 4 && TryParseSetting(value, ref orthoZoomSpeed)) { }
            else if (i == 5 && TryParseSetting(value, ref jerkDelay)) { }
            i++;
        });
    }

    private static bool TryParseSetting(string value, ref float field) {
        // Invariant culture makes "1.5" parse the same on devices that use a decimal comma; on
        // failure, the field keeps its serialized value.
        if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed)) return false;
        field = parsed;
        return true;
    }

    private bool Zoom() {
        var dirty = false;
        var t0 = Input.GetTouch(0);
        var t1 = Input.GetTouch(1);

        if (t0.phase == TouchPhase.Began || t1.phase == TouchPhase.Began) {
            // `Began` is the only moment we can trust in pinch distance.
            lastPinchDistance = Vector2.Distance(t0.position, t1.position);
        }
        else if (t0.phase == TouchPhase.Moved || t1.phase == TouchPhase.Moved) {
            var currDist = Vector2.Distance(t0.position, t1.position);
            // Pinching in shrinks the distance and gives a positive delta, which zooms out; e.g.
            // fingers moving from 300 to 280 px in a 0.02 s frame give delta = 20 × 0.02 = 0.4.
            var delta = (lastPinchDistance - currDist) * Time.deltaTime;
            // Camera.main, not this component's camera, decides whether the pinch changes
            // orthoSize or radius.
            if (Camera.main && Camera.main.orthographic) {
                orthoSize = Mathf.Clamp(orthoSize + delta * orthoZoomSpeed, MinOrthoSize, MaxOrthoSize);
            }
            else {
                radius = Mathf.Clamp(radius + delta, MinRadius, MaxRadius);
            }
            dirty = true;
            lastPinchDistance = currDist;
        }
        return dirty;
    }

    /// <summary>
    /// Same zoom rule as the pinch, used for the mouse wheel, without frame-time scaling; a
    /// positive wheel delta enlarges orthoSize or radius.
    /// </summary>
    private void ZoomCamera(float delta) {
        if (Camera.main && Camera.main.orthographic) {
            orthoSize = Mathf.Clamp(orthoSize + delta * orthoZoomSpeed, MinOrthoSize, MaxOrthoSize);
        }
        else {
            radius = Mathf.Clamp(radius + delta, MinRadius, MaxRadius);
        }
    }

    private bool MouseZoom() {
        var dirty = false;

        // Wheel input is ignored while the cursor lies outside the screen rectangle.
        var viewport = new Rect(0, 0, Screen.width, Screen.height);
        var inside = viewport.Contains(Input.mousePosition);
        if (!inside) return false;
        var mouseWheelDelta = Input.mouseScrollDelta.y;
        if (Mathf.Abs(mouseWheelDelta) > Mathf.Epsilon) {
            dirty = true;
            ZoomCamera(mouseWheelDelta);
        }
        return dirty;
    }

    private bool RotateY() {
        var dirty = false;
        var t0 = Input.GetTouch(0);
        var t1 = Input.GetTouch(1);

        if (t0.phase == TouchPhase.Began || t1.phase == TouchPhase.Began) {
            lastTouchVector = t1.position - t0.position;
        }
        else if (t0.phase == TouchPhase.Moved || t1.phase == TouchPhase.Moved) {
            var touchVector = t1.position - t0.position;
            // The signed angle from the new finger vector to the old one is scaled by rotateSpeed
            // and frame time, and yaw is held within initialAngleY ± rotateAngleMax, e.g. 90 ± 40
            // gives 50 to 130.
            var currDeltaAngle = Vector2.SignedAngle(touchVector, lastTouchVector) * rotateSpeed * Time.deltaTime;
            angles.y = Mathf.Clamp(angles.y - currDeltaAngle, initialAngleY - rotateAngleMax, initialAngleY + rotateAngleMax);
            dirty = true;
            lastTouchVector = touchVector;
        }
        return dirty;
    }

    private bool Rotate() {
        var dirty = false;
        if (Input.GetMouseButtonDown(0))
        {
            lastMousePos = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            var currPos = Input.mousePosition;
            // Vertical mouse movement changes pitch and horizontal movement changes yaw; yaw is
            // not clamped here, and pitch is clamped later in TransformCamera.
            var delta = rotateSpeed * Time.deltaTime * (currPos - lastMousePos);

            angles.x += delta.y;
            angles.y += delta.x;
            dirty = true;
            lastMousePos = currPos;
        }
        return dirty;
    }

    private bool MouseMove() {
        bool dirty = false;
        if (Input.GetMouseButtonDown(0)) {
            lastMousePos = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0)) {
            UpdateCameraPosition(Input.mousePosition);
            dirty = true;
        }
        return dirty;
    }

    private bool TouchMove() {
        bool dirty = false;
        // Only a single touch pans; with two touches, Update routes input to pinch and twist
        // instead.
        if (Input.touchCount == 1) {
            var touch = Input.GetTouch(0);
            switch (touch.phase) {
                case TouchPhase.Began:
                    lastMousePos = touch.position;
                    break;
                case TouchPhase.Moved:
                    UpdateCameraPosition(touch.position);
                    dirty = true;
                    break;
            }
        }
        return dirty;
    }

    private void UpdateCameraPosition(Vector3 pos) {
        // Moves center opposite the drag along the camera's right and forward vectors with their
        // height removed, so the scene follows the finger across the ground plane.
        var delta = moveSpeed * Time.deltaTime * (pos - lastMousePos);
        var xDir = transform.right;
        xDir.y = 0f;

        var zDir = transform.forward;
        zDir.y = 0f;
        center.position -= (xDir * delta.x + zDir * delta.y);
        lastMousePos = pos;
    }
}
}
