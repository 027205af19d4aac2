/*
 * Sorts the standing spots around an object by side and works out which sides and spots are
 * usable. The children of this object are groups, and their children are spots; Awake records
 * both, and RefreshSelf rebuilds the result lists from them. A group is reachable when no Ground
 * collider sits in its probe area. Its spots count when at least the required number lie on the
 * nav mesh.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

public class InteractiveObjRockCheckPositions : MonoBehaviour
{
    public InteractiveObjPushRock iobjpr;
    public int NEEDUNITCOUNT = 3;
    public List<GameObject> positionGroups = new List<GameObject>();
    public Dictionary<GameObject, List<GameObject>> positionsInGroup = new Dictionary<GameObject, List<GameObject>>();
    public List<GameObject> ReachableGroups = new List<GameObject>();
    public List<GameObject> ReachablePositions = new List<GameObject>();
    /// <summary>
    /// Spots that are on the nav mesh but belong to a side blocked by ground; they are also in
    /// ReachablePositions.
    /// </summary>
    public List<GameObject> inactivePosition = new List<GameObject>();
    void Awake()
    {
        // Must exist on this object or a parent, since its NEEDUNITCOUNT is read at once.
        iobjpr = GetComponentInParent<InteractiveObjPushRock>();
        NEEDUNITCOUNT = iobjpr.NEEDUNITCOUNT;
        positionGroups = new List<GameObject>();
        positionsInGroup.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            positionGroups.Add(transform.GetChild(i).gameObject);
        }
        foreach (var i in positionGroups)
        {
            List<GameObject> tempTransformList = new List<GameObject>();
            for (int j = 0; j < i.transform.childCount; j++)
            {
                tempTransformList.Add(i.transform.GetChild(j).gameObject);
            }
            positionsInGroup.Add(i, tempTransformList);
        }
        RefreshSelf();
    }

    /// <summary>
    /// Each list is replaced with a new instance, so references taken before a refresh keep the old
    /// contents.
    /// </summary>
    public void RefreshSelf()
    {
        List<GameObject> tempList = new List<GameObject>();
        inactivePosition = new List<GameObject>();
        ReachableGroups = new List<GameObject>();
        ReachablePositions = new List<GameObject>();
        foreach (var i in positionGroups)
        {
            if (positionsInGroup.TryGetValue(i,out tempList))
            {
                List<GameObject> tempList2 = new List<GameObject>();

                bool hasGround = false;
                // The probe sits 2.5 along the group's forward and 1.25 along its up from this
                // object's position; a radius-1 Ground overlap there marks the side as blocked.
                var hitTemp2 = Physics.OverlapSphere(i.transform.rotation * new Vector3(0,0,1)*2.5f + i.transform.rotation * Vector3.up * 1.25f + transform.position, 1,LayerMask.GetMask("Ground"));
                if(hitTemp2.Length > 0)
                {
                    hasGround = true;
                }

                foreach (var j in tempList)
                {
                    // A spot counts when a nav-mesh point lies within 0.15 of it.
                    NavMesh.SamplePosition(j.transform.position, out var hit, 0.15f, NavMesh.AllAreas); 
                    if (hit.hit)
                    {
                        tempList2.Add(j);
                    }
                }
                // With 3 required, a group with only 2 valid spots adds none.
                if (tempList2.Count >= NEEDUNITCOUNT)
                {
                    if (hasGround)
                    {
                        inactivePosition.AddRange(tempList2);
                        ReachablePositions.AddRange(tempList2);
                    }
                    else
                    {
                        ReachablePositions.AddRange(tempList2);
                    }
                }
                // Group reachability depends only on the ground probe, not on the spot count.
                if (!hasGround)
                {
                    ReachableGroups.Add(i);
                }
            }
        }
    }
}
