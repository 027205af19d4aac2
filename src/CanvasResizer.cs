/*
 * On Awake, reads the size of a serialized root RectTransform and assigns the same size back to
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(CanvasScaler))]
public class CanvasResizer : MonoBehaviour
{
    /// <summary>
    /// Must be set in the Inspector, because Awake reads it without a null check.
    /// </summary>
    [SerializeField]
    private RectTransform root;


    void Awake()
    {
        var cs = GetComponent<CanvasScaler>();
        var size = root.sizeDelta;
        root.sizeDelta = size;
    }
}
