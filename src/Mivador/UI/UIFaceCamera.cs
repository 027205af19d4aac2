using UnityEngine;
using LORVIRA;

namespace Mivador.UI {
    /// <summary>
    /// uithreeD make particle ui face camera
    /// </summary>
    public class UIFaceCamera : MonoBehaviour {
        /// <summary>
        /// By default, this makes the trooperTimerDisplay face camera
        /// Make it true to reverse the faced direction when use the estDir tool
        /// </summary>
        public bool InverseDirection = false;

        private RectTransform _rt;
        private Camera _cam;

        private Camera current_camera {
            get {
                if(_cam == null) {
                    _cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : Camera.main;
                }
                return _cam;
            }
            set {
                _cam = value;
            }
        }

        /// <summary>
        /// Whether order in defense's display timer direction and rotation 
        /// </summary>
        public bool UseTraditionalTentMode = false;

        private void Awake() {
            _rt = GetComponent<RectTransform>();
        }

        private void Update() {
            if(current_camera == null)
                return;

            Transform cTrans = current_camera.transform;


            // Tent mode uses the same 30 degree tilt as TimerDisplay and skips the other modes.
            if (UseTraditionalTentMode)
            {
                float deltaAngle = 30f;
                //let rt rotate follow earler rotation
                _rt.transform.rotation = current_camera.transform.rotation *
                                         Quaternion.Euler(0, 0, -current_camera.transform.eulerAngles.z) *
                                         Quaternion.Euler(-current_camera.transform.eulerAngles.x +
                                             deltaAngle, 0, 0);
                return;
            }

            // Removes the camera's roll and pitch, so the element keeps only the camera's facing.
            if(!InverseDirection)
                transform.rotation = cTrans.rotation *
                                     Quaternion.Euler(0, 0, -cTrans.eulerAngles.z) *//chuli camera die z 
                                     Quaternion.Euler(-cTrans.eulerAngles.x,0,0);//chai die zhizhen x
            else
                transform.rotation = Quaternion.Euler(cTrans.eulerAngles._0y0() + new Vector3(0,180,0));
        }
    }
}
