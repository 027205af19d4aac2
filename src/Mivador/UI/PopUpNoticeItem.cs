/*
 * Slides a text notice in from one side, holds it for a set time, slides it back out and destroys
 * it. Init places the RectTransform one _width away from its anchored origin in the chosen
 * direction, sets the text, raises Show and activates the object. Each Update counts ShowingTime
 * down in unscaled time and measures how far the notice sits from the origin along Direction. It
 * then moves the notice toward the origin while Show holds, or back out to _width once Show
 * clears. Both moves cover _width per FadeTime seconds, so each slide takes FadeTime whatever the
 * notice's size.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class PopUpNoticeItem : MonoBehaviour
    {
        /// <summary>
        /// Side the notice enters from and leaves to; Up and Right are positive offsets on y and x,
        /// and Down and Left are negative ones.
        /// </summary>
        public enum EnumDirection {
            
            Up,
            Down,
            Left,
            Right,
        }
        
        public RectTransform _transform;

        /// <summary>
        /// Counted down in place each frame with unscaled time, so the value is used up; once it
        /// drops below zero the notice starts leaving.
        /// </summary>
        public float ShowingTime = 3f;
        /// <summary>
        /// Seconds for one full slide across _width, in either direction.
        /// </summary>
        public float FadeTime = 0.1f;
        public bool UseAutoWidth = true;

        public Text TextNotice;

        public EnumDirection Direction;

        /// <summary>
        /// Slide distance used when UseAutoWidth is off.
        /// </summary>
        public float CustomWidth;

        /// <summary>
        /// True while the notice should move in or rest; Update clears it when ShowingTime runs
        /// out. Clearing it earlier from outside slides the notice out without destroying it,
        /// because destruction also needs ShowingTime below zero.
        /// </summary>
        public bool Show;

        /// <summary>
        /// Slide distance: with UseAutoWidth it is the rect's height for Up and Down and its width
        /// for Left and Right, so the notice moves by its own size along that axis.
        /// </summary>
        float _width {
            get {
                if (UseAutoWidth) {
                    switch (Direction) {
                        default:
                            return _transform.rect.height;
                        case EnumDirection.Up:
                            return _transform.rect.height;
                        case EnumDirection.Down:
                            return _transform.rect.height;
                        case EnumDirection.Left:
                            return _transform.rect.width;
                        case EnumDirection.Right:
                            return _transform.rect.width;
                    }
                }
                else {
                    return CustomWidth;
                }
            }
        }

        private void Awake()
        {
        }

        public void Init (string s)
        {
            // Fills _transform from this object when none was assigned; Update relies on it, so
            // Init must run first unless the field is set in the inspector.
            if (_transform == null) {
                _transform = GetComponent<RectTransform>();
            }

            switch (Direction) {
                case EnumDirection.Up:
                    _transform.anchoredPosition = _width * Vector2.up;
                    break;
                case EnumDirection.Down:
                    _transform.anchoredPosition = -_width * Vector2.up;
                    break;
                case EnumDirection.Left:
                    _transform.anchoredPosition = -_width * Vector2.right;
                    break;
                case EnumDirection.Right:
                    _transform.anchoredPosition = _width * Vector2.right;
                    break;
            }
            
            TextNotice.text = s;

            Show = true;

            gameObject.SetActive(true);
        }

        private void Update() {
            ShowingTime -= Time.unscaledDeltaTime;
            if (ShowingTime < 0) {
                Show = false;
            }

            // Distance from the origin along Direction, signed so that positive means still
            // outside; for example, Down at y = -40 gives 40.
            var UTime = 0f;
            switch (Direction) {
                case EnumDirection.Up:
                    UTime = _transform.anchoredPosition.y;
                    break;
                case EnumDirection.Down:
                    UTime = -_transform.anchoredPosition.y;
                    break;
                case EnumDirection.Left:
                    UTime = -_transform.anchoredPosition.x;
                    break;
                case EnumDirection.Right:
                    UTime = _transform.anchoredPosition.x;
                    break;
            }

            if (Show) {
                if (UTime > 0) {
                    // Example: _width 60, FadeTime 0.1 and a 0.02 s frame give 60 * 0.2 = 12 units
                    // per frame, so five frames from 60 to 0; any overshoot is clamped to 0.
                    UTime -= _width * (Time.unscaledDeltaTime / FadeTime);
                    if (UTime < 0) {
                        UTime = 0;
                    }
                    switch (Direction) {
                        default:
                            break;
                        case EnumDirection.Up:
                            _transform.anchoredPosition = UTime * Vector2.up;
                            break;
                        case EnumDirection.Down:
                            _transform.anchoredPosition = -UTime * Vector2.up;
                            break;
                        case EnumDirection.Left:
                            _transform.anchoredPosition = -UTime * Vector2.right;
                            break;
                        case EnumDirection.Right:
                            _transform.anchoredPosition = UTime * Vector2.right;
                            break;
                    }
                }
            }
            else {

                    // Moves out only while still inside _width; once the notice is at _width the
                    // position is no longer written.
                    if (UTime < _width) {
                        UTime += _width* (Time.unscaledDeltaTime / FadeTime);
                        if (UTime > _width) {
                            // Destroy takes effect at the end of the frame, so the position below
                            // is still written. The ShowingTime test keeps an early external Show
                            // = false from destroying the notice.
                            if (ShowingTime < 0) {
                                Destroy(gameObject);
                            }
                            UTime = _width;
                        }
                    switch (Direction) {
                        default:
                            break;
                        case EnumDirection.Up:
                            _transform.anchoredPosition = UTime * Vector2.up;
                            break;
                        case EnumDirection.Down:
                            _transform.anchoredPosition = -UTime * Vector2.up;
                            break;
                        case EnumDirection.Left:
                            _transform.anchoredPosition = -UTime * Vector2.right;
                            break;
                        case EnumDirection.Right:
                                _transform.anchoredPosition = UTime* Vector2.right;
                            break;
                    }
                        
                    }
                
            }
        }

    }
}
