/*
 * Each frame, reduces a rigidbody's horizontal speed by Windage units per second while leaving
 * vertical speed alone, and finishes once horizontal motion is approximately zero.
 */
using System.Collections;
using UnityEngine;

public class WindageSim : MonoBehaviour
{
    public float Windage;
    Rigidbody _rig;
    IEnumerator Start()
    {
        _rig = GetComponent<Rigidbody>();

        Vector3 velocity;
        Vector3 vel_xz;
        do
        {
            yield return null;
            velocity = _rig.velocity;
            vel_xz = velocity;
            vel_xz.y = 0;
            // Example: horizontal speed 10, Windage 2 and deltaTime 0.02 give 9.96; Max stops the
            // speed at zero instead of reversing it.
            vel_xz = vel_xz.normalized * Mathf.Max(0, vel_xz.magnitude - Windage * Time.deltaTime);
            _rig.velocity = new Vector3(vel_xz.x, velocity.y, vel_xz.z);
        }
        while (!Mathf.Approximately(vel_xz.x, 0f) || !Mathf.Approximately(vel_xz.z, 0f));
    }
}
