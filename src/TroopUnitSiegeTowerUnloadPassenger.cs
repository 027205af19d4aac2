/*
 * A troop ability that tells the siege tower in its parents to unload its passengers, then
 * deselects the triggering troop as for an active skill cast. Reset finds the tower in the editor.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class TroopUnitSiegeTowerUnloadPassenger : TroopAbilityBase
{
	public TroopUnitSiegeTowerForAbility _tu;

	public override string Description { get; set; }

	public override void OnTrigger(Troop t)
	{
		base.OnTrigger(t);
		_tu.UnloadPassenger();
		TroopMgr.shared.DeselectTroopBasedOnInteractionMode(t,
			TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
	}

	void Reset()
	{
		_tu = GetComponentInParent<TroopUnitSiegeTowerForAbility>();
	}
}
