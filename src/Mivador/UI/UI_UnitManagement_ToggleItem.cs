using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	/// <summary>
	/// One choice in a toggle row: an icon at its own scale and the action to run when the toggle
	/// is switched on.
	/// </summary>
	public class UI_UnitManagement_ToggleItem : MonoBehaviour
	{
		public Image ImgIcon;
		public Toggle TogItem;

		private Action _onClick;

		private void Awake()
		{
			if (TogItem == null)
			{
				TogItem = GetComponentInChildren<Toggle>();
			}
			if (TogItem != null)
			{
				TogItem.onValueChanged.AddListener(OnToggle);
			}
		}

		public void Init(Sprite icon, Vector3 iconScale, Action onClick)
		{
			_onClick = onClick;
			if (ImgIcon != null)
			{
				ImgIcon.sprite = icon;
				ImgIcon.transform.localScale = iconScale;
			}
		}

		/// <summary>
		/// Switching on goes through the toggle, so the click action runs as for a user click.
		/// </summary>
		public void setIsOn(bool isOn)
		{
			if (TogItem != null)
			{
				TogItem.isOn = isOn;
			}
		}

		/// <summary>
		/// Switching off is ignored, so a toggle group turning off the previous item runs nothing.
		/// </summary>
		private void OnToggle(bool isOn)
		{
			if (isOn)
			{
				_onClick?.Invoke();
			}
		}
	}
}
