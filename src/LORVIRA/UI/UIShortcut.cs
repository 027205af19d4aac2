/*
 * Binds a keyboard key to a UnityEvent: it labels itself with the key's enum name and fires the
 * event on the frame that key goes down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace LORVIRA.UI
{
    public class UIShortcut : MonoBehaviour
    {
        [SerializeField]
        private Text label;

        /// <summary>
        /// Stays KeyCode.None until SetKey is called.
        /// </summary>
        private KeyCode keyCode;
        [SerializeField]
        private UnityEvent OnTriggered;

        public void SetKey(KeyCode key)
        {
            keyCode = key;
            label.text = string.Format("{0}", key);
        }

        void Update()
        {
            if (Input.GetKeyDown(keyCode)) {
                OnTriggered.Invoke();
            }
        }
    }
}
