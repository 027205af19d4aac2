/*
 * Troop-side tree-cutting ability for the V2 objects. CutTreeTroopStart runs the base start and
 * adds an InteractiveAbilityCutTreeWorkerV2 to every unit, giving it the dust prefab and this
 * troop as parent. It then drops the stand points that the troop's agent cannot reach by a
 * complete path, and stops the job if none remain. MainStart adds the same workers without the
 * dust prefab or the reachability pruning.
 */
using Mivador.Unit;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.AI;

public class InteractiveAbilityCutTreeTroopV2 : InteractiveAbilityTroopBaseV2
{
    public GameObject dustPrefab;
    InteractiveObjPushRock _iobjpr;
    public override void Refresh(InteractiveObjBaseV2 iob)
    {
        base.Refresh(iob);
    }
    public void CutTreeTroopStart(InteractiveObjBaseV2 iob, GameObject dust)
    {
        this.dustPrefab = dust;
        // Calls the base version rather than the override, because the override would add a second
        // worker to each unit.
        base.MainStart(iob);
        _iobjpr = iob as InteractiveObjPushRock;
        foreach (var item in this._troop.Units)
        {
            var tuCutTree = item.gameObject.AddComponent<InteractiveAbilityCutTreeWorkerV2>();
            tuCutTree.dustPrefab = this.dustPrefab;
            tuCutTree._parentTroop = this;
            tuCutTree.StartWorker(iob);
            _tuWorkers.Add(tuCutTree);
        }
        // Removals are gathered first because changing a list while a foreach walks it throws.
        List<GameObject> removables = new List<GameObject>();
        foreach (var checkItem in iob._interactivePositions)
        {
            NavMeshPath path = new NavMeshPath();
            this._troop.Agent.CalculatePath(checkItem.transform.position, path);
            if(path.status != NavMeshPathStatus.PathComplete)
            {
                removables.Add(checkItem);
            }
        }
        foreach (var item in removables)
        {
            iob._interactivePositions.Remove(item);
        }
        if(iob._interactivePositions.Count == 0)
        {
            this.StopInteractiveTroop();
        }
    }
    public override void MainStart(InteractiveObjBaseV2 iob)
    {
        base.MainStart(iob);
        _iobjpr = iob as InteractiveObjPushRock;
        
        foreach (var item in _troop.Units)
        {
            var tuCutTree = item.gameObject.AddComponent<InteractiveAbilityCutTreeWorkerV2>();
            tuCutTree._parentTroop = this;
            tuCutTree.StartWorker(iob);
            _tuWorkers.Add(tuCutTree);
        }
    }
}
