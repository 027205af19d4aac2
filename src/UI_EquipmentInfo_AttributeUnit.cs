/*
 * A single attribute row in the equipment info UI, with a title and a value. Awake shows either
 * the text title or the icon title, never both, according to UseTextTitle. The update methods set
 * the title text, the icon sprites or the value text, and the numeric overloads format the value
 * and pass it to the string overload.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_EquipmentInfo_AttributeUnit : MonoBehaviour
{
    [Header("属性标题是否使用文字")]
    public bool UseTextTitle;

    [Header("UI组件")]
    [SerializeField] protected RectTransform rect_attribute_title_text;
    [SerializeField] protected Text text_attribute_title;
    [SerializeField] protected RectTransform rect_attribute_value;
    [SerializeField] protected Text text_attribute_value;
    [SerializeField] protected RectTransform rect_attribute_title_icon;
    [SerializeField] protected Image image_icon_empty;
    [SerializeField] protected Image image_icon_fill;

    void Awake()
    {
        if(UseTextTitle)
        {
            rect_attribute_title_icon.gameObject.SetActive(false);
            rect_attribute_title_text.gameObject.SetActive(true);
        }
        else
        {
            rect_attribute_title_icon.gameObject.SetActive(true);
            rect_attribute_title_text.gameObject.SetActive(false);
        }
    }

    public void UpdateAttributeTitleText(string text)
    {
        text_attribute_title.text = text;
        // The layout is rebuilt at once so the row's size matches the new text in the same frame,
        // instead of waiting for the next layout pass.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect_attribute_title_text);
    }
    public void UpdateAttributeTitleIcon(Sprite spr_empty, Sprite spr_fill)
    {
        image_icon_empty.sprite = spr_empty;
        image_icon_fill.sprite = spr_fill;
    }

    public void UpdateAttributeValue(string text)
    {
        text_attribute_value.text = text;
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect_attribute_value);
    }
    public void UpdateAttributeValue(int int_value, string prefix = "", string postfix = "")
    {
        UpdateAttributeValue(prefix + int_value.ToString() + postfix);
    }
    public void UpdateAttributeValue(float float_value, int digit_count = 1, string prefix = "", string postfix = "")
    {
        // Zero always prints without decimals; for example, 0f gives the format "f0" and shows
        // "0", while 3.14159f with digit_count 2 shows "3.14".
        digit_count = (float_value == 0) ? 0 : digit_count;
        var str_cout = string.Format("f{0}", digit_count);
        UpdateAttributeValue(prefix + float_value.ToString(str_cout) + postfix);
    }
}
