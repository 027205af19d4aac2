/*
 * Watches keyboard input for the six-key sequence in Input and, once it is completed, draws the
 * decoded text of _base64PhotoShow across the screen in red on every GUI pass. Update advances
 * _index on each correct key-down and resets it on a wrong one. OnGUI draws only after Update has
 * set _activated, and nothing ever clears that flag.
 */
using UnityEngine;
using System;
using UnityEngine.Scripting;

namespace Mivador
{
//当玩家按顺序输入 W,H,O,A,M,I 时，在屏幕左上角以红色文字显示 Base64 解码后的内容。
[MELRAVEXAttribute]

[Preserve]
public class C1B4CEA2_137F_4AD3_96C8_30DE04AFF1AF : MonoBehaviour
{
    // 要匹配的输入序列
    private readonly KeyCode[] Input = { KeyCode.W, KeyCode.H, KeyCode.O, KeyCode.A, KeyCode.M, KeyCode.I };
    private bool _activated = false;  // 是否已激活
    private int _index = 0;           // 当前匹配到的输入位置

    protected void Update()
    {
        if (_activated) return; // 已激活则不再检测

        // 如果已达到长度则激活
        if (_index == Input.Length)
        {
            // Activation lands on the Update after the last key, because the increment and this
            // check run in separate frames.
            _activated = true;
            return;
        }

        // The Input field hides UnityEngine.Input inside this class, so the input API has to be
        // named in full.
        if (UnityEngine.Input.anyKeyDown)
        {
            // 判断当前按下的键是否就是期望的下一个字符
            if (UnityEngine.Input.GetKeyDown(Input[_index]))
            {
                _index++; // 输入顺序正确，推进到下一位
            }
            else
            {
                // The wrong key is not counted as a new start. For W, W, H, the second W resets
                // the count to zero, and H is then checked against W and fails.
                _index = 0; // 输入顺序错误，重新从头计数
            }
        }
    }


    private readonly string _base64PhotoShow = "";

    protected void OnGUI()
    {
        if (!_activated) return; // 未激活时不绘制

        // Base64 解码后显示：文本 + 颜色样式
        GUIStyle style = new GUIStyle();
        style.normal.background = null;                 // 文本无背景
        style.normal.textColor = new Color(1, 0, 0);    // 红色文字
        style.fontSize = 40;                            // 字号

        // 保存原始 GUI 颜色，绘制后恢复
        Color originalColor = GUI.color;
        GUI.color = Color.red;
        // The label spans the whole screen, but the style sets no alignment, so the text starts at
        // the upper left. The string is decoded again on every OnGUI call.
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height),
            System.Text.Encoding.Default.GetString(Convert.FromBase64String(_base64PhotoShow)), style);
        // Restoring the tint keeps later OnGUI drawing from coming out red.
        GUI.color = originalColor;
    }
}
}
