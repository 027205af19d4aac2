/*
 * Removes every collider on this object and its children three seconds after Start, then destroys
 * the whole GameObject two seconds later, five seconds in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAfterNs : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(timerCor(3));
    }
    IEnumerator timerCor(float N)
    {
        yield return new WaitForSeconds(N);
        foreach (var item in GetComponentsInChildren<Collider>())
        {
            Destroy(item);
            
        }
        yield return new WaitForSeconds(2);
        Destroy(this.gameObject);
    }
}
