/*
 * Inspector slots holding one sprite for each button state; the class holds data and has no
 * behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ButtonSpriteReplace : MonoBehaviour
{
    public Sprite SprNormal;
    public Sprite SprHighlighted;
    public Sprite SprPressed;
    public Sprite SprSelected;
    public Sprite SprDisabled;
}
