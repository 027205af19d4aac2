/*
 * A message box with OK and Cancel buttons that destroys itself after either is pressed. Register
 * wires the callbacks, either of which may be null. CoShow counts down once per second into the
 * first child Text and then presses Cancel, so a box left alone runs the cancel path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections;

namespace LORVIRA.UI
{
    public class UI_MessageBox : MonoBehaviour
    {
        [SerializeField]
        private Button ok;
        [SerializeField]
        private Button cancel;

        public void Show(string message)
        {
            var comp = GetComponentInChildren<Text>();
            if (comp)
                comp.text = message;
        }

        public void Register(Action okCallback, Action cancelCallback)
        {
            ok.onClick.AddListener(() => {
                okCallback?.Invoke();
                Destroy(gameObject);
            });
            cancel.onClick.AddListener(() =>
            {
                cancelCallback?.Invoke();
                Destroy(gameObject);
            });
        }

        public IEnumerator CoShow(string format, int delay = 10)
        {
            var label = GetComponentInChildren<Text>();
            while (label && delay > 0) {
                // Post-decrement shows the current value: with delay 10 the label reads 10 down to
                // 1, then the loop ends.
                label.text = string.Format(format, delay--);
                yield return new WaitForSeconds(1.0f);
            }

            // Skips the cancel press when the box has already been destroyed, for example by a
            // button press.
            if (this)
                cancel.onClick.Invoke();
        }
    }
}
