/*
 * One selectable icon: Init puts the sprite into both images, and turning the toggle on reports
 * the sprite through ActionOnSpriteSelected.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	public partial class UI_UnitManagement_IconItem : MonoBehaviour
	{
		#region Section: Function

		public Sprite ThisSprite;
		public Image ImgIcon;
		public Image ImgIconInverse;
		public Toggle TogItem;

		public System.Action<Sprite> ActionOnSpriteSelected;

		/// <summary>
		/// Cleared only during SelectItem(false), so the toggle change it causes is ignored.
		/// </summary>
		private bool _notify = true;

		private void Awake()
		{
			if (TogItem == null)
			{
				TogItem = GetComponentInChildren<Toggle>();
			}
		}

		public void Init(Sprite spr)
		{
			ThisSprite = spr;
			if (ImgIcon != null)
			{
				ImgIcon.sprite = spr;
			}
			if (ImgIconInverse != null)
			{
				ImgIconInverse.sprite = spr;
			}
		}

		public void SelectItem(bool notify)
		{
			_notify = notify;
			if (TogItem != null)
			{
				// When OnToggleIcon is hooked to this toggle, setting isOn runs it at once while
				// _notify still holds the caller's choice.
				TogItem.isOn = true;
			}
			// Restored right away so later user clicks notify again.
			_notify = true;
		}

		public void OnSelectIcon()
		{
			if (ActionOnSpriteSelected != null)
			{
				ActionOnSpriteSelected.Invoke(ThisSprite);
			}
		}

		public void OnToggleIcon(bool isOn)
		{
			if (_notify == false)
				return;

			if (isOn == true)
			{
				OnSelectIcon();
			}
		}
		#endregion
	}
}
