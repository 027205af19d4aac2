/*
 * Troop-side base for interactive jobs. StartInteractive registers the troop with the object and
 * refreshes the list of free stand points. Only when the object's type string equals
 * interactiveObjType does it add a worker of type T1 to each living unit, and those workers take
 * points from interactivePosObjs. Destroying this component runs StopTroopInteractive, which tears
 * down the unit workers and unregisters the troop. Init runs from Awake and caches the Troop, so
 * the component must sit on a Troop's GameObject before MainStart is called.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;

public class Ability_Interactive_Troop_Base : MonoBehaviour
{
    Troop _troop;
    public InteractiveObj_Base _iob;
    public List<Ability_Interactive_WorkerThread_Base> _aIWT;
    public List<GameObject> interactivePosObjs;
    public virtual string interactiveObjType { get; set; }

    private void Awake()
    {
        Init();
    }
    public virtual void Init()
    {
        _troop = gameObject.GetComponent<Troop>();
    }
    public virtual void MainStart(InteractiveObj_Base iob)
    {
        StartInteractive<Ability_Interactive_WorkerThread_Base>(iob);
        iob.StartIteractive();

    }
    public virtual void StartInteractive<T1>(InteractiveObj_Base iob) where T1 : Ability_Interactive_WorkerThread_Base
    {
        _iob = iob;
        iob.workingTroop.Add(this);
        RefreshData();
        if (iob != null && iob.interactiveObjType == interactiveObjType)
        {
           StartTroopUnitInteractive<T1>(iob);
        }
    }
    public virtual bool StartTroopUnitInteractive<T1>(InteractiveObj_Base iob) where T1 : Ability_Interactive_WorkerThread_Base
    {
            foreach (TroopUnit tu in _troop.Units)
            {
                // Dead units get no worker.
                if (tu.IsUnitAlive)
                {
                    var _aiwt = tu.gameObject.AddComponent<T1>();
                    _aiwt.holderTroopBase = this;
                    _aiwt.StartWorker(iob);

                }
            }
            return false;
    }
    public virtual void StopTroopInteractive(InteractiveObj_Base iob)
    {
        foreach (TroopUnit tu in _troop.Units)
        {
            // Units without a worker component are skipped.
            var worker = tu.GetComponent<Ability_Interactive_WorkerThread_Base>();
            if (worker != null)
            {
                worker.DestroyThread();
            }
        }
        iob.workingTroop.Remove(this);
    }
    private void OnDestroy()
    {
        StopTroopInteractive(_iob);
    }
    public virtual bool DestroyAblityInteractiveTroop()
    {
        Destroy(this);
        return false;
    }
    public virtual void Ability_Interactive_Troop_Trigger()
    {
        RefreshData();
    }
    public virtual void RefreshData()
    {
        // The object refreshes first so that the list taken below reflects its current stand
        // points.
        _iob.RefreshData();
        List<GameObject> reachableObjs = new List<GameObject>();
        if (_aIWT != null)
        {
            foreach (var item in _aIWT)
            {
                if (item.interactivePosition != null)
                {
                    reachableObjs.Add(item.interactivePosition);
                }
            }
        }
        // This keeps a reference to the object's own list, so the removals below also take those
        // entries out of the object's list. Example: an object list [A, B, C] with a worker in
        // _aIWT holding B leaves [A, C] in both.
        interactivePosObjs = _iob.interactivePositions;
        if (reachableObjs != null)
        {
            foreach (var item in reachableObjs)
            {
                interactivePosObjs.Remove(item);
            }
        }
    }
    public float ComputeDistance(Vector3 des)
    {
        var originDes = _troop.Agent.destination;
        _troop.Agent.SetDestination(des);

        float currentDistance = 0;
        return currentDistance;
    }
}
