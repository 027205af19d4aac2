/*
 * Drives a timer widget: Percent turns a clock hand and sets a radial fill. Each frame, while
 * ThreeDUI is on, the widget is tilted toward the camera, and two optional count labels are
 * rewritten from public fields that this class never writes. The camera is looked up lazily from
 * the current CameraController, falls back to Camera.main, and is cached until it becomes null.
 * Awake hides both count backgrounds when UseUnitCount is off, so that flag must be set before the
 * object wakes.
 */
using Mivador.Unit;
using LORVIRA;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
	/// <summary>
	/// Timer display tent use progress meter/number to show the remaining time
	/// </summary>
    public class TimerDisplay : MonoBehaviour {

        public bool ThreeDUI = true;
        //--------Vars
        private float _percent;

        private Camera _cam;

        private RectTransform _rt;

        private Camera current_camera
        {
            get
            {
                // Unity's null check also treats a destroyed camera as null, so the lookup repeats
                // after the cached camera is destroyed.
                if (_cam == null)
                    _cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : Camera.main;
                return _cam;
            }
            set
            {
                _cam = value;
            }
        }

        void Awake() {
            _rt = GetComponent<RectTransform>();

            if(!UseUnitCount) {
                if(null!=GoUnitCountBG) {
                    GoUnitCountBG.SetActive(false);
                }
                if(null!=CurrentUnitCountBG) {
                    CurrentUnitCountBG.SetActive(false);
                }
            }
        }
        
        //--------UI and methods

        [HideInInspector]
        public int MaxRemainingUnitCount;
        [HideInInspector]
        public int CurRemainingUnitCount;
        [HideInInspector]
        public int tuCountOrg = 1;

        public Image BackGround;

        public Transform WatchHand;

        public Text TxtUnitCount;

        public Text CurrentTxtUnitCount;

        public GameObject GoUnitCountBG;

        public GameObject CurrentUnitCountBG;

        public bool UseUnitCount;

        /// <summary>
        /// The mask for showing the avatar
        /// </summary>
        public Image ImageAvatarMask;
        /// <summary>
        /// The avatar image
        /// </summary>
        public Image ImageAvatar;
        [HideInInspector]
        public bool tentTroopCountDisplay = false;
        [HideInInspector]
        public int tuCountCurrent = 0;
        /// <summary>
        /// A null texture leaves both the avatar and its mask untouched; otherwise the mask is
        /// switched on before the image is updated.
        /// </summary>
        public void UpdateAvatar(Texture2D tAvatar) {
            if(null == tAvatar) {
                return;
            }
            if(null != ImageAvatarMask) {
                ImageAvatarMask.gameObject.SetActive(true);
            }
            if(null!=ImageAvatar) {
               MivadorTextureUtility.UpdateImage(ImageAvatar, tAvatar, false);
            }
        }

        private void Update() {
            if (current_camera == null)
                return;
            if (!ThreeDUI)
                return;
            // The camera rotation with its roll (z) cancelled and its pitch replaced by a fixed 30
            // degrees: the panel's yaw follows the camera, but a camera pitched 50 degrees still
            // leaves the panel tilted 30 degrees.
            if (current_camera.transform.forward.sqrMagnitude > 0.1f) {
                float deltaAngle = 30f;
                //let rt rotate follow earler rotation
                _rt.transform.rotation = current_camera.transform.rotation *
                                         Quaternion.Euler(0, 0, -current_camera.transform.eulerAngles.z) *
                                         Quaternion.Euler(-current_camera.transform.eulerAngles.x +
                                             deltaAngle, 0, 0);
            }

            if(UseUnitCount && null != TxtUnitCount) {
                // Written as current/max, for example 3/10.
                TxtUnitCount.text = string.Format("{0}/{1}", CurRemainingUnitCount, MaxRemainingUnitCount);
            }

            // This label depends only on tentTroopCountDisplay and the two references being set,
            // not on UseUnitCount.
            if (null != CurrentUnitCountBG && null != CurrentTxtUnitCount && tentTroopCountDisplay)
            {
                CurrentTxtUnitCount.text = string.Format("{0}/{1}", tuCountCurrent, tuCountOrg);
            }
        }

		/// <summary>
		/// Sync to some value
		/// </summary>
		/// <value>The percent.</value>
        public float Percent {
            get {
                return _percent;
            }
            set {
                // The value is clamped to 0..1 before it drives the hand: 0.25 turns the hand to
                // -90 degrees, a quarter turn clockwise, and 1.5 is stored as 1, a full turn.
                // WatchHand and BackGround must be assigned before this setter runs.
                _percent = Mathf.Clamp01(value);
                WatchHand.localEulerAngles = new Vector3(0,0, -_percent * 360);
                BackGround.fillAmount = value;
            }
        }
    }
}
