/*
 * Colors its Image with the on or off color; the Image is fetched on first Toggle, so no earlier
 * setup is needed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(Image))]
	public class UI_PageDot : MonoBehaviour
	{
		[SerializeField] private Color on = Color.white;
		[SerializeField] private Color off = Color.gray;
		
		private Image icon;

		public void Toggle(bool isOn)
		{
			if (!icon)
			{
				icon = GetComponent<Image>();
			}

			if (icon)
			{
				icon.color = isOn ? on : off;
			}
		}
	}
}
