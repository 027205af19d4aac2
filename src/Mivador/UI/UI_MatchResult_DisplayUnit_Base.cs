/*
 * Serves as the shared base for a result row that shows a value as a row of counter icons and a
 * number. Subclasses compute the timings in their Display methods, store their coroutines in the
 * two protected fields and start them. StopAnim cancels both coroutines before a new display.
 * CoTextAnim counts the number up in two phases: first to the largest value the counters can show,
 * then on to the real value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MatchResult_DisplayUnit_Base : MonoBehaviour
    {
        [Header("Settings")]
        public bool ShowValueText = true;
        public bool ShowCounterIcon = true;
        /// <summary>
        /// This is how many units one counter icon stands for.
        /// </summary>
        public int CounterValue = 1;
        public int MaxCounter = 10;
        /// <summary>
        /// Must be positive, because subclasses divide 1 by it to get the delay between counters.
        /// </summary>
        public int CounterSpawnPerSec = 60;
        /// <summary>
        /// Limits the overflow count-up to ExtraCounterLimit - 1 spawn delays.
        /// </summary>
        public int ExtraCounterLimit = 30;

        [Header("Component References")]
        public List<UI_MatchResult_Counter_Base> ListCounter = new List<UI_MatchResult_Counter_Base>();
        public Text ValueText;

        [Header("Runtime Parameters")]
        protected IEnumerator _current_CoTextAnim;
        protected IEnumerator _current_CoCounterAnim;

        /// <summary>
        /// This is the largest value the counters can represent: 1 × 10 = 10 with the defaults.
        /// </summary>
        public int MaxValue => this.CounterValue * this.MaxCounter;

        public void StopAnim()
        {
            if (_current_CoCounterAnim != null)
            {
                StopCoroutine(_current_CoCounterAnim);
                _current_CoCounterAnim = null;
            }
            if (_current_CoTextAnim != null)
            {
                StopCoroutine(_current_CoTextAnim);
                _current_CoTextAnim = null;
            }
        }

        /// <summary>
        /// Without animation, the value is printed at once. Otherwise the text first climbs from 0
        /// to min(MaxValue, value) over time_to_reachlimit, then from MaxValue to value over
        /// extra_time. A zero duration skips the animation of that phase.
        /// </summary>
        protected IEnumerator CoTextAnim(int value, float time_to_reachlimit, float extra_time, bool use_animation)
        {
            ValueText.enabled = true;

            if (!use_animation)
            {
                ValueText.text = value.ToString();
                yield break;
            }

            float time_counter;

            if (time_to_reachlimit == 0)
            {
                ValueText.text = Mathf.Min(MaxValue, value).ToString();
            }
            else
            {
                //  scale counter of text to reach limit in set time
                time_counter = 0f;
                int target_value = Mathf.Min(this.MaxValue, value);
                while (time_counter <= time_to_reachlimit)
                {
                    // Rounding up makes any elapsed fraction above zero show at least 1. For
                    // example, a target of 10 at half time shows 5.
                    ValueText.text = Mathf.CeilToInt(Mathf.Lerp(0f, target_value, time_counter / time_to_reachlimit)).ToString();
                    time_counter += Time.unscaledDeltaTime;
                    yield return null;
                }
                // The exact target is written here because the last frame's fraction may be under
                // 1.
                ValueText.text = target_value.ToString();
            }
            // When value is at or under MaxValue, extra_time is zero, so this rewrites the same
            // number.
            if (extra_time == 0)
            {
                ValueText.text = value.ToString();
            }
            else
            {
                //  scale counter of text from limit to actual value in set time
                time_counter = 0f;
                while (time_counter <= extra_time)
                {
                    // For example, with MaxValue 10 and value 23, halfway through shows ceil(16.5)
                    // = 17.
                    ValueText.text = Mathf.CeilToInt(Mathf.Lerp(this.MaxValue, value, time_counter / extra_time)).ToString();
                    time_counter += Time.unscaledDeltaTime;
                    yield return null;
                }
                ValueText.text = value.ToString();
            }
        }
    }
}
