/*
 * Slows a Rigidbody's horizontal velocity by a fixed amount each physics step and leaves vertical
 * velocity alone.
 */
using UnityEngine;

public class HorizontalAirResistance : MonoBehaviour
{
    protected Rigidbody _rig;
    public float AirResistance;

    private void Awake()
    {
        _rig = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (Mathf.Approximately(AirResistance, 0f)) return;
        Vector3 horVelocity = _rig.velocity;
        horVelocity.y = 0;
        if (!Mathf.Approximately(horVelocity.sqrMagnitude, 0))
        {
            // Lerping by dt/time removes AirResistance*dt of speed: speed 10, AirResistance 5 and
            // a 0.02 step give 9.9. Lerp clamps, so a slower body stops dead.
            float time = horVelocity.magnitude / AirResistance;
            horVelocity = Vector3.Lerp(horVelocity, Vector3.zero, Time.fixedDeltaTime / time);
            _rig.velocity = horVelocity + Vector3.up * _rig.velocity.y;
        }
    }

}
