/*
 * Resolves a thrown shell's first impact. Landing on an object tagged "Ground" turns it into a
 * live troop unit. Touching another shell is ignored, and anything else breaks it apart into
 * physics debris with an effect and item drops.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class UnitVikingShell : MonoBehaviour
    {
        public Troop ParentToop = null;

        public GameObject PrefabUnitReplaced;

        public GameObject Effect;
        
        private void OnCollisionEnter(Collision collision)
        {
            // Objects without ItemInfo fall through to the breakup path.
            var item = collision.transform.GetComponent<ItemInfo>();
            if (item != null)
            {
                if (item.UnitID == "Ground")
                {
                    var go = GameObject.Instantiate(PrefabUnitReplaced);
                    go.transform.position = transform.position;
                    go.transform.rotation = transform.rotation;
                    go.transform.localScale = transform.localScale;
                    go.GetComponent<TroopUnit>().ParentTroop = ParentToop;
                    // The new unit joins the troop that fired the shell.
                    ParentToop.UnitsSpawn.Add(go.GetComponent<TroopUnit>());
                    // Warping places the agent onto the NavMesh at the landing point.
                    go.GetComponent<NavMeshAgent>().Warp(transform.position);
                    Destroy(gameObject);
                    return;
                }
                else if(item.UnitID == "Unit_Viking_Shell")
                {
                    // Shells hitting each other in flight keep flying.
                    return;
                }
            }
                    
            
            var go2 = Instantiate(Effect);
            go2.transform.position = transform.position;
            Destroy(go2, 5f);
            GetComponent<Animator>().enabled = false;
            // The velocity is read before the Rigidbody is destroyed so child pieces can inherit
            // it.
            var vl = GetComponent<Rigidbody>().velocity;
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<Collider>());
            Destroy(GetComponent<WindageSim>());

            foreach (var rb in GetComponentsInChildren<Rigidbody>())
            {
                rb.isKinematic = false;
                rb.velocity = vl;
            }
            foreach (var col in GetComponentsInChildren<Collider>())
            {
                col.enabled = true;
            }
            // Child drop components are triggered as if the shell had died.
            var drops = GetComponentsInChildren<TroopUnitDropItemsAfterDeath>();
            if (drops != null)
            {
                foreach (var drop in drops)
                {
                    drop.OnUnitDeath(Vector3.zero);
                }
            }

            // Removing this component stops later collisions from running the breakup again.
            Destroy(this);
        }
    }
}
