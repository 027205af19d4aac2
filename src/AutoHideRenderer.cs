/*
 * Hides the Renderer on this object during Awake, if one is attached, without removing it.
 */
using UnityEngine;

public class AutoHideRenderer : MonoBehaviour
{
    void Awake()
    {
        var renderer = GetComponent<Renderer>();
        if (renderer != null)
        {
            renderer.enabled = false;
        }
    }
}
