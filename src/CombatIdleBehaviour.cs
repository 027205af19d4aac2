/*
 * Turns mouse clicks into attacks while the possessed unit's combat state machine is idle. A left
 * click picks option 0 and a right click picks option 1. The option must have no cooldown entry
 * for this unit. The unit then maps it to an attack type and fires the attack, and the state
 * machine switches to melee or range preparation.
 */
using Mivador;
using Mivador.Core;
using LORVIRA;
using UnityEngine;

public class CombatIdleBehaviour : MonoBehaviour, IFSMBehaviour<PossessCombatFSMController.CombatStateType>
{
    private PossessCombatFSMController.CombatStateType state_type;

    public PossessCombatFSMController.CombatStateType StateType
    {
        get { return state_type; }
    }

    /// <summary>
    /// The cooldown counts as done when the shared dictionary has no key equal to this
    /// instance/option pair. For example, option 1 on instance 42 is ready while no (42, 1) entry
    /// exists.
    /// </summary>
    public bool CheckAttackCoolDownComplete(int attack_option_number, int battle_instance_id)
    {
        PossessCombatFSMController.AttackID attackId = new PossessCombatFSMController.AttackID();
        attackId.InstanceID = battle_instance_id;
        attackId.AttackOption = attack_option_number;
        return !CurrentBaseT<PossessCombatFSMController>.current.CombatCoolDownDict.ContainsKey(attackId);
    }

    public void OnStateEnter()
    {
    }

    public void OnStateUpdate()
    {
        // Only units flagged for CombatV2 take input here; for any other unit the state stays
        // idle.
        if (!CurrentBaseT<PossessController>.current.PossessUnitBattle.CombatV2)
        {
            return;
        }
        int attackOption = -1;
        // -1 means no click this frame. The left button is checked first, so pressing both buttons
        // in one frame picks option 0.
        if (Input.GetMouseButtonDown(0))
        {
            attackOption = 0;
        }
        else if (Input.GetMouseButtonDown(1))
        {
            attackOption = 1;
        }
        if (attackOption != -1 && CheckAttackCoolDownComplete(attackOption, CurrentBaseT<PossessController>.current.PossessUnitBattle.GetInstanceID()))
        {
            int attackType = CurrentBaseT<PossessController>.current.PossessUnitBattle.CheckAttackType(attackOption);
            // A type of -1 returns before PossessAttack, so nothing fires and the state stays
            // idle.
            if (attackType == -1)
            {
                return;
            }
            CurrentBaseT<PossessController>.current.PossessUnitBattle.PossessAttack(attackOption);
            // Types other than 0 and 1 still fire the attack but leave the state machine idle.
            switch (attackType)
            {
                case 0:
                    CurrentBaseT<PossessCombatFSMController>.current.SwitchState(PossessCombatFSMController.CombatStateType.MeelePrepare);
                    break;
                case 1:
                    CurrentBaseT<PossessCombatFSMController>.current.SwitchState(PossessCombatFSMController.CombatStateType.RangePrepare);
                    break;
            }
        }
    }

    public void OnStateExit()
    {
    }
}
