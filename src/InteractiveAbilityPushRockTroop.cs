/*
 * Troop-level push handler that joins the object's working troops and gives each unit a push
 * worker. It then drops interactive positions this troop's agent cannot reach by a complete path,
 * and stops the troop when none are left.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.AI;

public class InteractiveAbilityPushRockTroop : InteractiveAbilityTroopBaseV2
{
    public GameObject sweatPrefab;
    public override void Refresh(InteractiveObjBaseV2 iob)
    {
        base.Refresh(iob);
    }
    public override void MainStart(InteractiveObjBaseV2 iob)
    {
        _iob = iob;
        _iob._workingTroops.Add(this);
        // Only the first troop to join refreshes the object, so the positions are recomputed once,
        // while this troop is the only worker.
        if (iob._workingTroops.Count == 1)
        {
            iob.Refresh();
        }
        Refresh(iob);
        foreach (var tu in _troop.Units)
        {
            var worker = tu.gameObject.AddComponent<InteractiveAbilityPushRockWorker>();
            worker._parentTroop = this;
            worker.sweatPrefab = sweatPrefab;
            worker.StartWorker(iob);
            _tuWorkers.Add(worker);
        }

        // Unreachable positions are collected first and removed afterwards, because removing from
        // _interactivePositions inside its own foreach would break the iteration.
        List<GameObject> badPosition = new List<GameObject>();
        foreach (var posi in iob._interactivePositions)
        {
            var path = new NavMeshPath();
            _troop.Agent.CalculatePath(posi.transform.position, path);
            if (path.status != NavMeshPathStatus.PathComplete)
            {
                badPosition.Add(posi);
            }
        }

        foreach (var posi in badPosition)
        {
            iob._interactivePositions.Remove(posi);
        }

        if(iob._interactivePositions.Count == 0)
        {
            StopInteractiveTroop();
        }
    }
}
