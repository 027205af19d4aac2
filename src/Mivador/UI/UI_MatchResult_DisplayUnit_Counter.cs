/*
 * Shows a plain integer as a row of identical counter icons plus a number. Display turns the value
 * into a counter count and timings, then restarts the base class's counter and text coroutines.
 * Its CoCounterAnim only activates counters in order, one per spawn delay in unscaled time, and
 * leaves their sprites and colors as set in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mivador.UI
{
    public class UI_MatchResult_DisplayUnit_Counter : UI_MatchResult_DisplayUnit_Base
    {
        /// <summary>
        /// Subclasses may override this to change how the value is split into counters.
        /// </summary>
        public virtual void Display(int target_value, bool use_animation = true)
        {
            // For example, 25 with CounterValue 5 gives 5 counters. A value of 0 or below gives no
            // counters.
            int max_counter_range = Mathf.CeilToInt(target_value * 1f / this.CounterValue);
            int actual_counter_range = Mathf.Min(MaxCounter, max_counter_range);

            float counter_spawn_delay = 1f / this.CounterSpawnPerSec;

            //  compute extra time needed for all couner to spawn
            float extra_time_needed = (this.ExtraCounterLimit - 1) * counter_spawn_delay;
            // For example, 10 counters at 60 per second give 9/60 = 0.15 s before the text reaches
            // its limit.
            float text_trigger_time = (actual_counter_range - 1) * counter_spawn_delay;

            float extra_time;

            if (use_animation)
            {
                // A zero value shows 0 at once with no counters.
                if (target_value == 0)
                {
                    text_trigger_time = 0f;
                    extra_time = 0f;
                    counter_spawn_delay = 0f;
                }
                else if (target_value > this.MaxValue)
                {
                    extra_time = extra_time_needed;
                    int extra_counter = max_counter_range - actual_counter_range;
                    // For example, with MaxValue 10 and a value of 14 at CounterValue 1, 4
                    // counters did not fit, so the text takes 4/60 s to climb from 10 to 14.
                    extra_time = Mathf.Min(extra_time_needed, extra_counter * counter_spawn_delay);
                }
                else
                {
                    extra_time = 0;
                }
            }
            else
            {
                text_trigger_time = 0f;
                extra_time = 0;
                counter_spawn_delay = 0f;
            }
            // Both earlier coroutines are cancelled so a repeated Display does not leave two runs
            // writing the same counters and text.
            StopAnim();

            if (ShowCounterIcon)
            {
                _current_CoCounterAnim = CoCounterAnim(actual_counter_range, counter_spawn_delay, use_animation);
                StartCoroutine(_current_CoCounterAnim);
            }

            if (ShowValueText)
            {
                _current_CoTextAnim = CoTextAnim(target_value, text_trigger_time, extra_time, use_animation);
                StartCoroutine(_current_CoTextAnim);
            }
        }

        /// <summary>
        /// actual_counter was already capped at MaxCounter by Display, so ListCounter needs at
        /// least MaxCounter entries.
        /// </summary>
        protected IEnumerator CoCounterAnim(int actual_counter, float counter_spawn_delay, bool use_animation)
        {
            if (counter_spawn_delay == 0 || use_animation == false)
            {
                for (int i = 0; i < actual_counter; i++)
                {
                    ListCounter[i].gameObject.SetActive(true);
                }
                yield break;
            }
            else
            {
                for (int i = 0; i < actual_counter; i++)
                {
                    ListCounter[i].gameObject.SetActive(true);
                    // The wait comes after each activation, so the first icon appears at once.
                    yield return new WaitForSecondsRealtime(counter_spawn_delay);
                }
            }
        }
    }
}
