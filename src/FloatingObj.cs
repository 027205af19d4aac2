/*
 * Marks an object that Water can float, carrying its tuning asset, an in-water flag, the Rigidbody
 * that takes the torque, and the position from the last physics step.
 */
using UnityEngine;


public class FloatingObj : MonoBehaviour
{
    public FloatingData floatingData;
    
    public bool inWater = false;

    public Rigidbody rigidBody;
    public Vector3 lastFramePosition;

    private void Awake() 
    {
        rigidBody = GetComponent<Rigidbody>();
        rigidBody = GetComponentInParent<Rigidbody>();
        lastFramePosition = rigidBody.transform.position;
    }
}
