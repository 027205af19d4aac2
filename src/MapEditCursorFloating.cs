/*
 * Spins the object around the world up axis and bobs it up and down in a loop, after an initial
 * TimeOffset delay. Scaled or unscaled time can drive it.
 */
using UnityEngine;

public class MapEditCursorFloating : MonoBehaviour
{
    public float RotateSpeed = 1;
    public float FloatingRange = 1;
    public float FloatingSpeed = 1;
    public float TimeOffset;
    public bool Unscaled;

    private float TempPosRel;

    void Update()
    {
        float delta = Time.deltaTime;
        if (Unscaled) {
            delta = Time.unscaledDeltaTime;
        }

        if (TimeOffset > 0) {
            TimeOffset -= delta;
            return;
        }

        transform.eulerAngles += Vector3.up * RotateSpeed * delta;
        // TempPosRel runs through a cycle of 2×FloatingRange: the object moves up in the first
        // half and down in the second. With range 1 and speed 1, it rises for one second and then
        // sinks for one.
        if (TempPosRel < FloatingRange) {
            transform.localPosition += Vector3.up * FloatingSpeed * delta;
        }
        else {
            transform.localPosition -= Vector3.up * FloatingSpeed * delta;
        }

        TempPosRel += FloatingSpeed * delta;
        if (TempPosRel > 2 * FloatingRange) {
            TempPosRel -= 2 * FloatingRange;
        }
    }
}
