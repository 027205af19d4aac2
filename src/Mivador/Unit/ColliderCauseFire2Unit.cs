/*
 * Marks living units that enter the trigger with a "FireArrow" event, once per unit per
 * activation, passing PrefabFireVisualEffect to the first IMivadorEventActor found on the unit or
 * its children. It deals no damage itself. The hit list is cleared on disable so a reused object
 * can mark the same units again.
 */
using Mivador.CommonInterface;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class ColliderCauseFire2Unit : MonoBehaviour
    {
        List<TroopUnit> rec_troopunit = new List<TroopUnit>();

        [System.NonSerialized]
        public int GroupID = -1;

        public GameObject PrefabFireVisualEffect;

        [System.NonSerialized]
        public bool TeammateDamage = false;

        private void OnTriggerEnter(Collider other)
        {
            TroopUnit defend = other.GetComponentInParent<TroopUnit>();

            if (defend != null && defend.IsUnitAlive)
            {
                //操作者是否可作用
                if (rec_troopunit.Contains(defend)) return;


                bool can = false;
                // A GroupID of -1 means no owner team was assigned, and every living unit is
                // affected.
                if (GroupID == -1)
                {
                    can = true;
                }
                else if (TeammateDamage)
                {
                    can = true;
                }
                else
                {
                    can = (TroopTeamMgr.GetTeamByGroupID(GroupID) != TroopTeamMgr.GetTeamByGroupID(defend.GroupID));
                }

                if (can == false) return;

                // Units with no event actor are still recorded as handled, so they are not checked
                // again during this activation.
                var arrow = defend.gameObject.GetComponentInChildren<IMivadorEventActor>();
                if (arrow != null)
                {
                    arrow.OnEvent("FireArrow", PrefabFireVisualEffect, null);
                }
                rec_troopunit.Add(defend);
            }
        }

        private void OnDisable()
        {
            rec_troopunit.Clear();
        }


    }
}
