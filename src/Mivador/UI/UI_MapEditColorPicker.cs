/*
 * Shows a list of colors as pooled toggle items. Init can replace ColorList, grows the pool to the
 * color count, hides surplus items and wires each visible item to report its color and index
 * through ActionOnSelectColor. SelectItem forwards a selection to one item by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditColorPicker : MonoBehaviour
    {
        public List<Color> ColorList;
        
        public List<UI_UnitManagement_ColorItem> ListColors;

        [SerializeField]
        private int _ColorCount;

        public GameObject GOColorContainer;
        public GameObject PrefabColorItem;
        public ToggleGroup TGColorItem;

        public UI_LayoutSizeFitter Fitter;

        public Action<Color, int> ActionOnSelectColor;

        public void Init(List<Color> colorList = null)
        {
            if (GOColorContainer == null)
            {
                GOColorContainer = gameObject;
            }
            
            if (colorList != null)
            {
                ColorList.Clear();
                ColorList.AddRange(colorList);
            }

            var clist = ColorList;

            _ColorCount = clist.Count;

            if (PrefabColorItem != null && GOColorContainer != null)
            {
                // The pool only grows: with 3 colors and 5 existing items, items 3 and 4 are
                // hidden rather than destroyed.
                while (ListColors.Count < clist.Count)
                {
                    var item = GameObject.Instantiate(PrefabColorItem, GOColorContainer.transform);

                    var ui = item.GetComponent<UI_UnitManagement_ColorItem>();

                    var tog = ui.GetComponentInChildren<Toggle>(true);

                    if (tog != null)
                    {
                        tog.group = TGColorItem;
                    }

                    ListColors.Add(ui);
                }

                for (int i = 0; i < ListColors.Count; i++)
                {
                    bool active = i < clist.Count;
                    var item = ListColors[i];
                    
                    item.gameObject.SetActive(active);

                    if (active)
                    {
                        item.Init(clist[i]);
                        // A per-iteration copy, so each callback reports its own index rather than
                        // the loop's final value.
                        int idx = i;

                        item.ActionOnColorSelected = (c) =>
                        {
                            ActionOnSelectColor?.Invoke(c, idx);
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
            // Clamped to the color count, not the pool size. With no colors the range is 0 to -1
            // and Clamp returns -1; the indexing exception from that, or from a short pool, is
            // swallowed by the empty catch.
            idx = Mathf.Clamp(idx, 0, _ColorCount - 1);

            try
            {
                ListColors[idx].SelectItem(notify);
            }
            catch
            {
                
            }
        }
    }
}
