/*
 * Shows a timed tip in a centered UI container, optionally localized and width-limited. ShowTips
 * cancels any pending show and hide coroutines, activates the container and starts CoShow. CoShow
 * keeps the container scaled to zero while the text lays out over two end-of-frame waits, then
 * reveals it and starts CoHide, which deactivates it after the duration. DisplayUICenterTips
 * reaches ShowTips through CurrentBaseT<UICenterTips>.current.
 */
using System.Collections;
using Mivador;
using UnityEngine;
using UnityEngine.UI;

public class UICenterTips : CurrentBaseT<UICenterTips>
{
    public Text txt;
    public GameObject GOContainer;

    public string TipsLocalizeTable => "UI_Tips";

    public bool LimitWidth = true;
    public float WidthValue = 900f;

    public bool AutoLocalize = true;

    private Coroutine last_co_show;
    private Coroutine last_co_hide;

    protected RectTransform container_rect;
    protected LayoutElement container_layout_element;

    protected void Awake()
    {
        base.Awake();
        // Without an assigned container, the text's own object is what gets shown, hidden and
        // measured.
        if (GOContainer == null)
        {
            GOContainer = txt?.gameObject;
        }
        // Both components are cached here and used by CoShow without null checks, so the container
        // needs a RectTransform and a LayoutElement.
        container_rect = GOContainer.GetComponent<RectTransform>();
        container_layout_element = GOContainer.GetComponent<LayoutElement>();
    }

    IEnumerator CoHide(float duration)
    {
        yield return new WaitForSeconds(duration);
        GOContainer?.SetActive(false);
        // Clearing the handle lets StopLastHideTips skip a coroutine that has already finished.
        last_co_hide = null;
    }

    public void ShowTips(string content, float duration)
    {
        // Stopping both pending coroutines lets a new tip replace the old one at once, instead of
        // being hidden early by the old timer.
        StopLastShowTips();
        StopLastHideTips();
        GOContainer?.SetActive(true);
        last_co_show = StartCoroutine(CoShow(content, duration));
        
    }

    IEnumerator CoShow(string content, float duration)
    {
        if (GOContainer == null)
        {
            Debug.LogError("Center Tips Container is Null!");
            yield break;
        }
        
        //Hide the container
        GOContainer.transform.localScale = Vector3.zero;

        if (AutoLocalize)
        {
            // With AutoLocalize on, the displayed text is the lookup result rather than the raw
            // argument.
            content = LocalizeUtil.GetLocalized(TipsLocalizeTable, LocalizeUtil.Suffix, "KeyText", content);
        }
        txt.text = content;
        // Turned off so the first frame measures the text at its natural width.
        container_layout_element.enabled = false;

        yield return new WaitForEndOfFrame();
        bool enableLayout = false;

        if (LimitWidth)
        {
            // For example, with WidthValue 900, text laid out at 1200 wide enables the layout
            // element at preferred width 900; text at 600 wide leaves it off.
            if (container_rect.rect.width > WidthValue)
            {
                enableLayout = true;
                container_layout_element.preferredWidth = WidthValue;
            }
        }

        container_layout_element.enabled = enableLayout;
        // A second frame lets the layout settle at the new width before the container is revealed.
        yield return new WaitForEndOfFrame();

        //Show the container
        GOContainer.transform.localScale = Vector3.one;
        // The hide timer starts only after the reveal, so the duration counts from when the tip
        // becomes visible.
        last_co_hide = StartCoroutine(CoHide(duration));
        last_co_show = null;
    }

    protected void StopLastShowTips()
    {
        if (last_co_show != null)
        {
            StopCoroutine(last_co_show);
        }
    }

    protected void StopLastHideTips()
    {
        if (last_co_hide != null)
        {
            StopCoroutine(last_co_hide);
        }
    }
}
