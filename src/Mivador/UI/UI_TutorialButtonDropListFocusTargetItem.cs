/*
 * Makes an entry in a tutorial drop list report clicks to the enclosing
 * UI_TutorialDropListFocusTarget, joining its ListItems in Start and leaving it on destroy.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    public class UI_TutorialButtonDropListFocusTargetItem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        UI_TutorialDropListFocusTarget _Target;

        bool _clicked = false;
        bool _entered = false;
        void Start()
        {
            _Target = GetComponentInParent<UI_TutorialDropListFocusTarget>();
            if(_Target!=null)
            {
                _Target.ListItems.Add(this);
            }
        }

        void OnDestroy()
        {
            if(_Target!=null)
            {
                _Target.ListItems.Remove(this);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _clicked = true;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _entered = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _entered = false;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A click counts only when the press began on this entry and the pointer is still over
            // it on release; the press state resets on every release.
            if(_clicked && _entered && _Target!= null)
            {
                _Target.OnTargetClicked();
            }
            _clicked = false;
        }
    }
}
