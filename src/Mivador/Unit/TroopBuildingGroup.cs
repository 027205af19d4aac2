/*
 * Ties a set of buildings to a shared group ID and a troop group number. Buildings in the group
 * call its On... methods, for example when damaged, destroyed or climbed. Each call broadcasts a
 * "WM.TroopBuildingGroup.*" message through the shared MessageCenter with the group ID and the
 * triggering transform. Nothing is sent when BuildingGroupID is null or empty, and any exception
 * from sending is swallowed. SetTroopID stores a new group number and pushes it down to each Troop
 * and TroopUnit beneath this object.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopBuildingGroup : MonoBehaviour
    {
        public string BuildingGroupID;

        /// <summary>
        /// Only OnBuildingDestroyed sets this, and it is never set back to false, so HasGap tells
        /// whether any member has been destroyed.
        /// </summary>
        protected bool _hasGap;

        public bool HasGap
        {
            get
            {
                return _hasGap;
            }
        }

        public void OnBuildingUnderAttack(Transform buildingTriggering)
        {
            try
            {
                if (!string.IsNullOrEmpty(BuildingGroupID))
                {
                    Share<MessageCenter>.shared.SendMessage("WM.TroopBuildingGroup.UnderAttack", BuildingGroupID, buildingTriggering);
                }
            }
            catch
            {
            }
        }

        public void OnBuildingDestroyed(Transform buildingTriggering)
        {
            try
            {
                // The gap flag is set before the ID check, so a group with no ID still records the
                // destruction even though no message goes out.
                _hasGap = true;
                if (!string.IsNullOrEmpty(BuildingGroupID))
                {
                    Share<MessageCenter>.shared.SendMessage("WM.TroopBuildingGroup.Destroyed", BuildingGroupID, buildingTriggering);
                }
            }
            catch
            {
            }
        }

        public void OnEnemyPutupLadder(Transform buildingTriggering)
        {
            try
            {
                if (!string.IsNullOrEmpty(BuildingGroupID))
                {
                    Share<MessageCenter>.shared.SendMessage("WM.TroopBuildingGroup.Ladder", BuildingGroupID, buildingTriggering);
                }
            }
            catch
            {
            }
        }

        public void OnEnemyClimbupBuilding(Transform buildingTriggering)
        {
            try
            {
                if (!string.IsNullOrEmpty(BuildingGroupID))
                {
                    Share<MessageCenter>.shared.SendMessage("WM.TroopBuildingGroup.Climbup", BuildingGroupID, buildingTriggering);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Group number applied to members; it stays 1 until SetTroopID changes it.
        /// </summary>
        public int TroopGroupID = 1;

        public void SetTroopID(int troopGroupID)
        {
            TroopGroupID = troopGroupID;
            UpdateMemberTroopID();
        }

        public void UpdateMemberTroopID()
        {
            // Passing true includes inactive children, so members that are disabled now still
            // receive the new ID.
            Troop[] troops = GetComponentsInChildren<Troop>(true);
            TroopUnit[] troopUnits = GetComponentsInChildren<TroopUnit>(true);
            foreach (Troop troop in troops)
            {
                if (troop != null)
                {
                    troop.GroupID = TroopGroupID;
                }
            }

            foreach (TroopUnit troopUnit in troopUnits)
            {
                if (troopUnit != null)
                {
                    troopUnit.GroupID = TroopGroupID;
                }
            }
        }
    }
}
