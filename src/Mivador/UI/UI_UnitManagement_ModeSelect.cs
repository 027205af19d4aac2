/*
 * Maps a set of mode toggles to per-mode actions. Awake subscribes to each toggle, so switching
 * one on runs the action registered for its mode and plays a click sound. SelectMode turns a
 * mode's toggle on from code and can suppress both the action and the sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	public partial class UI_UnitManagement_ModeSelect : MonoBehaviour
	{
		public enum EnumMode
		{
			UNIT_EDIT = 0,
			SET_EDIT = 1,
		}

		[Serializable]
		public class ModeSelectItem
		{
			public EnumMode ItemEnumMode;
			public Toggle TogItem;
		}

		public Dictionary<EnumMode, Action> ActionOnModeSelect = new Dictionary<EnumMode, Action>();
		public List<ModeSelectItem> ListModeSelectItem;

		/// <summary>
		/// True only inside SelectMode, and only when the caller asked to skip the action and
		/// sound.
		/// </summary>
		private bool CancelAction;

		private void Awake()
		{
			foreach(var i in ListModeSelectItem)
			{
				i.TogItem.onValueChanged.AddListener((on) =>
				{
					if(on == true)
					{
						OnModeItemSelect(i.ItemEnumMode);
					}
				});
			}
		}

		public void OnModeItemSelect(EnumMode mode)
		{
			if (CancelAction == true)
				return;
			Action a;
			if (ActionOnModeSelect != null && ActionOnModeSelect.TryGetValue(mode, out a) == true)
			{
				if (a != null)
				{
					a.Invoke();
				}
			}

			AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Click_2D", false);
		}

		public void SelectMode(EnumMode mode, bool cancelAction = false)
		{
			CancelAction = cancelAction;
			var item = ListModeSelectItem.Find(i => i.ItemEnumMode == mode);
			if(item != null && item.TogItem != null)
				item.TogItem.isOn = true;
			CancelAction = false;
		}

	}
}
