/*
 * A left/right option picker for settings. Configure sets the options and index without notifying
 * and records the initial value. Select(delta) clamps and notifies only on an actual change.
 * SetIndexWithoutNotification ignores out-of-range or unchanged indexes. Restore returns to the
 * initial value and always notifies. Every change refreshes the label and button states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LORVIRA.UI
{
	public class UI_Settings_Selection : MonoBehaviour, ISettingsOption
	{
		[SerializeField] private Text label;
		[SerializeField] private Button btnL;
		[SerializeField] private Button btnR;
		[SerializeField] private UnityEvent<int> onValueChanged;
		
		private readonly List<string> options = new();
		private int index;

		private int initialVal;
		
		public int IndexReadonly => index;
		public UnityEvent<int> OnValueChanged => onValueChanged;
		public bool Changed => initialVal != index;

		public void Configure(int idx, IEnumerable<string> opt)
		{
			index = idx;
			initialVal = idx;
			options.Clear();
			options.AddRange(opt);
			
			UpdateOptionText();
			UpdateButtonStates();
		}

		public void SetIndexWithoutNotification(int newIndex)
		{
			if (newIndex < 0 || newIndex >= options.Count)
			{
				return;
			}
			
			if (newIndex == index)
			{
				return;
			}
		
			SetIndex(newIndex, false);
		}
		
		public void Select(int delta)
		{
			// Clamped to the list, e.g. with 3 options at index 2, delta +1 stays at 2 and nothing
			// is sent.
			var newIndex = Mathf.Clamp(index + delta, 0, options.Count - 1);
			
			if (newIndex != index)
			{
				SetIndex(newIndex);
			}
		}

		private void SetIndex(int idx, bool invokeOnValueChange = true)
		{
			index = idx;
			UpdateOptionText();
			UpdateButtonStates();
			
			if (invokeOnValueChange)
			{
				onValueChanged.Invoke(idx);
			}
		}

		private void UpdateOptionText()
		{
			// An index out of range leaves the label unchanged.
			if (index < 0 || index >= options.Count)
			{
				return;
			}

			var option = options[index];
			label.text = option;
		}

		private void UpdateButtonStates()
		{
			// At either end that side's button is disabled, e.g. index 0 of 3 disables left and
			// enables right.
			btnL.interactable = index > 0;
			btnR.interactable = index < options.Count - 1;
		}

		public void Restore()
		{
			SetIndex(initialVal);
		}
	}
}
