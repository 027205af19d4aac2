/*
 * Drives the battle crosshair: it scales the dynamic parts by an offset percent, recolors static
 * and dynamic parts, and plays short hit or kill flashes on the feedback parts. Offset and color
 * changes are either applied at once or run by a coroutine that lerps from the current values to
 * the Target fields. Starting a transition stops the one already running. A separate coroutine
 * slot does the same for feedback flashes. Start pushes the inspector values onto all parts.
 */
using Mivador;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_BattleUI_CrosshairController : CurrentBaseT<UI_BattleUI_CrosshairController>
{
    public bool EnableDebugging = false;

    [Header("当前缩放百分比")]
    [Range(0f, 1f)]
    public float CrosshairOffsetPercent = 0f;
    /// <summary>
    /// Scales the random spread from GetCrosshairDeviation; this class only reads it.
    /// </summary>
    [HideInInspector]
    public float RecordOffsetPercent = 0f;


    [Header("当前准心颜色")]
    public Color CrosshairColor;

    [SerializeField]
    private UI_BattleUI_Crosshair[] StaticCrosshairParts = null;//准心只会缩放，不会变更颜色
    [SerializeField]
    private UI_BattleUI_Crosshair[] DynamicCrosshairParts = null;//能缩放和变色的准心
    [SerializeField]
    private UI_BattleUI_Crosshair[] FeedbackCrosshairParts = null;//目标反馈准心

    /// <summary>
    /// Phase lengths in seconds for the hit flash, the kill flash and the fade to transparent after
    /// either; feedback counts unscaled time, so it still advances when the time scale is zero.
    /// </summary>
    private float hit_duration = .1f;
    private float kill_duration = .1f;
    private float fadeout_duration = .2f;


    /// <summary>
    /// Endpoints that CrosshairTransit lerps toward, read every frame and applied exactly at the
    /// end.
    /// </summary>
    [HideInInspector]
    public float TargetOffsetPercent = 0f;
    [HideInInspector]
    public Color TargetColor;

    /// <summary>
    /// Kept so a new transition or flash can stop the one already running on the same parts.
    /// </summary>
    private IEnumerator current_crosshair_transit = null;
    private IEnumerator current_feedback_transit = null;

    /// <summary>
    /// 准星缩放
    /// </summary>
    public void SetCrosshairOffset(float percent)
    {
        percent = Mathf.Clamp01(percent);//保持范围在0到1中间
        // Only dynamic parts move; static and feedback parts keep their offsets.
        for (int i = 0; i < DynamicCrosshairParts.Length; i++)
        {
            DynamicCrosshairParts[i].SetImageOffset(percent);
        }
        CrosshairOffsetPercent = percent;
    }

    public void SetCrosshairColor(string color_hex)
    {
        // A short code gets the current alpha appended, e.g. #FF0000 with a current alpha of hex
        // 80 becomes #FF000080.
        color_hex = ColorFormatNormalize(color_hex);
        for (int i = 0; i < StaticCrosshairParts.Length; i++)
        {
            StaticCrosshairParts[i].SetImageColor(color_hex);
        }
        for (int i = 0; i < DynamicCrosshairParts.Length; i++)
        {
            DynamicCrosshairParts[i].SetImageColor(color_hex);
        }
        ColorUtility.TryParseHtmlString(color_hex, out CrosshairColor);
    }

    public void SetCrosshairColor(Color color)
    {
        for (int i = 0; i < StaticCrosshairParts.Length; i++)
        {
            StaticCrosshairParts[i].SetImageColor(color);
        }
        for (int i = 0; i < DynamicCrosshairParts.Length; i++)
        {
            DynamicCrosshairParts[i].SetImageColor(color);
        }
        CrosshairColor = color;
    }

    /// <summary>
    /// Waits delay seconds, then lerps offset and color over duration seconds of scaled time and
    /// snaps to the targets at the end. random_fix adds up to that much to the offset's lerp factor
    /// each frame, e.g. half-way with 0.2 gives a factor between 0.5 and 0.7; Mathf.Lerp clamps it,
    /// so the offset never passes the target.
    /// </summary>
    private IEnumerator CrosshairTransit(float duration = 0, float random_fix = 0, float delay = 0)
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);

        // A delayed call with no duration ends here, applying the targets after the wait.
        if (duration <= 0)
        {
            SetCrosshairOffset(TargetOffsetPercent);
            SetCrosshairColor(TargetColor);
            yield break;
        }

        // Start values are taken after the delay, so changes made during the wait become the
        // starting point.
        float old_percent = CrosshairOffsetPercent;
        Color old_color = CrosshairColor;

        float duration_counter = 0f;
        while (duration_counter <= duration)
        {
            float timeline = duration_counter / duration;
            SetCrosshairOffset(Mathf.Lerp(old_percent, TargetOffsetPercent, timeline + UnityEngine.Random.Range(0f, random_fix)));
            SetCrosshairColor(Color.Lerp(old_color, TargetColor, timeline));

            duration_counter += Time.deltaTime;
            yield return null;
        }

        // The loop exits once the counter passes duration, usually before factor 1, so the targets
        // are set explicitly.
        SetCrosshairOffset(TargetOffsetPercent);
        SetCrosshairColor(TargetColor);
    }

    public void StartCrosshairTransit(float target_percent, string target_color_hex, float duration = 0f, float random_fix = 0f, float delay = 0)
    {
        // Missing alpha is filled from the current color before parsing.
        target_color_hex = ColorFormatNormalize(target_color_hex);
        ColorUtility.TryParseHtmlString(target_color_hex, out Color target_color);
        StartCrosshairTransit(target_percent, target_color, duration, random_fix, delay);
    }

    public void StartCrosshairTransit(float target_percent, Color target_color, float duration = 0f, float random_fix = 0f, float delay = 0)
    {
        // Stopping first keeps two coroutines from writing the same parts.
        StopCrosshairTransit();
        TargetOffsetPercent = target_percent;
        TargetColor = target_color;

        // Only a call with neither duration nor delay applies instantly; a delay with zero
        // duration still goes through the coroutine.
        if (duration <= 0 && delay == 0)
        {
            SetCrosshairOffset(target_percent);
            SetCrosshairColor(target_color);
            return;
        }

        current_crosshair_transit = CrosshairTransit(duration, random_fix, delay);
        StartCoroutine(current_crosshair_transit);
    }

    public void StopCrosshairTransit()
    {
        if (current_crosshair_transit != null)
        {
            StopCoroutine(current_crosshair_transit);
        }
    }

    /// <summary>
    /// Feedback parts only take the color here; later flashes set their own colors and offsets.
    /// </summary>
    private void Start()
    {
        SetCrosshairOffset(CrosshairOffsetPercent);
        SetCrosshairColor(CrosshairColor);
        for (int i = 0; i < FeedbackCrosshairParts.Length; i++)
        {
            FeedbackCrosshairParts[i].SetImageColor(CrosshairColor);
        }
    }

    private string ColorFormatNormalize(string color_hex)
    {
        // Strings of nine or more characters, such as #RRGGBBAA, pass unchanged; shorter ones get
        // the two alpha hex digits of the current color.
        if (color_hex.Length < 9)
        {
            string tail_tentent = ColorUtility.ToHtmlStringRGBA(CrosshairColor).Substring(6);
            color_hex += tail_tentent;
        }
        return color_hex;
    }

    /// <summary>
    /// Returns a random point within plus or minus x_range by plus or minus y_range, scaled by
    /// RecordOffsetPercent, so a percent of 0 always gives zero.
    /// </summary>
    public Vector3 GetCrosshairDeviation(float x_range = 0f, float y_range = 0f)
    {
        Vector3 target_offset = Vector3.zero;

        target_offset.x = UnityEngine.Random.Range(-x_range, x_range);
        target_offset.y = UnityEngine.Random.Range(-y_range, y_range);

        return target_offset * RecordOffsetPercent;
    }

    #region > 设计稿部分 <

    /// <summary>
    /// Two phases on the feedback parts: color and offset lerp from start to end over
    /// transit_duration, then the color fades from end to transparent over fadeout_duration, ending
    /// fully transparent.
    /// </summary>
    private IEnumerator FeedBackTransit(Color start_color, Color end_color, float start_offset_percent, float end_offset_percent, float transit_duration, float fadeout_duration)
    {
        float time_counter = 0f;

        DebugText("Start Transition");
        while (time_counter <= transit_duration)
        {
            for (int i = 0; i < FeedbackCrosshairParts.Length; ++i)
            {
                FeedbackCrosshairParts[i].SetImageColor(Color.Lerp(start_color, end_color, time_counter / transit_duration));
                FeedbackCrosshairParts[i].SetImageOffset(Mathf.Lerp(start_offset_percent, end_offset_percent, time_counter / transit_duration));
            }

            time_counter += Time.unscaledDeltaTime;
            yield return null;
        }

        time_counter = 0f;
        Color fadeout_color = new Color(0f, 0f, 0f, 0f);

        DebugText("Start Fadeout");
        while (time_counter <= fadeout_duration)
        {
            for (int i = 0; i < FeedbackCrosshairParts.Length; ++i)
            {
                FeedbackCrosshairParts[i].SetImageColor(Color.Lerp(end_color, fadeout_color, time_counter / fadeout_duration));
            }

            time_counter += Time.unscaledDeltaTime;
            yield return null;
        }

        for (int i = 0; i < FeedbackCrosshairParts.Length; ++i)
        {
            FeedbackCrosshairParts[i].SetImageColor(fadeout_color);
        }

        DebugText("End Feed Back");
    }

    public void HitDamageFeedBack()
    {
        if (current_feedback_transit != null)
        {
            StopCoroutine(current_feedback_transit);
        }

        // Hit flash: stays white with no offset change, then fades.
        current_feedback_transit = FeedBackTransit(Color.white, Color.white, 0f, 0f, hit_duration, fadeout_duration);
        StartCoroutine(current_feedback_transit);
    }

    public void KillDamageFeedBack()
    {
        if (current_feedback_transit != null)
        {
            StopCoroutine(current_feedback_transit);
        }

        // Kill flash: white turns red while the offset spreads from 0 to 1.
        current_feedback_transit = FeedBackTransit(Color.white, Color.red, 0f, 1f, kill_duration, fadeout_duration);
        StartCoroutine(current_feedback_transit);
    }

    public void ClearDamageFeedBack()
    {
        if (current_feedback_transit != null)
        {
            StopCoroutine(current_feedback_transit);
        }

        // Transparent black hides the feedback parts at once.
        Color fadeout_color = new Color(0f, 0f, 0f, 0f);
        for (int i = 0; i < FeedbackCrosshairParts.Length; ++i)
        {
            FeedbackCrosshairParts[i].SetImageColor(fadeout_color);
        }
    }

    public void DebugText(string debug_text)
    {
        if (EnableDebugging)
        {
            Debug.Log(debug_text);
        }
    }
    #endregion
}
