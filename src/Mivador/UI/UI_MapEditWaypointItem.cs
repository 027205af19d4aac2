/*
 * List entry for one waypoint route: Init shows the route's name and preview color and clears the
 * selection look, and clicks are passed out through ActionOnSelectItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditWaypointItem : MonoBehaviour, IUIRouteItem
    {
        public CustomWaypointRouteData Waypoint;
        public Text TxtWaypointName;
        public GameObject ImgSelected;
        public List<GameObject> ImgSelectedAdditional;
        public Image ImgIcon;


        /// <summary>
        /// The interface's Data property reads and writes the Waypoint field directly.
        /// </summary>
        CustomWaypointRouteData IUIRouteItem.Data
        {
            get => Waypoint;
            set => Waypoint = value;
        }
        public Action<UI_MapEditWaypointItem> ActionOnSelectItem;
        public Action<UI_MapEditWaypointItem> ActionOnDeleteItem;

        /// <summary>
        /// Expects a non-null route, since its name and color are read without a check.
        /// </summary>
        public void Init(CustomWaypointRouteData waypoint)
        {
            Waypoint = waypoint;
            if (TxtWaypointName != null)
            {
                TxtWaypointName.text = waypoint.Name;
            }
            SetUISelect(false);
            if (ImgIcon != null)
            {
                ImgIcon.color = waypoint.PreviewColor;
            }
        }

        public void OnSelectItem()
        {
            ActionOnSelectItem?.Invoke(this);
        }

        /// <summary>
        /// Turns the main selection marker and each extra marker on or off together, skipping any
        /// that are missing.
        /// </summary>
        public void SetUISelect(bool select)
        {
            if (ImgSelected != null)
                ImgSelected.SetActive(select);
            if (ImgSelectedAdditional != null)
            {
                foreach (var i in ImgSelectedAdditional)
                {
                    if (i != null)
                        i.SetActive(select);
                }
            }
        }
    }
}
