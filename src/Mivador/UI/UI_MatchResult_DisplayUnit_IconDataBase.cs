/*
 * Shows a list of icon IDs by looking each ID up in the assigned MatchResultKeyPointDataBase. On
 * the first Display, the database's entries are turned into a dictionary that is then reused.
 * Display works out the counter count and timings like the other result rows and restarts the base
 * class's counter and text coroutines. CoCounterAnim then puts each looked-up sprite on a counter
 * and activates it, one per spawn delay in unscaled time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MatchResult_DisplayUnit_IconDataBase : UI_MatchResult_DisplayUnit_Base
    {
        /// <summary>
        /// Must be assigned before the first Display, which reads it only once.
        /// </summary>
        public MatchResultKeyPointDataBase IconDataBaseScriptObject;

        /// <summary>
        /// Stays empty until the first Display fills it. An ID that appears twice here resolves to
        /// one sprite.
        /// </summary>
        protected Dictionary<string, KeyPointData> Dict_IconDataBase = new Dictionary<string, KeyPointData>();
        /// <summary>
        /// This guard lets sprite lookups made before the first Display return null quietly instead
        /// of logging an error.
        /// </summary>
        protected bool _init = false;

        /// <summary>
        /// An ID missing from the dictionary logs an error and returns null, leaving the counter
        /// with no sprite. A null ID throws inside TryGetValue.
        /// </summary>
        protected Sprite GetIconFromIconDataBaseByID(string id)
        {
            if (!_init)
            {
                return null;
            }
            KeyPointData result_data;
            if (this.Dict_IconDataBase.TryGetValue(id, out result_data))
            {
                return result_data.IconSprite;
            }
            Debug.LogError($"Invalid icon id on getting sprite from Icon Id. Id is :{id}");
            return null;
        }

        public void Display(List<string> icon_id_list, bool use_animation = true)
        {
            if (!_init)
            {
                // The dictionary is built once, so later edits to the database object are not
                // picked up by this component.
                this.Dict_IconDataBase = IconDataBaseScriptObject.GenerateDictFromDataList();
                _init = true;
            }

            if (icon_id_list == null)
            {
                // A null list is treated as empty, so the row shows 0.
                icon_id_list = new List<string>();
            }

            int list_length = icon_id_list.Count;
            // For example, 5 key point IDs with CounterValue 1 give 5 counters.
            int max_counter_range = Mathf.CeilToInt(list_length * 1f / this.CounterValue);
            int actual_counter_range = Mathf.Min(MaxCounter, max_counter_range);

            float counter_spawn_delay = 1f / this.CounterSpawnPerSec;

            //  compute extra time needed for all couner to spawn
            float extra_time_needed = (this.ExtraCounterLimit - 1) * counter_spawn_delay;
            float text_trigger_time = (actual_counter_range - 1) * counter_spawn_delay;

            float extra_time;
            
            if (use_animation)
            {
                // An empty list zeroes every timing, so the text shows 0 at once.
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
                    // For example, 15 IDs against MaxValue 10 give 5 extra counters, so the text
                    // takes 5/60 s to climb from 10 to 15.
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
                _current_CoCounterAnim = CoCounterAnim(icon_id_list, counter_spawn_delay, use_animation);
                StartCoroutine(_current_CoCounterAnim);
            }

            if (ShowValueText)
            {
                _current_CoTextAnim = CoTextAnim(list_length, text_trigger_time, extra_time, use_animation);
                StartCoroutine(_current_CoTextAnim);
            }
        }

        protected IEnumerator CoCounterAnim(List<string> icon_id_list, float counter_spawn_delay, bool use_animation)
        {
            if (icon_id_list == null || icon_id_list.Count == 0)
            {
                yield break;
            }
            if (counter_spawn_delay == 0f || use_animation == false)
            {
                // The loop stops at the shorter of the list and MaxCounter. ListCounter must hold
                // at least that many entries, or indexing throws.
                for (int i = 0; i < icon_id_list.Count && i < MaxCounter; i++)
                {
                    // replace with target icon sprite
                    ListCounter[i].ChangeSprite(GetIconFromIconDataBaseByID(icon_id_list[i]));
                  
                    // spawn counter
                    ListCounter[i].gameObject.SetActive(true);
                }
                yield break;
            }
            else
            {
                for (int i = 0; i < icon_id_list.Count && i < MaxCounter; i++)
                {
                    // replace with target icon sprite
                    ListCounter[i].ChangeSprite(GetIconFromIconDataBaseByID(icon_id_list[i]));

                    // spawn counter
                    ListCounter[i].gameObject.SetActive(true);

                    // The wait comes after each activation, so the first icon appears at once.
                    yield return new WaitForSecondsRealtime(counter_spawn_delay);
                }
            }
            
        }
    }
}
