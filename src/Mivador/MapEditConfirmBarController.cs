/*
 * Shows a yes/no bar at the mouse position when woken by message, and stores the two callbacks
 * carried by an ActionListContainer. While the bar is up, OnClickNo is registered with the escape
 * controller under the "CONFIRM" key, so Escape answers No. Either answer unregisters that key,
 * schedules the hide, then runs its callback. Hiding is deferred to the next Update through
 * _HideBar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditConfirmBarController : MonoBehaviour
    {
        private Action ActionYes;
        private Action ActionNo;

        /// <summary>
        /// Consumed by the next Update, so the bar deactivates a frame after HideBar rather than
        /// inside the click handler.
        /// </summary>
        private bool _HideBar;

        void Awake()
        {
            _HideBar = false;
            Share<MessageCenter>.shared.Register(this, true);
            // Starts hidden until the wake-up message arrives.
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        private void Update()
        {
            if (_HideBar)
            {
                _HideBar = false;
                gameObject.SetActive(false);
            }
        }

        [OnMessage("WM_MAP_EDITOR_WAKEUP_CONFIRM_BAR")]
        private void WakeUpBar(object w, object l)
        {
            gameObject.SetActive(true);
            // Clears a pending hide, so a bar woken again in the same frame stays visible.
            _HideBar = false;
            var rect = this.GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.position = Input.mousePosition;
            }
            // w must be an ActionListContainer: the first action answers yes and the second
            // answers no.
            var list = w as ActionListContainer;
            ActionYes = list.A1;
            ActionNo = list.A2;

            // Unregistering first removes any earlier "CONFIRM" entry and everything stacked above
            // it before the new one is pushed.
            MapEditEscapeController.current.UnregisterAction("CONFIRM");
            MapEditEscapeController.current.RegisterAction(OnClickNo, "CONFIRM");
        }

        public void OnClickYes()
        {
            MapEditEscapeController.current.UnregisterAction("CONFIRM");
            HideBar();
            // The callback runs after the hide is scheduled, so a callback that wakes the bar
            // again keeps it visible.
            ActionYes?.Invoke();
        }

        [OnMessage("WM_MAP_EDITOR_CONFIRM_BAR_CANCEL")]
        public void OnConfirmCancel(object w, object l)
        {
            // Acts only while the bar is shown, so a cancel with no open bar does not fire the
            // stored No callback.
            if (gameObject.activeSelf)
            {
                OnClickNo();
            }
        }

        public void OnClickNo()
        {
            MapEditEscapeController.current.UnregisterAction("CONFIRM");
            HideBar();
            ActionNo?.Invoke();
        }

        public void HideBar()
        {
            _HideBar = true;
        }
    }

    public class ActionListContainer
    {
        public Action A1
        {
            get { return this[0]; }
        }
        public Action A2
        {
            get { return this[1]; }
        }

        public Action this[int index]
        {
            get
            {
                // A null list or an index past the end yields null, which the ?.Invoke calls then
                // skip.
                if ((AL?.Count ?? 0) > index)
                {
                    return AL[index];
                }

                return null;
            }
        }

        public List<Action> AL = new List<Action>();

        public ActionListContainer(Action a, Action aa)
        {
            if (AL == null)
            {
                AL = new List<Action>();
            }

            AL.Add(a);
            AL.Add(aa);
        }
    }
}
