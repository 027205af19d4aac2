/*
 * Overwrites the local scale with the serialized scale on Awake, so the zero default collapses the
 * object.
 */
using Mivador.Unit;
using UnityEngine;

public class AutoScale:MonoBehaviour
{
    public Vector3 scale = Vector3.zero;

    void Awake()
    {
        this.transform.localScale = scale;
    }
}
