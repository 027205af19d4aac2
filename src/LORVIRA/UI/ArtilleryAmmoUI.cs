/*
 * Drives one ammo slot in the artillery panel. Turning on its child Toggle, by click, Select or
 * CheckShortcut, raises Selected with Index. The count shows as up to five pips or as a number.
 * CoStartCD animates a cooldown fill over the time given to SetAmmo, so SetAmmo must be called
 * first. CheckShortcut has to be polled by the owner each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using Mivador.UI;

namespace LORVIRA.UI
{
	public class ArtilleryAmmoUI : MonoBehaviour
	{
		[SerializeField] private Image icon;
		[SerializeField] private Image cd;
		[SerializeField] private Text count;
		[SerializeField] private Transform ammo5;
		[SerializeField] private Transform ammoWithCount;
		
		/// <summary>
		/// Setting ShortCut also pushes the key to the child UIShortcut display, if there is one.
		/// </summary>
		[SerializeField] private KeyCode shortcut = KeyCode.G;
		public KeyCode ShortCut
		{
			get => shortcut;
			set
			{
				shortcut = value;
				UpdateShortCut();
			}
		}

		private const int MaxAmmo = 999;
		
		public event Action<int> Selected;
		private float coolDownTime;
		private Toggle toggle;

		public int Index { get; set; }

		private UIShortcut uiShortcut;

		private void Awake()
		{
			toggle = GetComponentInChildren<Toggle>();
			// Only turning on raises Selected; a toggle turning off is ignored.
			toggle.onValueChanged.AddListener(isOn => {if (isOn) {Selected?.Invoke(Index);}});
			uiShortcut = GetComponentInChildren<UIShortcut>();
			UpdateShortCut();
			
		}

		private void OnEnable()
		{
			cd.fillAmount = 0;
			
		}

		private void OnDisable()
		{
			// Dropping every subscriber here means an owner must subscribe again after the slot is
			// re-enabled.
			Selected = null;
		}

		private void UpdateShortCut()
		{
			if (uiShortcut)
			{
				uiShortcut.SetKey(shortcut);
			}
		}

		public void UpdateAmmo(int amount)
		{
			// Five or fewer shows pips, e.g. 3 turns on the first three child toggles of ammo5; 6
			// or more shows the number text instead.
			if (amount <= 5)
			{
				UpdateAmmo5(amount);
				ammo5.gameObject.SetActive(true);
				ammoWithCount.gameObject.SetActive(false);
			}
			else
			{
				count.text = $"{amount}";
				ammo5.gameObject.SetActive(false);
				ammoWithCount.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// The fill falls from 1 to 0 over coolDownTime, e.g. with 2 s, after 0.5 s duration is 1.5
		/// and the fill is 0.75; with a time of zero or less the loop never runs.
		/// </summary>
		public IEnumerator CoStartCD()
		{
			cd.fillAmount = 1f;
			var duration = coolDownTime;
			while (duration > 0f)
			{
				duration -= Time.deltaTime;
				cd.fillAmount = Mathf.Lerp(0f, 1f, duration / coolDownTime);
				yield return null;
			}
			cd.fillAmount = 0f;
		}

		private void UpdateAmmo5(int amount)
		{
			for (int i = 0, c = ammo5.childCount; i < c; i++)
			{
				var toggle = ammo5.GetChild(i).GetComponent<Toggle>();
				if (toggle)
				{
					toggle.isOn = i < amount;
				}
			}
		}

		public void SetAmmo(Ammo ammo, float coolDown)
		{
			if (ammo.Icon)
			{
				icon.sprite = ammo.Icon;
			}
			
			coolDownTime = coolDown;
			
			// The count is capped at 999 before display.
			UpdateAmmo(Mathf.Min(ammo.Count, MaxAmmo));
		}

		public void Select()
		{
			toggle.isOn = true;
		}

		public void CheckShortcut()
		{
			if (Input.GetKeyDown(shortcut))
			{
				toggle.isOn = true;
			}
		}
	}
}
