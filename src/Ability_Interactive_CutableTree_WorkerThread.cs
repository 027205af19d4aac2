/*
 * Per-unit worker for the first tree-cutting system. It claims a free stand point from the troop's
 * shared list, walks there, waits three seconds on arrival, then removes the point's parent object
 * and has the troop rebuild its list. The loop runs until StopWorkerThread clears inAction; after
 * that the unit's battle logic resumes and the worker removes itself.
 */
using Mivador.Unit;
using System.Collections;
using UnityEngine;

public class Ability_Interactive_CutableTree_WorkerThread : Ability_Interactive_WorkerThread_Base
{
    Ability_InteractiveObj_CutableTree_Troop abilityTroop;
    public override void Awake()
    {
        base.Awake();
        abilityTroop = holderTroopBase as Ability_InteractiveObj_CutableTree_Troop;
    }
    public override IEnumerator FinishAction()
    {
        yield return null;
    }
    protected override IEnumerator CoTakeEffect(InteractiveObj_Base iobj)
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
                        // Removing the claimed entry keeps other workers that share this list from
                        // picking the same point.
                        holderTroopBase.interactivePosObjs.RemoveAt(a);
                        _tu.Agent.SetDestination(interactivePosition.transform.position);
                        break;
                    }
                }
            }

            // Arrival means within 0.25 units: a unit 0.2 away counts as arrived, one 0.3 away
            // does not.
            if(interactivePosition != null && ((interactivePosition.transform.position - this.transform.position).magnitude < 0.25f))
            {
                yield return new WaitForSeconds(3);
                if (interactivePosition != null && interactivePosition.transform != null)
                {
                    Destroy(interactivePosition.transform.parent.gameObject); //destroying interactive pos                    
                }
                interactivePosition = null;
                holderTroopBase.RefreshData();
            }
            yield return null;
        }
        _tubb.PauseBattle = false;
        ResetCoBattle();
        Destroy(this);
    }
}
