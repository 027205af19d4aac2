/*
 * Slides a UI panel in or out along one edge by moving its anchoredPosition, and fades an optional
 * CanvasGroup alongside. Visibility changes go through _ToggleVisualize, called directly or from a
 * MessageCenter message whose key matches TabKey or GlobalKey. That call records the target in
 * show and clears Stopped. Update then moves the panel each frame until it reaches the shown or
 * hidden end, where it sets Stopped and goes idle. The Hide direction skips the animation and only
 * activates or deactivates the panel's GameObject. Frame steps use Time.unscaledDeltaTime, so the
 * slide still runs when Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Mivador.UI
{
    public class UI_ConfigTabToggle : MonoBehaviour
    {
        /// <summary>
        /// Up, Down, Left and Right choose the axis and sign of the slide. Hide switches the
        /// GameObject on and off instead, and _width is 0 for it.
        /// </summary>
        public enum EnumDirection
        {
            Up,
            Down,
            Left,
            Right,
            Hide, 
        }
        /// <summary>
        /// Static and shared by every instance. A message whose key equals this string toggles all
        /// registered tabs, whatever their TabKey.
        /// </summary>
        public static string GlobalKey = "ALL";
        public RectTransform _transform;
        public string TabKey;

        public float FadeTime = 0.1f;
        public bool UseAutoWidth = true;
        public float CustomWidth = 0f;
        public EnumDirection Direction = EnumDirection.Up;

        /// <summary>
        /// Length of the slide. With UseAutoWidth it is the rect height for vertical directions and
        /// the rect width for horizontal ones; otherwise it is CustomWidth.
        /// </summary>
        private float _width
        {
            get
            {
                if (UseAutoWidth)
                {
                    switch (Direction)
                    {
                        case EnumDirection.Up:
                            return _transform.rect.height;
                        case EnumDirection.Down:
                            return _transform.rect.height;
                        case EnumDirection.Left:
                            return _transform.rect.width;
                        case EnumDirection.Right:
                            return _transform.rect.width;
                        default:
                            return 0;
                    }
                    
                }
                return CustomWidth;
            }
        }

        /// <summary>
        /// Set when the slide reaches its end, and Update returns at once while it is set. Only
        /// _ToggleVisualize clears it.
        /// </summary>
        public bool Stopped = false;
        /// <summary>
        /// Holds the part of anchoredPosition that is not on the slide axis; it is added back every
        /// time the position is rewritten.
        /// </summary>
        private Vector2 _offset;
        public bool show = false;

        CanvasGroup canvasGroup;
        protected virtual void Awake()
        {
            if(_transform==null) 
                _transform = GetComponent<RectTransform>();
            Share<MessageCenter>.shared.Register(this);
            // canvasGroup is assigned only after this call, so the first call never touches the
            // CanvasGroup.
            _ToggleVisualize(show);
            canvasGroup = GetComponent<CanvasGroup>();
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        // Update is called once per frame
        protected void Update()
        {
            if (Stopped) return;
            float pos = 0;
            // pos is the distance from the shown position along the slide, with the sign flipped
            // for Down and Left so that 0 means shown and _width means hidden in every direction.
            // For example, Down with anchoredPosition.y = -50 gives pos 50.
            switch (Direction)
            {
                case EnumDirection.Up:
                    pos = _transform.anchoredPosition.y;
                    _offset = _transform.anchoredPosition.x0();
                    break;
                case EnumDirection.Down:
                    pos = -_transform.anchoredPosition.y;
                    _offset = _transform.anchoredPosition.x0();
                    break;
                case EnumDirection.Left:
                    pos = -_transform.anchoredPosition.x;
                    _offset = _transform.anchoredPosition._0y();
                    break;
                case EnumDirection.Right:
                    pos = _transform.anchoredPosition.x;
                    _offset = _transform.anchoredPosition._0y();
                    break;
            }
            if (show)
            {
                if (pos >= 0)
                {
                    // Each frame moves _width * dt / FadeTime, so a full slide takes about
                    // FadeTime seconds. With _width 200, FadeTime 0.1 and dt 0.02, the step is 40
                    // units, which is five frames.
                    pos -= _width * (Time.unscaledDeltaTime/ FadeTime);
                    if (pos <= 0)
                    {
                        // Overshoot is clamped to exactly 0. The canvas is made opaque and
                        // interactable at once instead of waiting for the fade.
                        Stopped = true;
                        pos = 0;
                        EnableCanvas();
                    }
                    // Turns the unsigned pos back into a signed coordinate on the slide axis.
                    switch (Direction)
                    {
                        case EnumDirection.Up:
                            _transform.anchoredPosition = pos * Vector2.up + _offset;
                            break;
                        case EnumDirection.Down:
                            _transform.anchoredPosition = -pos * Vector2.up + _offset;
                            break;
                        case EnumDirection.Left:
                            _transform.anchoredPosition = -pos * Vector2.right + _offset;
                            break;
                        case EnumDirection.Right:
                            _transform.anchoredPosition = pos * Vector2.right + _offset;
                            break;
                    }
                }
            }
            else
            {
                // Hiding runs toward _width and clamps there. Unlike showing, nothing is done to
                // the canvas when it stops.
                if (pos <= _width)
                {
                    pos += _width * (Time.unscaledDeltaTime / FadeTime);
                    if (pos >= _width)
                    {
                        Stopped = true;
                        pos = _width;
                    }
                    switch (Direction)
                    {
                        case EnumDirection.Up:
                            _transform.anchoredPosition = pos * Vector2.up + _offset;
                            break;
                        case EnumDirection.Down:
                            _transform.anchoredPosition = -pos * Vector2.up + _offset;
                            break;
                        case EnumDirection.Left:
                            _transform.anchoredPosition = -pos * Vector2.right + _offset;
                            break;
                        case EnumDirection.Right:
                            _transform.anchoredPosition = pos * Vector2.right + _offset;
                            break;
                    }
                }
            }
            // Alpha moves halfway to its target each frame, which does not depend on delta time.
            // Interaction comes back once alpha passes 0.6 while showing. This block sits behind
            // the early return on Stopped, so the fade only advances while the slide is still
            // moving.
            if (canvasGroup)
            {
                if (show && canvasGroup.alpha > 0.6f)
                {
                    canvasGroup.interactable = true;
                }
                canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, show ? 1 : 0, 0.5f);
            }
        }

        /// <summary>
        /// w carries the visibility and must be a boxed bool, or the cast throws. l carries the
        /// key, and anything that is not a string compares as null.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE")]
        public void ToggleVisualize(object w,object l)
        {
            // 如果l是字符串，和tabkey相同  或者和GlobalKey相同
            if (TabKey == (l as string) || GlobalKey==(l as string))
            {
                
                _ToggleVisualize((bool)w);
            }
        }

        /// <summary>
        /// Switches off interaction until the fade-in turns it back on, then restarts the animation
        /// toward the new target.
        /// </summary>
        public void _ToggleVisualize(bool visible)
        {
            if(Direction == EnumDirection.Hide)
            {
                this._transform.gameObject.SetActive(visible);
                return;
            }
            if (canvasGroup)
            {
                canvasGroup.interactable = false;
            }
            Stopped = false;
            show = visible;
        }

        /// <summary>
        /// Passing true hides the panel and passing false shows it.
        /// </summary>
        public void InverseToggleVisualize(bool visible)
        {
            _ToggleVisualize(!visible);
        }

        /// <summary>
        /// Does nothing if the GameObject has no CanvasGroup.
        /// </summary>
        private void EnableCanvas()
        {
            if (!canvasGroup) return;
            canvasGroup.alpha = 1;
            canvasGroup.interactable = true;
        }
    }
}
