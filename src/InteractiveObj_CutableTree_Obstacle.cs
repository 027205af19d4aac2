/*
 * Collects the stand points of every InteractiveObj_Reachable child. RefreshFounction rebuilds
 * reachableObjects from scratch, rerunning each child's NavMesh check and optionally leaving one
 * child out. RefreshTrigger does this when a child is disabled and then refreshes the V2 tree.
 * Once the obstacle has no children left, Update destroys its parent.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InteractiveObj_CutableTree_Obstacle : MonoBehaviour
{
    public List<GameObject> reachableObjects;
    public InteractiveObjCutTreeV2 _iOCTV2;
    public List<InteractiveObj_Reachable> reachableScripts;
    private void Awake()
    {
        for (int a = 0; a < gameObject.transform.childCount; a++)
        {
            this._iOCTV2 = GetComponentInParent<InteractiveObjCutTreeV2>();
        }
    }
    public void ResetFounction()
    {
        Awake();
        Start();
    }
    private void Start()
    {
        RefreshFounction(null);
    }
    Vector2Int ArrayPosition(Vector3 localPosition)
    {
        // Scales each axis by 3/2.5 and adds 1, truncating toward zero: x = 2.5 gives 4, x = 0
        // gives 1, and x = -0.5 gives 0.
        return new Vector2Int((int)((localPosition.x / (2.5f)) * 3 + 1), (int)((localPosition.z / (2.5f)) * 3 + 1));
    }

    private void Update()
    {
        if(this.gameObject.transform.childCount == 0)
        {
            Destroy(gameObject.transform.parent.gameObject);
        }
    }
    public void RefreshTrigger(InteractiveObj_Reachable noEffect)
    {
        RefreshFounction(noEffect);
        this._iOCTV2.Refresh();
    }
    public void RefreshFounction(InteractiveObj_Reachable noEffect = null)
    {
        reachableScripts = GetComponentsInChildren<InteractiveObj_Reachable>().ToList();
        reachableObjects = new List<GameObject>();
        reachableScripts.Remove(noEffect);
        foreach (var item in reachableScripts)
        {
            item.UpdateReachable();
            if (noEffect != item)                
            {
                // This back-reference lets the child's OnDisable call RefreshTrigger.
                item.parent_Obetacle = this;
                foreach (var i in item.reachablePositonObjs)
                {
                    reachableObjects.Add(i);
                }
            }
        }
    }
}
