/*
 * Copies the Target's world position onto this object each frame and leaves its rotation
 * unchanged.
 */
using UnityEngine;

public class CameraFollowTarget : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        transform.position = Target.position;
    }
}
