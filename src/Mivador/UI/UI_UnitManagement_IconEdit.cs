/*
 * Lets the player choose an icon sprite and a tint color from the preference lists, and shows the
 * result in a preview image. On first use it builds the choice widgets once. It either hands the
 * lists to picker components or instantiates item prefabs into containers, and it wires each
 * choice back to OnSelectColor or OnSelectIcon by index. Init then clamps the given indices, marks
 * them selected, and refreshes the preview. Later selections only update an index and the preview.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	public partial class UI_UnitManagement_IconEdit : MonoBehaviour
	{
		#region Section: Function

		public UnitManagementPreferences Preferences;

		[Space(10)]
		public UI_MapEditColorPicker ColorPicker;
		public List<UI_UnitManagement_ColorItem> ListColors;
		public GameObject GOColorContainer;
		public GameObject PrefabColorItem;
		public ToggleGroup TGColorItem;

		[Space(10)]
		public UI_MapEditIconPicker IconPicker;
		public List<UI_UnitManagement_IconItem> ListIcons;
		public GameObject GOIconContainer;
		public GameObject PrefabIconItem;
		public ToggleGroup TGIconItem;

		[Space(10)]
		public Image ImgCurrentIcon;

		public int CurrentColorIdx;
		public int CurrentIconIdx;

		/// <summary>
		/// Set once setup succeeds, so later Init calls skip rebuilding the widgets.
		/// </summary>
		private bool _init = false;
		private bool _Init()
		{
			if(_init)
			{
				return true;
			}
			// Without preferences, setup fails and Init does nothing; setup is tried again on the
			// next call.
			if(Preferences == null)
			{
				return false;
			}

			if(ColorPicker != null)
			{
				ColorPicker.Init(Preferences != null ? Preferences.ListSetIconColors : null);
				// Only the picker's second argument, the index, is used.
				ColorPicker.ActionOnSelectColor = (c, ci) =>
				{
					OnSelectColor(ci);
				};
			}
			else
			{
				var setIconColors = Preferences.ListSetIconColors;
				if(PrefabColorItem != null && GOColorContainer != null)
				{
					// Creates items only until the list matches the color count; existing items
					// are reused and never destroyed.
					while (ListColors.Count < setIconColors.Count)
					{
						var newColItem = Instantiate(PrefabColorItem, GOColorContainer.transform);
						var newColor = newColItem.GetComponent<UI_UnitManagement_ColorItem>();

						var toggle = newColor.GetComponentInChildren<Toggle>(true);
						if (toggle != null)
						{
							// Sharing one toggle group keeps at most one swatch on at a time.
							toggle.group = TGColorItem;
						}

						ListColors.Add(newColor);
					}
				}

				for (int i = 0; i < ListColors.Count; ++i)
				{
					// Surplus items are hidden rather than removed; for example, 8 items and 5
					// colors hide the last 3.
					var valid = i < setIconColors.Count;
					var colItem = ListColors[i];

					colItem.gameObject.SetActive(valid);

					if (valid == true)
					{
						colItem.Init(setIconColors[i]);

						// Copied on each iteration so each callback keeps its own index instead of
						// the loop's final value.
						var cci = i;
						colItem.ActionOnColorSelected = (c) =>
						{
							OnSelectColor(cci);
						};
					}
				}
			}

			if(IconPicker != null)
			{
				IconPicker.Init(Preferences != null ? Preferences.ListSetIconSprites : null);
				IconPicker.ActionOnSelectIcon = (i, ii) =>
				{
					OnSelectIcon(ii);
				};
			}
			else
			{
				var setIconSprites = Preferences.ListSetIconSprites;
				if (PrefabIconItem != null && GOIconContainer != null)
				{
					// Same grow-and-reuse scheme as the colors, applied to the sprite list.
					while (ListIcons.Count < setIconSprites.Count)
					{
						var newIconItem = Instantiate(PrefabIconItem, GOIconContainer.transform);
						var newIcon = newIconItem.GetComponent<UI_UnitManagement_IconItem>();

						var toggle = newIcon.GetComponentInChildren<Toggle>(true);
						if (toggle != null)
						{
							toggle.group = TGIconItem;
						}

						ListIcons.Add(newIcon);
					}
				}

				for (int i = 0; i < ListIcons.Count; ++i)
				{
					var valid = i < setIconSprites.Count;
					var iconItem = ListIcons[i];

					iconItem.gameObject.SetActive(valid);

					if (valid == true)
					{
						iconItem.Init(setIconSprites[i]);
						var cci = i;
						iconItem.ActionOnSpriteSelected = (c) =>
						{
							OnSelectIcon(cci);
						};
					}
				}
			}

			_init = true;
			return true;
		}
		public void Init(int iconIdx, int colorIdx)
		{
			if(!_Init())
			{
				return;
			}

			var setIconSprites = Preferences.ListSetIconSprites;
			var setIconColors = Preferences.ListSetIconColors;

			// Clamps out-of-range saved indices; for example, 12 with 10 sprites becomes 9.
			CurrentIconIdx = Mathf.Clamp(iconIdx, 0, setIconSprites.Count - 1);
			CurrentColorIdx = Mathf.Clamp(colorIdx, 0, setIconColors.Count - 1);

			if(ColorPicker != null)
			{
				ColorPicker.SelectItem(CurrentColorIdx, false);
			}
			else
			{
				// Selecting without notify keeps the swatch callback from running during setup.
				ListColors[CurrentColorIdx].SelectItem(false);
			}

			if (IconPicker != null)
			{
				IconPicker.SelectItem(CurrentIconIdx, false);
			}
			else
			{
				ListIcons[CurrentIconIdx].SelectItem(false);
			}

			UpdateIcon();
		}
		public void UpdateIcon()
		{
			if(ImgCurrentIcon != null)
			{
				// Both indices must already be valid list positions, which the clamp in Init
				// provides.
				var currentIcon = Preferences.ListSetIconSprites[CurrentIconIdx];
				var currentColor = Preferences.ListSetIconColors[CurrentColorIdx];

				ImgCurrentIcon.sprite = currentIcon;
				ImgCurrentIcon.color = currentColor;
			}
		}

		public void OnSelectColor(int idx)
		{
			CurrentColorIdx = idx;

			UpdateIcon();
		}
		public void OnSelectIcon(int idx)
		{
			CurrentIconIdx = idx;

			UpdateIcon();
		}

		#endregion
	}
}
