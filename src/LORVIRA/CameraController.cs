using System.Collections.Generic;
using Mivador;
using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// The battle and editor camera rig. Assist is the ground point the player pans, limited to
    /// MoveRangeX and MoveRangeZ; CameraFocusPoint follows it with the rig's heading; the camera
    /// looks at the CameraUnitTracker, which follows the focus point or a tracked troop unit, from
    /// the offset of the current camera type. Zoom is the field of view between MinFOV and MaxFOV.
    /// The rig's root is not rotated, so local and world angles of the camera agree.
    /// </summary>
    public class CameraController : CurrentBaseT<CameraController>
    {
        public enum CameraType
        {
            Invalid,
            OverLookCamera,
            ShoulderSurfingCamera
        }

        public Camera Cam;
        [Header("平移目标点")]
        public Transform Assist;
        [Header("镜头焦点")]
        public Transform CameraFocusPoint;
        public CameraUnitTracker CameraUnitTracker;
        [Header("开局时镜头聚焦的位置")]
        public Transform TargetPos;

        [Header("平移范围")]
        public Vector2 MoveRangeX = new Vector2(-10000f, 10000f);
        public Vector2 MoveRangeZ = new Vector2(-10000f, 10000f);
        [Header("平移速度")]
        public Vector3 TranslateSpeed = new Vector3(20f, 0f, 20f);
        public float TranslateSpeedAccelerationDuration = 0.3f;

        [Header("缩放视角范围")]
        public float MinFOV = 20f;
        public float MaxFOV = 60f;

        [Header("俯仰角")]
        public float CurrentAngleX = 50f;
        public Vector2 ShoulderSurfingCameraAngleClamp = new Vector2(-30f, 60f);
        [Header("镜头相对焦点的位置")]
        public Vector3 OverLookCameraOffset = new Vector3(0f, 0f, -30f);
        public Vector3 ShoulderSurfingCameraOffset = new Vector3(0.6f, 1.8f, -3.5f);

        /// <summary>
        /// Set while a finger drags a troop, so the drag does not pan; cleared once no finger is
        /// down.
        /// </summary>
        [System.NonSerialized]
        public bool LockMove;

        public CameraType CurrentCameraType { get; private set; } = CameraType.OverLookCamera;

        public bool isTrackingTroopUnit { get; private set; }

        /// <summary>
        /// The camera's local angles in -180..180, e.g. a pitch of 350 reads -10.
        /// </summary>
        public Vector3 LimitedLocalEulerAngle
        {
            get
            {
                Vector3 euler = Cam.transform.localEulerAngles;
                return new Vector3(Mathf.DeltaAngle(0f, euler.x), Mathf.DeltaAngle(0f, euler.y), Mathf.DeltaAngle(0f, euler.z));
            }
        }

        // Each zoom request keeps zooming by its step every frame for this long, so a wheel notch
        // glides and a held key zooms steadily.
        private const float ZoomGlideDuration = 0.25f;
        // Zoom per second of a zoom to a set value (operator view and back).
        private const float ZoomTransitionSpeed = 2f;
        // Pitch taken on entering the shoulder camera.
        private const float ShoulderSurfingAngleX = 10f;

        private readonly HashSet<int> _locks = new HashSet<int>();
        private float _angleY;
        private float _overLookAngleX;
        private float _zoom = 1f;
        private float _zoomStep;
        private float _zoomGlideTimer;
        private float? _zoomTarget;
        private float _zoomSaved = 1f;

        private new void Awake()
        {
            base.Awake();
            if (null == Cam)
                Cam = GetComponentInChildren<Camera>();
            if (null == Assist)
                Assist = transform;
            if (null == CameraFocusPoint)
                CameraFocusPoint = Assist;
            if (null != Cam)
            {
                _angleY = Cam.transform.eulerAngles.y;
                _zoom = Mathf.InverseLerp(MinFOV, MaxFOV, Cam.fieldOfView);
            }
            _overLookAngleX = CurrentAngleX;
            Share<MessageCenter>.shared.Register(this);
        }

        private void Start()
        {
            if (null != CameraUnitTracker)
                CameraUnitTracker.StartTracking(false, false, CameraFocusPoint);
        }

        private new void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
            base.OnDestroy();
        }

        [OnMessage("WM.CAMERA.FOCUS.GAMESTART")]
        private void OnMsgFocusGameStart(object w, object l)
        {
            if (w is Vector3 position)
                SetCameraPos(position);
            else if (null != TargetPos)
                SetCameraPos(TargetPos.position);
        }

        /// <summary>
        /// Moves the pan point, kept inside the move range. A pan from input is dropped while
        /// LockMove is set.
        /// </summary>
        public void SetCameraPos(Vector3 position, bool isPanning = false)
        {
            if (isPanning && LockMove)
                return;
            position.x = Mathf.Clamp(position.x, MoveRangeX.x, MoveRangeX.y);
            position.z = Mathf.Clamp(position.z, MoveRangeZ.x, MoveRangeZ.y);
            Assist.position = position;
        }

        /// <summary>
        /// Turns the rig to a heading in degrees.
        /// </summary>
        public void RotateCamera(float angleY)
        {
            _angleY = angleY;
        }

        public void Lock(int id)
        {
            _locks.Add(id);
        }

        public void Unlock(int id)
        {
            _locks.Remove(id);
        }

        /// <summary>
        /// Zooms by step (a share of the range; positive widens the view) each frame for a short
        /// while. Ignored while anything holds a lock, e.g. a skill indicator that takes the wheel.
        /// </summary>
        public void CameraZoomWithDelay(float step)
        {
            if (_locks.Count > 0)
                return;
            _zoomTarget = null;
            _zoomStep = step;
            _zoomGlideTimer = ZoomGlideDuration;
        }

        public void CameraZoomCancel()
        {
            _zoomGlideTimer = 0f;
            _zoomTarget = null;
        }

        /// <summary>
        /// Widens to the full view for operating a siege weapon; RestoreZoom goes back.
        /// </summary>
        public void ZoomAsOperator()
        {
            _zoomSaved = _zoom;
            _zoomGlideTimer = 0f;
            _zoomTarget = 1f;
        }

        public void RestoreZoom()
        {
            _zoomGlideTimer = 0f;
            _zoomTarget = _zoomSaved;
        }

        /// <summary>
        /// Switches to a camera type; Invalid toggles between the overlook and shoulder cameras.
        /// The overlook pitch is kept while the shoulder camera is in use. Listeners hear
        /// "WM.Camera.Transition" with the new type and MaxFOV.
        /// </summary>
        public void QuickSwitchCamera(CameraType cameraType)
        {
            if (CameraType.Invalid == cameraType)
                cameraType = CurrentCameraType == CameraType.ShoulderSurfingCamera ? CameraType.OverLookCamera : CameraType.ShoulderSurfingCamera;
            if (cameraType == CurrentCameraType)
                return;

            if (CameraType.ShoulderSurfingCamera == cameraType)
            {
                _overLookAngleX = CurrentAngleX;
                CurrentAngleX = Mathf.Clamp(ShoulderSurfingAngleX, ShoulderSurfingCameraAngleClamp.x, ShoulderSurfingCameraAngleClamp.y);
            }
            else
            {
                CurrentAngleX = _overLookAngleX;
            }
            CurrentCameraType = cameraType;
            Share<MessageCenter>.shared.SendMessage("WM.Camera.Transition", cameraType, MaxFOV);
        }

        public void StartTrackingTroopUnit(Transform unit)
        {
            if (null == unit)
                return;
            if (null != CameraUnitTracker)
                CameraUnitTracker.StartTracking(false, false, unit);
            isTrackingTroopUnit = true;
        }

        /// <summary>
        /// The pan point is left where the tracked unit was, so the view does not jump back.
        /// </summary>
        public void StopTrackingTroopUnit()
        {
            if (!isTrackingTroopUnit)
                return;
            isTrackingTroopUnit = false;
            if (null == CameraUnitTracker)
                return;
            CameraUnitTracker.StopTracking();
            Vector3 last = CameraUnitTracker.transform.position;
            SetCameraPos(new Vector3(last.x, Assist.position.y, last.z));
            CameraUnitTracker.StartTracking(false, false, CameraFocusPoint);
        }

        private void Update()
        {
            if (LockMove && Input.touchCount == 0)
                LockMove = false;

            float dt = Time.unscaledDeltaTime;
            if (_zoomGlideTimer > 0f)
            {
                _zoomGlideTimer -= dt;
                _zoom = Mathf.Clamp01(_zoom + _zoomStep);
            }
            else if (_zoomTarget.HasValue)
            {
                _zoom = Mathf.MoveTowards(_zoom, _zoomTarget.Value, ZoomTransitionSpeed * dt);
                if (Mathf.Approximately(_zoom, _zoomTarget.Value))
                    _zoomTarget = null;
            }
        }

        private void LateUpdate()
        {
            if (null == Cam)
                return;

            Quaternion heading = Quaternion.Euler(0f, _angleY, 0f);
            Assist.rotation = heading;
            if (CameraFocusPoint != Assist)
                CameraFocusPoint.SetPositionAndRotation(Assist.position, heading);

            // A tracked unit that is gone hands the view back to the pan point.
            if (isTrackingTroopUnit && (null == CameraUnitTracker || null == CameraUnitTracker.TrackingUnit))
                StopTrackingTroopUnit();

            float angleX = CurrentAngleX;
            Vector3 offset = OverLookCameraOffset;
            if (CameraType.ShoulderSurfingCamera == CurrentCameraType)
            {
                angleX = Mathf.Clamp(angleX, ShoulderSurfingCameraAngleClamp.x, ShoulderSurfingCameraAngleClamp.y);
                offset = ShoulderSurfingCameraOffset;
            }
            Quaternion rotation = Quaternion.Euler(angleX, _angleY, 0f);
            Vector3 pivot = isTrackingTroopUnit ? CameraUnitTracker.transform.position : CameraFocusPoint.position;
            if (null != CameraUnitTracker)
                CameraUnitTracker.ForceSynchronizeRotation(rotation);

            Cam.transform.SetPositionAndRotation(pivot + rotation * offset, rotation);
            Cam.fieldOfView = Mathf.Lerp(MinFOV, MaxFOV, _zoom);
        }
    }
}
