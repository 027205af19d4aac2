/*
 * Shows hero kills as a list of group IDs. Each counter is tinted with that group's troop color
 * from TroopColorMgr.current, and the number shows the list length. Display works out the counter
 * count and timings the same way as the other result rows, then restarts the base class's counter
 * and text coroutines. CoCounterAnim colors and activates counters one per spawn delay in unscaled
 * time, or all at once when there is no delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_MatchResult_DisplayUnit_Hero : UI_MatchResult_DisplayUnit_Base
    {
        public void Display(List<int> list_group_id, bool use_animation = true)
        {
            // A null list is treated as empty, so the row shows 0.
            if (list_group_id == null)
            {
                list_group_id = new List<int>();
            }

            // Duplicate group IDs are counted and shown as separate counters.
            int list_length = list_group_id.Count;
            // For example, 3 hero kills with CounterValue 1 give 3 counters, well under the
            // default MaxCounter of 10.
            int max_counter_range = Mathf.CeilToInt(list_length * 1f / this.CounterValue);
            int actual_counter_range = Mathf.Min(MaxCounter, max_counter_range);

            float counter_spawn_delay = 1f / this.CounterSpawnPerSec;

            //  compute extra time needed for all couner to spawn
            float extra_time_needed = (this.ExtraCounterLimit - 1) * counter_spawn_delay;
            float text_trigger_time = (actual_counter_range - 1) * counter_spawn_delay;

            float extra_time;

            if (use_animation)
            {
                // No kills zeroes every timing, so the text shows 0 at once.
                if (list_length == 0)
                {
                    text_trigger_time = 0f;
                    extra_time = 0f;
                    counter_spawn_delay = 0f;
                }
                else if (list_length > this.MaxValue)
                {
                    extra_time = extra_time_needed;
                    int extra_counter = max_counter_range - actual_counter_range;
                    // For example, 12 kills against MaxValue 10 gives 2 extra counters, so the
                    // text takes 2/60 s to climb from 10 to 12.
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
                _current_CoCounterAnim = CoCounterAnim(list_group_id, counter_spawn_delay, use_animation);
                StartCoroutine(_current_CoCounterAnim);
            }

            if (ShowValueText)
            {
                _current_CoTextAnim = CoTextAnim(list_length, text_trigger_time, extra_time, use_animation);
                StartCoroutine(_current_CoTextAnim);
            }
        }

        protected IEnumerator CoCounterAnim(List<int> list_group_id, float counter_spawn_delay, bool use_animation)
        {
            if (list_group_id == null || list_group_id.Count == 0)
            {
                yield break;
            }
            if (counter_spawn_delay == 0f || use_animation == false)
            {
                // The loop stops at the shorter of the list and MaxCounter. ListCounter must hold
                // at least that many entries.
                for (int i = 0; i < list_group_id.Count && i < MaxCounter; i++)
                {
                    // replace with target troop color
                    ListCounter[i].ChangeColor(TroopColorMgr.current.TroopColor(list_group_id[i]));

                    // spawn counter
                    ListCounter[i].gameObject.SetActive(true);
                }
                yield break;
            }
            else
            {
                for (int i = 0; i < list_group_id.Count && i < MaxCounter; i++)
                {
                    // replace with target troop color
                    ListCounter[i].ChangeColor(TroopColorMgr.current.TroopColor(list_group_id[i]));

                    // spawn counter
                    ListCounter[i].gameObject.SetActive(true);

                    // The wait comes after each activation, so the first icon appears at once.
                    yield return new WaitForSecondsRealtime(counter_spawn_delay);
                }
            }

        }
    }
}
