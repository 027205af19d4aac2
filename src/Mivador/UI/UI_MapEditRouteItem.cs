/*
 * Shows one custom waypoint route as a list entry (its name and preview color) and reports clicks
 * to whoever set the callback. Init stores the route, fills the label and icon, and turns the
 * highlight off. The owner then calls SetUISelect to switch the main and the additional highlight
 * objects on or off together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditRouteItem : MonoBehaviour, IUIRouteItem
    {
        public CustomWaypointRouteData Route;

        public Text TxtRouteName;
        public GameObject ImgSelected;
        /// <summary>
        /// These extra highlight objects switch together with ImgSelected, and null entries are
        /// skipped.
        /// </summary>
        public List<GameObject> ImgSelectedAdditional;
        public Image ImgIcon;

        /// <summary>
        /// This is assigned from outside; while it is null, OnSelectItem does nothing.
        /// </summary>
        public System.Action<UI_MapEditRouteItem> ActionOnSelectItem;
        public System.Action<UI_MapEditRouteItem> ActionOnDeleteItem;

        CustomWaypointRouteData IUIRouteItem.Data
        {
            get => Route;
            set => Route = value;
        }

       public void Init(CustomWaypointRouteData route)
        {
            Route = route;
            if (TxtRouteName != null)
            {
                TxtRouteName.text = route.Name;
            }
            // Each freshly initialised item starts with its highlight off.
            SetUISelect(false);
            if (ImgIcon != null)
            {
                ImgIcon.color = route.PreviewColor; 
            }
        }
              
       

        public void OnSelectItem()
        {
            ActionOnSelectItem?.Invoke(this);
        }

        public void SetUISelect(bool select)
        {
            if (ImgSelected != null)
                ImgSelected.SetActive(select);

            if (ImgSelectedAdditional != null)
            {
                foreach (var additional in ImgSelectedAdditional)
                {
                    if (additional != null)
                        additional.SetActive(select);
                }
            }
        }
    }
}
