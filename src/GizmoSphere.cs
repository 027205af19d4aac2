/*
 * Draws a green editor gizmo sphere of the set radius at this object's position.
 */
using UnityEngine;

public class GizmoSphere : MonoBehaviour
{
    public float Radius = 0.3f;

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(transform.position, Radius);
    }
}
