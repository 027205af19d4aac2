using Mivador;
using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// How far the camera has gone from the overlook view (0) to the shoulder view (1). It follows
    /// the camera switches announced as "WM.Camera.Transition", easing over TransitionDuration;
    /// the audio listener reads it through OverlookCameraListenerController.
    /// </summary>
    public class CameraTransition : MonoBehaviour
    {
        [Range(0, 1)]
        public float LerpValue;

        public float TransitionDuration = 0.5f;

        private float _target;

        private void Awake()
        {
            _target = LerpValue;
            Share<MessageCenter>.shared.Register(this);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM.Camera.Transition")]
        private void OnMsgCameraTransition(object w, object l)
        {
            if (w is CameraController.CameraType cameraType)
            {
                _target = cameraType == CameraController.CameraType.ShoulderSurfingCamera ? 1f : 0f;
            }
        }

        private void Update()
        {
            float step = TransitionDuration > 0f ? Time.unscaledDeltaTime / TransitionDuration : 1f;
            LerpValue = Mathf.MoveTowards(LerpValue, _target, step);
        }
    }
}
