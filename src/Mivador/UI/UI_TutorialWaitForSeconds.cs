/*
 * Closes its tutorial panel after Timer seconds of real time, so the count keeps running while the
 * game's time scale is 0.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Mivador.UI
{
    // 用來設定需要等一段時間後才關掉的教學面板，插在教學面板內當成子集即可。
    // 請把它掛到 UI，最後一個教學最後「面板子集」上，不是最後一個「教學」上。
    public class UI_TutorialWaitForSeconds : MonoBehaviour, ITutorialPanel
    {
        public float Timer;
        public Action ActionOnClosePanel { get; set; }

        private void Awake()
        {
            
        }

        private void OnDestroy()
        {
            
        }

        private void OnEnable()
        {
            // Each enable restarts the full wait, and deactivating the object stops the coroutine,
            // so a panel hidden early never fires.
            this.StartCoroutine(this.TimeCountDown(this.Timer));
        }

        private IEnumerator TimeCountDown(float timer)
        {
            yield return new WaitForSecondsRealtime(timer);
            this.ActionOnClosePanel?.Invoke();
        }
    }
}
