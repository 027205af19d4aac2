/*
 * Tints the Image on this object with ClickColor while a pointer is held on it and with
 * NormalColor otherwise, re-evaluated every frame in Update from a flag that the pointer handlers
 * set and clear.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador
{
    [RequireComponent(typeof(Image))]
    public class ButtonImageTransition : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private Image _Image;
        public Button _Button;

        public Color NormalColor;
        public Color ClickColor;

        private bool _ButtonDown = false;
        
        public void OnPointerDown(PointerEventData eventData)
        {
            _ButtonDown = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _ButtonDown = false;
        }
        
        private void Awake()
        {
            _Image = GetComponent<Image>();
        }

        private void Update()
        {
            // An assigned, interactable _Button clears the flag every frame, so ClickColor only
            // shows while _Button is unassigned or not interactable.
            if (_Button != null && _Button.IsInteractable())
            {
                _ButtonDown = false;
            }
            _Image.color = _ButtonDown? ClickColor : NormalColor;
        }
    }
}
