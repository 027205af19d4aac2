/*
 * Grows the NavMeshObstacles under this object from zero to unit size over costTime seconds when
 * activated, and zeroes and disables them at once when deactivated. Awake collapses them first, so
 * they block nothing until ActiveObstacles runs.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using UnityEngine;
using UnityEngine.AI;

public class FireObstacle : MonoBehaviour
{
    public NavMeshObstacle[] Obstacles;

    void Awake()
    {
        // An empty inspector array falls back to every child obstacle, inactive ones included.
        if (Obstacles == null || Obstacles?.Length == 0) Obstacles = GetComponentsInChildren<NavMeshObstacle>(true);
        foreach (var Obstacle in Obstacles)
        {
            Obstacle.SetEnabled(false);
            Obstacle.size = Vector3.zero;
            Obstacle.SetEnabled(false);
        }
    }
    public float costTime=1f;

    public void ActiveObstacles()
    {
        StartCoroutine(ActiveCoroutine());
    }

    public void unActiveObstacles()
    {
        // Stopping first cancels any growth still running, which would otherwise enlarge the
        // obstacles again after they were zeroed.
        StopAllCoroutines();
        StartCoroutine(unActiveCoroutine());
    }

    IEnumerator ActiveCoroutine()
    {
        var startTime = Time.time;
        foreach (var Obstacle in Obstacles)
        {
            Obstacle.SetEnabled(true);
        }

        while (Time.time < startTime + costTime)
        {
            foreach (var Obstacle in Obstacles)
            {
                Vector3 size = Vector3.one;
                // The 0.08 s lead keeps the first step above zero: with costTime 1 the first size
                // is 0.08, and the scale is clamped to 1 once elapsed passes costTime.
                var elapsed = Time.time - startTime + 0.08f;
                var param = elapsed > costTime ? 1f : elapsed / costTime;
                Obstacle.size = size*param;
            }
            yield return new WaitForSeconds(0.05f);
        }
        yield return null;
    }
    
    IEnumerator unActiveCoroutine()
    {
        foreach (var Obstacle in Obstacles)
        {
            Obstacle.size = Vector3.zero;
            Obstacle.SetEnabled(false);
        }
        yield return null;
    }

}
