/*
 * Base for making a troop unit wander out of control. StartChaos pauses the unit's battle
 * component and runs MakeTroopUnitChaos. StopChaos clears the flag, stops the coroutine, resumes
 * battle and sends the unit back to its troop. Subclasses override the coroutine.
 */
using System.Collections;
using UnityEngine;
using Mivador.Unit;

public class TroopUnitFireChaosBase : MonoBehaviour
{
    protected TroopUnit _tu;
    protected TroopUnitBattleBase _tubb;
    Ability_Interactive_WorkerThread_Base aIWTB;
    protected bool keepChaos = true;
    void Awake()
    {
        // A TroopUnit is required on this object or a parent; the next line reads it without a
        // null check.
        _tu = gameObject.GetComponentInParent<Mivador.Unit.TroopUnit>();
        _tubb = _tu.TroopUnitBattle;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void StartChaos()
    {
        keepChaos = true;
        if (_tubb != null)
        {
            _tubb.PauseBattle = true;
        }
        StartCoroutine(MakeTroopUnitChaos());
    }
    public void StopChaos()
    {
        keepChaos = false;
        // Stops every coroutine on this component, not only the chaos one.
        StopAllCoroutines();
        if (_tubb != null)
        {
            _tubb.StartBattle();
            _tubb.PauseBattle = false;
        }
        _tu.SetDestination(_tu.ParentTroop.transform.position);
    }
    protected virtual IEnumerator MakeTroopUnitChaos()
    {
        // Ends any worker-thread ability found on this object or its parents before the wandering
        // starts.
        GetComponentInParent<Ability_Interactive_WorkerThread_Base>()?.DestroyThread();
        yield return null;
    }
}
