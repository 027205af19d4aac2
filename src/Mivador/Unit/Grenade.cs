/*
 * Bomb projectile that spawns PrefabExplosion at its position and destroys itself when it touches
 * a unit of another GroupID, or when it physically collides with anything that is not part of a
 * unit.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class Grenade : MonoBehaviour
    {
        public GameObject PrefabExplosion;

        public int GroupID;

        void OnTriggerEnter(Collider other)
        {
            Check(other.gameObject, true);
        }

        void OnCollisionEnter(Collision collision)
        {
            Check(collision.gameObject, false);
        }

        void Check(GameObject go, bool isTrigger)
        {
            bool is_need_explode = false;
            var tu = go.GetComponentInParent<TroopUnit>();
            // Trigger overlaps with non-unit objects are ignored, and units of the same group
            // never set it off.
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
                Instantiate(PrefabExplosion).transform.position = transform.position;
                Destroy(gameObject);
            }
        }
    }
}
