/*
 * Cut-tree obstacle. Its interaction points are the obstacle controller's reachable objects that a
 * troop can reach by a complete NavMesh path at most 4 units longer than the shortest such path.
 * The controller child is found in Awake and refreshed in InitStart before positions are first
 * computed. While troops work on the tree, the half-second loop also checks whether any reachable
 * objects remain. When none are left, the first troop is sent to the object, a DestroyAfterNs
 * component is ensured and this component is destroyed.
 */
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 树障碍/可砍树 
/// </summary>
public class InteractiveObjCutTreeV2 : InteractiveObjBaseV2
{
    public InteractiveObj_CutableTree_Obstacle obstacleController;
    public override string _interactiveObjType { get => "INTERACTIVE_CUTTREE"; set { } }
    public override void RefreshChilds()
    {
        obstacleController.RefreshFounction();
    }
    public override void RefreshChilds(InteractiveObj_Reachable noEffect)
    {
        obstacleController.RefreshFounction(noEffect);
    }
    public override void InitAwake()
    {
        base.InitAwake();
        obstacleController = gameObject.GetComponentInChildren<InteractiveObj_CutableTree_Obstacle>();
    }
    public override void InitStart()
    {
        base.InitStart();
        obstacleController.RefreshFounction();//crutial 
        RefreshSelf();
    }
    public override IEnumerator KeepRefresh()
    {
        while (_workingTroops.Count > 0)
        {
            Refresh();
            if (obstacleController.reachableObjects.Count < 1)//有way，即没树
            {
                var temp = _workingTroops[0];
                temp._troop.SetDestination(transform.position);
                if (GetComponent<DestroyAfterNs>() == null)
                    gameObject.AddComponent<DestroyAfterNs>();
                // Destroying this component fires OnDisable, which destroys every registered troop
                // component.
                Destroy(this);
            }
            yield return new WaitForSeconds(.5f);

        }
        yield return null;
    }

    public override void RefreshSelf()
    {
        // Rebuilt on every refresh, so positions that are no longer reachable drop out.
        _interactivePositions = new List<GameObject>();
        base.RefreshSelf();
        List<float> distances = new List<float>();
        List<GameObject> interactives = new List<GameObject>();

        float min = float.MaxValue;

        // Paths are measured for the first working troop if there is one, otherwise for the
        // selected troop. With neither, no positions are computed and the free list ends up empty.
        if (_workingTroops.Count > 0||TroopMgr.shared.TroopSelected != null)
        {
            Vector3 UITarget = Vector3.zero;
            if (TroopMgr.shared.TroopSelected != null)
                UITarget = TroopMgr.shared.TroopSelected.transform.position;
            if (_workingTroops.Count > 0)
                UITarget = _workingTroops[0].transform.position;


            if (_workingTroops.Count > 0 || TroopMgr.shared.TroopSelected != null)
            {
                NavMeshAgent agent = null;
                // The working troop's agent takes precedence; the selected troop's agent is used
                // only when no working agent is found.
                if (_workingTroops.Count > 0)
                    agent = _workingTroops[0]?._troop.Agent;
                if (agent == null && TroopMgr.shared.TroopSelected != null)
                    agent = TroopMgr.shared.TroopSelected.Agent;
 

                foreach (GameObject item in obstacleController.reachableObjects)
                {
                    if (item != null && agent != null)
                    {
                        NavMeshPath path = new NavMeshPath();
                        if (agent.CalculatePath(item.transform.position, path))
                        {
                            // Only complete paths count; partial or invalid paths leave the item
                            // out.
                            if (path.status == NavMeshPathStatus.PathComplete )
                            {
                                float length = CalculatePathLength(path.corners);
                                min = min > length ? length : min;
                                distances.Add(length);
                                interactives.Add(item);

                            }
                        }
                    }
                }
            }

            for (int i = 0; i < distances.Count; i++)
            {
                // Keeps items within 4 units of the shortest path. For example, with lengths 10,
                // 13 and 15, min is 10, so only the items at 10 and 13 are kept.
                if (distances[i] >= 0 && distances[i] - min <= 4f)
                    _interactivePositions.Add(interactives[i]);
            }
        }

        // Free positions are rebuilt from scratch and exclude any still marked busy, so a claimed
        // point is not offered twice.
        _freeInteractivePositions = new List<GameObject>();
        _freeInteractivePositions.AddRange(_interactivePositions);
        foreach (var item in _busyInteractivePositions)
            _freeInteractivePositions.Remove(item);
    }
    public override void RefreshTroops()
    {
        base.RefreshTroops();
    }
    public override void AddTU2busyPos(GameObject tgtPos, InteractiveAbilityWorkerThreadBaseV2 IWTBV2)
    {
        _freeInteractivePositions.Remove(tgtPos);
        _busyInteractivePositions.Add(tgtPos);
    }
}
