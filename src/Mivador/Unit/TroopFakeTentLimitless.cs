/*
 * A fake troop that counts as the local player's own for mouse selection whenever its group is on
 * the local player's team.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopFakeTentLimitless : TroopFake
    {
        public override bool AllyTroopButTreatedAsLocalTroopWhenPlayerSelectWithMouse()
        {
            if (TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID) == TroopTeamMgr.GetTeamByGroupID(this.GroupID))
                return true;
            return false;
        }
    }
}
