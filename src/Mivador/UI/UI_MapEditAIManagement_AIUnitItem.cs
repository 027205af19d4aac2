/*
 * A selectable tile for one AI unit that shows the unit's title and icon on two images and reports
 * the unit ID and the new toggle state through ActionOnSelectUnit. Init copies the ID and visuals
 * from the unit. SetUISelect changes the toggle, optionally without notifying.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_AIUnitItem : MonoBehaviour
    {
        public string               UnitID;

        public Text         TxtUnitTitle;
        public Image        ImgUnitIcon;
        public Image        ImgUnitInverse;
        public Toggle       TogItem;

        private MapEditAIUnit       _Unit;
        private bool                _notify = true;

        public Action<string, bool> ActionOnSelectUnit;

        private void Awake()
        {
            if (TogItem == null)
            {
                // Falls back to a Toggle on the same GameObject when none is assigned.
                TogItem = GetComponent<Toggle>();
            }
        }

        public void Init(MapEditAIUnit unit)
        {
            // The unit is stored before the null check; with a null unit, UnitID and the visuals
            // keep their earlier values.
            _Unit = unit;

            if (unit == null)
            {
                return;
            }

            this.UnitID = unit.UniqueUnitID;
            if (TxtUnitTitle != null)
            {
                TxtUnitTitle.text = unit.UnitTitle;
            }
            if (ImgUnitIcon != null)
            {
                ImgUnitIcon.sprite = unit.UnitIcon;
            }
            if (ImgUnitInverse != null)
            {
                ImgUnitInverse.sprite = unit.UnitIcon;
            }
        }

        public void OnSelectUnit(bool isOn)
        {
            if (_notify)
            {
                // Reports the ID copied in Init, so a tile that never got a unit reports whatever
                // UnitID was set in the inspector.
                ActionOnSelectUnit?.Invoke(UnitID, isOn);
            }
        }

        /// <summary>
        /// notify defaults to true, so callers silence the callback only by passing false.
        /// </summary>
        public void SetUISelect(bool isOn, bool notify = true)
        {
            _notify = notify;
            if (TogItem != null)
            {
                TogItem.isOn = isOn;
            }
            _notify = true;
        }
    }
}
