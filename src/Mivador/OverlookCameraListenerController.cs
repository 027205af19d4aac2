/*
 * Each frame places the audio listener object relative to the ground point at the screen centre
 * and a focus transform, then copies the camera's rotation onto it. A raycast against the Ground
 * and TransparentFX layers updates FocusPos; on a miss, the last hit is kept. Field of view blends
 * the height toward the focus transform, and Transition, taken from TransitionAssist when present,
 * blends the whole point toward the focus transform's position.
 */
using UnityEngine;
using LORVIRA;

namespace Mivador
{
    public class OverlookCameraListenerController : MonoBehaviour
    {
        public Transform GOListener;
        public Camera CurrentCam;
        public CameraController _Controller;
        [Range(0, 1)]
        public float Transition;
        [Range(30, 100)]
        public int FOVMaxDistance;

        public LORVIRA.CameraTransition TransitionAssist;

        void Awake()
        {
            if (_Controller == null)
            {
                _Controller = CameraController.current;
            }
            if (CurrentCam == null)
            {
                CurrentCam = _Controller?.Cam;
            }
            if (CurrentCam == null)
            {
                CurrentCam = Camera.main;
            }
        }

        Vector3 FocusPos;

        void Update()
        {
            if (GOListener == null)
            {
                return;
            }

            if (CurrentCam == null)
                return;

            // update transition
            if (TransitionAssist != null)
                Transition = TransitionAssist.LerpValue;
            
            float fovTrans = 0;
            // Without a controller fovTrans stays 0. Otherwise, with FOV 30 and FOVMaxDistance 50
            // it is (30-5)/50 = 0.5, and Lerp clamps the result to 0..1.
            if (_Controller != null)
                fovTrans = Mathf.Lerp(0, 1, (CurrentCam.fieldOfView - 5)/ FOVMaxDistance );

            Transform tf = CurrentCam.transform;
            // When AudioMgr has a ListenerFocusTransform, it replaces the camera as the focus tf.
            if (AudioMgr.current != null && AudioMgr.current.ListenerFocusTransform != null)
            {
                tf = AudioMgr.current.ListenerFocusTransform;
            }

            RaycastHit hit;

            if ( Physics.Raycast(CurrentCam.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0)), 
                                out hit, Mathf.Infinity, LayerMask.GetMask("Ground", "TransparentFX")))
            {
                FocusPos = hit.point;
            }

            // With Transition at 1 the first term is multiplied by 0, so the listener sits exactly
            // at tf.position.
            GOListener.position = (
                                (FocusPos.x0z() + FocusPos._0y0() * (1 - fovTrans) + tf.position._0y0() * fovTrans) * 
                                                (1 - Transition) + 
                                                        (tf.position* Transition));
            GOListener.eulerAngles = CurrentCam.transform.eulerAngles;
        }
    }
}
