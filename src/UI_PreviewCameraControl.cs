/*
 * Rotates a preview camera's focus transform around the vertical axis while the right mouse button
 * is held. Update checks the buttons each frame: pressing the right button starts
 * RotateViewByMouse, and releasing it stops that coroutine. ResetCameraState puts back the yaw
 * read in Awake, but only if a rotation has happened since the last reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_PreviewCameraControl : MonoBehaviour
{
    [SerializeField] Transform t_camera_focus;
    float _lastCameraAngle = 0.0f;

    bool isRotating = false;
    float _initCameraAngle;
    int rotation_key = -1;
    Vector3 last_mouse_pos;

    Vector3 _lastPosLMB = Vector3.zero;
    Vector3 _lastPosRMB = Vector3.zero;
    Vector3 _lastPosMMB = Vector3.zero;
    bool _isInitAngle = true;

    IEnumerator current_rotation;
    public void RotateCamera(float angle)
    {
        // X and Z are set to 0, so only the yaw survives.
        t_camera_focus.localEulerAngles = new Vector3(0, angle, 0);
    }
    IEnumerator RotateViewByMouse()
    {
        // isRotating is set before the first yield, and StartCoroutine runs up to that yield at
        // once, so the flag is already true when StartCoroutine returns.
        if(isRotating)
        {
            yield break;
        }
        isRotating = true;
        _isInitAngle = false;
        _lastCameraAngle = t_camera_focus.localEulerAngles.y;
        last_mouse_pos = Input.mousePosition;
        while(true)
        {
            var delta_position = Input.mousePosition - last_mouse_pos;
            // The yaw follows the horizontal drag from the press point; dragging half the screen
            // width is a full turn, so 480 px on a 1920 px screen adds 0.5 × 360 = 180 degrees.
            var delta_ratio = delta_position.x * 2.0f / Screen.width;

            RotateCamera(_lastCameraAngle + delta_ratio * 360.0f);
            yield return null;
        }
    }

    protected void UpdateCameraState()
    {
        if(Input.GetMouseButtonDown(0))
        {
            _lastPosLMB = Input.mousePosition;
        }
        if(Input.GetMouseButtonDown(1))
        {
            _lastPosRMB = Input.mousePosition;
        }
        if(Input.GetMouseButtonDown(2))
        {
            _lastPosMMB = Input.mousePosition;
        }
        if(isRotating) // 旋转中 -> 判断是否停止
        {
            bool is_stop = false;
            // Only a rotation started by the right button, marked by rotation_key 1, is stopped
            // when that button is released.
            if(!Input.GetMouseButton(1) && rotation_key == 1)
            {
                is_stop = true;
            }

            if(is_stop)
            {
                if(current_rotation != null)
                {
                    StopCoroutine(current_rotation);
                }
                isRotating = false;
            }
        }
        if(Input.GetMouseButton(1) && !isRotating) // 没有旋转 -> 判断是否开启旋转
        {
            current_rotation = RotateViewByMouse();
            StartCoroutine(current_rotation);
            rotation_key = 1;
        }
    }

    public void ResetCameraState()
    {
        // _isInitAngle is cleared only when a rotation starts, so current_rotation is always set
        // by the time the code below runs.
        if(_isInitAngle)
        {
            return;
        }
        _isInitAngle = true;
        // isRotating stays true here, so resetting during a drag stops the rotation until the
        // right button is released and pressed again.
        StopCoroutine(current_rotation);
        RotateCamera(_initCameraAngle);
        _lastCameraAngle = _initCameraAngle;
    }

    void Awake()
    {
        _initCameraAngle = t_camera_focus.localEulerAngles.y;
    }

    void Update()
    {
        UpdateCameraState();
    }
}
