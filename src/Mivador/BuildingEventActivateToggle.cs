/*
 * Propagates an on/off state down a tree of objects: setting Toggle optionally activates or
 * deactivates each listed GameObject and forwards the same value to the first
 * BuildingEventActivateToggle found on that object or its children, inactive ones included.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Mivador
{
    public class BuildingEventActivateToggle : MonoBehaviour
    {
        public List<GameObject> ListGOToggle;
        public bool ToggleGameObject = true;
        private bool _toggle;
        public bool Toggle
        {
            get => _toggle;
            set
            {
                _toggle = value;
                foreach (var v in ListGOToggle)
                {
                    if (v == null)
                        continue;
                    if (ToggleGameObject)
                        v.SetActive(value);
                    BuildingEventActivateToggle getComp = v.GetComponentInChildren<BuildingEventActivateToggle>(true);
                    if (null != getComp)
                    {
                        getComp.Toggle = value;
                    }
                }
            }
        }
    }
}
