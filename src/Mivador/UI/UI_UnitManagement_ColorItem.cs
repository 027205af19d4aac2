/*
 * One selectable color swatch: Init stores the color and tints the image, and turning the toggle
 * on reports that color through ActionOnColorSelected.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	public partial class UI_UnitManagement_ColorItem : MonoBehaviour
	{
		#region Section: Function

		public Color ThisColor;
		public Image ImgColor;
		public Toggle TogItem;

		public System.Action<Color> ActionOnColorSelected;

		private void Awake()
		{
			if(TogItem == null)
			{
				TogItem = GetComponentInChildren<Toggle>();
			}
		}

		public void Init(Color col)
		{
			ThisColor = col;
			if(ImgColor != null)
			{
				ImgColor.color = col;
			}
		}

		public void SelectItem(bool notify)
		{
			if(TogItem != null)
			{
				if(notify)
				{
					TogItem.isOn = true;
				}
				else
				{
					// Turns the toggle on without raising its value-changed event, so no selection
					// callback runs.
					TogItem.SetIsOnWithoutNotify(true);
				}
			}
		}

		public void OnSelectColor()
		{
			if(ActionOnColorSelected != null)
			{
				ActionOnColorSelected.Invoke(ThisColor);
			}
		}

		public void OnToggleColor(bool isOn)
		{
			// Only the toggle switching on counts as a selection; switching off is ignored.
			if(isOn == true)
			{
				OnSelectColor();
			}
		}
		#endregion
	}
}
