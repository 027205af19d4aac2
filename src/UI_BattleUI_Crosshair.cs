using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs an Image on the same object, because Awake looks it up there.
/// </summary>
public class UI_BattleUI_Crosshair : MonoBehaviour
{
    private Image image;

    [SerializeField] public Vector3 MinOffset = Vector3.zero;
    [SerializeField] public Vector3 MaxOffset = Vector3.zero;

    public const string Crosshair_Ready = "WM.CROSSHAIR.READY";

    //定义一个控制偏移值的函数
    /// <summary>
    /// Set Current Crosshair Part's Offset
    /// </summary>
    /// <param name="percent">UI16E001 - UI16E100</param>
    public void SetImageOffset(float percent)
    {
        //Not allow over max or min.
        percent = Mathf.Clamp01(percent);

        Vector3 offset = new Vector3(
            x: Mathf.Lerp(MinOffset.x, MaxOffset.x, percent),
            y: Mathf.Lerp(MinOffset.y, MaxOffset.y, percent),
            z: Mathf.Lerp(MinOffset.z, MaxOffset.z, percent)
        );

        image.rectTransform.localPosition = offset;
    }

    //定义一个控制颜色的函数
    /// <summary>
    /// Set Current Crosshair Part's Color (Recommend Format:#RRGGBBAA)
    /// </summary>
    /// <param name="color_hex">UI16E111 - UI16E213</param>
    public void SetImageColor(string color_hex)
    {
        // A string that does not parse is ignored and the colour stays as it was.
        if (ColorUtility.TryParseHtmlString(color_hex, out Color outColor))
        {
            SetImageColor(outColor);
        }
    }

    public void SetImageColor(Color color)
    {
        image.color = color;
    }

    private void Awake()
    {
        image = GetComponent<Image>();
    }
}
