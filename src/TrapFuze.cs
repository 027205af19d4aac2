/*
 * The fuze trigger of a trap. A living unit of another team with the UNITS flag is added to
 * _tuInFuze on entering and starts the fuze. When it leaves alive while coFuze is running,
 * releaseFuzeState is set.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class TrapFuze : MonoBehaviour
{
    public TrapBase _trapBase;

    private void OnTriggerEnter(Collider other)
    {
        var tu = other.GetComponent<TroopUnitRevealBase>()?.TU;
        if (tu != null && TroopTeamMgr.GetTeamByGroupID(tu.GroupID) !=
            TroopTeamMgr.GetTeamByGroupID(_trapBase.GroupID)
            && (tu.TroopUnitType & Mivador.Unit.TroopUnit.TroopUnitTypeEnum.UNITS) != 0
            && tu.IsUnitAlive)
        {
            _trapBase?._tuInFuze?.Add(tu);
            _trapBase.StartFuze();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        var tu = other.GetComponent<TroopUnitRevealBase>()?.TU;
        if (null != tu && tu.GroupID != _trapBase.GroupID && (tu.TroopUnitType & Mivador.Unit.TroopUnit.TroopUnitTypeEnum.UNITS) != 0)
        {
            _trapBase?._tuInFuze?.Remove(tu);
            // Only a unit leaving alive sets releaseFuzeState. A unit that died inside is just
            // taken out of the list.
            if (_trapBase.coFuze != null && tu.IsUnitAlive)
            {
                _trapBase.releaseFuzeState = true;
            }
        }
    }
}
