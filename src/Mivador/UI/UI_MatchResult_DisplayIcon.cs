/*
 * Plays a one-shot transition on a single icon from a start state to an end state. Scale, color
 * and enabled state each take part only when their own flag is set. Display stops any running
 * transition and then starts CoCounterAnim. That coroutine either jumps straight to the end state
 * or interpolates over anim_duration seconds of unscaled time, so it still runs when timeScale is
 * zero. AnimFin is set when a transition completes, and Hide stops the transition and disables the
 * icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Mivador.UI
{
    public class UI_MatchResult_DisplayIcon : MonoBehaviour
    {
        [Header("Settings")]
        public bool EnableChange;
        public bool ScaleChange;
        public bool ColorChange;
        public bool StartEnableStatus = true;
        public bool EndEnableStatus = true;

        public Vector3 StartScale = Vector3.one;
        public Vector3 EndScale = Vector3.one;

        [ColorHtmlProperty]
        public Color StartColor = Color.white;
        [ColorHtmlProperty]
        public Color EndColor = Color.white;

        [Header("Component References")]
        public Image Icon;
        public RectTransform IconRect;

        [Header("Runtime Parameteres")]
        protected IEnumerator _co_CurrentIconDisplay;

        public bool AnimFin { get; protected set; }

        /// <summary>
        /// Stopping leaves the icon at whatever partial scale and color it had reached. The stored
        /// coroutine reference is kept.
        /// </summary>
        public void StopAnim()
        {
            if (_co_CurrentIconDisplay != null)
            {
                StopCoroutine(_co_CurrentIconDisplay);
            }
        }

        protected IEnumerator CoCounterAnim(float anim_duration, bool use_animation)
        {
            // A zero duration or disabled animation applies the end state at once and marks the
            // transition finished.
            if (anim_duration == 0 || use_animation == false)
            {
                if (ScaleChange)
                {
                    this.IconRect.localScale = EndScale;
                }
                if (ColorChange)
                {
                    this.Icon.color = EndColor;
                }
                if (EnableChange)
                {
                    this.Icon.enabled = EndEnableStatus;
                }
                else
                {
                    this.Icon.enabled = true;
                }
                this.AnimFin = true;
                yield break;
            }
            float time_counter = 0f;

            if (ScaleChange)
            {
                this.IconRect.localScale = StartScale;
            }
            if (ColorChange)
            {
                this.Icon.color = StartColor;
            }
            if (EnableChange)
            {
                this.Icon.enabled = StartEnableStatus;
            }
            else
            {
                this.Icon.enabled = true;
            }

            // n is the elapsed fraction. For example, a 0.5 s duration with 0.1 s elapsed gives n
            // = 0.2. The last frame's n is below 1, which is why the end values are assigned again
            // after the loop.
            while (time_counter < anim_duration)
            {
                float n = time_counter / anim_duration;
                if (ScaleChange)
                {
                    this.IconRect.localScale = Vector3.Lerp(StartScale, EndScale, n);
                }
                if (ColorChange)
                {
                    this.Icon.color = Color.Lerp(StartColor, EndColor, n);
                }
                yield return null;
                // Time is added after the yield, so the first frame shows exactly the start
                // values.
                time_counter += Time.unscaledDeltaTime;
            }
            if (ScaleChange)
            {
                this.IconRect.localScale = EndScale;
            }
            if (ColorChange)
            {
                this.Icon.color = EndColor;
            }
            if (EnableChange)
            {
                this.Icon.enabled = EndEnableStatus;
            }
            else
            {
                this.Icon.enabled = true;
            }
            this.AnimFin = true;
        }

        /// <summary>
        /// StopAnim runs first so two coroutines never write the same icon. StartCoroutine requires
        /// this GameObject to be active.
        /// </summary>
        public void Display(float anim_duration, bool use_animation = true)
        {
            if (!use_animation)
            {
                anim_duration = 0f;
            }

            StopAnim();
            _co_CurrentIconDisplay = CoCounterAnim(anim_duration, use_animation);
            StartCoroutine(_co_CurrentIconDisplay);
        }

        public void Hide()
        {
            StopAnim();
            this.Icon.enabled = false;
        }
    }
}
