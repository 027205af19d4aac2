/*
 * Watches a trigger collider on a building and reports a climb-up to the enclosing
 * TroopBuildingGroup when a live unit of an opposing team enters it. The report passes the
 * enclosing building's transform, or this object's own transform when there is no building.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class EnemyClimbupBuildingDetect : MonoBehaviour
    {
        public bool TriggerOnce = true;

        private bool _Triggered;

        private TroopUnit _selfTU;

        private void Awake()
        {
            _Triggered = false;
            _selfTU = GetComponentInParent<TroopUnit>();
        }

        public void OnTriggerEnter(Collider other)
        {
            if (TriggerOnce && _Triggered)
            {
                return;
            }

            TroopUnit componentInParent = other.GetComponentInParent<TroopUnit>();
            if (componentInParent != null && componentInParent.IsUnitAlive && componentInParent.ParentTroop != null)
            {
                bool isEnemy = false;
                // With no TroopUnit above this object, the entrant counts as an enemy when it is
                // on the same team as group 0. Otherwise it counts when its team differs from the
                // owning unit's team.
                isEnemy = ((!(null == _selfTU)) ? (TroopTeamMgr.GetTeamByGroupID(componentInParent.ParentTroop.GroupID) != TroopTeamMgr.GetTeamByGroupID(_selfTU.GroupID)) : (TroopTeamMgr.GetTeamByGroupID(componentInParent.ParentTroop.GroupID) == TroopTeamMgr.GetTeamByGroupID(0)));
                if (isEnemy)
                {
                    TroopBuildingGroup buildingGroup = GetComponentInParent<TroopBuildingGroup>();
                    TroopUnitBuilding building = GetComponentInParent<TroopUnitBuilding>();
                    if (buildingGroup != null)
                    {
                        buildingGroup.OnEnemyClimbupBuilding((null == building) ? base.transform : building.transform);
                        // _Triggered is set only after a group was found, so with TriggerOnce an
                        // entry that found no group does not use up the single report.
                        _Triggered = true;
                    }
                }
            }
        }
    }
}
