/*
 * Handler for the RangePrepare combat state. StateType reports that value, and its enter, update
 * and exit hooks are empty, so this state runs nothing.
 */
using Mivador.Core;
using UnityEngine;

public class CombatRangePrepareBehaviour : MonoBehaviour, IFSMBehaviour<PossessCombatFSMController.CombatStateType>
{
    PossessCombatFSMController.CombatStateType state_type = PossessCombatFSMController.CombatStateType.RangePrepare;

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
