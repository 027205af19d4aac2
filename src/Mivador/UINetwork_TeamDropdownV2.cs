/*
 * A Dropdown subclass that adds an OnItemClicked action, which list entries invoke on click. Its
 * two overrides only call the base Dropdown behavior.
 */
namespace Mivador
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class UINetwork_TeamDropdownV2 : Dropdown
    {
        public Action OnItemClicked;
        public override void OnSubmit(BaseEventData eventData)
        {
            base.OnSubmit(eventData);
        }

        protected override void DestroyDropdownList(GameObject dropdownList)
        {
            base.DestroyDropdownList(dropdownList);
        }
    }
}
