/*
 * Keeps a screen-space bubble over a world point and scales it from the camera state. Each frame
 * Update picks the point to follow: _TU while it is alive, then the troop's captain, or a plain
 * transform set through Target. UpdateScale and UpdatePosition then turn that point into a canvas
 * size and position. The scaling rule and the FOV limit are static, so a camera transition message
 * changes them for every bubble at once. Awake caches the parent canvas and the target renderer
 * that these per-frame steps read.
 */
using System;
using UnityEngine;
using LORVIRA;

namespace Mivador.UI
{
    public class BaseBubbleView : MonoBehaviour
    {
        public GameObject GORoot;
        public RectTransform RTBubble;
        public Mivador.Unit.Troop _Troop;
        public Mivador.Unit.TroopUnit _TU;
        /// <summary>
        /// When true, Update follows _TU or the troop captain and ignores TrackingTarget's
        /// position; assigning Target clears it.
        /// </summary>
        public bool IsTrackingUnit = true;
        public Vector3 Offset;
        /// <summary>
        /// Added to Offset before projection; DialogBubbleMgr sets it to the unit's height above
        /// its origin.
        /// </summary>
        public Vector3 TargetOffset;

        public Canvas canvas;
        public Transform TrackingTarget;
        /// <summary>
        /// Write-only: assigning switches the bubble to follow a plain transform and refreshes the
        /// renderer used to hide the bubble when it is off-screen.
        /// </summary>
        public Transform Target {
            set {
                TrackingTarget = value;
                IsTrackingUnit = false;
                GetTargetRenderer();
            }
        }
        private Renderer targetRenderer;
        /// <summary>
        /// Reference FOV for overlook scaling; a camera transition message replaces it when it
        /// carries a float.
        /// </summary>
        private static float maxFieldOfView = 60;
        // 用于缩放的算法
        private static Func<Vector3, float> calcScale = CalcScaleForOverLook;
        protected void Awake()
        {

            if (GORoot == null)
            {
                // With no root set in the inspector, the bubble's own object is used to find the
                // parent canvas.
                GORoot = gameObject;
            }

            canvas = GORoot.GetComponentInParent<Canvas>();
            GetTargetRenderer();
            Share<MessageCenter>.shared.Register("WM.Camera.Transition", OnCameraTransition);
        }

        protected void Update()
        {
            Mivador.Unit.TroopUnit trackingUnit = null;
            Vector3 trackingPos = Vector3.zero;

            if(TrackingTarget != null)
            {
                trackingPos = TrackingTarget.position;
            }

            // Fallback order: _TU while alive, then the troop's current captain. The chosen unit
            // is written back to _TU, so the next frame checks it first.
            if (IsTrackingUnit)
            {
                if (_TU != null && _TU.IsUnitAlive) {
                    trackingUnit = _TU;
                }

                if (trackingUnit == null && _Troop != null)
                {
                    trackingUnit = _Troop.CaptainUnit;
                }

                if (trackingUnit == null)
                {
                    // no captain, remove bubble
                    GameObject.Destroy(gameObject);
                    return;
                }

                _TU = trackingUnit;
                trackingPos = trackingUnit.transform.position;
            }else if (TrackingTarget == null)
            {
                GameObject.Destroy(gameObject);
            }

            UpdateScale(trackingPos);
            UpdatePosition(trackingPos);
        }

        protected void OnDestroy()
        {
            if (CurrentBaseT<DialogBubbleMgr>.current != null)
            {
                CurrentBaseT<DialogBubbleMgr>.current.UnRegisterView(this);
            }

            Share<MessageCenter>.shared.Register("WM.Camera.Transition", OnCameraTransition);
        }

        /// <summary>
        /// WorldToScreenPoint gives pixels from the bottom-left. Subtracting half the screen moves
        /// the origin to the centre, and dividing by the canvas scale factor converts pixels to
        /// canvas units. Example: on 1920x1080 a point at (1440, 270) with scaleFactor 2 gives
        /// (480, -270) / 2 = (240, -135), an anchored position measured from a centre anchor.
        /// </summary>
        private void UpdatePosition(Vector3 trackingPos)
        {
            var scrApect = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);
            var factor = 1f;
            if (canvas != null)
            {
                factor = canvas.scaleFactor;
            }

            Vector3 screenPos = Camera.main.WorldToScreenPoint(trackingPos + Offset + TargetOffset);
            // Negative z means the point is behind the camera, where the projection would land
            // mirrored on screen, so the bubble is hidden instead.
            bool isUnderCamera = screenPos.z < 0;
            Vector2 pos = screenPos;
            pos -= scrApect / 2;
            pos /= factor;
            RTBubble.gameObject.SetActive(!isUnderCamera);
            RTBubble.anchoredPosition = pos;
        }

        private void GetTargetRenderer() {
            if (TrackingTarget) {
                targetRenderer = TrackingTarget.GetComponentInChildren<Renderer>();
            }
        }

        /// <summary>
        /// The first argument selects the scaling rule and the second sets the FOV limit. Each is
        /// ignored when its type doesn't match, so one message can change only one of them, and
        /// other camera types keep the current rule.
        /// </summary>
        private static void OnCameraTransition(object cameraType, object maxFov) {
            if(cameraType is CameraController.CameraType)
            switch ((CameraController.CameraType)cameraType) {
                case CameraController.CameraType.OverLookCamera:
                    calcScale = CalcScaleForOverLook;
                    break;
                case CameraController.CameraType.ShoulderSurfingCamera:
                    calcScale = CalcScaleForShoulder;
                    break;
            }
            if (maxFov is float) {
                float fov = (float)maxFov;
                maxFieldOfView = fov;
            }
        }

        private const float MinScale = 0.6f;
        private const float MaxCameraDistance = 50;

        /// <summary>
        /// A narrower FOV gives a larger bubble: scale = 1 - fov / max, clamped to [0.6, 1]. With
        /// max 60, fov 12 gives 0.8, while fov 30 gives 0.5 and is raised to 0.6. The position
        /// argument is not read.
        /// </summary>
        private static float CalcScaleForOverLook(Vector3 a) {
            float scale = 1f;
            if (Camera.main) {
                float curFov = Camera.main.fieldOfView;
                scale = Mathf.Clamp(1f - curFov / maxFieldOfView, MinScale, 1f);
            }
            return scale;
        }
        /// <summary>
        /// The bubble shrinks linearly with camera distance: 10 units gives 0.8, and 20 units or
        /// more reaches the 0.6 floor.
        /// </summary>
        private static float CalcScaleForShoulder(Vector3 target) {
            float scale = 1f;
            if (Camera.main) {
                float dist = Vector3.Distance(Camera.main.transform.position, target);

                scale = Mathf.Clamp(1f - dist / MaxCameraDistance, MinScale, 1f);
            }
            return scale;
        }

        private void UpdateScale(Vector3 target) {
            // A target renderer that no camera currently sees collapses the bubble to zero scale.
            // Without a renderer, only the camera rule applies.
            var scale = targetRenderer && !targetRenderer.isVisible ? 0 : calcScale(target);
            RTBubble.localScale = scale * Vector3.one;
        }
    }
}
