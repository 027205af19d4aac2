/*
 * Each LateUpdate turns the object to look at a point forwardOffset units ahead of the main
 * camera, with world up as its up axis. Without a main camera, the component destroys itself in
 * Awake.
 */
using Mivador;
using UnityEngine;

public class Face2CameraForever : MonoBehaviour
{

    [SerializeField]
    float forwardOffset = 100f;


    Camera _cam;
    Vector3 _lastPos;
    void Awake()
    {
        _cam = Camera.main;
        if (_cam == null)
        {
            Destroy(this);
        }

        _lastPos = this.transform.position;
    }

    private bool flag = false;
    void LateUpdate()
    {
        var camPos = _cam.transform.position + _cam.transform.forward * forwardOffset;
        this.transform.LookAt(camPos, Vector3.up);
    }
}
