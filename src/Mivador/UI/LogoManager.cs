/*
 * Plays a sequence of logo fades once the scene named "LoadingLogo" is active, then asks the
 * message center to switch to the main menu. OnEnable subscribes OnSceneLoaded, so every scene
 * load starts CoLogoAnimation. The coroutine waits frame by frame for the right scene, then fades
 * each LogoUnit in, holds it and fades it out in turn. At the end it unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mivador.UI
{
    public class LogoManager : MonoBehaviour
    {
        [Header("淡入时间")]
        public float FadeInTime = 0.5f;
        [Header("停留时间")]
        public float StayTime = 1f;
        [Header("淡出时间")]
        public float FadeOutTime = 0.5f;
        /// <summary>
        /// Played in list order; each unit gets the same three timings.
        /// </summary>
        public List<LogoUnit> LogoUnits = new List<LogoUnit>();
        private LogoUnit current_logo_unit;
        private void OnEnable()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            StartCoroutine(CoLogoAnimation());
        }

        IEnumerator CoLogoAnimation()
        {
            // Polls once per frame because sceneLoaded can fire for a scene other than the logo
            // scene.
            while (SceneManager.GetActiveScene().name != "LoadingLogo")
            {
                yield return null;
            }
            Debug.Log("Logo Scene loading Complete");
            // A null list skips straight to the main menu, and the handler is removed the same way
            // as after a full run.
            if (null == LogoUnits)
            {
                Share<MessageCenter>.shared.SendMessage("WM.SCENE.SWITCH.MAINMENU", null, null);
                SceneManager.sceneLoaded -= OnSceneLoaded;
                yield break;
            }
            // With the defaults, each unit takes 0.5 + 1 + 0.5 = 2 seconds. The waits use real
            // time, so Time.timeScale does not stretch them.
            for (int i = 0; i < LogoUnits.Count; i++)
            {
                // Null entries are skipped without waiting, so they add no time.
                if (LogoUnits[i] == null)
                    continue;
                LogoUnits[i].SwitchUnitOn(FadeInTime);
                yield return new WaitForSecondsRealtime(FadeInTime);
                yield return new WaitForSecondsRealtime(StayTime);
                LogoUnits[i].SwitchUnitOff(FadeOutTime);
                yield return new WaitForSecondsRealtime(FadeOutTime);
            }
            Share<MessageCenter>.shared.SendMessage("WM.SCENE.SWITCH.MAINMENU", null, null);
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

    }
}
