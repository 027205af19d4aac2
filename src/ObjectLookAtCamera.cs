/*
 * Turns this object toward the camera every frame, so its forward axis always points at the view.
 */
using UnityEngine;

public class ObjectLookAtCamera : MonoBehaviour
{
    Camera _cam;
    Camera current_camera
    {
        get
        {
            // Resolves and caches the camera on first use. It takes the LORVIRA camera
            // controller's Cam if a controller exists, otherwise Camera.main. Unity's null check
            // means a destroyed camera is looked up again.
            if (_cam == null) _cam = (Mivador.CurrentBaseT<LORVIRA.CameraController>.current) ? Mivador.CurrentBaseT<LORVIRA.CameraController>.current.Cam : Camera.main;
            return _cam;
        }
        set
        {
            _cam = value;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (current_camera == null) return;
        transform.LookAt(current_camera.transform);
    }
}
