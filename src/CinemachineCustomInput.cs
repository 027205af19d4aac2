/*
 * Supplies zero for every Cinemachine input axis, so any axis reading from this provider never
 * moves.
 */
using Cinemachine;
using UnityEngine;

public class CinemachineCustomInput : MonoBehaviour, AxisState.IInputAxisProvider
{
    public float GetAxisValue(int value)
    {
        return 0f;
    }
}
