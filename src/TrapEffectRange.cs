/*
 * A trigger volume that keeps the trap's _tuInEffectRange list in step with the units inside it.
 * Units that CanBeAttacked accepts are added on enter and removed on exit.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class TrapEffectRange : MonoBehaviour
{
    public TrapBase _trapBase;

    private void OnTriggerEnter(Collider other)
    {
        if (CanBeAttacked(other))
        {
            var tu = other.gameObject.GetComponent<TroopUnitRevealBase>()?.TU;
            var trapbase = tu.gameObject.GetComponent<TrapBase>();
            _trapBase?._tuInEffectRange?.Add(tu);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (CanBeAttacked(other))
        {
            var tu = other.gameObject.GetComponent<TroopUnitRevealBase>()?.TU;
            var trapbase = tu.gameObject.GetComponent<TrapBase>();
            _trapBase?._tuInEffectRange?.Remove(tu);
        }
    }

    public bool CanBeAttacked(Collider other)
    {
        var TUR = other.gameObject.GetComponent<TroopUnitRevealBase>();
        if (null == TUR)
        {
            return false;
        }

        var tu = TUR.TU;
        if (null == tu)
        {
            return false;
        }

        // Teams are looked up from group IDs, so different groups on one team count as teammates.
        var isTeammate = TroopTeamMgr.GetTeamByGroupID(_trapBase.GroupID) ==
                  TroopTeamMgr.GetTeamByGroupID(tu.GroupID);

        // A unit qualifies if its type has the UNITS flag or it carries a TrapBase itself.
        var isUnits = (tu.TroopUnitType & Mivador.Unit.TroopUnit.TroopUnitTypeEnum.UNITS) != 0
                      || tu.gameObject.GetComponent<TrapBase>() != null;

        // Teammates pass only when the trap's TeammateDamage is set. For example, a UNITS-flagged
        // unit on another team is accepted.
        return (_trapBase.TeammateDamage || !isTeammate) && isUnits;
    }
}
