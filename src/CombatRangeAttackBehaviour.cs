/*
 * Handler for the RangeAttack combat state. StateType reports that value, and the enter, update
 * and exit hooks are empty, so this state runs no code here.
 */
using Mivador;
using Mivador.Core;
using UnityEngine;

public class CombatRangeAttackBehaviour : MonoBehaviour, IFSMBehaviour<PossessCombatFSMController.CombatStateType>
{
    PossessCombatFSMController.CombatStateType state_type = PossessCombatFSMController.CombatStateType.RangeAttack;

    public PossessCombatFSMController.CombatStateType StateType
    {
        get { return state_type; }
    }

    public void OnStateEnter()
    {
    }

    public void OnStateUpdate()
    {
    }

    public void OnStateExit()
    {
    }
}
