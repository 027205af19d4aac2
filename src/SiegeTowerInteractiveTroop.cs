/*
 * Boards a troop onto a siege tower and parks it on the tower's platform as a passenger. MainStart
 * rejects a missing tower, another group or a tower that already carries passengers. Otherwise it
 * starts a coroutine that steers the troop to the unload position until the tower accepts a load
 * request and the marker flag is set. After loading, the worker reports to its manager and
 * destroys itself. InterruptEffect stops the coroutine early and does the same.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class SiegeTowerInteractiveTroop : InteractiveAbilityTroopBaseV2, ITroopAbilityWorkerThread
{
	public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }
    System.Collections.IEnumerator current_load_co;
    public bool InterruptInstantly { get { return Interruptable; } }
    /// <summary>
    /// True only while moving toward the tower. It is set false once loading begins, so the
    /// manager's Interrupt then refuses to stop this worker.
    /// </summary>
    public bool Interruptable { get; protected set; }
    public void InterruptEffect()
    {
        if (null != current_load_co)
            StopCoroutine(current_load_co);
        // Reports before Destroy so the manager drops this worker from its list. Destroy(this)
        // removes only this component, not the troop.
        WorkerThreadMgr.OnWorkerThreadFinished(this);
        Destroy(this);
    }
	public override void MainStart(InteractiveObjMarkerBase iomb)
	{
        base.MainStart(iomb);
        var siegeTU = iomb.gameObject.GetComponent<TroopUnitSiegeTowerForAbility>();
        if(null == siegeTU || null == _troop)
        {
            InterruptEffect();
            return;
        }
        if (siegeTU.GroupID != _troop.GroupID)
        {
            InterruptEffect();
            return;
        }

        // 109.07.03 增加目的:一進來就先讓自己朝向座位，執行後攻城塔與車子都會有位移，因此會有位置轉向問題
        _troop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, siegeTU.transform.position);
        _troop.SetDestination(siegeTU.unloadPosition.position, true);

        // This check comes after the move commands, so a troop turned away by an occupied tower
        // has still been ordered toward it.
        if(null != siegeTU.ListPassengerTroop && 0 < siegeTU.ListPassengerTroop.Count)
        {
            InterruptEffect();
            return;
        }
        Interruptable = true;
        current_load_co = CoMoveToSiegeTowerAndLoad(iomb);
        StartCoroutine(current_load_co);
	}
    IEnumerator CoMoveToSiegeTowerAndLoad(InteractiveObjMarkerBase iomb)
    {
        var carrierTU = iomb.gameObject.GetComponent<TroopUnitSiegeTowerForAbility>();
        while (iomb._tu.IsUnitAlive)
        {
            if (null == carrierTU || !carrierTU.IsUnitAlive)
            {
                InterruptEffect();
                yield break;
            }
            _troop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, carrierTU.transform.position);
            _troop.SetDestination(carrierTU.unloadPosition.position, false);
            bool ready = false;
            foreach(var tu in _troop.Units)
            {
                // Loading begins when any unit of the troop passes the tower's load check while
                // the marker's isUnabled flag is true.
                if(carrierTU.CheckLoadRequest(tu) && carrierTU.abilityMarker.isUnabled)
                {
                    ready = true;
                }
            }
            if(ready)
                break;
            yield return new WaitForEndOfFrame();
		}
        Interruptable = false;
        WorkerThreadMgr.OnWorkerThreadStart(this);
        HandleTroop(iomb);
        WorkerThreadMgr.OnWorkerThreadFinished(this);
        Destroy(this);
    }

	protected void HandleTroop(InteractiveObjMarkerBase iomb)
	{
		var siegeTU = iomb.gameObject.GetComponent<TroopUnitSiegeTowerForAbility>();
		if (null != siegeTU && siegeTU.IsUnitAlive)
		{
			// Clearing the marker flag keeps other boarding coroutines from passing their ready
			// check.
			siegeTU.abilityMarker.isUnabled = false;
			if(siegeTU.deployed)
			{
				siegeTU.ParentTroop.RemoveCurrentListAbility();
				Mivador.Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", siegeTU);
			}
			// Stops the troop at its own normalized position, disables it, then parents it to the
			// platform with its position and rotation set to match.
			_troop.SetDestination(GameUtility.NormalizePositionV3(transform.position), false);
			_troop.ExecuteCommand(Mivador.Unit.TroopCommandEnum.MOVEATTACK, _troop.Destination);
			_troop.TroopEnabled = false;
			_troop.transform.parent = siegeTU.PlatformPos;
			_troop.transform.position = siegeTU.PlatformPos.position;
			_troop.transform.localRotation = Quaternion.identity;
			if (!siegeTU.ListPassengerTroop.Contains(_troop))
				siegeTU.AddPassenger(_troop);
			siegeTU.autoRetrat = true;
			UpdateSiegeMachineData(_troop, siegeTU);
		}
	}

	private void UpdateSiegeMachineData(Troop troopConstruct, Mivador.Unit.TroopUnit carrierTU)
	{
		if (null == troopConstruct)
			return;
		if (null == carrierTU)
			return;
	}
	public override void StopInteractiveTroop()
	{
	}
}
