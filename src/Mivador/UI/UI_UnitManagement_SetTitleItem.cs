/*
 * Shows a set's name and coloured icon as a title. Init returns true only when it switched to a
 * different, non-null set, so callers can tell whether the display changed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_SetTitleItem : MonoBehaviour
    {
        public UnitManagementPreferences Preferences;

        public Text TxtSetTitle;

        public Image ImgSetIcon;

        public CustomUnitSetData Data;

        public bool Init(CustomUnitSetData set)
        {
            if (Data == set) return false;
            Data = set;
            // Null is stored but returns false, leaving the previous name and icon on screen.
            if (Data == null) return false;
            Sprite iconSprite = Data.SetIcon;
            Color setColor = Data.SetColor;
            if (ImgSetIcon != null)
            {
                if (iconSprite != null)
                {
                    ImgSetIcon.sprite = iconSprite;
                }
                ImgSetIcon.color = setColor;
            }
            TxtSetTitle.text = set.SetName;
            return true;
        }
    }
}
