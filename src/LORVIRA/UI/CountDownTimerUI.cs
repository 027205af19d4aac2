/*
 * Animates a radial countdown over the given seconds: the circle image fills from 0 to 1 while the
 * arrow makes one full turn about the back axis. At the end both are set to their final state.
 * Only one countdown runs at a time.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace LORVIRA.UI
{
    public class CountDownTimerUI : MonoBehaviour
    {
        [SerializeField] private Image circle;
        [SerializeField] private Transform arrow;

        private Coroutine routine;

        public void CountDown(float duration)
        {
            // Stopping the previous coroutine lets a new call restart from zero instead of two
            // coroutines writing to the same image.
            if(routine != null)
            {
                StopCoroutine(routine);
            }
            // A duration of zero or less only stops any running countdown and leaves the visuals
            // where they were.
            if(duration > 0)
            {
                routine = StartCoroutine(CoCountDown(duration));
            }
        }

        private IEnumerator CoCountDown(float duration)
        {
            circle.fillAmount = 0;
            arrow.localRotation = Quaternion.identity;

            float t = 0f;
            while(t < duration)
            {
                t += Time.deltaTime;
                // Example: duration 4 and t 1 give scale 0.25, a quarter fill and a 90 degree
                // arrow. The last frame can overshoot 1, which the lines after the loop correct.
                float scale = t / duration;
                
                circle.fillAmount = scale;
                arrow.localRotation = Quaternion.AngleAxis(scale * 360f, Vector3.back);
                
                yield return null;
            }
            routine = null;
            circle.fillAmount = 1f;
            arrow.localRotation = Quaternion.identity;
        }
    }
}
