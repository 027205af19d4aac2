/*
 * Building bomb projectile with the same explosion rule as Grenade, except that a contact counts
 * as a trigger by the other collider's own trigger flag; when the hit unit is alive and on another
 * team it also deals Damage.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class GrenadeBuilding : MonoBehaviour
    {
        public GameObject PrefabExplosion;
        public int Damage = 50;

        public int GroupID;

        public TroopUnit selfTU;

        void OnTriggerEnter(Collider other)
        {
            Check(other.gameObject, other.isTrigger);
        }

        void OnCollisionEnter(Collision collision)
        {
            Check(collision.gameObject, collision.collider.isTrigger);
        }

        void Check(GameObject go, bool isTrigger)
        {
            bool is_need_explode = false;
            var tu = go.GetComponentInParent<TroopUnit>();
            if (tu == null && !isTrigger)
            {
                is_need_explode = true;
            }
            if (tu != null && tu.GroupID != GroupID)
            {
                is_need_explode = true;
            }

            if (is_need_explode)
            {
                // Different groups can share a team, and then the bomb explodes without harm;
                // damage is applied only where the thrower is in charge of this view, while the
                // explosion is spawned regardless.
                if (null != tu && tu.IsUnitAlive && TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(GroupID))
                {
                    if (null != selfTU && selfTU.InChargeOfThisView)
                    {
                        tu.TakeDamage(Damage, null, DamageTypeEnum.NONE);
                    }
                }

                Instantiate(PrefabExplosion).transform.position = transform.position;
                Destroy(gameObject);
            }
        }
    }
}
