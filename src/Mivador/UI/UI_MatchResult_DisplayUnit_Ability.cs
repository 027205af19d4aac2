/*
 * Shows a list of ability IDs as a row of icons plus a count. Display works out how many counters
 * to show and how long the number should take to count up, then restarts the base class's counter
 * and text coroutines. CoCounterAnim looks up each ability through AbilityMgr.current and puts its
 * UI icon on a counter before activating it. Counters appear one per spawn delay in unscaled time.
 * Nothing here deactivates counters, so they need to start inactive.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_MatchResult_DisplayUnit_Ability : UI_MatchResult_DisplayUnit_Base
    {
        /// <summary>
        /// Returns null when the manager finds no ability for the ID, and the counter then gets a
        /// null sprite.
        /// </summary>
        protected Sprite GetIconFromAbilityMgrByID(string ability_id)
        {
            Sprite result_sprite = null;

            var result_ability = AbilityMgr.current.AbilityByID(ability_id);

            if (result_ability != null)
            {
                result_sprite = result_ability.DataUIIcon;
            }

            return result_sprite;
        }

        public void Display(List<string> ability_id_list, bool use_animation = true)
        {
            if (ability_id_list == null)
            {
                ability_id_list = new List<string>();
            }
            
            int list_length = ability_id_list.Count;
            // Each counter stands for CounterValue entries, rounded up. For example, 23 IDs with
            // CounterValue 1 give 23, which the next line caps at MaxCounter.
            int max_counter_range = Mathf.CeilToInt(list_length * 1f / this.CounterValue);
            int actual_counter_range = Mathf.Min(MaxCounter, max_counter_range);

            // At the default of 60 per second, this is about 0.0167 s between counters.
            float counter_spawn_delay = 1f / this.CounterSpawnPerSec;

            //  compute extra time needed for all couner to spawn
            float extra_time_needed = (this.ExtraCounterLimit - 1) * counter_spawn_delay;
            // The text counts up for as long as the counters after the first take to appear. For
            // example, 10 counters at 60 per second take 9/60 = 0.15 s.
            float text_trigger_time = (actual_counter_range - 1) * counter_spawn_delay;

            float extra_time;

            if (use_animation)
            {
                // For an empty list everything is zeroed, so the text shows 0 at once and no
                // counters activate.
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
                    // Past MaxValue, the text goes on counting from MaxValue to the real count for
                    // one delay per counter that did not fit, capped at ExtraCounterLimit - 1
                    // delays. For example, 23 IDs with 10 shown give 13/60 ≈ 0.217 s, which is
                    // under the 29/60 cap.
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
                _current_CoCounterAnim = CoCounterAnim(ability_id_list, counter_spawn_delay, use_animation);
                StartCoroutine(_current_CoCounterAnim);
            }

            if (ShowValueText)
            {
                _current_CoTextAnim = CoTextAnim(list_length, text_trigger_time, extra_time, use_animation);
                StartCoroutine(_current_CoTextAnim);
            }
        }

        protected IEnumerator CoCounterAnim(List<string> ability_id_list, float counter_spawn_delay, bool use_animation)
        {
            if (ability_id_list == null || ability_id_list.Count == 0)
            {
                yield break;
            }
            if (counter_spawn_delay == 0f || use_animation == false)
            {
                // The loop stops at the shorter of the list and MaxCounter. ListCounter must hold
                // at least that many entries, or indexing throws.
                for (int i = 0; i < ability_id_list.Count && i < MaxCounter; i++)
                {
                    // replace with target icon sprite
                    ListCounter[i].ChangeSprite(GetIconFromAbilityMgrByID(ability_id_list[i]));

                    // spawn counter
                    ListCounter[i].gameObject.SetActive(true);
                }
                yield break;
            }
            else
            {
                for (int i = 0; i < ability_id_list.Count && i < MaxCounter; i++)
                {
                    // replace with target icon sprite
                    ListCounter[i].ChangeSprite(GetIconFromAbilityMgrByID(ability_id_list[i]));

                    // spawn counter
                    ListCounter[i].gameObject.SetActive(true);

                    // The wait comes after each activation, so the first icon appears at once.
                    yield return new WaitForSecondsRealtime(counter_spawn_delay);
                }
            }
            
        }
    }
}
