// Stand-in for the QuickOutline plug-in's Outline component: keeps its width and colour; nothing is drawn.
using UnityEngine;

public class Outline : MonoBehaviour
{
    public float OutlineWidth { get; set; } = 2f;
    public Color OutlineColor { get; set; } = Color.white;
}
