/*
 * Shows an ammo's icon and count; Refresh reads the ammo passed in, not the Ammo property.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
	public class CompactAmmoUI : MonoBehaviour
	{
		[SerializeField] private Image icon;
		[SerializeField] private Text label;
		
		public Ammo Ammo { get; set; }

		public void Refresh(Ammo ammo)
		{
			icon.sprite = ammo.Icon;
			label.text = $"{ammo.Count}";
		}
	}
}
