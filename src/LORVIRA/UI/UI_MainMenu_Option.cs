/*
 * A menu entry built on Selectable. CurInputType is a single static value shared by all options
 * and set by the latest OnSelect. Axis events mark focus and show the indicator; other events
 * count as pointer input. Submit and click both invoke onSelect and mark the event used.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace LORVIRA.UI
{
	[DisallowMultipleComponent]
	public class UI_MainMenu_Option : Selectable, ISubmitHandler, IPointerClickHandler
	{
		[SerializeField] private GameObject indicator;

		[SerializeField] private UnityEvent onSelect;
		
		public enum InputType
		{
			Axis,
			Pointer
		}

		public static InputType CurInputType { get; private set; } = InputType.Pointer;
		public bool HasFocus { get; set; }
		
		protected override void Awake()
		{
			base.Awake();
			
			indicator.SetActive(false);
		}

		private void LateUpdate()
		{
			// In axis mode a focused option takes selection back whenever nothing is selected, so
			// keyboard or pad navigation is not left without a target.
			if (CurInputType == InputType.Axis && HasFocus && EventSystem.current.currentSelectedGameObject == null)
			{
				EventSystem.current.SetSelectedGameObject(gameObject);
			}
		}

		public override void OnSelect(BaseEventData eventData)
		{
			if (!HasFocus)
			{
				HasFocus = true;
			}
			
			// Any event that is not AxisEventData counts as pointer input.
			CurInputType = eventData is AxisEventData ? InputType.Axis : InputType.Pointer;
			if (CurInputType == InputType.Axis)
			{
				indicator.SetActive(true);
			}
		
			base.OnSelect(eventData);
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			HasFocus = false;
			if (indicator.activeSelf)
			{
				indicator.SetActive(false);
			}
			base.OnDeselect(eventData);
		}

		public void OnSubmit(BaseEventData eventData)
		{
			onSelect.Invoke();
			eventData.Use();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			OnSubmit(eventData);
		}
	}
}
