/*
 * Turns its own GameObject off Duration seconds after every enable. When Unscaled is set it counts
 * real time, so a paused or slowed Time.timeScale does not delay it.
 */
using System.Collections;
using UnityEngine;

public class AutoHideGameObject : MonoBehaviour
{
    public float Duration = 0.08f;
    public bool Unscaled = false;

    private void OnEnable()
    {
        StartCoroutine(CoDisableSelf());
    }

    IEnumerator CoDisableSelf()
    {
        if (Unscaled)
        {
            yield return new WaitForSecondsRealtime(Duration);
        }
        else
        {
            yield return new WaitForSeconds(Duration);
        }
        gameObject.SetActive(false);
    }
}
