/*
 * Frames a target RectTransform. Four panels cover the area outside it and a border panel sits
 * over it. All are recomputed every frame from the target's world corners, converted to canvas
 * units. UpdateMask(RectTransform) sets the target; Update does nothing until one is set.
 */
using UnityEngine;

public class UI_InverseMask : MonoBehaviour
{
    public RectTransform RTTop;
    public RectTransform RTBottom;
    public RectTransform RTLeft;
    public RectTransform RTRight;
    public RectTransform RTBorder;
    public RectTransform testTarget;
    RectTransform _Target;
    private void Update()
    {
        UpdateMask();
    }

    public void UpdateMask(RectTransform rtTarget)
    {
        _Target = rtTarget;
        UpdateMask();
    }

    public void UpdateMask()
    {
        var rtTarget = _Target;

        if(rtTarget == null) return;


        Vector3[] v = new Vector3[4];
        // The corners come in the order bottom-left, top-left, top-right, bottom-right, so v[0],
        // v[1] and v[2] give the left, bottom, top and right edges.
        rtTarget.GetWorldCorners(v);

        // Needs a Canvas ancestor; it is looked up again on every call.
        var canvas = GetComponentInParent<Canvas>();
        // Dividing the pixel rect and the corners by scaleFactor puts both in the same canvas
        // units.
        Vector2 resolution = canvas.pixelRect.size / canvas.scaleFactor;

        for(int i=0; i<v.Length; i++)
        {
            v[i] /= canvas.scaleFactor;
        }

        if (RTTop != null)
        {
            // Top panel height is the canvas height minus the target's top edge. For example, 1080
            // - 700 gives 380.
            RTTop.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, resolution.y - v[2].y);
        }
        if (RTBottom != null)
        {
            RTBottom.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, v[0].y);
        }
        if(RTLeft != null)
        {
            RTLeft.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, v[0].x);
            // The side strips span only the target's vertical extent, so the top and bottom panels
            // cover the corner areas.
            RTLeft.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, v[0].y, v[1].y - v[0].y);
        }
        if(RTRight != null)
        {
            RTRight.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Right, 0, resolution.x - v[2].x);
            RTRight.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, v[0].y, v[1].y - v[0].y);
        }
        if(RTBorder != null)
        {
            // The border is sized exactly to the target rect.
            RTBorder.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, v[0].x, v[2].x - v[0].x);
            RTBorder.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, v[0].y, v[1].y - v[0].y);
        }
    }

    public void TestUpdateMask()
    {
        UpdateMask(testTarget);
    }
}
