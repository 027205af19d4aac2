/*
 * Carries a single public pressed flag that other components can read or set.
 */
using UnityEngine;

public class SetItemSetPressed : MonoBehaviour
{
    public bool Pressed;
}
