/*
 * Wraps a child Dropdown as a settings option. Configure fills it with distinct options and sets
 * the value without notifying, recording it as the initial value that Changed compares against.
 * SetIndex only forwards to onValueChanged. Restore sends the initial value and resets the
 * dropdown silently. Update keeps the dropdown selected while it appears open and clears selection
 * once it closes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace LORVIRA.UI
{
	public class UI_Settings_Dropdown : MonoBehaviour, ISettingsOption
	{
		[SerializeField] private Text label;
		[SerializeField] private UnityEvent<int> onValueChanged;

		private Dropdown dropdown;

		private int initialVal;
		public bool Changed => initialVal != dropdown.value;

		public void Configure(int index, IEnumerable<string> options)
		{
			if (!dropdown)
			{
				dropdown = GetComponentInChildren<Dropdown>();
			}
			
			if (dropdown)
			{
				dropdown.ClearOptions();
				// Duplicates are dropped, so index counts into the deduplicated list, e.g. A, A, B
				// puts B at index 1.
				dropdown.AddOptions(options.Distinct().ToList());
				
				dropdown.SetValueWithoutNotify(index);
			}

			initialVal = index;
		}

		public void Restore()
		{
			SetIndex(initialVal);
			dropdown.SetValueWithoutNotify(initialVal);
		}

		public void SetIndex(int idx)
		{
			onValueChanged.Invoke(idx);
		}

		private void Awake()
		{
			dropdown = GetComponentInChildren<Dropdown>();
		}

		private void Update()
		{
			if (!dropdown)
			{
				return;
			}
			
			// More than three children is taken as the list being open.
			if (dropdown.transform.childCount > 3)
			{
				dropdown.Select();
			}
			else if (EventSystem.current.currentSelectedGameObject == dropdown.gameObject)
			{
				// Once closed, a synthetic pointer exit clears its hover state and selection is
				// released.
				Reset(dropdown);
				EventSystem.current.SetSelectedGameObject(null);
			}
		}

		public static void Reset(Dropdown dropdown)
		{
			if (dropdown)
			{
				dropdown.OnPointerExit(new PointerEventData(EventSystem.current)
				{
					pointerEnter = dropdown.gameObject
				});
			}
		}
	}
}
