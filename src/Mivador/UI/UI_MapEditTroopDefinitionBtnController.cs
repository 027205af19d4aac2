/*
 * A custom button that drives an Animator by trigger names and shows or hides a set of "selected"
 * objects. Pointer enter and exit track hover, and pointer down marks the button pressed and shows
 * the selected objects. Pointer up fires ActionOnClick only when the button was pressed and is
 * still hovered. UpdateAni applies one trigger chosen by priority: Disabled, then Pressed,
 * Selected, Highlighted, Normal.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    public class UI_MapEditTroopDefinitionBtnController : MonoBehaviour,  IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public Animator _ani;
        public List<GameObject> ListGOSelected;

        bool _highlighted;
        bool _selected;
        bool _clicked;
        Vector2 _mousePosition;

        public UnityEvent ActionOnClick;

        [SerializeField]
        bool _Interactable = true;
        public bool Interactable {
            get {
                return _Interactable;
            }
            set {
                _Interactable = value;

                // Changing interactability applies the new animation state at once.
                UpdateAni();
            }
        }

        float _tolerance = 5.0f;

		public void OnPointerDown(PointerEventData eventData)
		{
            _clicked = true;
            _mousePosition = eventData.position;
            UpdateAni();

            SetGOSelected(true);

            
        }

		public void OnPointerEnter(PointerEventData eventData)
		{
            _highlighted = true;
            UpdateAni();
        }

		public void OnPointerExit(PointerEventData eventData)
		{
            _highlighted = false;
            UpdateAni();
        }

		public void OnPointerUp(PointerEventData eventData)
		{
            // A click needs the left mouse button released this frame, or exactly one touch that
            // has just ended; with several touches only the mouse check counts.
            bool click = Input.GetMouseButtonUp(0);
            if(Input.touchCount == 1) {
                click |= Input.GetTouch(0).phase == TouchPhase.Ended;
            }
            if (click && _clicked && _highlighted)
            {
                ActionOnClick?.Invoke();
            }
            // The pressed state ends on every release, clicked or not.
            _clicked = false;
            UpdateAni();

            // After release the selected objects follow the persistent selection alone.
            SetGOSelected(_selected);
        }

        public void SetSelected(bool selected) {
            _selected = selected;
            UpdateAni();

            // Objects stay visible while pressed even if the button is being deselected.
            SetGOSelected(_selected || _clicked);
        }

        /// <summary>
        /// Update animation params
        /// </summary>
        public void UpdateAni() {
            // Later checks overwrite earlier ones; e.g. hovered and selected but not pressed gives
            // "Selected", and not interactable always gives "Disabled".
            string trigger = "Normal";

            if (_highlighted)
            {
                trigger = "Highlighted";
            }
            if (_selected)
            {
                trigger = "Selected";
            }
            if (_clicked)
            {
                trigger = "Pressed";
            }
            if (!_Interactable)
            {
                trigger = "Disabled";
            }
            if(_ani != null) {
                _ani.SetTrigger(trigger);
            }
        }

        void SetGOSelected(bool selected) {
			if(ListGOSelected != null)
			{
				foreach (GameObject goGo in ListGOSelected)
				{
					if (goGo != null)
					{
						goGo.SetActive(selected);
					}
				}
			}
        }

    }

}
