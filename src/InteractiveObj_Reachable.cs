/*
 * Marks which of its direct children are usable stand points: UpdateReachable keeps those lying
 * within 0.05 units of the NavMesh in any area. Children are collected once in Awake, so children
 * added later are ignored. When disabled, including on destruction, it asks its obstacle to
 * rebuild without it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

public class InteractiveObj_Reachable : MonoBehaviour
{
    public List<GameObject> reachablePositonObjs;    
    public List<GameObject> checkableObjs;
    public float N = 0.5f;
    public InteractiveObj_CutableTree_Obstacle parent_Obetacle;
    private void Awake()
    {
        checkableObjs = new List<GameObject>();
        for (int a = 0; a < transform.childCount; a++)
        {
            checkableObjs.Add(transform.GetChild(a).gameObject);
        }
        UpdateReachable();
    }

    public void UpdateReachable()
    {
        reachablePositonObjs = new List<GameObject>();
        foreach (var item in checkableObjs)
        {
            NavMeshHit hitObj;
            NavMesh.SamplePosition(item.transform.position, out hitObj, 0.05f, -1);
            if (hitObj.hit)
            {
                reachablePositonObjs.Add(item);
            }
        }
    }
    private void OnDisable()
    {
        if (parent_Obetacle != null)
        {
            parent_Obetacle.RefreshTrigger(this);

        }
    }
    public void DestroyThisObstecale()
    {
        // Removing this component runs OnDisable, which triggers the obstacle's refresh.
        Destroy(this);
    }
}
