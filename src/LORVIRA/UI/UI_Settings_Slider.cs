/*
 * A settings slider with step buttons. Configure sets the max and the value without notifying and
 * records the initial value. ChangeValue moves the slider. SetValue updates the buttons and
 * notifies listeners. Restore notifies with the initial value, then resets the slider silently.
 * Changed uses an approximate comparison.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LORVIRA.UI
{
	public class UI_Settings_Slider : MonoBehaviour, ISettingsOption
	{
		[SerializeField] private Button btnL;
		[SerializeField] private Button btnR;
		[SerializeField] private UnityEvent<float> onValueChanged;
		
		private Slider slider;

		private float initialVal;
		public bool Changed => !Mathf.Approximately(initialVal, slider.value);

		public void Configure(float value, float max)
		{
			initialVal = value;
			if (!slider)
			{
				slider = GetComponentInChildren<Slider>();
			}

			slider.maxValue = max;
			slider.SetValueWithoutNotify(value);
			
			UpdateButtonStatus(value);
		}

		public void SetValue(float val)
		{
			UpdateButtonStatus(val);
			onValueChanged.Invoke(val);
		}

		private void UpdateButtonStatus(float val)
		{
			// Each button is disabled when the value is at its end of the slider's range.
			btnL.interactable = !Mathf.Approximately(val, slider.minValue);
			btnR.interactable = !Mathf.Approximately(val, slider.maxValue);
		}

		public void ChangeValue(float delta)
		{
			if (!slider)
			{
				slider = GetComponentInChildren<Slider>();
			}
			
			if (slider)
			{
				// Assigning value clamps to the slider range and raises the slider's own change
				// event.
				slider.value += delta;
			}
		}

		public void Restore()
		{
			SetValue(initialVal);
			slider.SetValueWithoutNotify(initialVal);
		}
	}
}
