/*
 * Turns the object every frame so its forward axis points at the camera. The camera is looked up
 * lazily, using the current LORVIRA.CameraController's Cam if one exists and Camera.main
 * otherwise. The result is cached until it becomes null.
 */
using Mivador;
using UnityEngine;
/// <summary>
/// 用于3D物体keepFaceToCam
/// </summary>
public class MarkFace2Camera : MonoBehaviour
{

    #region Camera控制管理

    Camera _cam;
    Camera current_camera
    {
        get
        {
            if (_cam == null)
            {
                _cam = CurrentBaseT<LORVIRA.CameraController>.current ? CurrentBaseT<LORVIRA.CameraController>.current.Cam : Camera.main;
            }
            return _cam;
        }
        set { _cam = value; }
    }
    #endregion

    void Update()
    {
        if (current_camera != null)
            transform.rotation = Quaternion.LookRotation(current_camera.transform.position - transform.position);
    }
}
