using UnityEngine;

// 辅助属性类，用来修饰Inspector下的【Color】变为【ColorHtml】
public class ColorHtmlPropertyAttribute : PropertyAttribute
{
}
