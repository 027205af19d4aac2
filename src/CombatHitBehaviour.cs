/*
 * Handler for the Hit combat state. StateType reports that value, and the enter, update and exit
 * hooks are empty, so entering this state runs no code here.
 */
using Mivador;
using Mivador.Core;
using UnityEngine;
using Mivador.Unit;

public class CombatHitBehaviour : MonoBehaviour, IFSMBehaviour<PossessCombatFSMController.CombatStateType>
{
    PossessCombatFSMController.CombatStateType state_type = PossessCombatFSMController.CombatStateType.Hit;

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
