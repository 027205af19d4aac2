/*
 * Per-unit worker base. StartWorker stores the object, pauses the unit's battle logic and starts
 * CoTakeEffect. While inAction holds and the unit has no point yet, that coroutine claims the
 * first non-null entry of the holder's interactivePosObjs each frame and sends the agent there.
 * StopWorkerThread clears inAction so the loop ends at its next check, unregisters the worker from
 * the object and the holder, and resumes battle through ResetCoBattle.
 */
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ability_Interactive_WorkerThread_Base : MonoBehaviour
{
    protected TroopUnit _tu;
    protected TroopUnitBattleBase _tubb;
    public InteractiveObj_Base _iob;
    public Ability_Interactive_Troop_Base holderTroopBase;
    public GameObject interactivePosition;
    public virtual string interactiveObjType { get; set; }
    /// <summary>
    /// Starts true so that the coroutine loop runs as soon as the worker starts.
    /// </summary>
    public bool inAction = true;

    public virtual void Awake()
    {
        Init();
    }
    public virtual void Init()
    {
        _tu = gameObject.GetComponent<TroopUnit>();
        // The battle component may sit on a child; GetComponentInChildren also checks this
        // GameObject itself.
        _tubb = gameObject.GetComponentInChildren<TroopUnitBattleBase>();
    }
    public void TakeEffect<T1>(T1 iobj) where T1 : InteractiveObj_Base
    {
        StartCoroutine(CoTakeEffect(iobj));
    }
    protected virtual IEnumerator CoTakeEffect(InteractiveObj_Base iobj)
    {
        _tubb.PauseBattle = true;
        
        while (inAction)
        {
            if (holderTroopBase.interactivePosObjs != null && interactivePosition == null)
            {
                for (int a = 0; a < holderTroopBase.interactivePosObjs.Count; a++)
                {
                    if (holderTroopBase.interactivePosObjs[a] != null)
                    {
                        interactivePosition = holderTroopBase.interactivePosObjs[a];
                        // Taking the entry out of the shared list stops other units of the same
                        // troop from claiming it.
                        holderTroopBase.interactivePosObjs.RemoveAt(a);
                        _tu.Agent.SetDestination(interactivePosition.transform.position);
                        break;
                    }
                }
            }
            yield return null;
        }
        ResetCoBattle();
    }
    public virtual IEnumerator FinishAction()
    {
        yield return null;
    }
    public virtual void StartWorker<T1>(T1 iob) where T1 : InteractiveObj_Base
    {
        _iob = iob;
        PauseCoBattle();
        TakeEffect(iob);
    }
    void PauseCoBattle()
    {
        _tubb.PauseBattle = true;
    }
    public void StopWorkerThread()
    {
        inAction = false;
        _iob.workingTU.Remove(this);
        if (holderTroopBase?._aIWT != null)
        {
            holderTroopBase._aIWT.Remove(this);
        }
        ResetCoBattle();
    }
    public void ResetCoBattle()
    {
        _tubb.PauseBattle = false;
        _tubb.StartBattle();
    }
    public void DestroyThread()
    {
        StopWorkerThread();
        Destroy(this);
    }
    private void OnDestroy()
    {
        StopWorkerThread();
    }
}
