/*
 * Guards leaving the settings screen: if any ISettingsOption under root reports a change, it
 * spawns a message box and runs a countdown coroutine. The countdown field allows only one such
 * countdown at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace LORVIRA.UI
{
    public class UI_Settings : MonoBehaviour
    {
        [SerializeField]
        private Transform root;

        [SerializeField]
        private int delay = 10;
        [SerializeField]
        private UI_MessageBox prefab;

        private Coroutine countdown;

        private IEnumerable<ISettingsOption> options;

        private void Start()
        {
            // Options are gathered once at Start, so options added under root later are not
            // checked.
            options = root.GetComponentsInChildren<ISettingsOption>();
        }

        public void CheckBeforeExit()
        {
            // While a countdown is in progress, further exit requests do nothing.
            if (countdown != null)
                return;

            if (prefab) {
                if (options.Any(m => m.Changed)) {
                    var ui = Instantiate(prefab);
                    ui.Show(string.Empty);
                    ui.Register(null, null);
                    countdown = StartCoroutine(CoCountDown(ui));
                }
            }
        }

        private IEnumerator CoCountDown(UI_MessageBox box)
        {
            var t = delay;
            // Runs delay times, one second apart, or until a button closes the box.
            while (box && t-- > 0) {
                box.Show("");
                yield return new WaitForSeconds(1);
            }
            // Clearing the handle lets a later CheckBeforeExit start a new countdown.
            countdown = null;
        }
    }
}
