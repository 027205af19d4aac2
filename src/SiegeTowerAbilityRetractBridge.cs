/*
 * A troop ability that retracts the bridge of the siege tower found in its parents, then deselects
 * the troop as for an active skill cast. Reset fills _tu in the editor.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class SiegeTowerAbilityRetractBridge : TroopAbilityBase
{
    public TroopUnitSiegeTowerForAbility _tu;

    public override string Description { get; set; }

    public override void OnTrigger(Troop t)
    {
        base.OnTrigger(t); 
        
        _tu.RetratBridge(true);
        
        TroopMgr.shared.DeselectTroopBasedOnInteractionMode(t,
            TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
    }

    void Reset()
    {
        _tu = GetComponentInParent<TroopUnitSiegeTowerForAbility>();
    }
}
