/*
 * Turns an assigned slash GameObject on or off through two public calls; with no slash assigned,
 * both calls do nothing.
 */
using UnityEngine;

public class UnitAnimationSlash : MonoBehaviour
{
    public GameObject Slash;

    public void ShowSlash()
    {
        if (null != Slash)
        {
            Slash.SetActive(true);
        }
    }

    public void HideSlash()
    {
        if (null != Slash)
        {
            Slash.SetActive(false);
        }
    }
}
