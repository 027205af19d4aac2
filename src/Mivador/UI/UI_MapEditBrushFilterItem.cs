/*
 * Displays one filter group as a toggle. Init copies the group icon into each assigned state
 * image, shows the localized group name in both labels and attaches the toggle to an optional
 * ToggleGroup. InitAll sets up a reset toggle from a default-constructed filter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditBrushFilterItem : MonoBehaviour
    {
        public Toggle TogFilter;
        public Image ImgBrushIcon;
        public Image ImgBrushIconHighlighted;
        public Image ImgBrushIconPressed;
        public Image ImgBrushIconSelected;
        public Image ImgBrushIconDisabled;
        public Text TxtBrushName;
        public Text TxtBrushNameSelected;

        [HideInInspector]
        public ItemTileGroupFilter Filter;

        public void Init(ItemTileGroupFilter filter, ToggleGroup togGroup = null)
        {
            // A null filter leaves the item untouched, including its toggle group and on state.
            if(filter == null) return;

            if (ImgBrushIcon != null)
            {
                ImgBrushIcon.sprite = filter.GroupIcon;
            }
            
            if (ImgBrushIconHighlighted != null)
            {
                ImgBrushIconHighlighted.sprite = filter.GroupIcon;
            }
            
            if (ImgBrushIconPressed != null)
            {
                ImgBrushIconPressed.sprite = filter.GroupIcon;
            }
            
            if (ImgBrushIconSelected != null)
            {
                ImgBrushIconSelected.sprite = filter.GroupIcon;
            }
            
            if (ImgBrushIconDisabled != null)
            {
                ImgBrushIconDisabled.sprite = filter.GroupIcon;
            }

            var text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", filter.GroupName);

            if (TxtBrushName != null)
            {
                TxtBrushName.text = text;
            }
            
            if (TxtBrushNameSelected != null)
            {
                TxtBrushNameSelected.text = text;
            }

            if (TogFilter != null)
            {
                TogFilter.group = togGroup;
                // Switched off without firing onValueChanged, so listeners the caller adds only
                // see later changes. The controller turns reset toggles on afterwards.
                TogFilter.SetIsOnWithoutNotify(false);
            }
        }

        public void InitAll(ToggleGroup togGroup = null)
        {
            ItemTileGroupFilter filter = new ItemTileGroupFilter();
            Init(filter, togGroup);
        }
    }
}
