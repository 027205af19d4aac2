/*
 * Keeps a spawned effect pinned to parentObj every frame. It destroys the effect destroyTimeCount
 * seconds after parentObj is gone or DestroyEffect is called. StopFireEffect separately stops the
 * given particle systems after a delay, so they can fade before the object is removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KillAfterNSeconds : MonoBehaviour
{
    void Awake()
    {
        
    }

    // Update is called once per frame
    Coroutine destroyCoroutine;
    public GameObject parentObj;
    Coroutine stopCor;
    void Update()
    {
        if (parentObj != null)
        {
            transform.position=parentObj.transform.position;
            transform.rotation=parentObj.transform.rotation;
        }
        else if (destroyCoroutine == null&&parentObj==null)
        {
            // This runs once the followed object is destroyed or detached. The destroyCoroutine
            // check stops a new timer from starting every frame.
            destroyCoroutine = StartCoroutine(Counting2Destroy(destroyTimeCount));
        }
    }
    public void DestroyEffect()
    {
        destroyCoroutine = StartCoroutine(Counting2Destroy(destroyTimeCount));
    }
    public void StopFireEffect(float N,ParticleSystem[]particles)
    {
        stopCor=StartCoroutine(StopBeforeDestroy(N,particles));
    }
    public float destroyTimeCount = 5;
    IEnumerator Counting2Destroy(float N)
    {
        yield return new WaitForSeconds(N);
        Destroy(gameObject);
        yield return null;
    }

    IEnumerator StopBeforeDestroy(float N, ParticleSystem[] particles)
    {
        yield return new WaitForSeconds(N);
        foreach (var particle in particles)
        {
            particle.Stop();
        }
    }
}
