using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// How far the camera has gone from the overlook view (0) to the shoulder view (1); the audio
    /// listener follows it through OverlookCameraListenerController.
    /// </summary>
    public class CameraTransition : MonoBehaviour
    {
        [Range(0, 1)]
        public float LerpValue;
    }
}
