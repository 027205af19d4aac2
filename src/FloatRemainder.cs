/*
 * Accumulates floats and hands out their whole parts while keeping the fraction: 2.7 returns 2 and
 * leaves 0.7.
 */
using UnityEngine;

public class FloatRemainder : MonoBehaviour
{
    private float _theFloat;

    public void Add(float value)
    {
        this._theFloat += value;
    }

    public int GetIntAndLeftFraction()
    {
        int intVal = (int)this._theFloat;
        this._theFloat -= intVal;
        return intVal;
    }
}
