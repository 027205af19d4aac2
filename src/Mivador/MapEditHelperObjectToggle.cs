/*
 * Shows or hides a target object, itself by default, when the toggle-editor-objects message
 * arrives. It reads the wanted state from a bool or a "true"/"false" string payload and can invert
 * it. In Only_Turn_Off mode it never activates a target that is already inactive.
 */
using UnityEngine;

namespace Mivador
{
    public class MapEditHelperObjectToggle : MonoBehaviour
    {
        public GameObject GOTarget;
        public bool invertActive = false;
        public bool Only_Turn_Off = false;

        void Awake()
        {
            if (GOTarget == null)
            {
                GOTarget = gameObject;
            }
            Share<MessageCenter>.shared.Register(this, true);
        }

        [OnMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void ToggleEditorObjectActive(object w, object l)
        {
            bool newActive = true;
            // A null, string or other non-bool payload makes the unboxing throw, which is caught,
            // so the value stays true unless the string check below changes it.
            try
            {
                newActive = (bool) w;
            }
            catch (System.Exception)
            {
            }

            var sw = w as string;
            if (!string.IsNullOrEmpty(sw))
            {
                if (sw == "true") newActive = true;
                if (sw == "false") newActive = false;
            }

            if (invertActive)
            {
                newActive = !newActive;
            }

            if (Only_Turn_Off)
            {
                // For example, true on an inactive target leaves it inactive, while false still
                // hides it.
                GOTarget.SetActive(newActive && GOTarget.activeSelf);
                return;
            }
            GOTarget.SetActive(newActive);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
