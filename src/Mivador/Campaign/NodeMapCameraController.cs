using UnityEngine;

namespace Mivador.Campaign
{
    /// <summary>
    /// The node map camera rig: the rig glides to the focused object, and the camera under it zooms
    /// by field of view between MinFOV and MaxFOV.
    /// </summary>
    public class NodeMapCameraController : CurrentBaseT<NodeMapCameraController>
    {
        public Camera Cam;

        /// <summary>Share of the remaining distance to the focus closed per second.</summary>
        public float FollowSpeed = 3f;

        public float MinFOV = 20f;
        public float MaxFOV = 60f;

        public GameObject CurrentFocus { get; private set; }

        // Each zoom request keeps zooming by its step every frame for this long, so a wheel notch
        // glides instead of jumping.
        private const float ZoomGlideDuration = 0.25f;

        private float _zoom = 1f;
        private float _zoomStep;
        private float _zoomGlideTimer;

        private new void Awake()
        {
            base.Awake();
            if (Cam == null)
            {
                Cam = GetComponentInChildren<Camera>();
            }
            if (Cam != null)
            {
                _zoom = Mathf.InverseLerp(MinFOV, MaxFOV, Cam.fieldOfView);
            }
        }

        /// <summary>
        /// Does nothing while there is no node map camera; a null focus leaves the rig where it is.
        /// </summary>
        public static void SetFocus(GameObject focus)
        {
            if (current != null)
            {
                current.CurrentFocus = focus;
            }
        }

        /// <summary>
        /// step is a share of the zoom range; a positive step widens the view.
        /// </summary>
        public void CameraZoomWithDelay(float step)
        {
            _zoomStep = step;
            _zoomGlideTimer = ZoomGlideDuration;
        }

        private void LateUpdate()
        {
            float dt = Time.unscaledDeltaTime;
            if (CurrentFocus != null)
            {
                transform.position = Vector3.Lerp(transform.position, CurrentFocus.transform.position, Mathf.Clamp01(FollowSpeed * dt));
            }
            if (_zoomGlideTimer > 0f)
            {
                _zoomGlideTimer -= dt;
                _zoom = Mathf.Clamp01(_zoom + _zoomStep);
            }
            if (Cam != null)
            {
                Cam.fieldOfView = Mathf.Lerp(MinFOV, MaxFOV, _zoom);
            }
        }
    }
}
