/*
 * Shows a 0..1 fraction as a vertically filled image, forcing filled mode on each call and
 * clamping out-of-range amounts; does nothing without an image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICountIndicatorItem : MonoBehaviour
{
    public Image ImgFilling;

    /// <summary>
    /// 0~100%
    /// </summary>
    /// <param name="amount"></param>
    public void UpdateImgFilling(float amount)
    {
        if (ImgFilling != null)
        {
            ImgFilling.type = Image.Type.Filled;
            ImgFilling.fillMethod = Image.FillMethod.Vertical;
            ImgFilling.fillAmount = Mathf.Clamp01(amount);
        }
    }
}
