/*
 * Shows GOActive and hides GOInactive for an active cursor, or the reverse; either one may be left
 * unassigned.
 */
using UnityEngine;

namespace Mivador
{
    public class MapEditCursorActiveToggle : MonoBehaviour
    {
        public GameObject GOActive;
        public GameObject GOInactive;

        public void ToggleCursorActive(bool active)
        {
            if (GOActive != null) GOActive.SetActive(active);
            if (GOInactive != null) GOInactive.SetActive(!active);
        }
    }
}
