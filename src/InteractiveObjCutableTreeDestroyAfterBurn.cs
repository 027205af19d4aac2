/*
 * Watches one OnFire each frame. When it first reports burning, this starts the fire effect for
 * twice destroyTime, plus a coroutine that removes the NavMeshObstacle under the parent and
 * destroys the parent after destroyTime. With the default 5, the effect runs for 10 seconds and
 * the tree is removed after 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class InteractiveObjCutableTreeDestroyAfterBurn : MonoBehaviour
{
    public TreeFireEffectController treeFireCtrl;
    public float destroyTime = 5;
    public OnFire onfire;
    Coroutine effectCoroutine;
    private void Start()
    {
    }
    private void Update()
    {
        if (onfire.isOnfire)
        {
            if (effectCoroutine == null)
            {
                treeFireCtrl.StartFireEffect(destroyTime * 2);
                effectCoroutine = StartCoroutine(DesroyTreeAfterNs(destroyTime));
            }
        }
    }
    IEnumerator DesroyTreeAfterNs(float N)
    {
        var iniTime = Time.time;
        var ns = N;
        yield return new WaitForSeconds(N);
        Destroy(gameObject.transform.parent.gameObject.GetComponentInChildren<NavMeshObstacle>());
        Destroy(gameObject.transform.parent.gameObject);
        yield return null;
    }
}
