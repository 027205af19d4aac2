/*
 * Defines the match-result screen's message keys and a container that links the combat and
 * management result units to one MatchResultData. It also defines the base class those units
 * share. That base class holds timing settings, empty virtual Display, Hide and Rest methods, and
 * a coroutine that animates an Image's fill amount.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using Mivador.UI;

namespace Mivador.UI
{
    /// <summary>
    /// Message keys for the match-result screen; each value is its constant's name prefixed with
    /// WM_UI_MATCH_RESULT_.
    /// </summary>
    public class MatchResultMessage
    {
        public const string TOGGLE_MATCH_RESULT = "WM_UI_MATCH_RESULT_TOGGLE_MATCH_RESULT";

        public const string TOGGLE_BATTLE_STATISTIC = "WM_UI_MATCH_RESULT_TOGGLE_BATTLE_STATISTIC";

        public const string TOGGLE_NEXT_LEVEL_DETAIL = "WM_UI_MATCH_RESULT_TOGGLE_NEXT_LEVEL_DETAIL";

        public const string ADD_KILL_COUNT = "WM_UI_MATCH_RESULT_ADD_KILL_COUNT";

        public const string ADD_KEY_POINT_INFO = "WM_UI_MATCH_RESULT_ADD_KEY_POINT_INFO";

        public const string ADD_DEAD_COUNT = "WM_UI_MATCH_RESULT_ADD_DEAD_COUNT";

        public const string ADD_ITEM_ABILITY = "WM_UI_MATCH_RESULT_ADD_ITEM_ABILITY";

        public const string ADD_CONSTRUCTION_ABILITY = "WM_UI_MATCH_RESULT_ADD_CONSTRUCTION_ABILITY";

        public const string ADD_SIEGE_MACHINE_ABILITY = "WM_UI_MATCH_RESULT_ADD_SIEGE_MACHINE_ABILITY";

        public const string UPDATE_MARKET_LIST = "WM_UI_MATCH_RESULT_UPDATE_MARKET_LIST";

        public const string UPDATE_COIN_ALL = "WM_UI_MATCH_RESULT_UPDATE_COIN_ALL";

        public const string UPDATE_SCORE_ALL = "WM_UI_MATCH_RESULT_UPDATE_SCORE_ALL";
    }

    /// <summary>
    /// Pairs the combat and management display units with the MatchResultData they show.
    /// </summary>
    public class UI_MatchResultDataUnitContainer : MonoBehaviour
    {
        [Header("Component References")]
        public UI_MatchResultDataUnit_Combat Combat;
        public UI_MatchResultDataUnit_Management Management;

        [Header("Runtime Parameters")]
        public MatchResultData Data = new MatchResultData();
    }

    public class UI_MatchResultDataUnit_Base : MonoBehaviour
	{
		[Header("Settings Base")]
        public float IconDuration;
        public float IconDelay;
        public float BarDelay;
        public float MaskDuration;

        protected System.Collections.IEnumerator _current_CoMaskFillEffect;

        public virtual void Display(MatchResultData match_result_data, bool use_animation = true, float latency = 0)
        {

        }

        public virtual void Hide()
        {


        }

        public virtual void Rest()
        {

        }


        /// <summary>
        /// Moves fillAmount from start to end over duration seconds of unscaled time, so it still
        /// runs while the time scale is 0. A duration of 0 or less sets the end value at once. The
        /// loop stops before the ratio reaches 1, so the last line snaps to the exact end. For
        /// example, with duration 1 and 0.3-second frames, the fill goes 0, 0.3, 0.6, 0.9 and then
        /// 1.
        /// </summary>
        protected System.Collections.IEnumerator CoMaskFillEffect(Image mask_image, float duration, float start_fill_amount = 0, float end_fill_amount = 1)
        {
            if (duration == 0)
            {
                mask_image.fillAmount = end_fill_amount;
                yield break;
            }

            for (float time_counter = 0; time_counter < duration; time_counter += Time.unscaledDeltaTime)
            {
                mask_image.fillAmount = Mathf.Lerp(start_fill_amount, end_fill_amount, time_counter / duration);
                yield return null;
            }

            mask_image.fillAmount = end_fill_amount;
        }

    }
}
