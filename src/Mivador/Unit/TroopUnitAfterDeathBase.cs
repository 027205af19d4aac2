/*
 * Runs death handling for the TroopUnit on this object or a parent. The base subscribes to its
 * OnUnitDeath in Start, but only while the unit is alive, and unsubscribes in OnDestroy;
 * subclasses override OnUnitDeath. The key-point subclass broadcasts its KeyPointID together with
 * the group of whoever dealt the last damage.
 */
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAfterDeathBase : MonoBehaviour
    {
        protected TroopUnit _tu;
        virtual protected void Start()
        {
            _tu = GetComponentInParent<TroopUnit>();
            var pv = GetComponentInParent<PhotonView>();
            if (null != _tu && _tu.IsUnitAlive)
            {
                _tu.OnUnitDeath += OnUnitDeath;
            }
        }

        virtual protected void OnDestroy()
        {
            if (_tu != null)
            {
                _tu.OnUnitDeath -= OnUnitDeath;
            }
        }

        virtual public void OnUnitDeath(Vector3 velocity)
        {

        }
    }


    public class TroopUnitAfterDeath_RecordKeyPointDeath : TroopUnitAfterDeathBase
    {
        public string KeyPointID = string.Empty;

        public override void OnUnitDeath(Vector3 velocity)
        {
            base.OnUnitDeath(velocity);
            if (_tu == null)
            {
                return;
            }
            var attackerGroupID = -1;
            // The object cast tests the plain reference and bypasses any overloaded == on the unit
            // type, so a unit reported as destroyed still supplies its group.
            if (_tu.LastDamageSourceUnit != null || (object)_tu.LastDamageSourceUnit != null)
            {
                attackerGroupID = _tu.LastDamageSourceUnit.GroupID;
            }
            else if (_tu.LastDamageSourceGroupID != -1)
            {
                attackerGroupID = _tu.LastDamageSourceGroupID;
            }
            // -1 means no attacker group is known, and then no message is sent.
            if (attackerGroupID == -1) return;
            NetworkSceneAssistCurrent.PunSendMessage("WM_UI_MATCH_RESULT_ADD_KEY_POINT_INFO", KeyPointID, attackerGroupID);
        }
    }
}
