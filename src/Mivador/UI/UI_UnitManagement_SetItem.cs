/*
 * Draws one set entry in a list: icon, colour, name and first letter, and a focus highlight. Init
 * refreshes the visuals only when a different set object is given, OnSetClicked reports the set
 * through ActionOnSetSelected, and Update polls every frame to show the highlight while the set is
 * focused or its button is held.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_SetItem : UI_UnitManagement_FoldTab
    {
        public UnitManagementPreferences Preferences;

        public Text TxtSetName;

        public Text TxtSetNameFocus;

        public Text TxtSetIcon;

        public Image ImgSetIcon;

        public Image ImgSetInverse;

        public Image ImgBGInverse;

        public CustomUnitSetData Data;

        public GameObject GOFocus;

        public Action<CustomUnitSetData> ActionOnSetSelected;

        public SetItemSetPressed BtnPressed;

        private bool _Focused;

        public void Init(CustomUnitSetData data)
        {
            // Same reference returns early, so changes made inside the same object are not redrawn
            // by calling Init again.
            if (Data == data) return;
            Data = data;
            Color setColor = Data.SetColor;
            Sprite iconSprite = Data.SetIcon;
            if (ImgSetIcon != null)
            {
                if (iconSprite != null)
                {
                    ImgSetIcon.sprite = iconSprite;
                }
                ImgSetIcon.color = setColor;
            }
            if (ImgSetInverse != null && iconSprite != null)
            {
                ImgSetInverse.sprite = iconSprite;
            }
            if (ImgBGInverse != null)
            {
                ImgBGInverse.color = setColor;
            }
            TxtSetName.text = data.SetName;
            if (TxtSetNameFocus != null)
            {
                TxtSetNameFocus.text = data.SetName;
            }
            if (TxtSetIcon != null)
            {
                // Shows the first character of the name; SetName must be non-empty, as
                // Substring(0, 1) throws on an empty string.
                TxtSetIcon.text = data.SetName.Substring(0, 1);
            }
        }

        /// <summary>
        /// Only stores the flag; the highlight follows on the next Update.
        /// </summary>
        public void SetFocus(bool focused)
        {
            _Focused = focused;
        }

        public void OnSetClicked()
        {
            ActionOnSetSelected?.Invoke(Data);
        }

        private void Update()
        {
            bool pressed = false;
            if (BtnPressed != null)
            {
                pressed = BtnPressed.Pressed;
            }
            if (GOFocus != null)
            {
                GOFocus.gameObject.SetActive(_Focused || pressed);
            }
        }
    }

}
