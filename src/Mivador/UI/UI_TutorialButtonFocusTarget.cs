/*
 * Marks a UI element as a tutorial click target. It registers itself with the tutorial panel
 * manager under TargetKey. A press and release on it completes whichever UI_TutorialButtonFocus
 * currently points at it, just once, because CurrentFocus is then cleared. Subclasses can change
 * the rect that the focus highlights through GetTargetRT.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_TutorialButtonFocusTarget : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IButtonFocusTarget
    {
        public RectTransform targetRT {
            get {
                return GetTargetRT();
            }
        }
        bool _registered =  false;
        public string TargetKey;
        /// <summary>
        /// True when a parent handles dragging; in that case pointer motion after the press cancels
        /// the click.
        /// </summary>
        bool _draggable;
        [HideInInspector]
        public UI_TutorialButtonFocus CurrentFocus;
        bool _clicked = false;
        bool _entered = false;
        Vector3 clickedPos;
        public void OnPointerDown(PointerEventData eventData)
        {
            _clicked = true;
            clickedPos = Input.mousePosition;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _entered = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _entered = false;
        }

        public virtual RectTransform GetTargetRT()
        {
            return GetComponent<RectTransform>();
        }

        public virtual void OnTargetClicked()
        {
            if(CurrentFocus!=null)
            {
                CurrentFocus.OnButtonClicked();
                CurrentFocus = null;
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A release counts only if the press began here, the pointer is still inside, and a
            // focus is waiting.
            if (_clicked && _entered && CurrentFocus != null)
            {
                OnTargetClicked();
            }
            _clicked = false;
        }


        /// <summary>
        /// Unregisters under the old key before registering under the new one; Awake skips
        /// registration when this has already run.
        /// </summary>
        public void UpdateTargetKey(string key)
        {
            Share<UI_TutorialPanelMgr>.shared.UnRegisterButton(this);
            TargetKey = key;
            Share<UI_TutorialPanelMgr>.shared.RegisterButton(this);
            _registered = true;
        }
        private void Awake()
        {
            if (_registered)
            {
                return;
            }
            Share<UI_TutorialPanelMgr>.shared.RegisterButton(this);
            _registered = true;
            _draggable = GetComponentInParent<IDragHandler>()!=null;
        }
        // Update is called once per frame
        void Update()
        {
            if(_clicked && _draggable)
            {
                // A move of more than 0.01 pixels turns the press into a drag, so releasing won't
                // complete the step.
                if(Vector3.Distance(clickedPos, Input.mousePosition) > 0.01f)
                {
                    _clicked = false;
                }
            }
        }
        void OnDestroy()
        {
            Share<UI_TutorialPanelMgr>.shared.UnRegisterButton(this);
        }
    }
}
