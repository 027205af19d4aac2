/*
 * Builds a list of sprite icons. Init takes the sprites (or keeps the serialized ones), adds items
 * from PrefabIconItem under the container until there is one per sprite, hides any extra items,
 * and links each item's selection to ActionOnSelectIcon with its index. SelectItem clamps the
 * index against the count stored by Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// The sprite twin of UI_MapEditColorPicker: one icon item per sprite, reporting the chosen
    /// sprite and its index.
    /// </summary>
    public class UI_MapEditIconPicker : MonoBehaviour
    {
        public List<Sprite> IconList;

        public List<UI_UnitManagement_IconItem> ListIcons;

        [SerializeField]
        private int _IconCount;

        public GameObject GOIconContainer;
        public GameObject PrefabIconItem;
        public ToggleGroup TGIconItem;

        public UI_LayoutSizeFitter Fitter;

        public Action<Sprite, int> ActionOnSelectIcon;

        public void Init(List<Sprite> iconList)
        {
            if (GOIconContainer == null)
            {
                GOIconContainer = gameObject;
            }

            if (iconList != null)
            {
                // A given list replaces the serialized sprites; with null the existing list is
                // reused.
                IconList.Clear();
                IconList.AddRange(iconList);
            }

            var ilist = IconList;

            _IconCount = ilist.Count;

            if (PrefabIconItem != null && GOIconContainer != null)
            {
                // Items are only added, never destroyed. With 5 items and 3 sprites, nothing is
                // made here and items 3 and 4 are hidden below.
                while (ListIcons.Count < ilist.Count)
                {
                    var item = GameObject.Instantiate(PrefabIconItem, GOIconContainer.transform);

                    var ui = item.GetComponent<UI_UnitManagement_IconItem>();

                    // Inactive children are searched too. An item without a toggle joins no group.
                    var tog = ui.GetComponentInChildren<Toggle>(true);

                    if (tog != null)
                    {
                        tog.group = TGIconItem;
                    }

                    ListIcons.Add(ui);
                }

                for (int i = 0; i < ListIcons.Count; i++)
                {
                    bool active = i < ilist.Count;
                    var item = ListIcons[i];

                    item.gameObject.SetActive(active);

                    if (active)
                    {
                        item.Init(ilist[i]);
                        // The copy gives each handler its own index. A for loop's i is one shared
                        // variable, so capturing it would report ListIcons.Count for every item.
                        int idx = i;

                        // Assigned, not added, so calling Init again replaces the handler instead
                        // of stacking another.
                        item.ActionOnSpriteSelected = (s) =>
                        {
                            ActionOnSelectIcon?.Invoke(s, idx);
                        };
                    }
                }
            }

            if (Fitter != null)
            {
                Fitter.UpdateSize();
            }
        }

        public void SelectItem(int idx, bool notify)
        {
            // With no icons, Clamp(idx, 0, -1) gives -1 and the index fails; the catch swallows
            // that error and any error from the item.
            idx = Mathf.Clamp(idx, 0, _IconCount - 1);

            try
            {
                ListIcons[idx].SelectItem(notify);
            }
            catch
            {

            }
        }
    }
}
