/*
 * Holds the object's world rotation at identity every frame, whatever its parent's rotation.
 */
using UnityEngine;

public class InteractiveObj_KeepMarkUp : MonoBehaviour
{
    void Update()
    {
        gameObject.transform.rotation = Quaternion.identity;
    }
}
