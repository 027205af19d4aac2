/*
 * Tent unit whose group ID follows its parent troop when attached, and whose group assignments are
 * pushed up to the enclosing compound tent function and TroopFake.
 */
using Mivador.Unit;
using UnityEngine;
using Photon.Pun;

namespace Mivador.Unit
{
    public class TroopUnitBuildingTent_Limitless : TroopUnitBuildingTent
    {
        [Header("无限帐篷统一对外的 TroopUnit")]
        public TroopUnit Wrapper;

        public override int GroupID
        {
            get
            {
                if (null != ParentTroop)
                {
                    return ParentTroop.GroupID;
                }
                return UnitGroupID;
            }
            set
            {
                int prevGroupID = UnitGroupID;

                UnitGroupID = value;
                _isPlayerUnit = TroopUnitUtility.IsPlayerGroup(value);

                // The change event fires only when the value really changes.
                if (prevGroupID != value && null != OnGroupIdChanged)
                {
                    OnGroupIdChanged(prevGroupID, value);
                }



                // The parents are updated on every assignment, changed or not, so the compound and
                // the fake troop stay in line.
                var bf = GetComponentInParent<TroopUnitBuildingFunction_TentCompound_limitless>();
                if (null != bf)
                {
                    bf.GroupID = value;
                }

                var tf = GetComponentInParent<TroopFake>();
                if (null != tf)
                {
                    tf.GroupID = value;
                }
            }
        }
    }
}
