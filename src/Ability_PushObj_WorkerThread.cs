/*
 * Push worker whose FinishAction holds the unit at its starting offset from the object for three
 * seconds with the Push animation flag on, so the unit follows the object as it moves.
 */
using System.Collections;
using UnityEngine;

public class Ability_PushObj_WorkerThread : Ability_Interactive_WorkerThread_Base
{
    public override IEnumerator FinishAction()
    {
        var offset = gameObject.transform.position - _iob.gameObject.transform.position;
        var anm = GetComponent<Animator>();
        Debug.Log("Setting Push");
        anm.SetBool("Push", true);
        float tgtTime = Time.time + 3;

        while (Time.time < tgtTime)
        {
            _tu.SetDestination(_iob.transform.position + offset, true, true, false);            
            yield return null;
        }
        anm.SetBool("Push", false);
        yield return null;
    }
}
