/*
 * Handler for the MeelePrepare combat state. StateType reports that value, and the enter, update
 * and exit hooks are empty, so this state runs no code here.
 */
using Mivador;
using Mivador.Core;
using UnityEngine;

public class CombatMeelePrepareBehaviour : MonoBehaviour, IFSMBehaviour<PossessCombatFSMController.CombatStateType>
{
    PossessCombatFSMController.CombatStateType state_type = PossessCombatFSMController.CombatStateType.MeelePrepare;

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
