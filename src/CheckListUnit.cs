/*
 * Drives one checklist row: an Animator for the row and a Text whose rich-text color sweeps across
 * it character by character. UnitStart fires the Start trigger, waits start_text_delay, then
 * recolors the text from StartTextColor to EndTextColor. UnitOver runs the sweep backwards and
 * fires Over after over_text_delay. UnitComplete only fires its trigger. current_text_animation
 * keeps a single text coroutine running at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 清单中的单条目管理  
/// </summary>
public class CheckListUnit : MonoBehaviour
{
    #region Parameters & Properties

    #region UnityInspector
    [Header("动画组件")]
    [SerializeField]
    Animator anim_tip;
    [Header("提示文字组件")]
    [SerializeField]
    Text text_tip;

    string data_text;//提示的主要内容  

    [Header("文字动画时长")]
    [SerializeField]
    float start_text_time;//文字进入动画时长
    [SerializeField]
    float over_text_time;//文字结束动画时长

    [Header("文字动画组件播放延迟")]
    [SerializeField]
    float start_text_delay;//文字进入动画延时
    [SerializeField]
    float over_text_delay;//文字结束动画延时

    [Header("动画起始文字颜色")]
    public Color StartTextColor;
    [Header("终止静态文字颜色")]
    public Color EndTextColor;
    [Header("锁定项文字颜色")]
    public Color LockTextColor;

    [Header("该条目是否锁定")]
    public bool IsLock;

    [SerializeField]
    string test_text;
    #endregion

    string ColorTagEnd = "</color>";
    /// <summary>
    /// Wraps a hex code from ToHtmlStringRGBA, eight digits in RRGGBBAA order, e.g. opaque white
    /// gives the tag with FFFFFFFF.
    /// </summary>
    string ColorTag(string target_color)
    {
        return "<color=#" + target_color + ">";
    }

    public string StartTextColorCode
    {
        get
        {
            return ColorUtility.ToHtmlStringRGBA(StartTextColor);
        }
    }
    public string EndTextColorCode
    {
        get
        {
            return ColorUtility.ToHtmlStringRGBA(EndTextColor);
        }
    }
    public string LockTextColorCode
    {
        get
        {
            return ColorUtility.ToHtmlStringRGBA(LockTextColor);
        }
    }

    IEnumerator current_text_animation = null;//文字动画协程引用
    #endregion

    #region Function: Tip Animation
    public void SetTipText(string target_text)
    {
        text_tip.text = target_text;
    }

    /// <summary>
    /// Characters up to current_index take the end color and the rest take the start color, e.g.
    /// "ABCD" at index 1 shows AB finished and CD pending. The index is clamped into the text, and
    /// empty text yields an empty string.
    /// </summary>
    protected string FormatText(string org_text, int current_index)
    {
        if (org_text.Length <= 0)
            return string.Empty;
        current_index = Mathf.Clamp(current_index, 0, org_text.Length - 1);
        return (ColorTag(EndTextColorCode) + org_text.Substring(0, current_index + 1) + ColorTagEnd) + (ColorTag(StartTextColorCode) + org_text.Substring(current_index + 1) + ColorTagEnd);
    }

    protected string StaticText(string org_text, bool isShow)
    {
        if (isShow)
            return ColorTag(EndTextColorCode) + org_text + ColorTagEnd;
        else
            return ColorTag(StartTextColorCode) + org_text + ColorTagEnd;
    }
    IEnumerator CoTextAnimation(float duration, string org_text, bool isShow)
    {
        if (duration > 0)//等于0则直接判定
        {
            int start_index = 0;
            int end_index = org_text.Length - 1;
            // Over runs the index from the last character to the first, so the finished part
            // shrinks from the right.
            if (!isShow)//Over动画时特殊处理  
            {
                start_index = org_text.Length - 1;
                end_index = 0;
            }
            float start_time = Time.time;
            while (Time.time - start_time < duration)
            {
                // The cast truncates: a 5-character text halfway through a Start sweep gives
                // Lerp(0, 4, 0.5) = 2, so three characters are finished.
                int current_index = (int)Mathf.Lerp(start_index, end_index, (Time.time - start_time) / duration);//动画过程
                SetTipText(FormatText(org_text, current_index));
                yield return null;
            }
        }
        // Reached at once when duration is zero or less. Start ends fully in the end color, and
        // Over ends fully in the start color.
        SetTipText(StaticText(org_text, isShow));//最后的状态
    }

    #endregion

    #region IEnumerator:Animation and Behaviours  
    /// <summary>
    /// 整个动画的Start  
    /// </summary>
    /// <param name="target_text"></param>
    /// <returns></returns>
    public IEnumerator UnitStart(string target_text)
    {
        data_text = target_text;
        anim_tip.SetTrigger("Start");
        yield return new WaitForSeconds(start_text_delay);
        //协程兼容性处理
        if (current_text_animation != null)
            StopCoroutine(current_text_animation);
        current_text_animation = CoTextAnimation(start_text_time, data_text, true);
        StartCoroutine(current_text_animation);
    }
    public IEnumerator UnitComplete()
    {
        anim_tip.SetTrigger("Complete");
        yield break;
    }
    public IEnumerator UnitOver()
    {
        //协程兼容性处理
        if (current_text_animation != null)
            StopCoroutine(current_text_animation);
        current_text_animation = CoTextAnimation(over_text_time, data_text, false);
        StartCoroutine(current_text_animation);
        // The backward text sweep starts immediately, and the Over trigger follows after
        // over_text_delay.
        yield return new WaitForSeconds(over_text_delay);
        anim_tip.SetTrigger("Over");
    }
    #endregion
}
