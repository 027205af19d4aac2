/*
 * Moves this UI element to the mouse's screen position every frame.
 */
using UnityEngine;

public class UI_FollowCursor : MonoBehaviour
{
    private RectTransform _Transform;
    private Vector2 _Offset;

    private void OnEnable()
    {
        _Transform = GetComponent<RectTransform>();
    }

    private void Update()
    {
        _Transform.position = Input.mousePosition;
    }
}
