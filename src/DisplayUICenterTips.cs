/*
 * Each time this component is enabled, it asks the current center-tips display, if one exists, to
 * show Content for Duration seconds.
 */
using Mivador;
using UnityEngine;

public class DisplayUICenterTips : MonoBehaviour
{
    public string Content;
    public float Duration = 5f;

    private void OnEnable()
    {
        if (CurrentBaseT<UICenterTips>.current != null)
        {
            CurrentBaseT<UICenterTips>.current.ShowTips(Content, Duration);
        }
    }
}
