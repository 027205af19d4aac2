/*
 * Runs siege-tower boarding as a manager of worker components. Each added troop gets a
 * SiegeTowerInteractiveTroop that does the boarding and reports back through the manager
 * interface. The troop's CurrentActionAbility points here until the last worker finishes.
 * Interrupt refuses while any worker is mid-load and otherwise tells every worker to stop.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

public class InteractiveAbilitySiegeTowerLoad : InteractiveAbilityBaseV2, ITroopAbilityWorkerThreadMgr
{
    protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();
    public override string _interactiveObjType { get { return "GET_ON_SIEGETOWER"; } set { } }
    protected Troop _lastTroop;

    public override void AddInteractiveTroop(Troop troop, InteractiveObjMarkerBase iomb)
    {
        _lastTroop = troop;
        _lastTroop.CurrentActionAbility = this;    // for cursor change
        // The worker is listed and given this manager before MainStart, because MainStart can fail
        // at once and call OnWorkerThreadFinished, which removes it from the list.
        var siege_worker_thread = troop.gameObject.AddComponent<SiegeTowerInteractiveTroop>();
        ability_worker_threads.Add(siege_worker_thread);
        siege_worker_thread.WorkerThreadMgr = this;
        siege_worker_thread.MainStart(iomb);
    }

    public override bool Interrupt()
    {
        // Returns false as soon as one worker is not interruptable. With no workers it returns
        // true.
        bool needWaiting = true;
        if (null == ability_worker_threads || ability_worker_threads.Count <= 0)
        {
            needWaiting = true;
        }
        else
        {
            for (int i = 0; i < ability_worker_threads.Count; ++i)
            {
                if (null != ability_worker_threads[i] && !ability_worker_threads[i].Interruptable)
                {
                    needWaiting = false;
                    return needWaiting;
                }
            }
            if (needWaiting)
            {
                // Walks backwards because InterruptEffect calls OnWorkerThreadFinished, which
                // removes that worker from this list. A worker that throws is removed here
                // instead.
                for (int i = ability_worker_threads.Count - 1; 0 <= i; --i)
                {
                    try
                    {
                        if (null != ability_worker_threads[i])
                            ability_worker_threads[i].InterruptEffect();
                    }
                    catch
                    {
                        ability_worker_threads.RemoveAt(i);
                    }
                }
            }
        }
        return needWaiting;
    }

    public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
    { }
	public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
	{ }
    public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
    {
        if (null == worker_thread || null == ability_worker_threads)
            return;
        ability_worker_threads.Remove(worker_thread);
        if (0 == ability_worker_threads.Count)
        {
            // Only clears the troop's ability if it still points to this one, so an ability set in
            // the meantime is kept.
            if(null != _lastTroop && _lastTroop.CurrentActionAbility != null && _lastTroop.CurrentActionAbility == (object)this)
	            _lastTroop.CurrentActionAbility = null;
        }
    }
    public bool IsAllFinished { get { return (ability_worker_threads?.Count??0) == 0;  } }
}
