/*
 * Puts the current camera controller into its Chat state while an input field has focus. Update
 * polls the field's focus each frame, forces it off while the parent config tab is hidden, and
 * passes the result to FocusInput, which acts only on changes. A static owner key ensures that
 * only the blocker which last took focus releases the Chat state and the EventSystem selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    // 聊天室通訊用的輸入欄
    public class UI_InputFieldBlocker : MonoBehaviour
    {
        public InputField Target;
        public UI_ConfigTabToggle TabParent;

        private bool focused;

        /// <summary>
        /// Holds the hash-code string of the blocker that last gained focus; an empty string means
        /// none.
        /// </summary>
        private static string currentFocusedBlocker = "";

        private void Awake()
        {
            if (this.Target == null)
            {
                this.Target = this.GetComponent<InputField>();
            }

            if (this.TabParent == null)
            {
                this.TabParent = this.GetComponentInParent<UI_ConfigTabToggle>();
            }
        }

        private void Update()
        {
            if (this.Target == null)
            {
                // Without a target field the component switches itself off and stops polling.
                this.enabled = false;
                return;
            }

            var focused = this.Target.isFocused;

            // A hidden tab must not keep typing focus, so the field is deactivated and treated as
            // unfocused.
            if (this.TabParent != null && !this.TabParent.show)
            {
                if (focused)
                {
                    this.Target.DeactivateInputField();
                }

                focused = false;
            }

            this.FocusInput(focused);
        }

        private void OnDisable()
        {
            this.FocusInput(false);
        }

        public void FocusInput(bool focus)
        {
            if (this.focused == focus)
            {
                return;
            }

            this.focused = focus;

            if (focus)
            {
                if (CurrentBaseT<PlatformSpecificController>.current &&
                    CurrentBaseT<PlatformSpecificController>.current.CurrentCameraControllerState != PlatformSpecificController.CameraControllerState.Chat)
                {
                    CurrentBaseT<PlatformSpecificController>.current.StartCameraState(PlatformSpecificController.CameraControllerState.Chat);
                }

                if (EventSystem.current != null)
                {
                    EventSystem.current.SetSelectedGameObject(this.Target.gameObject);
                }
                
                currentFocusedBlocker = this.GetHashCode().ToString();
            }
            else
            {
                // A blocker that loses focus after another one took over returns here and leaves
                // the other's Chat state and selection alone; its own focused flag is already
                // false.
                if (currentFocusedBlocker != this.GetHashCode().ToString())
                {
                    return;
                }

                currentFocusedBlocker = "";
                if (CurrentBaseT<PlatformSpecificController>.current)
                {
                    CurrentBaseT<PlatformSpecificController>.current.ExitCameraState(PlatformSpecificController.CameraControllerState.Chat);
                }

                if (EventSystem.current != null)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }
    }
}
