using UnityEngine;

public class CameraSetConstantSize : MonoBehaviour
{
    public Camera TargetCamera;
    public float TargetSize;

    // Start is called before the first frame update
    void Start()
    {
        if (TargetCamera == null)
        {
            TargetCamera = GetComponent<Camera>();
        }
    }

    void OnEnable()
    {
        // Applies the size at once on enable instead of waiting for the next frame.
        Update();
    }
    // Update is called once per frame
    void Update()
    {
        var scale = transform.lossyScale;
        // Mean of the three scale axes: scale (2,2,2) with TargetSize 5 gives size 10.
        float avgScale = (scale.x + scale.y + scale.z);
        avgScale /= 3f;
        avgScale *= TargetSize;
        if (TargetCamera != null)
        {
            // Near clip is forced to 0 each frame.
            TargetCamera.nearClipPlane = 0;
            TargetCamera.orthographicSize = avgScale;
        }
    }
}
