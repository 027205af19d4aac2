/*
 * One-shot text prompt opened by WM_MAP_EDITOR_WAKEUP_TEXT_INPUT, which carries an
 * ActionListContainer<string> of confirm and cancel callbacks in w and placeholder text in l.
 * Opening it registers OnClickCancel with MapEditEscapeController under "TEXT_INPUT". Confirm or
 * cancel unregisters that, invokes the matching callback and hides the prompt. Hiding is deferred
 * to the next Update through _HideBar.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class UI_MapEditTextInput : MonoBehaviour
    {
        private System.Action<string> ActionCallBack;
        private System.Action<string> ActionCancel;

        public UnityEngine.UI.InputField InputField;

        public UnityEngine.UI.Text Placeholder;

        private bool _HideBar;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        private void Update()
        {
            if (this._HideBar)
            {
                // The object is deactivated one frame after the request, not inside the click
                // handler.
                this._HideBar = false;
                gameObject.SetActive(false);
            }
        }

        [OnMessage("WM_MAP_EDITOR_WAKEUP_TEXT_INPUT")]
        private void WakeUp(object w, object l)
        {
            gameObject.SetActive(true);
            // Clears a pending hide so that a hide requested just before a new wake-up does not
            // close the fresh prompt.
            this._HideBar = false;

            // w must be an ActionListContainer<string>. Anything else makes _AC null, and the next
            // line throws.
            var _AC = w as ActionListContainer<string>;
            this.ActionCallBack = _AC.A1;
            // A container built with one action gives a null A2, so cancel only hides the prompt.
            this.ActionCancel = _AC.A2;

            if(this.Placeholder != null)
            {
                this.Placeholder.text = l as string;
            }
            // Clears text left over from the previous prompt.
            this.InputField.text = "";

            MapEditEscapeController.current.RegisterAction(this.OnClickCancel, "TEXT_INPUT", null);
        }

        public void OnClickConfirm()
        {
            MapEditEscapeController.current.UnregisterAction("TEXT_INPUT", false);

            ActionCallBack?.Invoke(this.InputField.text);
            this.HideBar();
        }

        public void OnClickCancel()
        {
            MapEditEscapeController.current.UnregisterAction("TEXT_INPUT", false);

            // Cancel always passes null as the string.
            ActionCancel?.Invoke(null);
            this.HideBar();
        }

        public void HideBar()
        {
            this._HideBar = true;
        }
    }

    /// <summary>
    /// Holds callbacks by position. Reading a position past the end gives null instead of throwing.
    /// </summary>
    public class ActionListContainer<T>
    {
        public List<System.Action<T>> AL = new List<System.Action<T>>();

        public System.Action<T> A1
        {
            get
            {
                return this[0];
            }
        }
        public System.Action<T> A2
        {
            get
            {
                return this[1];
            }
        }

        public System.Action<T> this[int index]
        {
            get
            {
                // With a null list the lifted comparison is false, so null is returned.
                if(AL?.Count > index)
                {
                    return AL[index];
                }
                return null;
            }
        }

        public ActionListContainer(System.Action<T> a, System.Action<T> aa)
        {
            if (this.AL == null)
            {
                this.AL = new List<System.Action<T>>();
            }
            this.AL.Add(a);
            this.AL.Add(aa);
        }

        /// <summary>
        /// Single-callback form. Index 1, and so A2, then reads as null.
        /// </summary>
        public ActionListContainer(System.Action<T> a)
        {
            if (this.AL == null)
            {
                this.AL = new List<System.Action<T>>();
            }
            this.AL.Add(a);
        }
    }
}
