/*
 * Detaches this object to the scene root each time it is enabled, keeping its world position.
 */
using UnityEngine;

public class OnEnableSetParentToRoot : MonoBehaviour
{
    private void OnEnable()
    {
        transform.SetParent(null);
    }
}
