/*
 * Sets the CanvasScaler's match to height (1) when the screen is wider than the reference aspect
 * and to width (0) otherwise, and checks this every frame. For example, a 1920x1080 reference
 * gives 1.78, and a 2560x1080 screen gives 2.37, which selects height.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CanvasAutoMatch : MonoBehaviour
{
    public CanvasScaler TargetScaler;
    public float Ratio;

    private void Awake()
    {
        if(TargetScaler == null)
        {
            TargetScaler = GetComponent<CanvasScaler>();
        }
        var solution = TargetScaler.referenceResolution;
        // Overwrites any Ratio set in the Inspector with the reference aspect.
        Ratio = solution.x / solution.y;
    }

    private void Update()
    {
        if(TargetScaler != null)
        {
            var curRatio = Screen.width * 1f / Screen.height;
            TargetScaler.matchWidthOrHeight = curRatio > Ratio ? 1f : 0f;
        }
    }
}
