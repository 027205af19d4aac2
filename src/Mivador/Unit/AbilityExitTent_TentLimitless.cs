/*
 * Raises the stop flag on its assigned tent function when triggered and, when a troop is given,
 * asks the troop manager to deselect it as an active skill cast.
 */
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityExitTent_TentLimitless : TroopAbilityBase
    {
        public TroopUnitBuildingFunction_TentBase TentFunction;
        public Troop parentTroop;
        public override string Description { get; set; }
        public override void OnTrigger(Troop t)
        {
            TentFunction.stopTentFlag = true;
            if (null != t)
            {
                Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
            }
        }


    }

}
