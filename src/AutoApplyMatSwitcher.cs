/*
 * A component that only holds a CustomKey string, set in the Inspector.
 */
using UnityEngine;

public class AutoApplyMatSwitcher : MonoBehaviour
{
    public string CustomKey;

}
